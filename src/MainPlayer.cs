using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The player's own state on the FPSCamera object: what it carries and how it fares. The other
/// scripts read and change these counts, and start the messages below, which OnGUI shows for two
/// seconds of game time from their last start, whatever becomes of the script that started them.
/// </summary>
[System.Serializable]
public class MainPlayer : MonoBehaviour {

	public int Wood;
	public int Stone;
	public float Health = 100;
	public int Energy;
	public int Rads;
	public int CarryWeight;
	public int EnergyDrinks;
	public int Fishes;
	public int CFishes;
	public int EmptyCans;
	public int FuelCans;
	public int ElectronicModules;
	public int Apples;
	public int RawMeat;
	public int Steaks;
	public int RadAway;
	public int Crap;
	public int DesertEagleAmmo;
	public int EBRAmmo;

	// 0 puts every weapon away; 1 and up name an entry of Weapons (1 = first).
	public int WeaponActive;

	public bool HaveAxe;
	public bool HaveFlashlight;
	public bool HaveDesertEagle;
	public bool HaveEBR;
	public bool HaveBow;
	public bool HaveRod;
	public bool AddRad;
	public bool CanFish;
	public bool ShowHUD;

	// The weapon scripts play their idle and movement clips only while these are true.
	public bool AxeCanIdle = true;
	public bool DesertEagleCanIdle = true;
	public bool EBRCanIdle = true;

	public AudioSource ErrorSound;
	public AudioSource OpenInvSound;
	public AudioSource CraftingSound;
	public AudioSource DrinkSound;

	public GameObject ControllPads;
	public GameObject thisSentry;

	public GameObject[] Weapons = new GameObject[0];

	// A destroyed sentry is replaced by a copy of Sentry at one of the spawnPoints.
	public GameObject[] spawnPoints = new GameObject[0];
	public GameObject Sentry;

	public GUISkin ThisSkin;

	// Each message with the time at which it goes.
	private Dictionary<string, float> Messages = new Dictionary<string, float>();

	public virtual void OnGUI () {
		GUI.skin = ThisSkin;
		int I = 0;
		// Boxes, not buttons, so a message never takes the player's clicks.
		foreach (KeyValuePair<string, float> Message in Messages) {
			if (Message.Value > Time.time) {
				GUI.Box(new Rect(Screen.width / 2 - 250, 100 + I * 60, 500, 50), Message.Key);
				I++;
			}
		}
	}

	public virtual IEnumerator ErrorWeight () {
		return ShowMessage("Too heavy to pick up");
	}

	public virtual IEnumerator ErrorCarry () {
		return ShowMessage("You can't carry more");
	}

	public virtual IEnumerator ErrorNotEnough () {
		return ShowMessage("Not enough");
	}

	public virtual IEnumerator ErrorMoreRessources () {
		return ShowMessage("More resources needed");
	}

	public virtual IEnumerator ErrorComputer () {
		return ShowMessage("The computer does not work");
	}

	public virtual IEnumerator ShowSalvaged () {
		return ShowMessage("Salvaged electronic modules");
	}

	/// <summary>
	/// The piece just placed cannot stay there.
	/// </summary>
	public virtual void CantPlace () {
		StartCoroutine(ShowMessage("Can't place it here"));
	}

	/// <summary>
	/// Shows only the weapon that WeaponActive names.
	/// </summary>
	public virtual IEnumerator ChangeWeapon () {
		for (int I = 0; I < Weapons.Length; I++) {
			Weapons[I].SetActive(I + 1 == WeaponActive);
		}
		yield break;
	}

	public virtual void RespawnSentry () {
		GameObject currentPoint = spawnPoints[Random.Range(0, spawnPoints.Length)];
		Instantiate(Sentry, currentPoint.transform.position, currentPoint.transform.rotation);
	}

	// Runs at once when started, so the message goes on time even if its starter does not last.
	private IEnumerator ShowMessage (string Message) {
		Messages[Message] = Time.time + 2;
		yield break;
	}
}
