using System.Collections;
using UnityEngine;

/// <summary>
/// Ten hits destroy WoodWall; a wall placed touching a tree, wood pile or untagged object within
/// one second instead refunds 30 wood and 40 stone.
/// </summary>
[System.Serializable]
public class WoodWallDestroyer : MonoBehaviour {

//the most important thing for anything you will ever code! need me to tell you ? no.
//Have to declare all sorts of teh shiz so i won't get errors at compile time
	public GameObject Player;
	public GameObject Axe;
	public int  Draufgehauen;
	public Transform  target;
	public GameObject MainPlayerNOTR;
	public GameObject WoodWall;
	public int  WoodAmount = 30;
	public int  StoneAmount = 40;
	private bool  CanDestroy;
	private bool  DestroyAble = true;
	
//start of teh game
	public virtual IEnumerator Start (){
	
//get the objects via GameObject.Find = the other way would have been Player = FPSCamera
	Player = GameObject.Find("FPSCamera");
	MainPlayerNOTR = GameObject.Find("ThePlayer" );
		target = MainPlayerNOTR.transform;
	Axe = GameObject.Find("Axt");
	
//wait for 1 sec, set DestroyAble = false
	yield return new WaitForSeconds (1.0f);
	// From here on, collisions no longer mark the wall for the refund.
	DestroyAble = false;
	}

	public virtual void Update () {
	
//Got that shit destroyed!!!
	if (Draufgehauen >= 10f) {
		Destroy (WoodWall);
	}
		
//Player can't place dat shit anymore and will get the resources back
		if (CanDestroy) {
			
//Call the CantPlace Script so teh barricade/wood-/stofftor erics can be placed again!
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).CantPlace ();
		
//get the amount of dat shit for destroying
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood + WoodAmount);
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone + StoneAmount);
			Destroy (WoodWall);
		}
	}
	
//WHAT IS THIS!
	public virtual void  OnCollisionEnter ( Collision other  ){
		
//if player hits it, get wood + dankt axe
	if (other.gameObject.tag == "Axe") {
		((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood + 1);
		((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone + 1);
			Draufgehauen += 1;
			Axe.audio.Play();
		}
		
//if it hits something you can't destroy = no win
		if (other.gameObject.tag == "Tree" || other.gameObject.tag == "Holzhaufen" || other.gameObject.tag == "Untagged") {
			if (DestroyAble) {
				CanDestroy = true;
			}
		}
	}

}
