/*
 * Pushes the rigidbody toward its local down with force 5 each physics step.
 */
using UnityEngine;

[System.Serializable]
public class DownForce : MonoBehaviour
{
	public void Start ()
	{
	
	}
	
public void FixedUpdate () {
    rigidbody.AddForce (-transform.up * 5);
}
}
