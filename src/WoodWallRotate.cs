using System.Collections;
using UnityEngine;

/// <summary>
/// This faces the placed wall toward the object named "WoodWallLookAt" once, then freezes it.
/// </summary>
[System.Serializable]
public class WoodWallRotate : MonoBehaviour {

//this is the look of the wall, you'd have to reference it in the inspector
	public Transform target;

//that is for referencing	
	public GameObject targetGO;

//start of the script
	public virtual IEnumerator Start (){

//freezes teh rotation on constraint go!
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX;
		
//wait a little
		yield return new WaitForSeconds (0.1f);
		
//referencing object
		targetGO = GameObject.Find("WoodWallLookAt");
		
//telling object what to look at
		target = targetGO.transform;
	
//what it has to look at, in this case the looker
		var  lookPos = target.position - this.transform.position;

//tells dat game how to rotate
		var  rotation = Quaternion.LookRotation(lookPos);

//slows the rotation down
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * 200f);
		
//wait a little for teh rotation to finish
		yield return new WaitForSeconds (0.4f);
		
//applies constraints so object won't get fucked by magic
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}
	
//update
	public virtual void  Update (){
	}
}
