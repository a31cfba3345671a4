/*
 * Breaks down a placed campfire. Each Axe-tagged collision adds one wood and one stone to the
 * MainPlayer on FPSCamera and counts a hit, and Update destroys the object once five hits are
 * counted. A Tree or Holzhaufen collision refunds part of the cost and adds five hits at once.
 */
using UnityEngine;

[System.Serializable]
public class CampfireDestroy : MonoBehaviour {

	public GameObject Player;

	public GameObject PickaxeSound;

	public int Draufgehauen;

	public int WoodAmount;

	public int StoneAmount;

	public CampfireDestroy()
	{
		WoodAmount = 20;
		StoneAmount = 20;
	}

	public virtual void Start()
	{
		Player = GameObject.Find("FPSCamera");
		PickaxeSound = GameObject.Find("PickaxeSound");
	}

	public virtual void Update()
	{
		if (Draufgehauen >= 5)
		{
			Object.Destroy(this.gameObject);
		}
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Axe")
		{
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood = ((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood + 1;
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone + 1);
			Draufgehauen++;
			PickaxeSound.audio.Play();
		}
		if (((other.gameObject.tag == "Tree" || other.gameObject.tag == "Holzhaufen")))
		{
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood = (int)(((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Wood + WoodAmount / 1.5f);
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone = (((MainPlayer)Player.GetComponent(typeof(MainPlayer))).Stone + StoneAmount / 2);
			Draufgehauen = Draufgehauen + 5;
			((MainPlayer)Player.GetComponent(typeof(MainPlayer))).CantPlace();
		}
	}

	public virtual void Main()
	{
	}

}
