using UnityEngine;

[System.Serializable]
public class StegFishing : MonoBehaviour {
	private GameObject ThePlayer;
	public virtual void Start () {
		ThePlayer = GameObject.Find("FPSCamera");
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if ( other.gameObject.tag == "Player" ) {
			
			((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CanFish = true;
			
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		if ( other.gameObject.tag == "Player" ) {
			
			((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CanFish = false;
			
		}
	}
}
