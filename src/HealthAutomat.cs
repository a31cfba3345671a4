/*
 * While a Player-tagged collider is inside this trigger, raises the MainPlayer's Health by one per
 * frame, up to 100.
 */
using UnityEngine;
[System.Serializable]

public class HealthAutomat : MonoBehaviour
{
	public GameObject Player;
	
	public bool CanHeal = false;
	

	
    public void Start () 
    {
	Player = GameObject.Find("FPSCamera");
    }

    public void Update () 
    {
	if (CanHeal)
	{
	    // The <= 99 test lets the last step reach exactly 100; a Health of 99 becomes 100, then no
	    // more is added.
	    if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Health <= 99)
	    ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Health = ((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).Health + 1;
	}
	
    }
    public void OnTriggerEnter(Collider other)
    {
	    if(other.gameObject.tag == "Player")
	    {
		CanHeal = true;
	    }
		
    }
    public void OnTriggerExit(Collider other)
    {
	    if(other.gameObject.tag == "Player")
	    {
		CanHeal = false;
	    }
		
    }
    
}
