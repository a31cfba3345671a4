/*
 * Turns a turret toward the player while the player is inside this trigger and colors the
 * detection light from the SentryShoot component on SentryShooter: DetectColor normally,
 * WarningColor once that component reports Warning. Outside the trigger the light goes back to
 * NormalColor and the turret keeps its last rotation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SentryAI : MonoBehaviour {
	public Transform target;
	public GameObject targetGO;
	
	public Light DetectLight;
	public Color DetectColor;
	public Color NormalColor;
	public Color WarningColor;
	
	public GameObject SentryShooter;
	
	public bool LookAt;
	
	public int Health = 100;
	
	private Quaternion NormalState;
	
	public virtual void Start () {
		targetGO = GameObject.Find ("ThePlayer");
		target = targetGO.transform;
		
		NormalState = transform.rotation;
	}
	
	public virtual void Update () {
		if ( LookAt == true ) {
			
			if ( !((SentryShoot)SentryShooter.GetComponent(typeof(SentryShoot))).Warning ) {
				DetectLight.color = DetectColor;
			}
			
			if ( ((SentryShoot)SentryShooter.GetComponent(typeof(SentryShoot))).Warning == true ) {
				DetectLight.color = WarningColor;
			}
			
			Vector3 targetpos = target.position - transform.position;
			// Zeroing y keeps the turn horizontal, so the turret never tilts up or down toward the
			// player.
			targetpos.y = 0;
			
			Quaternion targetRotation = Quaternion.LookRotation(targetpos);
			
			// Slerp by deltaTime times 2 closes part of the gap each frame; at 60 fps that is
			// about 3% of the remaining angle.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2f);
		}
		
		if (!LookAt) {
			DetectLight.color = NormalColor;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ( other.gameObject.tag == "Player") {
			LookAt = true;
		}
	}
	public virtual IEnumerator OnTriggerExit (Collider other) {
		if ( other.gameObject.tag == "Player") {
			LookAt = false;
			yield return new WaitForSeconds(0.3f);
		}
	}
}
