/*
 * Counts axe hits on this object, adds one Wood to the MainPlayer on FPSCamera per hit, and
 * destroys the object once five hits are counted.
 */
using UnityEngine;

[System.Serializable]
public class DoorDestroy : MonoBehaviour
{
	public GameObject Player;
	public GameObject Axe;

	public int Draufgehauen;
	
	public Transform target;
	
	public GameObject MainPlayerNOTR;
	
	
	public void Start ()
	{
	Player = GameObject.Find("FPSCamera");
	MainPlayerNOTR = GameObject.Find ("ThePlayer");
	target = MainPlayerNOTR.transform;
	Axe = GameObject.Find ("Axt");
	}
	
	public void Update ()
	{
	// Checked every frame, so the fifth hit destroys the object on the next Update.
	if (Draufgehauen >= 5){
		Destroy (gameObject);
	
	}

	}

public void OnCollisionEnter (Collision other) {
	if (other.gameObject.tag == "Axe") 
	{
		
		((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Wood = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Wood + 1;
		Draufgehauen++;
		Axe.audio.Play();
	}

	
}

}
