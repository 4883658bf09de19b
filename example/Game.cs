using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part of the Unity player: starts at the title menu, runs frames, loads the level that
/// the scripts ask for, and takes the typed commands of the README. Engine and ad events are
/// printed after each command, each line once with its count.
/// </summary>
public class Game {

	public readonly List<string> Events = new List<string>();
	readonly TextWriter output;
	/// <summary>
	/// Number of Events already printed; Command prints only the ones after it.
	/// </summary>
	int printed;

	public Game(TextWriter output) {
		this.output = output;
		// Host.Logged and the values below are static and outlive any earlier Game, so each new
		// Game takes over the log and resets them.
		Host.Logged = Events.Add;
		Host.Quitting = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		AudioListener.volume = 1;
		Load(0);
	}

	public bool Over => Host.Quitting;

	public void Frames(int count) {
		for (int i = 0; i < count && !Over; i++) {
			Host.Frame();
			// Host.Frame sets LevelToLoad back to -1 at its start, so a request made during a
			// frame is built once, after that frame ends.
			if (Host.LevelToLoad >= 0)
				Load(Host.LevelToLoad);
		}
	}

	void Load(int level) {
		// An index outside the built scenes is only logged, so "level 9" leaves the current scene
		// running.
		if (level >= 0 && level < Scenes.Count)
			Scenes.Build(level);
		else
			Debug.Log("Level " + level + " couldn't be loaded");
	}

	public GameObject Find(string name) =>
		Host.Scene.Find(o => o.name == name) ?? throw new KeyNotFoundException("no object " + name);

	public void Command(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word.Length == 0 ? "" : word[0]) {
			case "": break;
			case "frames": Frames(int.Parse(word[1])); break;
			case "click": Host.Click(float.Parse(word[1]), float.Parse(word[2])); break;
			case "touch": Host.Touch(int.Parse(word[1]), float.Parse(word[2]), float.Parse(word[3])); break;
			case "drag": Host.Drag(int.Parse(word[1]), float.Parse(word[2]), float.Parse(word[3])); break;
			case "lift": Host.Lift(int.Parse(word[1])); break;
			case "press": Host.Press(word[1]); break;
			case "place": Find(word[1]).transform.position = new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4])); break;
			case "collide": Host.Collide(Find(word[1])); break;
			// A fourth word is passed as an int, otherwise null; "send Player ApplyDamage 25"
			// passes 25.
			case "send": Find(word[1]).SendMessage(word[2], word.Length > 3 ? int.Parse(word[3]) : null); break;
			case "level": Load(int.Parse(word[1])); break;
			case "show": Show(); break;
			default: throw new FormatException("unknown command");
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException) {
			// A missing word raises IndexOutOfRangeException and an unreadable number raises
			// FormatException; any other exception escapes Command.
			output.WriteLine("cannot read \"" + line + "\": " + e.Message);
		}
		// GroupBy merges equal lines even when they are not adjacent, and it keeps the order in
		// which each line first appeared. Four identical lines print once, as "X (x4)".
		foreach (IGrouping<string, string> run in Events.Skip(printed).GroupBy(e => e))
			output.WriteLine(run.Count() > 1 ? run.Key + " (x" + run.Count() + ")" : run.Key);
		printed = Events.Count;
	}

	void Show() {
		output.WriteLine("level " + Application.loadedLevel + ", time scale " + Time.timeScale
			+ ", audio " + (AudioListener.pause ? "paused" : "on") + " at volume " + AudioListener.volume);
		foreach (GameObject o in Host.Scene) {
			string line = o.name + " at " + o.transform.position + " facing " + o.transform.forward;
			Animation animation = o.GetComponent<Animation>();
			NavMeshAgent agent = o.GetComponent<NavMeshAgent>();
			AudioSource audio = o.GetComponent<AudioSource>();
			GUIText text = o.GetComponent<GUIText>();
			Camera camera = o.GetComponent<Camera>();
			if (animation && animation.playing != null)
				line += ", animation " + animation.playing;
			if (agent)
				line += agent.isStopped ? ", agent stopped" : ", agent to " + agent.destination + " at " + agent.speed;
			if (audio && audio.played)
				line += ", sound " + audio.played.name + " at pitch " + audio.pitch + (audio.isPlaying ? " playing" : "");
			if (text)
				line += ", text \"" + text.text + "\"";
			if (camera)
				line += ", field of view " + camera.fieldOfView;
			output.WriteLine(line);
		}
		foreach (string drawn in Host.Drawn)
			output.WriteLine("drew " + drawn);
	}
}
