/*
 * Logs player pose to the file path taken from the StartText on "TextObject", writing a column
 * header once, then appending rows of position, angles, rock marker and timing.
 */
using UnityEngine;
public class RecordPos : MonoBehaviour {
    public int sampleRate;
    private int sample;
    private string filePath;
    public int rockEstimate;
    public GameObject cam;
			private GameObject textObject;
			private StartText textScript;
			private string file;
		private float TotalTime;
    void Start () {
        rockEstimate = 0;
        sample = 0;
			    TotalTime = 0;
			textObject = GameObject.Find ("TextObject");
			textScript = (StartText)textObject.GetComponent (typeof(StartText));
			file = textScript.filePath;
        System.IO.File.AppendAllText(file, "      Position                 Rotation                  CamPosition                   ObjEncounter              DeltaTime              TotalTime       \r\n");
    }
    void Update () {// Times and records data
			TotalTime += Time.deltaTime;//Time
        // Integer division: a sampleRate of 20 gives 3, so a row every third frame; above 60 it
        // gives 0, so a row each frame.
        if (sample >= 60 / sampleRate) {
            sample = 0;
            System.IO.File.AppendAllText(file, transform.position + "       " + transform.eulerAngles + "       " + cam.transform.eulerAngles + "       #" + rockEstimate + "                       " + Time.deltaTime + "        " + TotalTime + "\r\n");//Additionally, data is removed after 1 sample
            // Cleared so a trial marker set by LoadTrials appears in only one row.
            rockEstimate = 0;
        }
        sample++;
    }
}
