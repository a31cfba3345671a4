/*
 * Runs a woodpile of five logs. Each axe hit emits sparks, plays the hit sound if it is not
 * already playing, adds one Wood and raises Draufgehauen; Update then hides the log matching the
 * count and moves Sparks onto it. At five it disables the empty pile's box collider, turns this
 * collider into a trigger, hides both activators and starts ResetHolz, which restores everything
 * after 600 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class HolzhaufenBehavior : MonoBehaviour
{
	public GameObject Player;

	public AudioSource HitSound;
	public ParticleEmitter Sparks;
	public GameObject HolzhaufenEmpty;
	public GameObject Holzlog_1;
	public GameObject Holzlog_2;
	public GameObject Holzlog_3;
	public GameObject Holzlog_4;
	public GameObject Holzlog_5;

	public int Draufgehauen;
	
	public GameObject HolzhaufenActivator;
	public GameObject HolzhaufenActivatorReturn;

	public void Start ()
	{
	// The return activator stays hidden until the first reset turns it on.
	HolzhaufenActivatorReturn.active = false;
	Player = GameObject.Find("FPSCamera");
	}
	
	public void Update ()
	{
	
	if (Draufgehauen == 1)
	{
	Holzlog_1.active = false;
	Sparks.transform.position = Holzlog_1.transform.position;
	}
	if (Draufgehauen == 2)
	{
	Holzlog_2.active = false;
	Sparks.transform.position = Holzlog_2.transform.position;
	}
	
	if (Draufgehauen == 3)
	{
	Holzlog_3.active = false;
	Sparks.transform.position = Holzlog_3.transform.position;
	}
	
	if (Draufgehauen == 4)
	{
	Holzlog_4.active = false;
	Sparks.transform.position = Holzlog_4.transform.position;
	}
	
	// The count then moves past 5, so this block starts one ResetHolz per emptying.
	if (Draufgehauen == 5)
	{
	Holzlog_5.active = false;
	Sparks.transform.position = Holzlog_5.transform.position;
 	HolzhaufenEmpty.GetComponent("BoxCollider").active = false;
	// A trigger collider raises no OnCollisionEnter, so axe hits stop counting while the pile is
	// empty.
	collider.isTrigger = true;
	
	HolzhaufenActivator.active = false;
	HolzhaufenActivatorReturn.active = false;
	StartCoroutine(ResetHolz());
	Draufgehauen++;
	}
	
	
 	}
	
	public void OnCollisionEnter (Collision other) {
	if (other.gameObject.tag == "Axe") 
	{
   	// Sparks emit before Update moves them, so each burst appears at the log removed by the
   	// previous hit.
   	Sparks.Emit();
	if (HitSound.isPlaying == false)
	HitSound.Play();
	
		Draufgehauen++;
		((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Wood = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Wood + 1;
	}
	}
	
	

	public IEnumerator ResetHolz(){
	yield return new WaitForSeconds(600);
	HolzhaufenEmpty.GetComponent("BoxCollider").active = true;
	collider.isTrigger = false;
	
	HolzhaufenActivator.active = true;
	HolzhaufenActivatorReturn.active = true;
	// With the count back at 0, the next hit again hides the first log.
	Draufgehauen = 0;
	
	Holzlog_1.active = true;
	Holzlog_2.active = true;
	Holzlog_3.active = true;
	Holzlog_4.active = true;
	Holzlog_5.active = true;
	

	}

}
