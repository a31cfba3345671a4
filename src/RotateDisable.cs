/*
 * Clears the Incoming flag of the OnTriggerEnterS component on RotateCube every five seconds, for
 * as long as this object's coroutine runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RotateDisable : MonoBehaviour {
	public GameObject RotateCube;
	public virtual void Start () {
		StartCoroutine (DisableRot());
	}
	
	public virtual void Update () {
		
	}
	public virtual IEnumerator DisableRot () {
		while (true) {
			yield return new WaitForSeconds(5);
			
			((OnTriggerEnterS)RotateCube.GetComponent(typeof(OnTriggerEnterS))).Incoming = false;
		}
		
	}
}
