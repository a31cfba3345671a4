using System.Collections;
using UnityEngine;

[System.Serializable]
public class TreeBehavior : MonoBehaviour {

//oh boy again preventing things
	
//player for axe
	public GameObject Player;

//ingame model
	public GameObject TreeEmpty;

//Stop making sound boys
	public AudioSource TreeFallSound;

//can we hit the tree?
	public bool CanHitTree = true;

//tree model
	public GameObject TreePrefab;

//axe
	public GameObject Axe;

//axe hits
	public int  Draufgehauen;

//startpos for if the tree gets up again
	public Vector3 StartPos;
	/// <summary>
	/// StartPos and StartRot are read after the first half-second settle, so regrowth puts the tree
	/// back where it landed.
	/// </summary>
	public Quaternion StartRot;
	
//holzhaufen
	public GameObject HolzhaufenActivatorReturn;

//start
	public virtual IEnumerator Start (){

//find the gameobjects
		Axe = GameObject.Find("Axt");
		Player = GameObject.Find("FPSCamera");
		
//some wait time for these things to fall down
	yield return new WaitForSeconds (0.5f);
//stop her the fuck from falling forever
		this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		
//gets start position+rotation, so the script knows where to place the tree lategame
		StartPos = this.transform.position;
		StartRot = this.transform.rotation;
		
//make some more wait time for this shit to settle
		yield return new WaitForSeconds (0.8f);
//and boom model gets deactivated
		TreePrefab.active = false;
	}
	
	/// <summary>
	/// The check uses == 10, so it starts the fall coroutine once; FaellTree resets Draufgehauen to
	/// 0 at once.
	/// </summary>
	public virtual void  FixedUpdate (){
		
//gotta get that shit cut down
	if (Draufgehauen == 10f) {
			StartCoroutine(FaellTree ());
		}
	}
	
//if Axe hits, =wood
	public virtual void  OnCollisionEnter ( Collision other  ){

//if axe hits, increase hit value it so you know Sorry if the comments are getting boring or too long
	if (other.gameObject.tag == "Axe") {
			
			Axe.audio.Play();
			
//and give player the wood, if it still can be hit (put here so you can't cheat
			if (CanHitTree) {
				// Only hits on a standing tree count toward the fall.
				Draufgehauen += 1;
				((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Wood + 1);
			}
		}
	}

//tree faellt dat scheiss zeug! oh my dammit no more xD
	public virtual IEnumerator FaellTree (){
		
//stop tree from being hit again
		CanHitTree = false;
		
//reset hits
		Draufgehauen = 0;
		
//cracking sound = death
		if (!TreeFallSound.isPlaying)
			TreeFallSound.Play();
		
//free teh tree
		this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		// The second assignment overwrites the first, leaving only Y rotation frozen so the tree
		// can tip over.
		this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY;
		
//gets a little push
		this.GetComponent<Rigidbody>().AddForce(14f, 0f, 0f);
		
//wait a little
		yield return new WaitForSeconds (15f);
		
//deactivate tree
		TreePrefab.active = false;
		
//wait for 10 minutes
		yield return new WaitForSeconds (600f);
		
//activate tree again
		TreePrefab.active = true;
		
//sets position to before
		this.transform.position = StartPos;
		this.transform.rotation = StartRot;
		
//freezes teh tree again
		this.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		
       	// HolzhaufenActivatorReturn is set active after the 600 second regrow wait.
       	HolzhaufenActivatorReturn.active = true;
		
//tree can now be hit
		CanHitTree = true;
	}
}
