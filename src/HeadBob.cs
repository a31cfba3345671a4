/*
 * Drives the axe's walk and idle clips from the move joystick, like the other weapon scripts, but
 * in FixedUpdate, so the choice follows the physics step rate. It reads the MainPlayer's
 * AxeCanIdle flag.
 */
using UnityEngine;

[System.Serializable]
public class HeadBob : MonoBehaviour
{
	public GameObject cam;
	public GameObject Axe;
	public Joystick moveTouchPad;
	public float sidestepSpeed = 1;
	public GameObject Player;
	
	private Transform thisTransform;



	public void Start () 
	{
	// Axe is looked up by name here, while Player is not and must be set in the inspector.
	Axe = GameObject.Find("Axt");
	thisTransform = GetComponent(typeof(Transform)) as Transform;
	
	}
	
	public void FixedUpdate ()
	{
		Vector3 movement = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0, moveTouchPad.position.y));
		Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
		//check if we are sidestepping
		if (absJoyPos.y > absJoyPos.x) 
		{
			//backwards or normal speed
			if (moveTouchPad.position.y > 0)
			{
			// Idle is stopped on any forward or backward lean, even when AxeCanIdle blocks the
			// movement clip.
			Axe.animation.Stop ("AxeIdle");
				if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).AxeCanIdle)
				Axe.animation.Play("AxeMovement");
			}
	
			else
			{
			Axe.animation.Stop ("AxeIdle");
			if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).AxeCanIdle)
			Axe.animation.Play("AxeMovement");
			}
		}
	
		//sidestep
		else 
		{
			if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).AxeCanIdle)
			Axe.animation.Play("AxeIdle");
			if (!((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).AxeCanIdle)
			Axe.animation.Stop("AxeIdle");
		
		
			movement *= sidestepSpeed * absJoyPos.x;
		}
	
	
	}
}
