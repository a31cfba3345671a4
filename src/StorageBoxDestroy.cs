using System.Collections;
using UnityEngine;

[System.Serializable]
public class StorageBoxDestroy : MonoBehaviour {

//Have to declare all sorts of teh shiz so i won't get errors at compile time
	public GameObject Player;
	public GameObject Axe;
	public int  Draufgehauen;
	public Transform  target;
	public GameObject MainPlayerNOTR;
	public GameObject FPSCAmera;
	public int  WoodAmount = 20;
	public int  StoneAmount = 20;
	/// <summary>
	/// CanDestroy is only set from OnCollisionEnter during the first second after Start.
	/// </summary>
	private bool  CanDestroy;
	
	/// <summary>
	/// DestroyAble starts true and Start clears it after one second, so only touches made right
	/// after placement count as bad placement.
	/// </summary>
	private bool  DestroyAble = true;
	
//start of teh game
	public virtual IEnumerator Start (){
	
//get the objects via GameObject.Find = the other way would have been Player = FPSCamera
	FPSCAmera = GameObject.Find ("FPSCamera");
	Player = GameObject.Find("FPSCamera");
	MainPlayerNOTR = GameObject.Find("ThePlayer" );
		target = MainPlayerNOTR.transform;
	Axe = GameObject.Find("Axt");
	
//wait for 1 sec, set DestroyAble = false
	yield return new WaitForSeconds (1.0f);
	DestroyAble = false;
	}
	
	/// <summary>
	/// Update checks the ten-hit limit first and the refund second; both end in Destroy, and the
	/// refund runs every frame until the object is gone.
	/// </summary>
	public virtual void Update () {
	
//Get that shit outta here!
	if (Draufgehauen >= 10f) {
		// Draufgehauen is an int compared with 10f, so ten axe hits remove the box with no lump
		// sum, only the 1 wood and 1 stone per hit.
		Destroy (this.gameObject);
	}
		
//Player can't place dat shit anymore and will get resources
		if (CanDestroy) {
			
//Call the CantPlace Script so teh barricade/wood-/stofftor erics can be placed again!
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).CantPlace ();
		
//give teh amount of dat wood + stone + meh
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood + WoodAmount);
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone + StoneAmount);
			// A box placed touching a tree, wood pile or untagged object refunds CantPlace plus 20
			// wood and 20 stone.
			Destroy (this.gameObject);
		}
	}
	
//GET THAT WOOD CAUSE IT'S TIME TO HAVE FUN!
	public virtual void  OnCollisionEnter ( Collision other  ){
		
//if player hits it, get wood + changes for dat dank sound
	if (other.gameObject.tag == "Axe") {
		((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood + 1);
		((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone + 1);
			Draufgehauen += 1;
			Axe.audio.Play ();
		}
		
//if it hits something you can't destroy = no win
		if (other.gameObject.tag == "Tree" || other.gameObject.tag == "Holzhaufen" || other.gameObject.tag == "Untagged") {
			// After Start's one-second wait DestroyAble is false, so later contacts with these
			// tags do nothing.
			if (DestroyAble) {
				CanDestroy = true;
			}
		}
	}

}
