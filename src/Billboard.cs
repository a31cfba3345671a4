/*
 * Every frame, copies IndieEffects.renderTexture onto the main texture of the board renderer's
 * material.
 */
using UnityEngine;

[System.Serializable]
public class Billboard : MonoBehaviour {

	public Renderer board;

	public Billboard()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		board.material.mainTexture = IndieEffects.renderTexture;
	}

	public virtual void Main()
	{
	}

}
