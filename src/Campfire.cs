/*
 * Lets the player cook at a campfire through an immediate-mode GUI. Update casts a ray forward
 * from this object and sets canCookMeat when a Campfire-tagged collider is within 7 units. OnGUI
 * then shows a Cook button; clicking it sets CanCookMenu, and the next Update turns that into
 * ShowCookMenu. The menu's buttons turn raw fish or meat into cooked items on the MainPlayer
 * component of this same GameObject.
 */
using UnityEngine;

[System.Serializable]
public class Campfire : MonoBehaviour {

	public bool canCookMeat;

	public Texture CraftingBackground;

	public bool ShowCookMenu;

	public bool CanCookMenu;

	public GUISkin ThisSkin;

	private Vector2 scrollPosition;

	public Campfire()
	{
		scrollPosition = Vector2.zero;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// ShowCookMenu lasts only while CanCookMenu is set, so clearing CanCookMenu hides the menu
		// on the next frame.
		if (!(CanCookMenu))
		{
			ShowCookMenu = false;
		}
		Vector3 fwd = this.transform.TransformDirection(Vector3.forward);
		RaycastHit CampfireHit = default(RaycastHit);
		if (Physics.Raycast(this.transform.position, fwd, out CampfireHit))
		{
			// The 7-unit limit is inclusive: a hit at 7.0 counts, but a hit at 7.01 goes to the
			// else branch, as does a nearer collider with another tag.
			if (!(CampfireHit.distance > 7f) && CampfireHit.collider.gameObject.tag == "Campfire")
			{
				canCookMeat = true;
				if (CanCookMenu)
				{
					ShowCookMenu = true;
					// Hides the Cook button while the menu is open.
					canCookMeat = false;
				}
			}
			else
			{
				canCookMeat = false;
				CanCookMenu = false;
			}
		}
		else
		{
			// So does looking where the ray hits nothing, as at the open sky.
			canCookMeat = false;
			CanCookMenu = false;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = ThisSkin;
		if (canCookMeat)
		{
			// A 150 by 150 button centred on screen, for example at 885, 465 on a 1920 by 1080
			// screen.
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 75, 150, 150), "Cook"))
			{
				((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).OpenInvSound.Play();
				CanCookMenu = true;
			}
		}
		if (ShowCookMenu)
		{
			// The backdrop starts 10 pixels above the scroll view and is 10 wider and 20 taller,
			// so it frames the view.
			GUI.DrawTexture(new Rect(Screen.width / 3.8f, Screen.height / 4.25f - 10, Screen.width / 2 + 10, Screen.height / 1.88f + 20), CraftingBackground);
			// The content is 160 by 800 with the vertical scrollbar always shown, and rects are
			// relative to this view until EndScrollView.
			scrollPosition = GUI.BeginScrollView(new Rect(Screen.width / 3.8f, Screen.height / 4.25f, Screen.width / 2, Screen.height / 1.88f), scrollPosition, new Rect(0, 0, 160, 800), false, true);
			GUI.Box(new Rect(Screen.width / 9.14f, 0, Screen.width / 4, 40), (("Raw fish: " + ((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).Fishes) + "x"));
			GUI.Box(new Rect(Screen.width / 9.14f, 50, Screen.width / 4, 40), (("Raw meat: " + ((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).RawMeat) + "x"));
			GUI.Box(new Rect(10, 0, Screen.width / 10.66f, 40), string.Empty);
			GUI.Box(new Rect(10, 50, Screen.width / 10.66f, 40), string.Empty);
			GUI.Box(new Rect(10, 110, Screen.width / 10.66f, 40), string.Empty);
			if (GUI.Button(new Rect(10, 0, Screen.width / 10.66f, 40), "Fish"))
			{
				// Cooking needs at least one raw fish, so this path never takes the count below
				// zero; otherwise the error sound and the not-enough coroutine run.
				if (((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).Fishes >= 1)
				{
					CookFish();
				}
				else
				{
					((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
					StartCoroutine(((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
				}
			}
			if (GUI.Button(new Rect(10, 50, Screen.width / 10.66f, 40), "Steak"))
			{
				if (((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).RawMeat >= 1)
				{
					CookMeat();
				}
				else
				{
					((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
					StartCoroutine(((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
				}
			}
			if (GUI.Button(new Rect(10, 110, Screen.width / 10.66f, 40), "Close"))
			{
				((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).OpenInvSound.Play();
				((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).ShowHUD = true;
				CanCookMenu = false;
			}
			GUI.EndScrollView();
		}
	}

	/// <summary>
	/// The caller has checked that Fishes is at least 1; one raw fish becomes one CFishes.
	/// </summary>
	public virtual void CookFish()
	{
		((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).Fishes = (((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).Fishes - 1);
		((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).CFishes = (((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).CFishes + 1);
		((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).CraftingSound.Play();
	}

	public virtual void CookMeat()
	{
		((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).RawMeat = (((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).RawMeat - 1);
		((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).Steaks = (((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).Steaks + 1);
		((MainPlayer)this.gameObject.GetComponent(typeof(MainPlayer))).CraftingSound.Play();
	}

	public virtual void Main()
	{
	}

}
