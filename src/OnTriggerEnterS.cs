/*
 * Keeps a flag, Incoming, that turns true when any collider enters this trigger and false 1.5
 * seconds after one leaves, while a loop started from Start also clears it every five seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OnTriggerEnterS : MonoBehaviour {
	public bool Incoming;
	public int I=1;
	public virtual IEnumerator Start () {
		Incoming = false;
		yield return new WaitForSeconds(1);
		Incoming = false;
		
		StartCoroutine(Reset());
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		Incoming = true;
	}
	
	/// <summary>
	/// Unity runs this as a coroutine, so the flag clears 1.5 s after any exit, even if something
	/// entered again in that time.
	/// </summary>
	public virtual IEnumerator OnTriggerExit (Collider other) {
		yield return new WaitForSeconds(1.5f);
		
		Incoming = false;
	}
	public virtual IEnumerator Reset () {
		while (I == 1) {
			yield return new WaitForSeconds(5);
			Incoming = false;
		}
	}
}
