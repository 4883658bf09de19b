/*
 * Builds one level's objects into Host's scene. Build starts a new scene and creates each object
 * through Make or Animal, keeping the objects that scripts' fields refer to in a map keyed by
 * field name. Wire then runs on every collected script, so a field can link to an object created
 * after its own. Animal adds the sphere collider that Physics.Raycast needs to hit anything.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of Unity's scenes: level 0 is the title menu, levels 1 to 5 each have a deer
/// hunted by as many wolves as the level's number. Fields are wired as the scenes would wire them;
/// art and sounds are blank placeholders named after their fields.
/// </summary>
public static class Scenes {

	public const int Count = 6;

	/// <summary>
	/// Indexed by level - 1, so only levels 1 to 5 have a deer type here.
	/// </summary>
	static readonly Type[] deer = { typeof(NavMesh), typeof(NavMesh1), typeof(NavMesh2), typeof(NavMesh3), typeof(NavMesh4) };

	public static void Build(int level) {
		Host.NewScene(level);
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		Dictionary<string, GameObject> links = new Dictionary<string, GameObject>();
		if (level == 0) {
			Make(scripts, "Menu", Vector3.zero, typeof(load));
			AudioSource music = Make(scripts, "Music", Vector3.zero, typeof(MusicToggle), typeof(AudioSource)).GetComponent<AudioSource>();
			music.clip = new AudioClip { name = "music" };
			music.Play();
		} else {
			links["ParticleHit"] = new GameObject("Spark");
			// Taken out of Host.Scene so frames neither run nor hit it, while the ParticleHit
			// field can still link to it.
			Host.Scene.Remove(links["ParticleHit"]);
			links["player"] = Make(scripts, "Player", new Vector3(0, 1, 30), typeof(FPSInputController), typeof(GunHanddle),
				typeof(Health), typeof(Camera), typeof(AudioSource), typeof(GUIText));
			links["target"] = Animal(scripts, "Deer", Vector3.zero, deer[level - 1]);
			if (level == 5)
				Animal(scripts, "Deer2", new Vector3(10, 0, 0), typeof(NavMesh5));
			// Wolves stand 60 from the deer, 30 degrees apart, Wolf1 straight ahead of the player.
			for (int i = 0; i < level; i++) {
				// Steps of 30 degrees: i = 1 gives (30, 0, 51.96), and i = 0 gives (0, 0, 60).
				float angle = i * MathF.PI / 6;
				// The first wolf fills field enemy, the second fills enemy1, and so on.
				links["enemy" + (i == 0 ? "" : i.ToString())] = Animal(scripts, "Wolf" + (i + 1),
					new Vector3(60 * MathF.Sin(angle), 0, 60 * MathF.Cos(angle)), typeof(NevMesh), typeof(AudioSource));
			}
			links["gaurd"] = Make(scripts, "Guard", new Vector3(0, 0, -40));
			links["damage"] = Make(scripts, "Damage", Vector3.zero);
			Animal(scripts, "Wanderer", new Vector3(100, 0, 100), typeof(Enemy));
			Make(scripts, "Shell", new Vector3(0, 0, 25), typeof(ShellDrop));
		}
		foreach (MonoBehaviour script in scripts)
			Wire(script, links);
	}

	static GameObject Make(List<MonoBehaviour> scripts, string name, Vector3 position, params Type[] types) {
		GameObject made = new GameObject(name);
		made.transform.position = position;
		foreach (Type type in types) {
			// Only scripts are kept for wiring; components that are not MonoBehaviours give null
			// here.
			MonoBehaviour script = made.AddComponent(type) as MonoBehaviour;
			if (script != null)
				scripts.Add(script);
		}
		return made;
	}

	static GameObject Animal(List<MonoBehaviour> scripts, string name, Vector3 position, params Type[] types) {
		GameObject animal = Make(scripts, name, position, types);
		animal.AddComponent<Animation>();
		animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<SphereCollider>().radius = 1.5f;
		return animal;
	}

	// Other objects by field name, the script's own components by type, and placeholders.
	static void Wire(MonoBehaviour script, Dictionary<string, GameObject> links) {
		foreach (FieldInfo field in script.GetType().GetFields()) {
			Type type = field.FieldType;
			GameObject linked;
			object value = null;
			// Reference fields that already hold a value keep it, and boxed value-type fields are
			// never null, so they are always skipped.
			if (field.GetValue(script) != null)
				continue;
			// A name link wins over a type match, so a Transform field named target gets the
			// deer's transform.
			if (links.TryGetValue(field.Name, out linked))
				value = type == typeof(Transform) ? linked.transform : (object)linked;
			else if (typeof(Component).IsAssignableFrom(type))
				value = script.gameObject.GetComponent(type);
			else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
				value = Placeholder(type, field.Name);
			else if (type == typeof(AudioClip[]))
				value = new[] { (AudioClip)Placeholder(typeof(AudioClip), field.Name + "[0]"), (AudioClip)Placeholder(typeof(AudioClip), field.Name + "[1]") };
			else if (type == typeof(GUIStyle))
				value = new GUIStyle();
			// A field matching no branch is set to null.
			field.SetValue(script, value);
		}
	}

	static UnityEngine.Object Placeholder(Type type, string name) {
		UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
		// The name is what Host.Draw prints for a drawn placeholder texture.
		blank.name = name;
		return blank;
	}
}
