using UnityEngine;
public class LoadTrials : MonoBehaviour {
			public GameObject targetTerrain;
			public GameObject noTargerTerrain;
			public GameObject rocks;
			public RecordPos recordScript;
			public GameObject position1;
			public GameObject position2;
			public GameObject position3;
			public GameObject startPosition;
			private GameObject textObject;
			private StartText textScript;
			private GameObject[] positions;
			public bool rocksFound;
	public bool rocksFoundGUI;
	    public bool rocksInvisible;
			public bool estimatedLocation;
    private Quaternion startRotation;
			private Vector3 rockPosition;
			private Vector3 destinationPos;
			private Vector3 direction;
			private Vector3 directionXZ;
			private Vector3 forwardXZ;
    private Quaternion playerRot;
    private int trialNum;
    private float rockLerpTime;
    private float rotateLerpTime;
    private bool keyPress;
    private bool rotate;
    private bool clockwise;
    private bool observingPhase;
    void Start () {
						textObject = GameObject.Find ("TextObject");
						textScript = (StartText)textObject.GetComponent (typeof(StartText));
						// Each start point appears twice, so the six trials visit every point two
						// times in shuffled order.
						positions = new GameObject[] {position1, position1, position2, position2, position3, position3};
						targetTerrain.SetActive (true);
						noTargerTerrain.SetActive (false);
						rocks.SetActive(true);
						rocksFound = false;
						rocksInvisible = false;
						estimatedLocation = false;
						transform.position = startPosition.transform.position;
        transform.rotation = startPosition.transform.rotation;

        rockPosition = rocks.transform.position;
        // The birds rise toward a point one unit above where they first stood, and later reveals
        // lerp back up from that original spot.
        destinationPos = rockPosition + new Vector3(0, 1, 0);
        trialNum = 0;
        rockLerpTime = 0;
        rotateLerpTime = 0;
        keyPress = false;
        rotate = false;
        clockwise = false;
    }
	  void Update () {
        // This runs once, when Enter is pressed at the birds, because the flag is cleared inside
        // the block.
        if (rocksFound) { //Initiate, Zero, and Randmomize data with 1st distance level end
            //Makes terrain with birds invisable and gets rid of birds
            targetTerrain.SetActive(false);
            noTargerTerrain.SetActive(true);
            rocksFound = false;
            rocksInvisible = true;
            // Birds stay deactivated between reveals so they cannot be seen or touched while the
            // participant walks back.
            rocks.SetActive(false); //deactivated rocks are no longer accessable and not destroyed
            // 999 marks the switch to the return phase in the log; RecordPos resets it after one
            // sample.
            recordScript.rockEstimate = 999;
            //loads to random position and rotation
            //randomize data
            int randPos = Random.Range(0, 6);
            GameObject currPos = positions[trialNum];
            positions[trialNum] = positions[randPos];
            positions[randPos] = currPos;
            //load data
            transform.position = positions[trialNum].transform.position;
            transform.rotation = positions[trialNum].transform.rotation;
        }
        if (rocksInvisible) {// second phase of trial where they look for hidden rocks
            //press key to pop up rocks, begin move there
            if (Input.GetKeyUp(KeyCode.Keypad1) && !keyPress && trialNum != 6) { // Initiates Countdown and record data
                keyPress = true;
                rocks.SetActive(true);//rocks now appear so users can desplay their sighting
                // Logged marker is 1 to 6; zero means no event in that sample.
                recordScript.rockEstimate = (trialNum + 1);//records which rock the user intended to find at that point in time
                //disable mouselook
                MouseLook mouseScript = (MouseLook)GetComponent(typeof(MouseLook));
                mouseScript.enabled = false;
                rotate = false;
                //Direction & Rotation of Turn 
                direction = rocks.transform.position - transform.position;
                directionXZ = new Vector3(direction.x, 0, direction.z).normalized;
                forwardXZ = new Vector3(transform.forward.x, 0, transform.forward.z).normalized;
                // A positive y in the cross product means the target lies to the right, so the
                // turn is clockwise.
                clockwise = Vector3.Cross(forwardXZ, directionXZ).y > 0;//determines by use of cross product whether or not character must turn to clockwise to face towards destination
                observingPhase = true;//camera can now look around independently of body
            }
            if (keyPress) {
                // The step is per frame, not per second, so the rise speed depends on frame rate:
                // about 100 frames to go from 0 to 1.
                rockLerpTime += 0.01f;//Transitions object to is destination
                rotateLerpTime = rotateLerpTime;
                Vector3 showPos = Vector3.Lerp(rockPosition, destinationPos, rockLerpTime);
                rocks.transform.position = showPos;
                // This turn correction only runs while rotate is true, and the key handler always
                // sets rotate to false.
                if (Vector3.Dot(directionXZ, new Vector3(transform.forward.x, 0, transform.forward.z).normalized) < 0.95f && rotate) { //corrects turning
                    float yRot;
                    if (clockwise) {
                        yRot = transform.eulerAngles.y + 20;
                    } else {
                        yRot = transform.eulerAngles.y - 20;
                    }
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, yRot, transform.eulerAngles.z);//corrects turning
                } else {//stops correction afte better alignment
                    rotate = false;
                }
                // Both vectors keep only their x component, so this angle can only be 0 or 180
                // degrees, or 0 if either x is zero.
                float angle = Vector3.Angle(new Vector3(direction.x, 0, 0), new Vector3(transform.forward.x, 0, 0)); //angle from Start Position to Birds
                float yRotation = Mathf.Lerp(transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.y + angle, rotateLerpTime);
                // The rise starts one unit below the destination, so this is true from the first
                // frame; the response key works as soon as the birds appear.
                if (destinationPos.y - rocks.transform.position.y < 1) {//presents key to press immediately after rock hits the floor
                    MouseLook mouseScript2 = (MouseLook)GetComponent(typeof(MouseLook));
                    mouseScript2.enabled = true;//returns ability to control charater
                    if (Input.GetKeyUp(KeyCode.Keypad2)) {//recieves response that child knows the bird's location
                                                          //resets character
                        trialNum++;
                        keyPress = false;
                        rockLerpTime = 0;
                        rotateLerpTime = 0;
                        rocks.SetActive(false);//deactivated rocks are no longer accessable and not destroyed
                                               //loads to random position and rotation
                        if (trialNum != 6) {
                            //randomize data
                            int randPos = Random.Range(trialNum, 6);
                            GameObject currPos = positions[trialNum];
                            positions[trialNum] = positions[randPos];
                            positions[randPos] = currPos;
                            //load data
                            transform.position = positions[trialNum].transform.position;
                            transform.rotation = positions[trialNum].transform.rotation;
                        }
                    }
                }
            }
            // After the sixth response, trialNum stays at 6 and this check runs every frame until
            // a level loads or the program quits.
            if (trialNum == 6) { //ends distance level and enter quit-condition check enviroment
                if (textScript.Quit) {//Enter Quit/Next enviroment choice enviroment
                    print("Quitting");
                    Application.Quit();
                    textScript.distal = false;
                    textScript.proximal = false;
                }
                // Setting Quit to true means the next time trialNum reaches 6 the program quits,
                // so a session covers one distal and one proximal level.
                if (textScript.distal && !textScript.proximal && !textScript.Quit) {//loads prox enviroment
                    print("LOading Prox");
                    textScript.proximal = true;
                    textScript.distal = false;
                    textScript.Quit = true;
                    Application.LoadLevel(2);
                }
                if (!textScript.distal && textScript.proximal && !textScript.Quit) {//loads distal enviroment
                    print("LOading Distal");
                    textScript.distal = true;
                    textScript.proximal = false;
                    textScript.Quit = true;
                    Application.LoadLevel(1);
                }
            }
        }
    }
	 void OnGUI() {
			// Level name is hidden during the return phase so it does not cover the trial counter
			// at the same spot.
			if (!rocksInvisible) { // when dark, dont display this
						if (textScript.distal) {
								GUI.Box (new Rect(10,10,100,25), "Level:" + "Distal");
						}
						if (textScript.proximal) {
								GUI.Box (new Rect(10,10,100,25), "Level:" + "Prox");
						}
			}
			    // This flag is set by the RocksFound trigger and cleared when Enter is pressed.
			    if (rocksFoundGUI) { //rocksFoundGUI represents being in contact with the birds
           GUI.Box(new Rect((Screen.width / 2) -(800/2), (7 * Screen.height / 8), 800, 20), "Memorize the location of the birds, then Press Enter (on the right)");
        }
        if (rocksInvisible && trialNum != 6) {//on Fail Screen, telling them where to go
            if (!keyPress){
                GUI.Box(new Rect((Screen.width / 2) - (800 / 2), (7 * Screen.height / 8), 800, 20), "When you are at the location of the birds, Press 1 (on the right)");
            } 
            else
            {
                GUI.Box(new Rect((Screen.width / 2) - (800 / 2), (7 * Screen.height / 8), 800, 20), "The birds are now visable. Look around to find them, then Press 2 (on the right)");
         
            }
        }
        if (rocksInvisible && trialNum != 6)
        {
            GUI.Box(new Rect(10, 10, 50, 25), "Trial:" + (trialNum + 1));
        }
    }
}
