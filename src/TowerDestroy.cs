using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// This class follows the same pattern as WoodWallDestroyer, with a twenty-hit limit and a refund
/// of 40 wood and 50 stone.
/// </summary>
[System.Serializable]
public class TowerDestroy : MonoBehaviour {

//Have to declare all sorts of teh shiz so i won't get errors at compile time, yes this is an almost exact copy of WoodWallDestroy
	public GameObject Player;
	public GameObject Axe;
	public int  Draufgehauen;
	public Transform  target;
	public GameObject MainPlayerNOTR;
	/// <summary>
	/// WoodWall is assigned in the inspector; Destroy acts on it rather than on this object.
	/// </summary>
	public GameObject WoodWall;
	private bool  CanDestroy;
	
	private bool  DestroyAble = true;
	
	public int  WoodAmount = 40;
	public int  StoneAmount = 50;
	
//start of teh game
	public virtual IEnumerator Start (){
	
//get the objects via GameObject.Find = the other way would have been Player = FPSCamera
	Player = GameObject.Find("FPSCamera");
	MainPlayerNOTR = GameObject.Find("ThePlayer" );
		target = MainPlayerNOTR.transform;
	Axe = GameObject.Find("Axt");
	
//wait for 1 sec, set DestroyAble = false
	yield return new WaitForSeconds (1.0f);
	DestroyAble = false;
	}
	
	public virtual void  Update (){
	
//Got that shit destroyed!!!
	if (Draufgehauen >= 20) {
		// Twenty axe hits destroy WoodWall, and each hit has already added 1 wood and 1 stone.
		Destroy (WoodWall);
	}
		
//Player can't place dat shit anymore and will get resources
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
		((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood + 1);
		((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone + 1);
			Draufgehauen += 1;
			Axe.audio.Play ();
		}
		
//if it hits something you can't destroy = no win
		if (other.gameObject.tag == "Tree" || other.gameObject.tag == "Holzhaufen" || other.gameObject.tag == "Untagged") {
			// Only contacts within one second of Start flag the tower for the refund.
			if (DestroyAble) {
				CanDestroy = true;
			}
		}
	}

}
