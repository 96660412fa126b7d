// The start: does the engine's part that scenes would do. It builds the levels that the scripts
// expect, runs a frame for each line of standard input, and prints the GUI's texts when they change.
using System;
using UnityEngine;
public static class Program {
	public static void Main () {
		Engine.Start (Build);
		string line, shown = null;
		while ((line = Console.ReadLine ()) != null) {
			Engine.Frame (line);
			if (Application.isQuitting) {
				break;
			}
			string texts = "[" + string.Join ("] [", GUI.drawn) + "]";
			if (texts != shown) {
				Console.WriteLine (shown = texts);
			}
		}
	}
	// Level 0 is the start screen; levels 1 (distal) and 2 (proximal) share one layout, with blank art.
	public static void Build (int level) {
		new GameObject ("Quit").AddComponent<QuitExperiment> ();
		if (level == 0) {
			new GameObject ("TextObject").AddComponent<StartText> ();
			return;
		}
		GameObject player = Place ("Player", 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<Collider> ().radius = 0.5f;
		LoadTrials trials = player.AddComponent<LoadTrials> ();
		RecordPos record = player.AddComponent<RecordPos> ();
		MouseLook playerLook = player.AddComponent<MouseLook> ();
		FPSInputController controller = player.AddComponent<FPSInputController> ();
		GameObject cam = Place ("Camera", 0, 0, 0);
		Camera camera = cam.AddComponent<Camera> ();
		MouseLook cameraLook = cam.AddComponent<MouseLook> ();
		record.sampleRate = 10;
		record.cam = cam;
		record.enabled = playerLook.enabled = cameraLook.enabled = controller.enabled = false; // the click turns them on
		trials.recordScript = record;
		trials.targetTerrain = Place ("TargetTerrain", 0, 0, 0);
		trials.noTargerTerrain = Place ("NoTargetTerrain", 0, 0, 0);
		trials.rocks = Place ("Birds", 0, 5, 0);
		trials.rocks.AddComponent<Collider> ().radius = 1;
		trials.rocks.AddComponent<RocksFound> ().LoadScript = trials;
		trials.startPosition = Place ("StartPosition", 0, 0, 0);
		trials.position1 = Place ("Position1", -10, 0, 90);
		trials.position2 = Place ("Position2", 10, 0, 270);
		trials.position3 = Place ("Position3", 0, -10, 0);
		ClickCallBack click = Place ("ClickTarget", 0, 2, 0).AddComponent<ClickCallBack> ();
		click.playerMouseLook = playerLook;
		click.cameraMouseLook = cameraLook;
		click.playerController = controller;
		click.recordingScript = record;
		click.gameCam = camera;
	}
	static GameObject Place (string name, float x, float z, float yaw) {
		GameObject placed = new GameObject (name);
		placed.transform.position = new Vector3 (x, 0, z);
		placed.transform.eulerAngles = new Vector3 (0, yaw, 0);
		return placed;
	}
}
