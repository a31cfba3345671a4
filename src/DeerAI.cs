using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class DeerAI : MonoBehaviour
{
	public Transform Waypoint1;
	public Transform Waypoint2;
	public Transform Waypoint3;
	public Transform Waypoint4;
	public Transform target;
	public int speed;
	public Vector3 lookPos;
	public Quaternion rotation;
	public bool DeerCanIdle = true;
	private bool Walking;
	public void Start ()
	{
lookPos = Waypoint1.position - transform.position;
rotation = Quaternion.LookRotation(lookPos);
	}
	
	public void Update ()
	{
	// The heading of the current leg, flattened, gives a turn about the vertical axis alone.
	lookPos.y = 0;
	rotation = Quaternion.LookRotation(lookPos);
	if (DeerCanIdle){
	// One DeerIdle runs at a time; the next starts once it ends.
	if (!Walking) {
		Walking = true;
		StartCoroutine(DeerIdle());
	}
		if (!gameObject.animation.isPlaying)
			gameObject.animation.Play();

	// Each frame the deer turns toward its heading and walks toward the current waypoint.
	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
	transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
	}
    }
	
	public IEnumerator DeerIdle()
	{	
	// Update walks toward target at speed during each 5-second leg; speed 0 holds the deer.
	lookPos = Waypoint1.position - transform.position;
	target = Waypoint1;
	yield return new WaitForSeconds(5);
	speed = 0;
	// Freezing position and rotation holds the rigidbody still for the 15-second pause; speed 0
	// alone would not stop physics from moving it.
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	
	// Update turns the deer toward each new heading.
	lookPos = Waypoint2.position - transform.position;
	target = Waypoint2;
	yield return new WaitForSeconds(5);
	speed = 0;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	
	lookPos = Waypoint3.position - transform.position;
	target = Waypoint3;
	yield return new WaitForSeconds(5);
	speed = 0;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	lookPos = Waypoint4.position - transform.position;
	target = Waypoint4;
	yield return new WaitForSeconds(5);
	speed = 0;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	Walking = false;
	}
}
