/*
 * Each frame, copies the target transform's position onto this object, and its forward direction
 * too when faceForward is set. Start caches this object's transform for the copy.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    
    public bool faceForward;
    
    Transform thisTransform;
    public virtual void  Start()
    {
        thisTransform = transform;
    }
    
    public virtual void  Update()
    {
        thisTransform.position = targetTransform.position;
        if (faceForward)  {
            thisTransform.forward = targetTransform.forward;
        }
    }
    
    public virtual void Main() {}
}
