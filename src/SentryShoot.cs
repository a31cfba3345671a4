/*
 * Fires at the player while an object tagged Player is inside this trigger: each Update aims
 * RaySpawnPoint at the object named EatSound, casts a ray, and on a hit tagged Player subtracts
 * Damage from MainPlayer.Health, emits a muzzle flash and starts the shot sound. Warning is raised
 * while the player is in range and cleared, with the sound stopped, once they leave; SentryAI and
 * SentryMove read it.
 */
using UnityEngine;

[System.Serializable]
public class SentryShoot : MonoBehaviour {
	public Transform target;
	public GameObject targetGO;
	
	public Light DetectLight;
	public Color DetectColor;
	
	public GameObject Player;
	public GameObject RaySpawnPoint;
	public GameObject EatSound;
	
	public bool Warning;
	
	public ParticleEmitter MuzzleFlash;
	public AudioSource ShootSound;
	public float Damage = 0.5f;
	
	private bool LookAt;
	
	
	public virtual void Start () {
		// Start replaces the inspector value, so each frame with a hit costs 0.001 health, which
		// is 0.06 per second at 60 fps.
		Damage = 0.001f;
		EatSound = GameObject.Find ("EatSound");
		targetGO = GameObject.Find ("ThePlayer");
		Player = GameObject.Find ("FPSCamera");
		target = targetGO.transform;
	}
	
	
	public virtual void Update () {
		if ( LookAt == true ) {
			RaySpawnPoint.transform.LookAt (EatSound.transform);
			
			Warning = true;
			
			Vector3 fwd = RaySpawnPoint.transform.TransformDirection(Vector3.forward);
			RaycastHit hit = new RaycastHit();
			
			if( Physics.Raycast(RaySpawnPoint.transform.position, fwd, out  hit) ) {
				// The debug ray is one unit long and stays visible in the Scene view for 100
				// seconds.
				Debug.DrawRay(RaySpawnPoint.transform.position, fwd, Color.red, 100);
				if (hit.collider.gameObject.tag == "Player" ) {
					((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Health = ((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Health - Damage;
					
					MuzzleFlash.Emit();
					if ( !ShootSound.isPlaying ) {
						ShootSound.Play();
					}
				}
			}
		}
		
		if ( !LookAt ) {
			ShootSound.Stop();
			Warning = false;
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
}
