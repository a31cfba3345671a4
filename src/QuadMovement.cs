/*
 * Drives the quad's four wheel colliders from on-screen buttons while Quad has set IsInQuad. Each
 * Update brakes every wheel with 200 and removes motor torque, so the quad is only driven in
 * frames where OnGUI sees a held Forward or Backward button; those release the brakes and power
 * wheels 1 and 4. Steering rotates the quad object directly, and the Exit button raises CanExit
 * for Quad to act on.
 */
using UnityEngine;

[System.Serializable]
public class QuadMovement : MonoBehaviour {
	public GameObject QuadGO;
	public WheelCollider Wheel1;
	public WheelCollider Wheel2;
	public WheelCollider Wheel3;
	public WheelCollider Wheel4;
	
	public bool DriveForward;
	
	public bool IsInQuad = false;
	public bool CanExit = false;
	
	public GameObject MainCam;
	
	public int degressPerSecond = 35;
	
	public virtual void Start(){
		degressPerSecond = 35;
		
		MainCam = GameObject.Find ("FPSCamera");
		
		QuadGO = GameObject.Find ("Quad");
	}
	
	public virtual void Update () {
		Wheel1.brakeTorque = 200;
		Wheel2.brakeTorque = 200;
		Wheel3.brakeTorque = 200;
		Wheel4.brakeTorque = 200;
		
		Wheel1.motorTorque = 0;
		Wheel2.motorTorque = 0;
		Wheel3.motorTorque = 0;
		Wheel4.motorTorque = 0;
	}
	
	public virtual void OnGUI () {
		if ( IsInQuad == true ) {
			
			// Forward drives wheels 1 and 4 with -600 and Backward with 455; the sign alone sets
			// the direction.
			while (GUI.RepeatButton (new Rect(50, Screen.height - 260, 200, 120), "Forward") ) {
				Wheel1.brakeTorque = 0;
				Wheel2.brakeTorque = 0;
				Wheel3.brakeTorque = 0;
				Wheel4.brakeTorque = 0;
				
				Wheel1.motorTorque = -600;
				Wheel4.motorTorque = -600;
				
			}
			while (GUI.RepeatButton (new Rect (50, Screen.height - 130, 200, 120), "Backward") ) {
				Wheel1.brakeTorque = 0;
				Wheel2.brakeTorque = 0;
				Wheel3.brakeTorque = 0;
				Wheel4.brakeTorque = 0;
				
				Wheel1.motorTorque = 455;
				Wheel4.motorTorque = 455;
				
			}
			
			while (GUI.RepeatButton (new Rect(Screen.width - 230, Screen.height - 140, 150, 100), "Right") ) {
				// Turning works only while wheel 1 has no motor torque, that is when no drive
				// button was held this frame; at 35 degrees per second a 0.02 s frame turns the
				// quad 0.7 degrees.
				if (Wheel1.motorTorque == 0) {
					QuadGO.transform.Rotate (Vector3.up * degressPerSecond * Time.deltaTime);
				}
			}
			
			while (GUI.RepeatButton (new Rect(Screen.width - 400, Screen.height - 140, 150, 100), "Left") ) {
				if (Wheel1.motorTorque == 0) {
					QuadGO.transform.Rotate (Vector3.up * -degressPerSecond * Time.deltaTime);
				}
			} 
			
			if ( GUI.Button ( new Rect (50, Screen.height / 2 - 140, 75, 50) , "Exit")) {
				CanExit = true;
			}
			
			
			
		}
	}
}
