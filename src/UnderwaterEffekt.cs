/*
 * Switches the scene fog between a grey and a blue-green color when this object crosses
 * WaterLevel, acting only on the physics step where the side changes.
 */
using UnityEngine;

[System.Serializable]
public class UnderwaterEffekt : MonoBehaviour {
	public float WaterLevel;
	private bool isUnderwater;
	private Color normalColor;
	private Color underwaterColor;
	public UnderwaterEffekt() {
	}
	public virtual void Start () {
		normalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		underwaterColor = new Color(0.22f, 0.65f, 0.77f, 0.5f);
	}
	public virtual void FixedUpdate () {
		if (transform.position.y < WaterLevel != isUnderwater) {
			isUnderwater = transform.position.y < WaterLevel;
			if (isUnderwater)
				SetUnderwater();
			if (!isUnderwater)
				SetNormal();
		}
	}
	public virtual void SetNormal () {
		RenderSettings.fogColor = normalColor;
		// Both states use density 0.03, so only the color changes.
		RenderSettings.fogDensity = 0.03f;
	}
	public virtual void SetUnderwater () {
		RenderSettings.fogColor = underwaterColor;
		RenderSettings.fogDensity = 0.03f;
	}
}
