/*
 * Quits the application when Escape is released, checked every frame.
 */
using UnityEngine;
public class QuitExperiment : MonoBehaviour {
    void Start() {
    }
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            Application.Quit();
        }
    }
}
