/*
 * Each frame, mutes this object's audio while MainMenu.Mute on MainCam is false and unmutes it
 * while that flag is true. The audio therefore plays while the menu is shown and goes silent once
 * a game is started or continued.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundMuting : MonoBehaviour
{
    public GameObject MainCam;
    public virtual void  Start()
    {
    }
    
    public virtual void  Update()
    {
        if (!((MainMenu)(this.MainCam.GetComponent(typeof(MainMenu)))).Mute)  {
            this.audio.mute = true;
        }
        if (((MainMenu)(this.MainCam.GetComponent(typeof(MainMenu)))).Mute)  {
            this.audio.mute = false;
        }
    }
    
    public virtual void Main() {}
}
