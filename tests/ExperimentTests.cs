using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no two tests share the engine's static state at once. Each test drives the
// start's levels frame by frame, with the input lines a user would type.
public class ExperimentTests {
	static void Frames (params string[] lines) {
		foreach (string line in lines) {
			Engine.Frame (line);
		}
	}
	/// <summary>
	/// An empty line releases no key, sets no axis and clicks nothing, so it only advances the
	/// Start, Update and OnGUI passes.
	/// </summary>
	static void Blank (int frames) { Frames (Enumerable.Repeat ("", frames).ToArray ()); }

	// Starts the program, types a new data file's path and chooses the level; returns the data file.
	static string Choose (string level) {
		string file = Path.GetTempFileName ();
		Engine.Start (Program.Build);
		// TextField appends the typed text before the button reads Engine.clicked, so in this one
		// frame the path is already non-empty when the click is tested; the level then loads at
		// the frame's end.
		Frames ("type=" + file + " click=" + level);
		return file;
	}
	// Clicks the target, walks into the birds and presses Enter there.
	static void FindBirds () { Frames ("click=ClickTarget", "Vertical=4", "KeypadEnter"); }

	/// <summary>
	/// Find matches only active objects; Program.Build names the player object Player.
	/// </summary>
	static LoadTrials Trials () { return (LoadTrials)GameObject.Find ("Player").GetComponent (typeof (LoadTrials)); }

	[Fact]
	public void EscapeQuits () {
		Engine.Start (Program.Build);
		Frames ("Keypad1");
		Assert.False (Application.isQuitting);
		Frames ("Escape");
		Assert.True (Application.isQuitting);
	}

	[Fact]
	public void StartScreenNeedsAPathThenLoadsTheLevel () {
		Engine.Start (Program.Build);
		Frames ("click=Distal");
		Assert.Equal (0, Application.loadedLevel);
		// The first click had no path, so level 0 stays. The blank third frame is needed because
		// drawn still held level 0's texts when level 1 loaded; only the next OnGUI pass draws the
		// new level's text.
		Frames ("type=data.txt", "click=Distal", "");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (new[] { "Level:Distal" }, GUI.drawn);
	}

	[Fact]
	public void ClickTurnsOnControlsAndRecording () {
		string file = Choose ("Distal");
		Frames ("Vertical=3");
		Transform player = GameObject.Find ("Player").transform;
		Camera camera = (Camera)GameObject.Find ("Camera").GetComponent (typeof (Camera));
		Assert.Equal (0, player.position.z);
		// The controller stays off until the click, so the earlier Vertical=3 left z at 0; after
		// it, each Update adds Vertical to z, giving 3.
		Frames ("click=ClickTarget", "Vertical=3");
		Assert.Equal (3, player.position.z);
		Assert.Equal (1, camera.cullingMask);
		// Objects leave Engine.objects only on a level load, and Find skips inactive ones, so null
		// here means the target was set inactive.
		Assert.Null (GameObject.Find ("ClickTarget"));
		Assert.StartsWith ("      Position", File.ReadAllLines (file)[0]);
	}

	[Fact]
	public void RecordsEverySixFramesWithOneMarker () {
		string file = Choose ("Distal");
		FindBirds (); // recording starts in its second frame; the marker is set in the frame after Enter
		Blank (16);
		Assert.Equal (3, File.ReadAllLines (file).Length);
		Blank (1);
		string[] lines = File.ReadAllLines (file);
		Assert.Equal (4, lines.Length);
		Assert.Contains ("#999 ", lines[1]);
		Assert.Contains ("#0 ", lines[2]);
		Assert.Contains ("#0 ", lines[3]);
	}

	[Fact]
	public void OnlyThePlayerFindsTheBirdsAndEnterHidesThem () {
		Choose ("Distal");
		LoadTrials trials = Trials ();
		GameObject stone = new GameObject ("Stone");
		// The stone sits on the birds at z 5, so that pair touches. The player at the origin is 5
		// away, beyond the 0.5 + 1 radius sum.
		stone.AddComponent<Collider> ().radius = 1;
		stone.transform.position = trials.rocks.transform.position;
		Frames ("", "KeypadEnter", "");
		Assert.False (trials.rocksInvisible);
		Assert.DoesNotContain (GUI.drawn, text => text.StartsWith ("Memorize"));
		// Vertical=4 moves the player from z 0 to z 4, one unit from the birds, within 1.5.
		Frames ("click=ClickTarget", "Vertical=4", "");
		Assert.Contains (GUI.drawn, text => text.StartsWith ("Memorize"));
		Frames ("KeypadEnter", "");
		Assert.False (trials.targetTerrain.activeSelf);
		Assert.True (trials.noTargerTerrain.activeSelf);
		Assert.False (trials.rocks.activeSelf);
		Assert.Equal (999, trials.recordScript.rockEstimate);
		Assert.Contains (trials.transform.position, new[] { trials.position1, trials.position2, trials.position3 }.Select (p => p.transform.position));
	}

	[Fact]
	public void ReturnTrialShowsTheBirdsRisingThenMovesOn () {
		string file = Choose ("Distal");
		FindBirds ();
		LoadTrials trials = Trials ();
		Frames ("");
		Assert.Equal (new[] { "When you are at the location of the birds, Press 1 (on the right)", "Trial:1" }, GUI.drawn);
		Frames ("Keypad1");
		float height = trials.rocks.transform.position.y;
		Blank (5);
		Assert.True (trials.rocks.activeSelf);
		Assert.True (trials.rocks.transform.position.y > height);
		Assert.StartsWith ("The birds are now visable", GUI.drawn[0]);
		Assert.Single (File.ReadAllLines (file), line => line.Contains ("#1 "));
		Frames ("Keypad2");
		Assert.False (trials.rocks.activeSelf);
		Assert.Equal ("Trial:2", GUI.drawn[1]);
	}

	// Finds the birds, then answers six return trials.
	static void Level () {
		FindBirds ();
		for (int trial = 0; trial < 6; trial++) {
			Frames ("Keypad1", "Keypad2");
		}
	}

	[Fact]
	public void SessionRunsBothLevelsThenQuits () {
		Choose ("Distal");
		Level ();
		Assert.Equal (2, Application.loadedLevel);
		Level ();
		Assert.True (Application.isQuitting);
		// Choose restarts the engine, so the StartText kept from the first session is gone before
		// Prox is chosen.
		Choose ("Prox");
		Frames ("");
		Assert.Contains ("Level:Prox", GUI.drawn);
		Level ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.False (Application.isQuitting);
	}
}
