using UnityEngine;
				/// <summary>
				/// Clicking this object starts the trial, so controls and recording stay off until
				/// the participant clicks it.
				/// </summary>
				public class ClickCallBack : MonoBehaviour { //Enables player controls and recording when the target is clicked, then hides the target.
						public MouseLook playerMouseLook;
						public MouseLook cameraMouseLook;
						public FPSInputController playerController;
						public RecordPos recordingScript;
						public Camera gameCam;
								void Start () {}
								void Update () { }
								void OnMouseUp() {
									// A culling mask of 1 leaves only layer 0 visible to the game
									// camera.
									gameCam.cullingMask = 1;
									playerMouseLook.enabled = true;
									cameraMouseLook.enabled = true;
									playerController.enabled = true;
									recordingScript.enabled = true;
									gameObject.SetActive (false);
						}
	}
