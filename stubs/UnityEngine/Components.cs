// Stand-in for Unity's built-in components and assets that the game's scripts use: animation,
// audio, navigation, camera, physics, GUI text and textures. Plain bodies; Host reads them back.
using System;

namespace UnityEngine {

	// The clip last played is the enabled one.
	public class Animation : Component {
		public string playing { get; private set; }

		public AnimationState this[string name] => new AnimationState { enabled = name == playing };

		public void Play(string animation) {
			playing = animation;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f) {
			playing = animation;
		}
	}

	public class AnimationState {
		public bool enabled;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public AudioClip played { get; private set; }

		public void Play() {
			isPlaying = true;
			played = clip;
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			played = clip;
		}
	}

	public class AudioClip : Object {
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1;
		public static bool pause { get; set; }
	}

	// Walks straight to its destination at speed, from the first SetDestination until Stop; a new
	// destination sets it walking again.
	public class NavMeshAgent : Component {
		public float speed = 3.5f;
		public Vector3 destination { get; private set; }
		public bool isStopped { get; private set; } = true;

		public bool SetDestination(Vector3 target) {
			destination = target;
			isStopped = false;
			return true;
		}

		public void Stop(bool stopUpdates) {
			isStopped = true;
		}

		internal void Step() {
			if (isStopped)
				return;
			transform.LookAt(destination);
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
	}

	public class Collider : Component {
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		// The nearest sphere that the ray meets within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = maxDistance };
			direction = direction * (1 / direction.magnitude);
			foreach (GameObject body in Host.Scene) {
				SphereCollider sphere = body.GetComponent<SphereCollider>();
				if (!sphere)
					continue;
				Vector3 toCentre = sphere.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction);
				float aside = Vector3.Dot(toCentre, toCentre) - along * along;
				if (along < 0 || aside > sphere.radius * sphere.radius)
					continue;
				float distance = along - MathF.Sqrt(sphere.radius * sphere.radius - aside);
				if (distance <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = sphere, distance = distance };
			}
			return hitInfo.collider;
		}
	}

	public class Collision {
	}

	public class GUIText : Component {
		public string text;
	}

	public class GUITexture : Component {
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class WaitForSeconds {
		public WaitForSeconds(float seconds) {
		}
	}
}
