using UnityEngine;
/// <summary>
/// The experimenter's start screen: the data file's path and the first level. Both levels find this
/// object and read its flags, so it is kept across level loads.
/// </summary>
public class StartText : MonoBehaviour {
	public string filePath = "";
	public bool distal;
	public bool proximal;
	public bool Quit;
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	void OnGUI () {
		if (distal || proximal) { // a level is chosen
			return;
		}
		filePath = GUI.TextField (new Rect (10, 10, 300, 25), filePath);
		// RecordPos could not write to an empty path, so the buttons wait for one.
		if (GUI.Button (new Rect (10, 40, 100, 25), "Distal") && filePath != "") {
			distal = true;
			Application.LoadLevel (1);
		}
		if (GUI.Button (new Rect (120, 40, 100, 25), "Prox") && filePath != "") {
			proximal = true;
			Application.LoadLevel (2);
		}
	}
}
