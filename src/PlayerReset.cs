/*
 * Lifts this object back to a height of 80 on the first physics step it is below GroundLevel,
 * which Start sets to 0, keeping its x and z.
 */
using UnityEngine;

[System.Serializable]
public class PlayerReset : MonoBehaviour {
	public float GroundLevel;
	private bool isUnderWorld;
	public virtual void Start () {
		GroundLevel = 0;
	}
	public virtual void FixedUpdate () {
		// Comparing against the stored state acts only on a crossing, so SetNormal runs once per
		// fall.
		if (transform.position.y < GroundLevel != isUnderWorld) {
			isUnderWorld = transform.position.y < GroundLevel;
			if (isUnderWorld)
				SetNormal();
			
		}
	}
	public virtual void SetNormal () {
		transform.position = new Vector3(transform.position.x, 80, transform.position.z);
	}
}
