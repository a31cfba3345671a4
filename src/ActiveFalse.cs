/*
 * Deactivates its own GameObject as soon as Start runs, hiding it.
 */
using UnityEngine;

[System.Serializable]
public class ActiveFalse : MonoBehaviour {

	public ActiveFalse()
	{
	}

	public virtual void Start()
	{
		this.gameObject.SetActive(false);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}

}
