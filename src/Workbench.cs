using UnityEngine;

[System.Serializable]
public class Workbench : MonoBehaviour {

	/*
		 * Workbench script! can't be more simple
		 * 
		 * needs references to craftingbackgrounds, ui-skins, 2 bools and 2 GameObject.Finds, that is way harder to do than it sounds, i.e Apple script did not require those, do you want to read on?
		 */
		
		//bool to show the 'Craft' button when looking at the workbench
	public bool canCraftWorkbench;
	
//I know i know, i don't have a bow and arrow script so i just made a plane the size of the screen and drew that thing on it
	public Texture CraftingBackground;

//ok bool
	public bool ShowCraftMenu;

//ok bool 2.0
	public bool CanCraftMenu;

//the skin for ALL the codes of the guis
	public GUISkin ThisSkin;

//idk (copy paste from unity gui script-documentation)
	Vector2 scrollPosition;

//gameobject reference
	public GameObject RayCastInstantiator;

//a very important
	public Workbench() {scrollPosition = Vector2.zero;}

//start of script
	public virtual void  Start (){
//get teh gameobjects!
		RayCastInstantiator = GameObject.Find("RayCastInstantiator");
	}

//much update
	public virtual void  Update (){
	
//do this if CraftMenu isn't active
		if (CanCraftMenu == false)
			ShowCraftMenu = false;

//raycast (hit objects from selected reference)
		var  forward = transform.TransformDirection (Vector3.forward);
		// The ray starts at RayCastInstantiator but uses this object's forward direction.
		RaycastHit hit;

//if something gets hit do this stuff
		if(Physics.Raycast(RayCastInstantiator.transform.position, forward, out hit)){
		
//if it hits the workbench no more than 7 units away, get the good stuffness
			if (hit.distance <= 7 && hit.collider.gameObject.tag == "CraftingTable"){
					
//give press button
				canCraftWorkbench = true;
					
//start crafting script
				if (CanCraftMenu){
					// Once the menu is open, the Craft button is hidden.
					ShowCraftMenu = true;
					canCraftWorkbench = false;
				}
			}
			else{
				canCraftWorkbench = false;
				// Looking away from the table closes the menu, since the next Update sees
				// CanCraftMenu false and clears ShowCraftMenu.
				CanCraftMenu = false;
			}
		}
		else{
			// So does looking where the ray hits nothing, as at the open sky.
			canCraftWorkbench = false;
			CanCraftMenu = false;
		}
	}

//now for the gui part of the script
	public virtual void  OnGUI (){
	
//ah skin applying
		GUI.skin = ThisSkin;
		
		
//'Press E to craft' button
		if (canCraftWorkbench)
			if(GUI.Button(new Rect(Screen.width /2 - 75, Screen.height /2 - 75, 150, 150), "Craft")){
				((MainPlayer) gameObject.GetComponent(typeof(MainPlayer))).OpenInvSound.Play ();
				// The menu appears on the next Update, and only if the ray still hits the table
				// within 7 units.
				CanCraftMenu = true;
			}

//thats for the menu with the buttons
		if (ShowCraftMenu){
		
//draw da background tho
			GUI.DrawTexture(new Rect(Screen.width /3.8f, Screen.height /4.25f - 10, Screen.width /2 + 10, Screen.height /1.88f + 20), CraftingBackground);
		
//ok begin scrollview (need this or it looks bad)
			scrollPosition = GUI.BeginScrollView(new Rect(Screen.width /3.8f, Screen.height /4.25f, Screen.width /2, Screen.height /1.88f), 
			                                     scrollPosition, new Rect(0, 0, 160, 800), false, true);
		
//3 boxes so its a all-lined up crafting menü, and a text so you can see the amount of dat fake craft
			GUI.Box(new Rect(Screen.width/9.14f,0,Screen.width/4,40), "10x W    10x S");
		
//Boxes and text and more text on the boxes
			GUI.Box(new Rect(10,0,Screen.width /10.66f,40), string.Empty);
			// These boxes sit under the Rod and Close buttons at y 0 and 60, inside the 160 by 800
			// scroll area.
			GUI.Box(new Rect(10,60,Screen.width /10.66f,40), string.Empty);

// Rod button with check if you have enough wood
			if(GUI.Button(new Rect(10,0,Screen.width /10.66f,40), "Rod")) {
				// Rod needs at least 10 wood and 10 stone, and CraftRod takes exactly that, so the
				// counts cannot go negative here.
				if(((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).Wood >= 10 && ((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).Stone >= 10) {
					CraftRod();
				}
	
				else {
					((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).ErrorSound.Play ();
					// ErrorNotEnough runs as a coroutine on this object.
					StartCoroutine(((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).ErrorNotEnough ());
				}
			}

//close button
			if(GUI.Button(new Rect(10,60,Screen.width /10.66f,40), "Close")) {
				((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).OpenInvSound.Play ();
				// Clearing CanCraftMenu hides the menu on the next Update.
				CanCraftMenu = false;
				((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).ShowHUD = true;
			}

	
//end that thing
			GUI.EndScrollView();
		}
	}

	/// <summary>
	/// CraftBow takes 30 wood and 10 stone with no amount check, and nothing here calls it.
	/// </summary>
	public virtual void  CraftBow (){

//subtract dat shit when done
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).Wood -= 30;
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).Stone -= 10;
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).CraftingSound.Play();
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).HaveBow = true;
	}

	/// <summary>
	/// CraftRod trusts its caller to have checked for at least 10 wood and 10 stone.
	/// </summary>
	public virtual void  CraftRod (){
//subtract dat shit when done
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).Wood -= 10;
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).Stone -= 10;
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).CraftingSound.Play();
		((MainPlayer)gameObject.GetComponent(typeof(MainPlayer))).HaveRod = true;
	}
}
