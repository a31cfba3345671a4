/*
 * Clears its own active flag through its transform at start; entering a trigger tagged
 * HolzhaufenActivatorReturn activates that object's direct children, and leaving one tagged
 * HolzhaufenActivator clears that collider's active flag.
 */
using UnityEngine;

[System.Serializable]
public class SphereActivator : MonoBehaviour {
	public virtual void Start () {
		transform.active = false;
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		
		
		if ( other.gameObject.tag == "HolzhaufenActivatorReturn") {
			// Only direct children are switched on; deeper descendants keep their own state.
			for (int I = 0; I < other.transform.GetChildCount(); I ++) {
				other.transform.GetChild(I).gameObject.SetActive (true);
			}
		}
	}
	
	public virtual void OnTriggerExit (Collider other) {
		if ( other.gameObject.tag == "HolzhaufenActivator") {
			other.active = false;
			
		}
	}
}
