// Stand-in for the engine's standard-asset scripts that turn and walk the player: in Update, MouseLook
// turns its object about y by the axis "MouseX", FPSInputController moves it by (Horizontal, 0, Vertical).
using UnityEngine;
public class MouseLook : MonoBehaviour {
	void Update () {
		Vector3 angles = transform.eulerAngles;
		transform.eulerAngles = new Vector3 (angles.x, angles.y + Input.GetAxis ("MouseX"), angles.z);
	}
}
public class FPSInputController : MonoBehaviour {
	void Update () {
		transform.position = transform.position + new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
	}
}
