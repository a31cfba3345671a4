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
	public void Start ()
	{
lookPos = Waypoint1.position - transform.position;
rotation = Quaternion.LookRotation(lookPos);
	}
	
	public void Update ()
	{
	bool mytrue = true;
	
	// Zeroing x and z keeps only the turn about the vertical axis; the result is not renormalised
	// before it is used in Slerp.
	rotation.x = 0;
	rotation.z = 0;
	if (DeerCanIdle == mytrue){
	// A new coroutine starts every frame while DeerCanIdle is true, so many DeerIdle instances run
	// at once, each on its own wait timers.
	StartCoroutine(DeerIdle());
		if (!gameObject.animation.isPlaying)
			gameObject.animation.Play();

	}
    }
	
	public IEnumerator DeerIdle()
	{	
	// step is computed once on entry, so every MoveTowards below uses the speed and frame time of
	// the frame the coroutine started in.
	float step = speed * Time.deltaTime;
	transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
	// Each MoveTowards call moves at most one step; later waits do not continue the motion, which
	// comes from the coroutines started on later frames.
	transform.position = Vector3.MoveTowards(transform.position, Waypoint1.position, step);
	yield return new WaitForSeconds(5);
	speed = 0;
	// Freezing position and rotation holds the rigidbody still for the 15-second pause; speed 0
	// alone would not stop physics from moving it.
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	
	// lookPos is updated here but rotation is only rebuilt from it in Start, so the deer keeps
	// turning toward the first heading.
	lookPos = Waypoint2.position - transform.position;
	transform.position = Vector3.MoveTowards(transform.position, Waypoint2.position, step);
	yield return new WaitForSeconds(5);
	speed = 0;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	
	lookPos = Waypoint3.position - transform.position;
	transform.position = Vector3.MoveTowards(transform.position, Waypoint3.position, step);
	yield return new WaitForSeconds(5);
	speed = 0;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	lookPos = Waypoint4.position - transform.position;
	transform.position = Vector3.MoveTowards(transform.position, Waypoint4.position, step);
	yield return new WaitForSeconds(5);
	speed = 0;
	gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
	yield return new WaitForSeconds(15);
	speed = 1;
	gameObject.rigidbody.constraints = RigidbodyConstraints.None;
	}
}
