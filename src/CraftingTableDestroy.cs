/*
 * Removes WoodWall either through axe hits or when it touches a tree, a wood pile or an untagged
 * object. Start is a coroutine: it finds the player objects, then after one second closes the
 * window in which such contacts count. Each Axe collision adds one wood and one stone, and fifteen
 * hits destroy WoodWall. A contact inside the window refunds the full WoodAmount and StoneAmount
 * before destroying it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CraftingTableDestroy : MonoBehaviour {

	public GameObject Player;

	public GameObject Axe;

	public int Draufgehauen;

	public Transform target;

	public GameObject MainPlayerNOTR;

	public GameObject WoodWall;

	public int WoodAmount;

	public int StoneAmount;

	private bool CanDestroy;

	private bool DestroyAble;

	public CraftingTableDestroy()
	{
		WoodAmount = 20;
		StoneAmount = 20;
		// This starts true so that collisions during the first second after spawning can set
		// CanDestroy.
		DestroyAble = true;
	}

	public virtual IEnumerator Start()
	{
		Player = GameObject.Find("FPSCamera");
		MainPlayerNOTR = GameObject.Find("ThePlayer");
		target = MainPlayerNOTR.transform;
		Axe = GameObject.Find("Axt");
		yield return new WaitForSeconds(1);
		DestroyAble = false;
	}

	public virtual void Update()
	{
		// Fifteen axe hits remove the wall, with no refund beyond the one wood and one stone per
		// hit.
		if (Draufgehauen >= 15)
		{
			Object.Destroy(WoodWall);
		}
		if (CanDestroy)
		{
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).CantPlace();
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood + WoodAmount);
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone + StoneAmount);
			Object.Destroy(WoodWall);
		}
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Axe")
		{
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood = (((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood + 1);
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone + 1);
			Draufgehauen++;
			Axe.audio.Play();
		}
		if ((((other.gameObject.tag == "Tree" || other.gameObject.tag == "Holzhaufen") || other.gameObject.tag == "Untagged")))
		{
			if (DestroyAble)
			{
				CanDestroy = true;
			}
		}
	}

	public virtual void Main()
	{
	}

}
