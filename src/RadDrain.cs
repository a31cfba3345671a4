/*
 * Marks a radiation zone: while an object tagged Player is inside this trigger, a coroutine adds
 * one to MainPlayer.Rads per second, the radiation sound plays and the fog takes FogColorRad.
 * Update restarts the Rad coroutine whenever CanDrainRad is true; Rad clears that flag while it
 * waits, so a new wait is not started every frame. Leaving the zone stops the sound and clears
 * AddRad on both objects.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RadDrain : MonoBehaviour {
	public Color FogColorRad;
	public GameObject FPSCamera;
	public bool AddRad;
	public bool CanDrainRad =true;
	public GameObject RadSoundGO;
	public int I=1;
	
	public virtual void Start () {
		RadSoundGO = GameObject.Find("RadSound");
		CanDrainRad = true;
		StartCoroutine(Rad());
		FPSCamera = GameObject.Find("FPSCamera");
	}
	
	public virtual void Update () {
		if (CanDrainRad == true) {
			StartCoroutine(Rad());
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ( other.gameObject.tag == "Player") {
			
			if ( !RadSoundGO.audio.isPlaying) {
				RadSoundGO.audio.Play();
			}
			
			AddRad = true;
			RenderSettings.fogColor = FogColorRad;
			
			((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).AddRad = true;
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		if ( other.gameObject.tag == "Player") {
			
			RadSoundGO.audio.Stop();
			
			AddRad = false;
			((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).AddRad = false;
		}
	}
	public virtual IEnumerator Rad () {
		
		// Each pass waits one second before adding, so leaving the zone during a wait still lets
		// that one increment land.
		while (AddRad == true) {
			CanDrainRad = false;
			yield return new WaitForSeconds(1);
			((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).Rads += 1;
			CanDrainRad = true;
		}
		
	}
}
