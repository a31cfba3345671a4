/*
 * Lets the player fuel, enter, drive and leave a quad vehicle. Update casts a ray forward from
 * this object and, when it strikes something tagged Quad within 7 units, enables the on-screen
 * buttons drawn in OnGUI; those spend a fuel can from MainPlayer, request entry, or reset the
 * quad's rotation. Entering needs QuadFuel set first, otherwise an error banner shows for two
 * seconds. Swap and SwapBack switch between the player's camera and the quad camera and parent the
 * player to the quad, and the QuadMovement component on the quad camera asks to leave through its
 * CanExit flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Quad : MonoBehaviour {
	public bool CanEnterVehicle;
	public bool EnterVehicle;
	public bool CanRay = true;
	public bool SetPlayer;
	public bool QuadFuel;
	public bool CanFuelQuad;
	public bool ShowErrorFuel;
	public bool IsInQuad;
	
	GameObject PlayerCam;
	GameObject QuadCam;
	GameObject ThePlayer;
	GameObject QuadGO;
	GameObject PutitThere;
	GameObject PutOut;
	GameObject Sphere;
	GameObject Controlls;
	GameObject FPSCamera;
	Quaternion StartRot;
	Quaternion QuadStartRot;
	public GUISkin ThisSkin;
	
	public virtual void Start() {
		FPSCamera = GameObject.Find("FPSCamera");
		
		Controlls = GameObject.Find("ControllPads");
		
		PutOut = GameObject.Find("PutOut");
		
		PlayerCam = GameObject.Find ("FPSCamera");
		QuadCam = GameObject.Find ("QuadCam");
		ThePlayer = GameObject.Find ("ThePlayer");
		QuadGO = GameObject.Find ("Quad");
		
		// The quad camera is looked up before it is switched off, because GameObject.Find does not
		// return inactive objects.
		QuadCam.SetActive(false);
		
		PutitThere = GameObject.Find ("PutItThere");
		
		// The player's rotation is restored on exit, and the quad's by the Flip around button.
		StartRot = ThePlayer.transform.rotation;
		QuadStartRot = QuadGO.transform.rotation;
	}
	
	public virtual void Update() {
		// While riding, the player is pinned to the seat point every frame.
		if (SetPlayer == true) {
			ThePlayer.transform.position = PutitThere.transform.position;
		}
		
		if (IsInQuad == true) {
			// QuadMovement's Exit button sets CanExit; SwapBack clears it again, so the swap back
			// happens once.
			if ( ((QuadMovement)QuadCam.GetComponent(typeof(QuadMovement))).CanExit == true) {
				SwapBack();
			}
		}
		
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		RaycastHit hit = new RaycastHit();
		
		if( Physics.Raycast(transform.position, fwd, out  hit) ) {
			// A hit at exactly 7 units still counts; at 7.01 the buttons are hidden.
			if ( !(hit.distance > 7) && hit.collider.gameObject.tag == "Quad" ) {
				
				if ( ((MainPlayer)FPSCamera.gameObject.GetComponent(typeof(MainPlayer))).FuelCans >= 1) {
					CanFuelQuad = true;
				} else {
					CanFuelQuad = false;
				}
				
				CanEnterVehicle = true;
				
				// EnterVehicle is only set by the Enter button and is acted on here while the quad
				// is in reach; without fuel it is cleared and the error banner coroutine starts.
				if ( EnterVehicle == true) {
					if (!QuadFuel ) {
						EnterVehicle = false;
						StartCoroutine(ErrorFuel());
					}
					if (QuadFuel == true) {
						Swap();
					}
				}
				
			} else {
				CanEnterVehicle = false;
				CanFuelQuad = false;
			}
			
		} else {
			// A ray that hits nothing, as at the open sky, is out of reach too.
			CanEnterVehicle = false;
			CanFuelQuad = false;
		}
		
	}
	
	public virtual void OnGUI () {
		GUI.skin = ThisSkin;
		
		
		if ( CanFuelQuad == true ) {
			// Each press takes one fuel can and one unit of carry weight; the button shows only
			// while the last Update saw at least one can.
			if( GUI.Button (new Rect (Screen.width / 2 - 150, Screen.height / 2 + 85, 300, 150),"Fill up quad")){
				QuadFuel = true;
				
				((MainPlayer)FPSCamera.gameObject.GetComponent(typeof(MainPlayer))).FuelCans -= 1;
				((MainPlayer)FPSCamera.gameObject.GetComponent(typeof(MainPlayer))).CarryWeight -= 1;
				
				((MainPlayer)FPSCamera.gameObject.GetComponent(typeof(MainPlayer))).DrinkSound.Play();
			}
		}
		
		if (CanEnterVehicle == true) {
			
			if( GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 - 75, 150, 75),"Enter")){
				EnterVehicle = true;
			}
			
			if( GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 , 150, 75),"Flip around")){
				FlipQuad();
			}
			
			
			
		}
		
		if ( ShowErrorFuel == true ) {
			// This button serves only as a message box; pressing it does nothing.
			if( GUI.Button (new Rect (Screen.width / 2 - 305 , 100 , 605, 100),"There's no fuel in it..."	)){
				
			}
		}
		
	}
	
	public virtual void Swap() {
		
		// Entering hides the touch controls and the interaction buttons and hands driving to
		// QuadMovement through its IsInQuad flag.
		CanFuelQuad = false;
		Controlls.SetActive (false);
		
		
		EnterVehicle = false;
		
		SetPlayer = true;
		CanEnterVehicle = false;
		// Parenting makes the player follow the quad as it moves.
		ThePlayer.transform.parent = QuadGO.transform;
		
		PlayerCam.SetActive(false);
		QuadCam.SetActive(true);
		
		
		((QuadMovement)QuadCam.GetComponent(typeof(QuadMovement))).IsInQuad = true;
		IsInQuad = true;
	}
	
	public virtual void SwapBack() {
		
		Controlls.SetActive (true);
		
		SetPlayer = false;
		ThePlayer.transform.rotation = StartRot;
		
		// The player is set down at the drop-off point and then unparented, so it stops following
		// the quad.
		ThePlayer.transform.position = PutOut.transform.position;
		
		CanEnterVehicle = true;
		ThePlayer.transform.parent = null;
		
		PlayerCam.SetActive(true);
		QuadCam.SetActive(false);
		
		
		((QuadMovement)QuadCam.GetComponent(typeof(QuadMovement)))
			.IsInQuad = false;
		
		((QuadMovement)QuadCam.GetComponent(typeof(QuadMovement)))
			.CanExit = false;
		
		IsInQuad = false;
	}
	
	/// <summary>
	/// Shows the no-fuel banner for two seconds.
	/// </summary>
	public virtual IEnumerator ErrorFuel () {
		ShowErrorFuel = true;
		yield return new WaitForSeconds (2);
		ShowErrorFuel = false;
		
	}
	
	public virtual void FlipQuad () {
		QuadGO.transform.rotation = QuadStartRot;
	}
}
