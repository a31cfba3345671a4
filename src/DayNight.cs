/*
 * Runs a day-night cycle from one counter. AddTime moves thisTime by one each second, up to 900
 * and back down to 0, so a full cycle takes 1800 seconds. Update maps it to SkyboxTime from 0 to 1
 * and blends the skybox with it. It also steps the sun's intensity and sets the fog colour per
 * half unless the player's AddRad is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DayNight : MonoBehaviour {

	public Light Sun;

	private int I;

	public Material SkyboxTag;

	public Material SkyboxNight;

	public Material SkyboxMid;

	public Color FogMid;

	public Color FogTag;

	public Color FogNight;

	public float thisTime;

	public float LightV;

	public float FloatTime;

	public float SkyboxTime;

	public bool TimeWaitMinus;

	public GameObject FPSCamera;

	public DayNight()
	{
		I = 1;
	}

	public virtual void Start()
	{
		FPSCamera = GameObject.Find("FPSCamera");
		StartCoroutine(AddTime());
	}

	public virtual void Update()
	{
		if (thisTime >= 900)
		{
			TimeWaitMinus = true;
		}
		if (thisTime <= 0)
		{
			TimeWaitMinus = false;
		}
		SkyboxTime = thisTime / 900;
		// Rounding to hundredths keeps values inside the bands below: thisTime 640 gives 0.711,
		// which rounds to 0.71, so LightV is 0.2.
		SkyboxTime = Mathf.Round(SkyboxTime * 100) / 100;
		if (SkyboxTime >= 0.9f)
		{
			LightV = 0;
		}
		if ((SkyboxTime >= 0.7f && SkyboxTime <= 0.89f))
		{
			LightV = 0.2f;
		}
		if ((SkyboxTime >= 0.5f && SkyboxTime <= 0.69f))
		{
			LightV = 0.4f;
		}
		if ((SkyboxTime >= 0.3f && SkyboxTime <= 0.49f))
		{
			LightV = 0.6f;
		}
		if ((SkyboxTime >= -0.1f && SkyboxTime <= 0.29f))
		{
			LightV = 0.8f;
		}
		RenderSettings.skybox.SetFloat("_Blend", SkyboxTime);
		// Both halves set the same sun intensity; only the fog colour differs, and it is left
		// unchanged while AddRad is true.
		if (((thisTime >= 0 && thisTime <= 449)))
		{
			if (((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).AddRad == false)
			{
				RenderSettings.fogColor = FogMid;
			}
			Sun.intensity = LightV;
		}
		if (((thisTime >= 450 && thisTime <= 900)))
		{
			if (((MainPlayer)FPSCamera.GetComponent(typeof(MainPlayer))).AddRad == false)
			{
				RenderSettings.fogColor = FogNight;
			}
			Sun.intensity = LightV;
		}
	}

	public virtual IEnumerator AddTime()
	{
		while (I == 1)
		{
			yield return new WaitForSeconds(1);
			if (TimeWaitMinus == false)
			{
				thisTime += 1;
			}
			else
			{
				thisTime -= 1;
			}
		}
	}

	public virtual void Main()
	{
	}
}
