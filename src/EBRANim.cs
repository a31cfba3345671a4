/*
 * Chooses HeadBoober's walk or idle clip each frame from the move joystick, using the MainPlayer's
 * EBRCanIdle flag. A stick leaning more forward or back than sideways stops the idle clip and may
 * start the movement clip; a sideways lean plays or stops the idle clip.
 */
using UnityEngine;

[System.Serializable]
public class EBRANim : MonoBehaviour
{
	public GameObject cam;
	public Joystick moveTouchPad;
	public float sidestepSpeed = 1;
	public GameObject Player;
	
	private Transform thisTransform;
	public GameObject HeadBoober;



	public void Start () 
	{
	// These lookups replace any inspector values; Find returns null when no object has that name,
	// and the later calls would then fail.
	Player = GameObject.Find("FPSCamera");
	HeadBoober= GameObject.Find("HeadBoober");
	thisTransform = GetComponent(typeof(Transform)) as Transform;
	
	}
	
	public void Update ()
	{
		
		// movement is not used outside this method; only the clips on HeadBoober are driven
		// here.
		Vector3 movement = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0, moveTouchPad.position.y));
		Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
		//check if we are sidestepping
		if (absJoyPos.y > absJoyPos.x) 
		{
			//backwards or normal speed
			if (moveTouchPad.position.y > 0)
			{
			HeadBoober.animation.Stop ("EBRIdle");
				if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).EBRCanIdle)
				{
				HeadBoober.animation.Play("EBRMovement");
				}
			}
	
			else
			{
			HeadBoober.animation.Stop ("EBRIdle");
			if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).EBRCanIdle)
				{	
				HeadBoober.animation.Play("EBRMovement");
				}
			}
		}
	
		//sidestep
		else 
		{
			// The two opposite checks of the same flag act as an if/else: play idle when allowed,
			// stop it when not.
			if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).EBRCanIdle)
			HeadBoober.animation.Play("EBRIdle");
			if (!((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).EBRCanIdle)
			HeadBoober.animation.Stop("EBRIdle");
			
			
			movement *= sidestepSpeed * absJoyPos.x;
		}
	
	
	}
}
