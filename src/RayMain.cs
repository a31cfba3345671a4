/*
 * Controls a companion drone that either stays put or follows the player's landing point, and
 * fights a sentry while engaged. Update turns distances into state flags: DroneNearby, LookAtE
 * and, through Stay, engage. FixedUpdate reads those flags to choose a movement: attack the
 * sentry, glide to the look-at point while the menu is open, fly to the landing point, or hover in
 * place with a downward raycast. OnGUI lets the player open the menu and switch Stay. A coroutine
 * blinks four lights for the drone's whole lifetime.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RayMain : MonoBehaviour
{
    public Light Blinklight1;
    
    public Light Blinklight2;
    
    public Light Blinklight3;
    
    public Light Blinklight4;
    
    /// <summary>
    /// Set by the hover raycast in FixedUpdate: true while ground lies within hoverDistance below.
    /// </summary>
    public bool hit;
    
    public float hoverDistance;
    
    public float hoverForce;
    
    public float speed = 3;
    
    public Transform Player;
    
    public Transform PlayerRayLanding;
    
    public Transform PlayerRayLookAt;
    
    /// <summary>
    /// While this is true and the drone is not engaged, FixedUpdate flies it toward
    /// PlayerRayLanding. Otherwise it hovers and turns to match PlayerRayLanding's rotation.
    /// </summary>
    public bool LookAtE = true;
    
    public bool CanRotReset = false;
    
    public bool RayMenuOpen = false;
    
    public bool DroneNearby = false;
    
    /// <summary>
    /// True means the drone holds still and cannot engage. OnGUI toggles it.
    /// </summary>
    public bool Stay;
    
    public ParticleEmitter MuzzleFlash1;
    
    public ParticleEmitter MuzzleFlash2;
    
    public AudioSource MuzzleFlash1S;
    
    public AudioSource MuzzleFlash2S;
    
    public int Damage = 1;
    
    /// <summary>
    /// This class only ever clears engage; FixedUpdate and Update attack thisSentry while it stays
    /// set and Stay is false.
    /// </summary>
    public bool engage;
    
    public GameObject thisSentry;
    
    /// <summary>
    /// Switches between 5 and 6 while following, so the drone is counted as near at 5 units but
    /// only as far beyond 6.
    /// </summary>
    public int maxDist;
    
    public float distSentry;
    
    public GameObject nothing;
    
    public GameObject MuzzleFlash;
    
    public string FightMode;
    
    public float EngageSpeed = Time.deltaTime * 10;
    
    public int I = 1;
    
    public virtual void  Start()
    {
        // These values override the inspector settings; the drone starts in Stay mode, dealing 5
        // damage per physics step.
        maxDist = 5;
        Stay = true;
        Damage = 5;
        EngageSpeed = Time.deltaTime * 10;
        LookAtE = false;
        StartCoroutine(Blinklights());
    }
    
    public virtual void  Update()
    {
        if (engage)  {
            distSentry = Vector3.Distance(transform.position, thisSentry.transform.position);
        }
        float distPlayer = Vector3.Distance(transform.position, PlayerRayLanding.position);
        // Worked example at a distance of 5.5: a drone that was near (maxDist 6) stays near and
        // keeps hovering, while one that was far (maxDist 5) keeps approaching until it is within
        // 5.
        if (distPlayer <= maxDist)  {
            DroneNearby = true;
            if (!Stay)  {
                maxDist = 6;
                LookAtE = false;
            }
        } else  {
            DroneNearby = false;
            if (!Stay)  {
                maxDist = 5;
                LookAtE = true;
            }
        }
        // Stay forces engage off, so every attack branch below runs only while the drone is
        // following.
        if (Stay)  {
            engage = false;
        }
        // Sounds start only when not already playing, so they are not restarted every frame while
        // the muzzle flashes emit each frame.
        if (engage && Stay == false && distSentry <= 15)  {
            if (MuzzleFlash1S.isPlaying == false)  {
                MuzzleFlash1S.Play();
            }
            if (MuzzleFlash2S.isPlaying == false)  {
                MuzzleFlash2S.Play();
            }
            LookAtE = false;
            MuzzleFlash1.Emit();
            MuzzleFlash2.Emit();
            // Clears the hover freeze so the attack movement in FixedUpdate can move the drone on
            // every axis.
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
        }
    }
    
    public virtual void  FixedUpdate()
    {
        // In FixedUpdate Time.deltaTime is the fixed step, so speed 3 at 0.02 s gives 0.06 units
        // per step.
        float step = speed * Time.deltaTime;
        if (engage && Stay == false)  {
            gameObject.transform.LookAt(thisSentry.transform);
            // Damage is applied on each physics step, not once per shot: 5 per step at 50 steps
            // per second removes 250 health per second. The drone stops hitting once Health falls
            // below 1.
            if (distSentry <= 15 && ((SentryMove)(thisSentry.GetComponent(typeof(SentryMove)))).Health >= 1)  {
                ((SentryMove)(thisSentry.GetComponent(typeof(SentryMove)))).Health = ((SentryMove)(thisSentry.GetComponent(typeof(SentryMove)))).Health - Damage;
            }
            // At exactly 15 units the drone both deals damage and keeps closing in.
            if (distSentry >= 15)  {
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, thisSentry.transform.position, EngageSpeed);
            }
        }
        // While the menu is open, the drone glides toward PlayerRayLookAt at 2 units per second
        // and turns toward its rotation.
        if (RayMenuOpen)  {
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, PlayerRayLookAt.position, Time.deltaTime * 2);
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, PlayerRayLookAt.rotation, Time.deltaTime * 2);
        }
        if (RayMenuOpen == false)  {
            if (LookAtE && engage == false)  {
                // Recomputed here from the fixed step: 0.02 s gives 0.2 units per step for the
                // next attack approach.
                EngageSpeed = Time.deltaTime * 10;
                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                transform.position = Vector3.MoveTowards(transform.position, PlayerRayLanding.position, step);
                hoverDistance = 5;
                hoverForce = 0;
                gameObject.transform.LookAt(new Vector3(PlayerRayLanding.position.x, PlayerRayLanding.position.y, PlayerRayLanding.position.z));
            }
            if (LookAtE == false && engage == false)  {
                // Leaves only vertical movement and yaw free, so the drone hovers in place while
                // ResetRot turns it.
                gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
                ResetRot();
            }
            // The new velocity replaces x and y, using hoverForce along the drone's up axis, and
            // keeps only the rigidbody's z velocity.
            var velocity = transform.up * hoverForce;
            velocity.z = rigidbody.velocity.z;
            gameObject.rigidbody.velocity = velocity;
            var down = transform.TransformDirection(Vector3.down);
            // The probe length changes with the result, which forms a band: a hit makes the drone
            // rise and shortens the probe to 4.5, and a miss makes it sink and shortens it to 4.
            // With ground 4.2 below, it rises until the 4.5 probe misses, then sinks until the 4
            // probe hits, so it oscillates at roughly 4 to 4.5 units.
            if (Physics.Raycast(transform.position, down, hoverDistance))  {
                if (LookAtE == false && engage == false)  {
                    hit = true;
                    hoverForce = 0.3f;
                    hoverDistance = 4.5f;
                }
            } else  {
                if (LookAtE == false && engage == false)  {
                    hit = false;
                    hoverForce = -0.3f;
                    hoverDistance = 4;
                }
            }
        }
    }
    
    /// <summary>
    /// While the drone is near, its menu can be opened; there it is told to follow or to stay.
    /// </summary>
    public virtual void  OnGUI()
    {
        if (DroneNearby && RayMenuOpen == false)  {
            if (GUI.Button(new Rect(Screen.width - 160, 10, 150, 75), "Drone"))  {
                RayMenuOpen = true;
            }
        }
        if (RayMenuOpen)  {
            // The label names the mode that pressing the button will switch to.
            if (GUI.Button(new Rect(Screen.width - 160, 95, 150, 75), Stay ? "Follow" : "Stay"))  {
                Stay = !Stay;
            }
            if (GUI.Button(new Rect(Screen.width - 160, 180, 150, 75), "Close"))  {
                RayMenuOpen = false;
            }
        }
    }
    
    public virtual IEnumerator Blinklights()
    {
        while (I == 1){
            yield return new WaitForSeconds(0.1f);
            Blinklight1.enabled = !Blinklight1.enabled;
            Blinklight2.enabled = !Blinklight2.enabled;
            Blinklight3.enabled = !Blinklight3.enabled;
            Blinklight4.enabled = !Blinklight4.enabled;
            yield return new WaitForSeconds(1.2f);
            Blinklight1.enabled = !Blinklight1.enabled;
            Blinklight2.enabled = !Blinklight2.enabled;
            Blinklight3.enabled = !Blinklight3.enabled;
            Blinklight4.enabled = !Blinklight4.enabled;
        }
    }
    
    /// <summary>
    /// Each call covers deltaTime times 2 of the remaining angle to PlayerRayLanding's rotation,
    /// about 4 percent per 0.02 s step, so the drone eases in rather than snapping.
    /// </summary>
    public virtual void  ResetRot()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, PlayerRayLanding.rotation, Time.deltaTime * 2);
    }
    
    public virtual  void Main() {}
}
