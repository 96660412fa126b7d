/*
 * Entering this trigger as the "Player"-tagged object shows the LoadTrials prompt; releasing
 * keypad Enter then sets rocksFound, which starts the hidden-rocks phase.
 */
using UnityEngine;
public class RocksFound : MonoBehaviour {
			public LoadTrials LoadScript;
   void Start () {}
   void Update () {
			if (LoadScript.rocksFoundGUI && Input.GetKeyUp (KeyCode.KeypadEnter)) {
           LoadScript.rocksFound = true;
				LoadScript.rocksFoundGUI = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {//determine whether currently holding birds
		if (other.gameObject.tag == "Player") {
            LoadScript.rocksFoundGUI = true;
        }
    }
}
