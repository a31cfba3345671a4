/*
 * Chooses the pistol's walk or idle clip each frame from the move joystick. When the stick leans
 * more forward or back than sideways, it stops the idle clip and plays the movement clip if the
 * MainPlayer on Player allows it; otherwise it plays the idle clip, or stops it when that flag is
 * false.
 */
using UnityEngine;

[System.Serializable]
public class DesertEagleAnim : MonoBehaviour
{
	public GameObject cam;
	public GameObject DesertEagle;
	public Joystick moveTouchPad;
	public float sidestepSpeed = 1;
	public GameObject Player;
	
	private Transform thisTransform;



	public void Start () 
	{
	thisTransform = GetComponent(typeof(Transform)) as Transform;
	}
	
	public void Update ()
	{
		Vector3 movement = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0, moveTouchPad.position.y));
		// Absolute values let the axes be compared; a stick at (0.3, -0.8) gives (0.3, 0.8), so y
		// wins and the movement branch runs.
		Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
		//check if we are sidestepping
		if (absJoyPos.y > absJoyPos.x) 
		{
			//backwards or normal speed
			if (moveTouchPad.position.y > 0)
			{
			DesertEagle.animation.Stop ("DesertEagleIdle");
				// The idle clip is stopped whatever the flag says, so with the flag false neither
				// clip is started here.
				if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).DesertEagleCanIdle)
				DesertEagle.animation.Play("DesertEagleMovement");
			}
	
			else
			{
			DesertEagle.animation.Stop ("DesertEagleIdle");
			if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).DesertEagleCanIdle)
			DesertEagle.animation.Play("DesertEagleMovement");
			}
		}
	
		//sidestep
		else 
		{
			if (((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).DesertEagleCanIdle)
			DesertEagle.animation.Play("DesertEagleIdle");
			if (!((MainPlayer)(Player.GetComponent(typeof(MainPlayer)))).DesertEagleCanIdle)
			DesertEagle.animation.Stop("DesertEagleIdle");
		
		
			movement *= sidestepSpeed * absJoyPos.x;
		}
	
	
	}
}
