/*
 * Lets the player fish while standing in this trigger: an object tagged Player entering sets
 * CanFish on the MainPlayer of the FPSCamera object, and leaving clears it.
 */
using UnityEngine;

[System.Serializable]
public class StegFishing : MonoBehaviour {
	private GameObject FPSCamera;
	public virtual void Start () {
		FPSCamera = GameObject.Find("FPSCamera");
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ( other.gameObject.tag == "Player" ) {
			
			((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).CanFish = true;
			
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		if ( other.gameObject.tag == "Player" ) {
			
			((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).CanFish = false;
			
		}
	}
}
