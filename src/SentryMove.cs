/*
 * Runs a mobile sentry: it roams forward at a speed chosen each Update, chases and faces the
 * player once the player enters its trigger, and breaks down when Health falls to DieHealth. It
 * shares state with other objects: the OnTriggerEnterS on ColliderObject reports something ahead,
 * the SentryShoot on TurretShooter reports Warning, the SentryAI on Turret is woken by SetWarning,
 * and the RayMain on the object named Ray is told which sentry to engage. Update picks the speed,
 * FixedUpdate applies it through the rigidbody, and SentryDestroy shows flames and smoke, removes
 * the turret, asks MainPlayer to respawn a sentry and deletes the wreck after 50 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SentryMove : MonoBehaviour {
	public Transform target;
	public GameObject targetGO;
	public float speed;
	public bool LookAt;
	public bool Destroyed;
	public bool SetWarning;
	public int Health = 1000;
	public bool hitSth;
	
	public bool CanVelo = true;
	
	public GameObject TurretShooter;
	public GameObject Turret;
	public GameObject RayDrone;
	public GameObject ColliderObject;
	
	public ParticleEmitter Flames1;
	public ParticleEmitter Flames2;
	public ParticleEmitter Smoke;
	
	public Quaternion StartRot;
	
	public  float DieHealth;
	
	private Vector3 vspeed = new Vector3(0, 0, 3);
	public int thisspeed = 4;
	public int RotateHit = 60;
	
	public GameObject FPSCam;
	
	public GameObject[] spawnPoints;
	public GameObject currentPoint;
	public GameObject newSentry;
	public GameObject Sentry;
	public int index;
	
	public virtual IEnumerator Start () {
		DieHealth = 0;
		Health = 1000;
		RayDrone = GameObject.Find ("Ray");
		FPSCam = GameObject.Find ("FPSCamera");
		targetGO = GameObject.Find ("ThePlayer");
		target = targetGO.transform;
		
		
		// Only the x component of the rotation quaternion is copied into StartRot.
		StartRot.x =  gameObject.transform.rotation.x;
		
		thisspeed = 0;
		// Two seconds after start, the obstacle flag on ColliderObject is cleared once, dropping
		// any hit recorded in that time.
		yield return new WaitForSeconds (2);
		((OnTriggerEnterS)ColliderObject.GetComponent(typeof(OnTriggerEnterS))).Incoming = false;
	}
	
	public virtual void FixedUpdate () {
		
		if ( gameObject.transform.rotation.x > 70 || !(gameObject.transform.rotation.x >= -70)) {
			Quaternion rotX = gameObject.transform.rotation;
			rotX.x = 0;
			gameObject.transform.rotation = rotX;
		}
		if ( gameObject.transform.rotation.z > 70 || !(gameObject.transform.rotation.z >= -70)) {
			Quaternion rotZ = gameObject.transform.rotation;
			rotZ.z = 0;
			gameObject.transform.rotation = rotZ;
		}
		
		// A constant push of 500 along the sentry's own down axis is added to gravity every
		// physics step.
		gameObject.rigidbody.AddForce(-transform.up * 500);
		
		
		if ( !Destroyed ) {
			
			
			// With something ahead and no player in sight, the sentry turns at RotateHit degrees
			// per second, 60 by default, or 1.2 degrees in a 0.02 s physics step.
			if ( !LookAt && ((OnTriggerEnterS)ColliderObject.GetComponent(typeof(OnTriggerEnterS))).Incoming == true ) {
				
				gameObject.transform.Rotate (Vector3.up * RotateHit * Time.deltaTime);
			}
			
			// Chasing happens only before the turret reports Warning; after that this step no
			// longer moves the sentry toward the player.
			if ( LookAt == true && !((SentryShoot)TurretShooter.GetComponent(typeof(SentryShoot))).Warning) {
				
				
				// The drone is handed this sentry only while its Stay flag is clear.
				if ( !((RayMain)RayDrone.GetComponent(typeof(RayMain))).Stay ) {
					((RayMain)RayDrone.GetComponent(typeof(RayMain))).engage = true;
					((RayMain)RayDrone.GetComponent(typeof(RayMain))).thisSentry = gameObject;
				}
				
				float step = speed * Time.deltaTime;
				((OnTriggerEnterS)ColliderObject.GetComponent(typeof(OnTriggerEnterS))).Incoming = false;
				// MoveTowards moves at most speed times deltaTime per step and never overshoots
				// the player's position.
				transform.position = Vector3.MoveTowards(transform.position, target.position, step);
				
				Vector3 targetpos = target.position - transform.position;
				
				
				Quaternion targetRotation = Quaternion.LookRotation(targetpos);
				
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2f);
				
			}
			
			
			if ( LookAt == false ) {
				// Roaming sets the forward velocity from thisspeed but keeps the vertical
				// velocity, so gravity and the downward push still act.
				Vector3 horizontal = transform.forward * thisspeed;
				horizontal.y = rigidbody.velocity.y;
				gameObject.rigidbody.velocity = horizontal;
			}
		}
	}
	
	public virtual void Update () {
		if ( !Destroyed ) {
			
			// Speed rules run in order: 1 while something is ahead, otherwise 3 or 0 by CanVelo;
			// SetWarning and a chase without Warning then force 0, since later assignments win.
			if ( ((OnTriggerEnterS)ColliderObject.GetComponent(typeof(OnTriggerEnterS))).Incoming == true ) {
				thisspeed = 1;
			}
			
			if ( ((OnTriggerEnterS)ColliderObject.GetComponent(typeof(OnTriggerEnterS))).Incoming == false ) {
				if (CanVelo == true) {
					thisspeed = 3;
				}
				if( CanVelo == false ) {
					thisspeed = 0;
				}
			}
			
			// SetWarning is not cleared in this class, so while it holds, LookAt is set again
			// every frame even after the player leaves the trigger.
			if ( SetWarning == true ) {
				CanVelo = false;
				thisspeed = 0;
				((SentryAI)Turret.GetComponent(typeof(SentryAI))).LookAt = true;
				LookAt = true;
			}
			
			// Health at or below DieHealth, which Start sets to 0, starts destruction; Health 0
			// with DieHealth 0 fails the greater-than test and qualifies.
			if ( !(Health > DieHealth))  {
				StartCoroutine(SentryDestroy());
			}
			
			if ( LookAt == true && !((SentryShoot)TurretShooter.GetComponent(typeof(SentryShoot))).Warning) {
				thisspeed = 0;
			}
			
			if ( LookAt == false ) {
				CanVelo = true;
			}
			
			
			
			
			
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ( other.gameObject.tag == "Player") {
			LookAt = true;
		}
	}
	
	public virtual void OnTriggerExit (Collider other) {
		if ( other.gameObject.tag == "Player") {
			LookAt = false;
		}
	}
	public virtual IEnumerator SentryDestroy () {
		Destroyed = true;
		Flames1.emit = true;
		Flames2.emit = true;
		Smoke.emit = true;
		if ( !((RayMain)RayDrone.GetComponent(typeof(RayMain))).Stay ) {
			((RayMain)RayDrone.GetComponent(typeof(RayMain))).engage = false;
			((RayMain)RayDrone.GetComponent(typeof(RayMain))).LookAtE = true;
			
		}
		
		
		// The new tag and pointing the drone's thisSentry at its nothing field detach the wreck
		// from RayMain.
		gameObject.tag = "DestroyedSentry";
		((RayMain)RayDrone.GetComponent(typeof(RayMain))).thisSentry = ((RayMain)RayDrone.GetComponent(typeof(RayMain))).nothing;
		
		Destroy(Turret.gameObject);
		// Health is reset so Update does not start SentryDestroy again; Destroyed stays set, so the
		// wreck never chases or hands itself to the drone.
		Health = 1000;
		((MainPlayer)FPSCam.GetComponent(typeof(MainPlayer))).RespawnSentry();
		// After one frame the flag is set again, then the wreck stays for 50 seconds before it is
		// destroyed.
		yield return 0;
		Destroyed = true;
		yield return new WaitForSeconds(50);
		Destroy(gameObject);
		
		
	}
}
