/*
 * Finds the FPSCamera object once at Start, then logs a message each frame while that object's
 * MainPlayer.thisSentry is tagged Sentry.
 */
using System;
using UnityEngine;

[Serializable]
public class RayShoot : MonoBehaviour
{
    public GameObject FPSCamera;
    public virtual void  Start()
    {
        FPSCamera = GameObject.Find("FPSCamera");
    }
    
    public virtual void  Update()
    {
        if ((((MainPlayer)(this.FPSCamera.GetComponent(typeof(MainPlayer)))).thisSentry.tag == "Sentry"))  {
            Debug.Log("AttackSentry");
        }
    }
    
    public virtual void Main() {}
}
