using UnityEngine;

/// <summary>
/// Setting THEActive from outside shows the barricade on the next Update, plays the crafting sound
/// and clears the flag.
/// </summary>
[System.Serializable]
public class WoodBarricadeActivator : MonoBehaviour {

//Active Barricade model to get deactivated
	public GameObject WoodBarricade;

//bool to activate the script
	public bool THEActive;

//sound for getting this fellow active
	public AudioSource CraftingSound;
	
//start for script
	public virtual void  Start (){
	
//set Barricade inactive
		WoodBarricade.SetActive (false);
	}
	
//update (just for readable script)
	public virtual void  Update (){
	
//if THEActive is true, it will be activated
		if (THEActive) {
			// ActivateWoodBarricade clears THEActive, so it runs once per request.
			ActivateWoodBarricade();
		}
	}
	
//here we go again
	public virtual void  ActivateWoodBarricade (){
	
//play dat crafting! now!
		if (!CraftingSound.isPlaying)
			CraftingSound.Play ();
		
//Barricade active!!!!!
		WoodBarricade.SetActive (true);
		
//Script in idle mode
		THEActive = false;
	}
}
