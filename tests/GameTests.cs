/*
 * Checks the game's scripts end to end by playing typed commands into a fresh Game whose output is
 * discarded. Results are read from the stub's statics (Host.Drawn, Host.Scene, Time,
 * AudioListener, Application.loadedLevel) and from components found by object name. Clicks are GUI
 * points with the origin at the top-left of the 1920 by 1080 stub screen, and touches are screen
 * points with the origin at the bottom-left. A command only queues input, so most steps are
 * followed by "frames 1" to let the scripts see it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game as the example does, at the title menu, and plays typed commands.
public class GameTests {

	/// <summary>
	/// xUnit creates a new instance for each test case, so every test starts from its own title
	/// menu.
	/// </summary>
	readonly Game game = new Game(TextWriter.Null);

	void Run(params string[] lines) {
		foreach (string line in lines)
			game.Command(line);
	}

	// A tap on a touch area: down for one frame, lifted the next.
	void Tap(float x, float y) => Run("touch 9 " + x + " " + y, "frames 1", "lift 9", "frames 1");

	/// <summary>
	/// Keeps the other object's x and y and moves z by distance; with "from" at z 10, a distance of
	/// -10 gives z 0.
	/// </summary>
	void PlaceFrom(string name, string from, float distance) {
		Vector3 at = game.Find(from).transform.position;
		Run("place " + name + " " + at.x + " " + at.y + " " + (at.z + distance), "frames 1");
	}

	/// <summary>
	/// Host.Draw writes "kind texture rect", so the trailing space keeps "level" from matching
	/// "level_c".
	/// </summary>
	bool Drew(string kind, string texture) => Host.Drawn.Any(drawn => drawn.StartsWith(kind + " " + texture + " "));
	bool Exists(string name) => Host.Scene.Any(o => o.name == name);
	string Animation(string name) => game.Find(name).GetComponent<Animation>().playing;
	AudioClip Sound(string name) => game.Find(name).GetComponent<AudioSource>().played;
	Vector3 Position(string name) => game.Find(name).transform.position;

	[Fact]
	public void MenuPlaysOpensTheStoreAndAsksBeforeQuitting() {
		// The click is input for one frame; the LoadLevel it causes is built by Frames right after
		// that frame, so loadedLevel is already 1.
		Run("click 400 800", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Run("level 0", "click 1700 800", "frames 1");
		Assert.Contains(game.Events, e => e.StartsWith("OpenURL https://play.google.com/store"));
		Run("press Escape", "frames 1");
		Assert.True(Drew("Box", "quit"));
		Run("click 1100 520", "frames 1");
		Assert.Equal("LoadLevel 0", game.Events.Last());
		Run("frames 1");
		// Host.Drawn holds only the latest frame's draws, so this checks that the quit box is gone
		// after the menu is rebuilt.
		Assert.False(Drew("Box", "quit"));
		Run("press Escape", "frames 1", "click 750 520", "frames 1");
		Assert.True(game.Over);
	}

	[Fact]
	public void MusicToggleSwitchesSoundOffAndOn() {
		AudioSource music = game.Find("Music").GetComponent<AudioSource>();
		// The click counts in the first frame only; the second frame draws the button again
		// without it.
		Run("click 1700 600", "frames 2");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(music.isPlaying);
		Assert.True(Drew("Button", "debutton"));
		Run("click 1700 600", "frames 2");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(music.isPlaying);
		Assert.True(Drew("Button", "sound"));
	}

	[Fact]
	public void WandererWalksLevelToARandomPointAtItsSpeed() {
		Run("level 1", "frames 1");
		Vector3 start = Position("Wanderer");
		Vector3 target = game.Find("Wanderer").GetComponent<Enemy>().targetPosition;
		Run("frames 60");
		Vector3 now = Position("Wanderer");
		Assert.InRange(target.x, -200, 200);
		Assert.InRange(target.z, -200, 200);
		// The stub's deltaTime is timeScale / 60, so 60 frames are one second and the distance
		// walked equals the speed per second; the precision argument compares to 2 decimal places.
		Assert.Equal(3, Vector3.Distance(start, now), 2);
		Assert.Equal(Vector3.Distance(start, target) - 3, Vector3.Distance(now, target), 2);
		Assert.Equal(start.y, now.y);
		Assert.Equal("Run", Animation("Wanderer"));
	}

	[Fact]
	public void ControlsShootZoomAimWalkAndJump() {
		Run("level 1", "frames 1");
		Tap(1800, 300);
		Assert.False(Exists("Wolf1"));
		Camera camera = game.Find("Player").GetComponent<Camera>();
		Tap(1800, 500);
		Assert.Equal(20, camera.fieldOfView);
		Tap(1800, 500);
		Assert.Equal(60, camera.fieldOfView);

		Run("touch 1 300 300", "frames 1", "drag 1 400 300", "frames 1");
		// A 100-pixel drag at the default AimSpeed of 0.2 turns the yaw by 20 degrees; forward.x
		// is sin 20°, about 0.34.
		Assert.Equal(0.34f, game.Find("Player").transform.forward.x, 2);
		Vector3 start = Position("Player");
		Run("frames 60", "lift 1", "frames 1");
		// One second at Speed 5 moves the player 5 units, and the 20-degree yaw bends the path
		// towards +x.
		Assert.Equal(5, Vector3.Distance(start, Position("Player")), 1);
		Assert.True(Position("Player").x > start.x);

		Run("press Jump", "frames 10");
		// With JumpSpeed 8 and Gravity 20, ten frames lift the player about 1.03 above its ground
		// of 1. It peaks at 0.4 s and lands by 0.8 s, well inside the next 60 frames, where Update
		// holds y at ground.
		Assert.True(Position("Player").y > 1.5f);
		Run("frames 60");
		Assert.Equal(1, Position("Player").y);
	}

	[Fact]
	public void PauseMenuFreezesAndReplaysTheCurrentLevel() {
		Run("level 2", "frames 1", "click 1770 50", "frames 1");
		// A time scale of 0 makes the stub's deltaTime zero, so nothing that scales by it moves.
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Contains("HZInterstitialAd.show", game.Events);
		Run("click 900 700", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Run("click 1770 50", "frames 1", "click 600 700", "frames 1");
		Assert.Equal("LoadLevel 2", game.Events.Last());
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Run("click 1770 50", "frames 1", "press Escape", "frames 1", "click 600 700", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void BackMenuFreezesAndGoesToTheMenu() {
		Run("level 1", "frames 1", "press Escape", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drew("Box", "deer"));
		Run("click 1200 700", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HealthFallsByTenAHundredAndEndsTheGameAtZero() {
		Run("level 1", "frames 1");
		for (int i = 0; i < 4; i++)
			Run("send Player ApplyDamage 25");
		Run("frames 1");
		Assert.Equal("Health: 90", game.Find("Player").GetComponent<GUIText>().text);
		Assert.True(Drew("Label", "HealthBar2"));
		Assert.Equal("Damage", Sound("Player").name);
		for (int i = 0; i < 9; i++)
			Run("send Player ApplyDamage 100");
		Run("frames 1");
		Assert.True(Drew("Box", "Gameover"));
		Assert.Equal(0, Time.timeScale);
		Run("click 1100 600", "frames 2");
		Assert.Equal("Health: 100", game.Find("Player").GetComponent<GUIText>().text);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void DeerLevelIsLostToAWolfAndWonWhenAllAreShot(int level) {
		Run("level " + level, "frames 1");
		PlaceFrom("Wolf1", "Deer", 1.5f);
		Assert.Equal("death", Animation("Deer"));
		Assert.True(Drew("Box", "level"));
		if (level > 1) {
			// Wolf1 is set at (0, 0, 50) so that the shot tapped at 1800,300 removes it, leaving
			// Wolf2 to end the level.
			Run("level " + level, "frames 1", "place Wolf1 0 0 50");
			Tap(1800, 300);
			PlaceFrom("Wolf2", "Deer", 1.5f);
			Assert.True(Drew("Box", "level"));
		}

		Run("level " + level, "frames 1");
		for (int i = 1; i <= level; i++) {
			// Each wolf in turn is put in the line of fire and shot; "level_c" is drawn only after
			// the last one is gone.
			Run("place Wolf" + i + " 0 0 50");
			Tap(1800, 300);
			Assert.False(Exists("Wolf" + i));
		}
		Assert.True(Drew("Box", "level_c"));
		Run("click 1100 700", "frames 1");
		// Contains rather than Last, since other lines may be logged after the request.
		Assert.Contains("LoadLevel " + (level + 1), game.Events);
	}

	[Fact]
	public void SecondDeerRunsFromAWolfAtTwenty() {
		Run("level 5", "frames 1");
		PlaceFrom("Wolf1", "Deer2", 20);
		Assert.Equal("run", Animation("Deer2"));
		Run("level 5", "frames 1", "place Wolf1 0 0 50");
		Tap(1800, 300);
		PlaceFrom("Wolf2", "Deer2", 20);
		Assert.Equal("run", Animation("Deer2"));
	}

	[Fact]
	public void WolfPicksItsMoveByDistanceAndEndsTheLevelWhenTheDeerIsGone() {
		Run("level 1", "frames 1");
		// Each distance is along z from the Deer, and each placement runs one frame, so the wolf's
		// animation is read right after it reacts.
		foreach ((float distance, string move) in new[] { (4f, "runBite"), (1.5f, "standBite"), (20f, "run"), (60f, "walk"), (100f, "howl") }) {
			PlaceFrom("Wolf1", "Deer", distance);
			Assert.Equal(move, Animation("Wolf1"));
		}
		Assert.Equal("bite", Sound("Wolf1").name);
		// The player starts facing +z, as the test of a touch outside every area checks, so from
		// 10 units before the Deer the tap's shot meets the Deer first.
		PlaceFrom("Player", "Deer", -10);
		Tap(1800, 300);
		Assert.False(Exists("Deer"));
		Assert.Contains("Chartboost.showInterstitial Default", game.Events);
		Assert.True(Drew("Box", "level"));
		Assert.Equal("howl", Sound("Wolf1").name);
	}

	[Fact]
	public void ShellPlaysASoundAndDropsASparkForThreeSeconds() {
		Run("level 1", "collide Shell", "frames 1");
		Assert.StartsWith("Sounds[", Sound("Shell").name);
		Assert.True(Exists("Spark(Clone)"));
		// At 60 frames a second the spark's 3 seconds end after 180 frames, which falls between
		// the 176 frames run here and the 186 reached after the next ten.
		Run("frames 175");
		Assert.True(Exists("Spark(Clone)"));
		Run("frames 10");
		Assert.False(Exists("Spark(Clone)"));
		Time.timeScale = 0.2f;
		Run("frames 1");
		Assert.Equal(0.5f, game.Find("Shell").GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void DistancesBetweenBandsChangeNothing() {
		Run("level 1", "frames 1");
		PlaceFrom("Wolf1", "Deer", 2.5f);
		Assert.Equal("walk", Animation("Deer"));
		Assert.Equal("walk", Animation("Wolf1"));
		Assert.False(Drew("Box", "level"));
	}

	[Fact]
	public void HitsOfThirtyHurtOnceTheyReachAHundred() {
		Run("level 1", "frames 1");
		for (int i = 0; i < 4; i++)
			Run("send Player ApplyDamage 30");
		Run("frames 1");
		Assert.Equal("Health: 90", game.Find("Player").GetComponent<GUIText>().text);
	}

	[Fact]
	public void TouchOutsideEveryAreaDoesNothing() {
		Run("level 1", "frames 1");
		Vector3 start = Position("Player");
		// The touch at 1500,900 lies in no touch area, so the drag that follows moves, turns and
		// zooms nothing.
		Run("touch 1 1500 900", "frames 1", "drag 1 1600 700", "frames 30");
		Assert.Equal(start, Position("Player"));
		Assert.Equal(1, game.Find("Player").transform.forward.z);
		Assert.Equal(60, game.Find("Player").GetComponent<Camera>().fieldOfView);
		Assert.True(Exists("Wolf1"));
	}

	[Fact]
	public void ShellWithNoSoundsPlaysNoneAndStillDropsASpark() {
		Run("level 1");
		// "level 1" without a frame has not yet run Awake or Start, so the empty array is in place
		// before the script first uses it.
		game.Find("Shell").GetComponent<ShellDrop>().Sounds = new AudioClip[0];
		Run("collide Shell", "frames 1");
		Assert.Null(Sound("Shell"));
		Assert.True(Exists("Spark(Clone)"));
	}
}
