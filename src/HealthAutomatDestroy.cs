/*
 * Removes WoodWall by two routes. Five axe hits either give the player ElectronicModules and
 * matching CarryWeight, or, if weight is too high, start the player's error coroutine and sound. A
 * hit from a Tree, Holzhaufen or untagged object within the first second after Start sets
 * CanDestroy, and Update then calls CantPlace, adds six modules and weight, and destroys WoodWall.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class HealthAutomatDestroy : MonoBehaviour
{
	public GameObject Player;
	public GameObject Axe;
	
	public int Draufgehauen;
	
	public Transform target;
	
	public GameObject MainPlayerNOTR;
	
	public GameObject WoodWall;
	
	private bool CanDestroy = false;
	
	private bool DestroyAble = true;
	
	/// <summary>
	/// Amount added to both the module count and CarryWeight on the axe route.
	/// </summary>
	public int ElectronicModules = 3;

	
	
	public IEnumerator  Start ()
	{
	Player = GameObject.Find("FPSCamera");
	MainPlayerNOTR = GameObject.Find ("ThePlayer");
	target = MainPlayerNOTR.transform;
	Axe = GameObject.Find ("Axt");
			
	// Unity runs Start as a coroutine; after one second DestroyAble turns false, so only
	// collisions in that first second can set CanDestroy.
	yield return new WaitForSeconds(1);
	DestroyAble = false;
	
	}
	
	public void Update ()
	{
	if (Draufgehauen >= 5){
	
	
		// With the default 3 modules, a weight of 27 becomes 30; at 28 the error path runs
		// instead.
		if  ( ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).CarryWeight <= 27){
			((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).ElectronicModules = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).ElectronicModules + ElectronicModules;
			((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).CarryWeight = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).CarryWeight + ElectronicModules;
		}
		else
		{
			StartCoroutine(( ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).ErrorWeight()));
			((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).ErrorSound.Play();
			
		}
	
		Destroy (WoodWall);
	
	}
	
	if (CanDestroy){
	((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).CantPlace();
	
	((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).ElectronicModules = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).ElectronicModules + 6;
	((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).CarryWeight = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).CarryWeight + 6;
	Destroy (WoodWall);}
	}

	public void OnCollisionEnter (Collision other) {
	if (other.gameObject.tag == "Axe") 
	{
		Draufgehauen++;
		Axe.audio.Play();
	}

		// Untagged matches any collider left without a tag.
		if (other.gameObject.tag == "Tree" || other.gameObject.tag == "Holzhaufen" || other.gameObject.tag == "Untagged" )
		if (DestroyAble) 
		{
		CanDestroy = true;
		
		}
		
	
		
	}

}
