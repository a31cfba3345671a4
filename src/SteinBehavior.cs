// Welcome to this serious of complicated C# script thingys!
// It pretty much checks if the PlayerAxe hits it, and if it* does,
// it adds 1 to the players stone value, and creates a few sparks and a clang sound!


using System.Collections;
using UnityEngine;

[System.Serializable]
public class SteinBehavior : MonoBehaviour {

//variables that can be edited in Unity Editor GUI
	public GameObject Player;
	public GameObject AxeSparks;
	public GameObject HitStoneSound;
	
	public virtual void  Start (){
		
//find the objects
		Player = GameObject.Find ("FPSCamera");
		// AxeSparks and HitStoneSound are shared scene objects found by name, so every stone emits
		// from the same sparks and plays the same sound.
		AxeSparks = GameObject.Find ("Sparks");
		HitStoneSound = GameObject.Find ("PickaxeSound");
	}
	
	public virtual void  Update (){
		
//update for nothing atm*
		
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnCollisionEnter as a coroutine, so the stone is granted 0.2
	/// seconds after the hit.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter ( Collision other  ){
		
		if (other.gameObject.tag == "Axe") {
			
//to give player the time to place stone already on floor and not in hand (have to wait a bit)
			yield return new WaitForSeconds (0.2f);
//Player gets stone!
			((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer) Player.GetComponent(typeof(MainPlayer))).Stone + 1);
//do sparks and sound
			((ParticleEmitter) AxeSparks.GetComponent(typeof(ParticleEmitter))).Emit ();
			// Skipping Play while the clip runs stops rapid hits from restarting the sound.
			if (!HitStoneSound.audio.isPlaying)
				HitStoneSound.audio.Play ();
		}
		
		
	}

}
