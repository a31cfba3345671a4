/*
 * Lets the player act on tagged scene objects by looking at them. Each frame, Update casts one ray
 * forward from this object. For a hit within 7 units, it turns on the offer flag that matches the
 * hit's tag. OnGUI draws a button for each offer flag that is on, and a click sets a request flag.
 * The next Update consumes that request: it changes counts on the MainPlayer component, plays an
 * animation, retags the object or starts a coroutine, and then usually clears the request. Storage
 * boxes add a menu in OnGUI that moves items one at a time between MainPlayer and the box's
 * StorageBox component. Drinking and the two start-area door methods handle the timed and
 * teleporting actions.
 */
using System.Collections;

[System.Serializable]
public class TakeObjects : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The can* fields are offers. Update sets one true while the ray rests within reach on an
    /// object with the matching tag, and false otherwise. OnGUI shows the matching button only
    /// while its offer is true. canHover stands for every pickup tag at once, and canBarricade
    /// works with the shared Get request rather than a request of its own.
    /// </summary>
    public bool canFill;
    public bool canHover;
    public bool canBarricade;
    public bool canOpen;
    public bool canOpenDSA;
    public bool canOpenDTSA;
    public bool canActivate;
    public bool canDrink;
    public bool canOpenR;
    public bool canCloseR;
    public bool canRead;
    public bool canOpenDoor;
    public bool canCloseDoor;
    public bool canOpenDoorShelter;
    public bool canCloseDoorShelter;
    public bool canStorage;
    /// <summary>
    /// The fields from here through CloseDoorShelter, plus Salvage, RadioOn and RadioOff, are
    /// requests. A button in OnGUI sets one true, and a later Update acts on it while the ray hits
    /// the right tag. Get is read both by every pickup check and by the barricade check. Each hit
    /// has one tag, so only one of those checks can act on Get in a frame. A request that is not
    /// consumed stays true until a matching hit reaches its check.
    /// </summary>
    public bool Get;
    public bool Read;
    public bool Activate;
    public bool Fill;
    public bool Store;
    public bool Open;
    public bool OpenDSA;
    public bool OpenDTSA;
    public bool Drink;
    public bool OpenR;
    public bool CloseR;
    public bool OpenDoor;
    public bool CloseDoor;
    public bool OpenDoorShelter;
    public bool CloseDoorShelter;
    /// <summary>
    /// Set true by Update while the Store request is held on a storage box. ShowStorageMenu, which
    /// OnGUI reads, follows it at the top of the next Update.
    /// </summary>
    public bool StorageMenu;
    /// <summary>
    /// While this is false, Update skips the whole storage-box block and its fallback reset.
    /// thisBox, StorageMenu, canStorage and Store then keep their values. It also stops StorageMenu
    /// from switching ShowStorageMenu on.
    /// </summary>
    public bool CanShowStorageMenu = true;
    /// <summary>
    /// Only this flag gates the storage menu in OnGUI. Update clears it whenever StorageMenu is
    /// false.
    /// </summary>
    public bool ShowStorageMenu;
    public bool canSalvage;
    public bool Salvage;
    public bool canRadioOn;
    public bool canRadioOff;
    public bool RadioOn;
    public bool RadioOff;
    /// <summary>
    /// Hides the Drink button while Drinking waits its five seconds. Start sets it true so drinking
    /// is offered from the first frame.
    /// </summary>
    public bool ShowDrink;
    /// <summary>
    /// Set by the Read request and cleared by the note's Close button in OnGUI. While it is true,
    /// the Read button is hidden.
    /// </summary>
    public bool ShowNote;
    /// <summary>
    /// The box whose StorageBox component the storage menu reads and writes. Update points it at
    /// the box under the ray on every frame. When no box is in reach, Update sets it to thisBox2.
    /// </summary>
    public UnityEngine.GameObject thisBox;
    public UnityEngine.GameObject MainPlayerGO;
    /// <summary>
    /// Fallback assigned to thisBox whenever no storage box is targeted. This class only reads it,
    /// so it holds whatever was assigned to it from outside.
    /// </summary>
    public UnityEngine.GameObject thisBox2;
    /// <summary>
    /// Found by the name Ray in Start. Both door methods move it along with the player unless its
    /// RayMain component's Stay is true.
    /// </summary>
    public UnityEngine.GameObject RayDrone;
    public UnityEngine.AudioSource DoorSound;
    /// <summary>
    /// Teleport target used by DoorStartAreaFCT. StartAreaInput below is the target used by
    /// DoorToStartAreaFCT.
    /// </summary>
    public UnityEngine.Transform StartAreaOutput;
    public UnityEngine.Transform StartAreaInput;
    public UnityEngine.Texture Note;
    public float DrinkSpeed;
    /// <summary>
    /// Holds the object found as FPSCamera in Start. Every MainPlayer read and write in this class
    /// goes through it, except the storage menu's Close button. The player's position is moved
    /// through MainPlayerGO instead.
    /// </summary>
    public UnityEngine.GameObject ThePlayer;
    public UnityEngine.GUISkin TheGUI;
    public UnityEngine.Texture CraftingBackground;
    /// <summary>
    /// Kept between OnGUI calls, so the storage list keeps its scroll offset from frame to frame.
    /// </summary>
    private UnityEngine.Vector2 scrollPosition = UnityEngine.Vector2.zero;
    /// <summary>
    /// Played once when the storage menu opens, not on every frame it stays open.
    /// </summary>
    public UnityEngine.AudioSource OpenInvSound;
    /// <summary>
    /// Looks up the drone, the player root and the camera by name, overwriting any values assigned
    /// to these fields before it runs. GameObject.Find returns null when no active object has the
    /// name. If a name is missing, later GetComponent or transform uses of that field in Update and
    /// the coroutines throw. DrinkSpeed and ShowDrink get their starting values here.
    /// </summary>
    public void Start()
    {
        RayDrone = UnityEngine.GameObject.Find("Ray");
        ShowDrink = true;
        DrinkSpeed = 3.0f;
        MainPlayerGO = UnityEngine.GameObject.Find("ThePlayer");
        ThePlayer = UnityEngine.GameObject.Find("FPSCamera");
    }

    /// <summary>
    /// Does the storage-menu bookkeeping, then one raycast, then a series of independent tag checks
    /// on the hit. Each check switches its offer on or off and, if its request is set, performs the
    /// action. The checks run in order within one frame, so a check that retags the hit object
    /// changes what later checks see. For example, opening a ClosedDoor retags it OpenedDoor, and
    /// the OpenedDoor check below then offers Close in that same frame.
    /// </summary>
    public void Update()
    {
        // These three steps run before the raycast, so ShowStorageMenu always reflects the
        // StorageMenu value from the previous frame. Example: a Store click in OnGUI of frame N,
        // then StorageMenu set by the raycast part of frame N+1, then ShowStorageMenu turned on at
        // the top of frame N+2, so the menu first draws in the OnGUI of frame N+2.
        if (!Store)
        {
            StorageMenu = false;
        }

        if (StorageMenu && CanShowStorageMenu)
        {
            ShowStorageMenu = true;
        }

        // Closing the menu only needs Store to go false. The Close button clears Store, the first
        // step above then clears StorageMenu, and this step clears ShowStorageMenu in the same
        // Update.
        if (!StorageMenu)
        {
            ShowStorageMenu = false;
        }

        // The ray starts at this object's position and follows its own forward axis in world
        // space. Raycast is given no length here, so each check applies the reach itself with
        // !(hit.distance > 7.0f). That test accepts a distance of exactly 7.0 and rejects 7.01.
        UnityEngine.Vector3 fwd = transform.TransformDirection(UnityEngine.Vector3.forward);
        UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
        // The action flags are updated inside this branch, when the ray hits a collider; the else
        // below clears them when it hits nothing.
        if (UnityEngine.Physics.Raycast(transform.position, fwd, out hit))
        {
            // This first pickup check also owns the reset of canHover: its else clears the flag
            // for any other tag or for a hit beyond reach. The later pickup checks only ever set
            // canHover true, or false after a successful take. Moving this check below them would
            // let its else cancel their offers.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "CanTakeEnergyCan")
            {
                canHover = true;
                if (Get)
                {
                    // Pickup limit: CarryWeight must be at most 19 before the +1, so the bag fills
                    // to 20. Example: at 19 the can is taken and weight becomes 20; at 20 the next
                    // Take is refused with the weight error.
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        // Object.Destroy takes effect after the current Update, so the later tag
                        // checks in this frame still see the hit object and its tag.
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                        // Clearing both flags ends this click. Take is offered again only when a
                        // later frame finds a pickup in reach.
                        Get = false;
                        canHover = false;
                    }
                    else
                    {
                        // A refused pickup drops its request, so the error comes once per click.
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorWeight());
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
                        Get = false;
                    }
                }
            }
            else
            {
                canHover = false;
            }

            // Filling needs at least one empty can. With none, this branch does not switch the
            // offer on, so the Fill button only appears while EmptyCans is 1 or more.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "BenzinKanister")
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans >= 1)
                {
                    canFill = true;
                    // An empty can turns into a fuel can one for one, so CarryWeight stays the
                    // same. Example: EmptyCans 2 and FuelCans 0 become 1 and 1.
                    if (Fill)
                    {
                        canFill = false;
                        Fill = false;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).DrinkSound.Play();
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans + 1;
                    }
                }
            }
            else
            {
                canFill = false;
            }

            // Weapon pickups skip the weight check and add no weight. Taking the pistol sets
            // HaveDesertEagle and adds 10 rounds, so a second pistol drop adds 10 more on top.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "DesertEagleDrop")
                {
                    canHover = true;
                    if (Get)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).HaveDesertEagle = true;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).DesertEagleAmmo = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).DesertEagleAmmo + 10;
                        Get = false;
                        canHover = false;
                    }
                }
            }

            // Same weight rule as energy cans: allowed at CarryWeight 19 or less, adding 1 RadAway
            // and 1 weight. A refused pickup clears Get but leaves the object and the Take offer
            // in place.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "RadAway")
                {
                    canHover = true;
                    if (Get)
                    {
                        if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                        {
                            UnityEngine.Object.Destroy(hit.collider.gameObject);
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway + 1;
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                            Get = false;
                            canHover = false;
                        }
                        else
                        {
                            StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorWeight());
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
                            Get = false;
                        }
                    }
                }
            }

            // Sets HaveAxe with no weight check. A second axe drop is still destroyed even though
            // the flag is already true.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "AxePickUp")
                {
                    canHover = true;
                    if (Get)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).HaveAxe = true;
                        Get = false;
                        canHover = false;
                    }
                }
            }

            // Like the axe: no weight check, and only HaveFlashlight changes.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "Flashlights")
                {
                    canHover = true;
                    if (Get)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).HaveFlashlight = true;
                        Get = false;
                        canHover = false;
                    }
                }
            }

            // Apples follow the energy-can weight rule: at most 19 before taking, then +1 Apples
            // and +1 CarryWeight.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "Apple")
                {
                    canHover = true;
                    if (Get)
                    {
                        if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                        {
                            UnityEngine.Object.Destroy(hit.collider.gameObject);
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples + 1;
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                            Get = false;
                            canHover = false;
                        }
                        else
                        {
                            StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorWeight());
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
                            Get = false;
                        }
                    }
                }
            }

            // The Crap count goes up with no weight check and adds nothing to CarryWeight.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "Crap")
                {
                    canHover = true;
                    if (Get)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Crap = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Crap + 1;
                        Get = false;
                        canHover = false;
                    }
                }
            }

            // Raw meat follows the same weight rule and the same +1 to count and weight as apples.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "RawMeat")
                {
                    canHover = true;
                    if (Get)
                    {
                        if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                        {
                            UnityEngine.Object.Destroy(hit.collider.gameObject);
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat + 1;
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                            Get = false;
                            canHover = false;
                        }
                        else
                        {
                            StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorWeight());
                            ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
                            Get = false;
                        }
                    }
                }
            }

            // Drinking is offered while a WaterSource is in reach. A request starts Drinking,
            // which clears Drink before its first yield. That clearing happens inside this Update
            // call, so one click starts one coroutine.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "WaterSource")
            {
                canDrink = true;
                if (Drink)
                {
                    StartCoroutine_Auto(Drinking());
                }
            }
            else
            {
                canDrink = false;
            }

            // Taking the rifle sets HaveEBR and adds 5 rounds. EBRMagDrop below adds the same 5
            // rounds without touching the flag.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "EBRDrop")
                {
                    canHover = true;
                    if (Get)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).HaveEBR = true;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EBRAmmo = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EBRAmmo + 5;
                        Get = false;
                        canHover = false;
                    }
                }
            }

            // Activate only starts MainPlayer's ErrorComputer coroutine. The computer object
            // itself is not changed, so it is offered again on later frames.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "Computer")
            {
                canActivate = true;
                if (Activate)
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorComputer());
                    Activate = false;
                    canActivate = false;
                }
            }
            else
            {
                canActivate = false;
            }

            // Reading only sets ShowNote. OnGUI then draws the Note texture and hides the Read
            // button until the note's Close button clears ShowNote.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "Note")
            {
                canRead = true;
                if (Read)
                {
                    ShowNote = true;
                    Read = false;
                    canRead = false;
                }
            }
            else
            {
                canRead = false;
            }

            // A magazine adds 5 EBR rounds with no weight check and does not set HaveEBR.
            if (!(hit.distance > 7.0f))
            {
                if (hit.collider.gameObject.tag == "EBRMagDrop")
                {
                    canHover = true;
                    if (Get)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EBRAmmo = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EBRAmmo + 5;
                        Get = false;
                        canHover = false;
                    }
                }
            }

            // Salvaging adds 2 modules and 2 weight, so the limit here is 18. At 18 the sentry is
            // taken and weight reaches 20; at 19 it is refused with the weight error.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "DestroyedSentry")
            {
                canSalvage = true;
                if (Salvage)
                {
                    // As with pickups, a refused salvage drops its request.
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 18)
                    {
                        UnityEngine.Object.Destroy(hit.collider.gameObject);
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules + 2;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 2;
                        // ShowSalvaged is started only when the salvage succeeds.
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ShowSalvaged());
                        Salvage = false;
                        canSalvage = false;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorWeight());
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorSound.Play();
                        Salvage = false;
                    }
                }
            }
            else
            {
                canSalvage = false;
            }

            // The Barricade button sets the shared Get request. Building costs 10 Wood. Example:
            // at Wood 14, building sets THEActive on the hit object's WoodBarricadeActivator and
            // leaves 4; at 9, it starts ErrorMoreRessources instead.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "WoodBarricade")
            {
                canBarricade = true;
                if (Get)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Wood >= 10)
                    {
                        ((WoodBarricadeActivator)hit.collider.gameObject.GetComponent(typeof(WoodBarricadeActivator))).THEActive = true;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Wood = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Wood - 10;
                        // Retagging to Untagged takes the barricade out of every check in this
                        // class, so it cannot be built twice.
                        hit.collider.gameObject.tag = "Untagged";
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorMoreRessources());
                    }

                    // Get is cleared on both outcomes, so a refused build also uses up its click.
                    Get = false;
                    canBarricade = false;
                }
            }
            else
            {
                canBarricade = false;
            }

            // Plays the open animation and retags the container. No check in this class matches
            // OpenedTrashContainer, so each container is offered only once.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "CanOpenTrashContainer")
            {
                canOpen = true;
                if (Open)
                {
                    hit.collider.gameObject.animation.Play("TrashContainerOpen");
                    Open = false;
                    canOpen = false;
                    hit.collider.gameObject.tag = "OpenedTrashContainer";
                }
            }
            else
            {
                canOpen = false;
            }

            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "DoorStartArea")
            {
                canOpenDSA = true;
                if (OpenDSA)
                {
                    // The request is cleared at once, so one click starts one DoorStartAreaFCT.
                    OpenDSA = false;
                    // The clip starts now, while DoorStartAreaFCT waits 0.8 seconds before
                    // teleporting, so the door begins moving before the player is moved.
                    hit.collider.gameObject.animation.Play("DoorStartArea");
                    StartCoroutine_Auto(DoorStartAreaFCT());
                }
            }
            else
            {
                canOpenDSA = false;
            }

            // This door plays no animation. DoorToStartAreaFCT runs at once and clears OpenDTSA
            // itself.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "DoorToStartArea")
            {
                canOpenDTSA = true;
                if (OpenDTSA)
                {
                    // A direct call, not a coroutine, so the sound and the teleport happen within
                    // this Update.
                    DoorToStartAreaFCT();
                }
            }
            else
            {
                canOpenDTSA = false;
            }

            // Speed is set back to 1 because closing leaves the clip at -1. Without this step, the
            // open would run in reverse.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "Refrigerator")
            {
                canOpenR = true;
                if (OpenR)
                {
                    hit.collider.gameObject.animation["RefrigeratorOpen"].speed = 1;
                    hit.collider.gameObject.animation.Play("RefrigeratorOpen");
                    hit.collider.gameObject.tag = "RefrigeratorOpen";
                    OpenR = false;
                    canOpenR = false;
                }
            }
            else
            {
                canOpenR = false;
            }

            // Closing plays the same clip in reverse: speed -1 and time set to the clip's length
            // make it run from the open pose back to its start. The open check above has already
            // retagged the object, so this check offers Close in the same frame the fridge opens.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "RefrigeratorOpen")
            {
                canCloseR = true;
                if (CloseR)
                {
                    hit.collider.gameObject.animation["RefrigeratorOpen"].speed = -1;
                    hit.collider.gameObject.animation["RefrigeratorOpen"].time = hit.collider.gameObject.animation["RefrigeratorOpen"].length;
                    hit.collider.gameObject.animation.Play("RefrigeratorOpen");
                    hit.collider.gameObject.tag = "Refrigerator";
                    CloseR = false;
                    canCloseR = false;
                }
            }
            else
            {
                canCloseR = false;
            }

            // The box block below runs only while CanShowStorageMenu is true. Otherwise the
            // storage flags keep their values.
            if (CanShowStorageMenu)
            {
                if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "StorageBox")
                {
                    // thisBox follows the box under the ray on every frame, so the menu always
                    // edits the box currently in reach.
                    thisBox = hit.collider.gameObject;
                    canStorage = true;
                    if (Store)
                    {
                        // The sound plays as the menu opens, not again while it stays open.
                        if (!StorageMenu)
                        {
                            OpenInvSound.Play();
                        }

                        StorageMenu = true;
                        // canStorage is switched off while Store is set, so the Store action
                        // button is hidden while the menu is requested.
                        canStorage = false;
                    }
                }
                else
                {
                    // Looking away from the box closes the menu: thisBox falls back to thisBox2,
                    // and both Store and StorageMenu are cleared. ShowStorageMenu then turns off
                    // at the top of the next Update.
                    thisBox = thisBox2;
                    StorageMenu = false;
                    canStorage = false;
                    Store = false;
                }
            }

            // Debug.Log writes to the console on every frame a closed door is in reach.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "ClosedDoor")
            {
                UnityEngine.Debug.Log("ClosedDoor");
                canOpenDoor = true;
                if (OpenDoor)
                {
                    OpenDoor = false;
                    canOpenDoor = false;
                    // Speed 1 and time 0 restart the Door clip forward from its beginning, even
                    // after a reversed close left the speed at -1.
                    hit.collider.gameObject.animation["Door"].speed = 1;
                    hit.collider.gameObject.animation["Door"].time = 0;
                    hit.collider.gameObject.animation.Play("Door");
                    hit.collider.gameObject.tag = "OpenedDoor";
                }
            }
            else
            {
                canOpenDoor = false;
            }

            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "OpenedDoor")
            {
                canCloseDoor = true;
                if (CloseDoor)
                {
                    CloseDoor = false;
                    canCloseDoor = false;
                    // Closing reverses the Door clip from its end, as with the refrigerator. The
                    // tags swap on every use, so the two door checks take turns offering Open and
                    // Close.
                    hit.collider.gameObject.animation["Door"].speed = -1;
                    hit.collider.gameObject.animation["Door"].time = hit.collider.gameObject.animation["Door"].length;
                    hit.collider.gameObject.animation.Play("Door");
                    hit.collider.gameObject.tag = "ClosedDoor";
                }
            }
            else
            {
                canCloseDoor = false;
            }

            // The shelter door uses the same open and close pattern with the DoorShelter clip and
            // its two tags.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "ClosedDoorShelter")
            {
                canOpenDoorShelter = true;
                if (OpenDoorShelter)
                {
                    OpenDoorShelter = false;
                    canOpenDoorShelter = false;
                    hit.collider.gameObject.animation["DoorShelter"].speed = 1;
                    hit.collider.gameObject.animation["DoorShelter"].time = 0;
                    hit.collider.gameObject.animation.Play("DoorShelter");
                    hit.collider.gameObject.tag = "OpenedDoorShelter";
                }
            }
            else
            {
                canOpenDoorShelter = false;
            }

            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "OpenedDoorShelter")
            {
                canCloseDoorShelter = true;
                if (CloseDoorShelter)
                {
                    CloseDoorShelter = false;
                    canCloseDoorShelter = false;
                    hit.collider.gameObject.animation["DoorShelter"].speed = -1;
                    hit.collider.gameObject.animation["DoorShelter"].time = hit.collider.gameObject.animation["DoorShelter"].length;
                    hit.collider.gameObject.animation.Play("DoorShelter");
                    hit.collider.gameObject.tag = "ClosedDoorShelter";
                }
            }
            else
            {
                canCloseDoorShelter = false;
            }

            // The radio keeps its state in its tag. RadioOn offers Off, which mutes the object's
            // AudioSource and retags it RadioOff. The RadioOff check below then offers On in the
            // same frame.
            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "RadioOn")
            {
                canRadioOff = true;
                if (RadioOff)
                {
                    RadioOff = false;
                    canRadioOff = false;
                    // A muted AudioSource keeps playing silently, so unmuting resumes at wherever
                    // playback has reached by then.
                    hit.collider.gameObject.audio.mute = true;
                    hit.collider.gameObject.tag = "RadioOff";
                }
            }
            else
            {
                canRadioOff = false;
            }

            if (!(hit.distance > 7.0f) && hit.collider.gameObject.tag == "RadioOff")
            {
                canRadioOn = true;
                if (RadioOn)
                {
                    RadioOn = false;
                    canRadioOn = false;
                    hit.collider.gameObject.audio.mute = false;
                    hit.collider.gameObject.tag = "RadioOn";
                }
            }
            else
            {
                canRadioOn = false;
            }
        }
        else
        {
            // A ray that hits nothing, as at the open sky, offers nothing, as looking at anything
            // else does.
            canHover = false;
            canFill = false;
            canDrink = false;
            canActivate = false;
            canRead = false;
            canSalvage = false;
            canBarricade = false;
            canOpen = false;
            canOpenDSA = false;
            canOpenDTSA = false;
            canOpenR = false;
            canCloseR = false;
            canOpenDoor = false;
            canCloseDoor = false;
            canOpenDoorShelter = false;
            canCloseDoorShelter = false;
            canRadioOff = false;
            canRadioOn = false;
            // The storage reset runs under the same CanShowStorageMenu condition as the box block
            // in the hit branch.
            if (CanShowStorageMenu)
            {
                thisBox = thisBox2;
                StorageMenu = false;
                canStorage = false;
                Store = false;
            }
        }
    }

    /// <summary>
    /// Called by Unity for each GUI event, possibly several times a frame. It draws the note, the
    /// storage menu and the action buttons from the flags Update left. GUI.Button returns true only
    /// for the event that completes a click, so each click sets its request once. The storage menu
    /// reads and writes thisBox directly, so a box must be targeted while the menu shows.
    /// </summary>
    public void OnGUI()
    {
        // The skin is set before any control, so every control below uses TheGUI.
        UnityEngine.GUI.skin = TheGUI;
        if (ShowNote)
        {
            // The note fills the full screen height and is placed by fractions of the screen
            // width. At 1280 wide, it starts near x 390 and is 500 wide.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 3.28f, 0f, UnityEngine.Screen.width / 2.56f, UnityEngine.Screen.height), Note);
            // An empty Box is drawn under the Close button at the same rect, 375 px in from the
            // right edge and centred vertically on its 40 px height.
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width - 375, (UnityEngine.Screen.height / 2) - 20, 100, 40), string.Empty);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - 375, (UnityEngine.Screen.height / 2) - 20, 100, 40), "Close"))
            {
                ShowNote = false;
            }
        }

        if (ShowStorageMenu)
        {
            // The background is 10 px taller above, 10 px wider and 20 px taller than the scroll
            // view below. At 1280 by 720, the view starts near (337, 169) and is 640 by 383.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 3.8f, UnityEngine.Screen.height / 4.25f - 10, UnityEngine.Screen.width / 2 + 10, UnityEngine.Screen.height / 1.88f + 20), CraftingBackground);
            // The content area is fixed at 160 by 800 with the vertical bar always shown. Every
            // rect after this is measured from the content's top-left corner. Rows sit 50 px apart
            // from y 0 to 450, with Close at 510.
            scrollPosition = UnityEngine.GUI.BeginScrollView(new UnityEngine.Rect(UnityEngine.Screen.width / 3.8f, UnityEngine.Screen.height / 4.25f, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 1.88f), scrollPosition, new UnityEngine.Rect(0, 0, 160, 800), false, true);
            // Each label reads its count from thisBox's StorageBox component. The rows by y are:
            // cans 0, raw fish 50, cooked fish 100, empty cans 150, fuel cans 200, modules 250,
            // apples 300, raw meat 350, steaks 400, antirad 450.
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 0, UnityEngine.Screen.width / 4, 40), "Cans:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EnergyDrinks + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 150, UnityEngine.Screen.width / 4, 40), "Empty cans:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EmptyCans + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 200, UnityEngine.Screen.width / 4, 40), "Fuelcans:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).FuelCans + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 50, UnityEngine.Screen.width / 4, 40), "Raw fish:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Fishes + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 100, UnityEngine.Screen.width / 4, 40), "Cooked fish:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).CFishes + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 250, UnityEngine.Screen.width / 4, 40), "E-Modules:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).ElectronicModules + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 300, UnityEngine.Screen.width / 4, 40), "Apples:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Apples + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 350, UnityEngine.Screen.width / 4, 40), "Raw meat:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RawMeat + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 400, UnityEngine.Screen.width / 4, 40), "Steaks:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Steaks + "x");
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 9.14f, 450, UnityEngine.Screen.width / 4, 40), "Antirad:  " + ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RadAway + "x");
            // These empty boxes sit under the Store buttons drawn later at the same rects. The
            // boxes at width / 2.72 sit under the Get buttons.
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 0, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 50, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 100, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 150, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 200, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 250, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 300, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 350, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 400, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 450, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(10, 510, UnityEngine.Screen.width / 10.66f, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 0, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 50, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 100, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 150, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 200, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 250, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 300, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 350, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 400, 100, 40), string.Empty);
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 450, 100, 40), string.Empty);
            // Each Store button moves one unit of its row's item from MainPlayer into the box and
            // lowers CarryWeight by one. With none carried, it starts ErrorNotEnough instead.
            // Example: EnergyDrinks 3 and CarryWeight 12 become 2 and 11, and the box's count
            // rises by one.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 0, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EnergyDrinks = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EnergyDrinks + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            // The raw fish row. The Store buttons below differ only in the count they move.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 50, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Fishes >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Fishes = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Fishes - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Fishes = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Fishes + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 100, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CFishes >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CFishes = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CFishes - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).CFishes = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).CFishes + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 150, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EmptyCans = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EmptyCans + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 200, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).FuelCans = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).FuelCans + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 250, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).ElectronicModules = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).ElectronicModules + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 300, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Apples = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Apples + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 350, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RawMeat = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RawMeat + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 400, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Steaks >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Steaks = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Steaks - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Steaks = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Steaks + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 450, UnityEngine.Screen.width / 10.66f, 40), "Store"))
            {
                if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway >= 1)
                {
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway - 1;
                    ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight - 1;
                    ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RadAway = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RadAway + 1;
                }
                else
                {
                    StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorNotEnough());
                }
            }

            // Close sets ShowHUD on a MainPlayer read from this object itself and clears Store.
            // Update then clears StorageMenu and ShowStorageMenu on its next run.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 510, UnityEngine.Screen.width / 10.66f, 40), "Close"))
            {
                ((MainPlayer)GetComponent(typeof(MainPlayer))).ShowHUD = true;
                Store = false;
            }

            // Each Get button needs at least one unit in the box and CarryWeight of at most 19. It
            // then moves one unit to the player and adds one weight. An empty box count does
            // nothing, while a full bag starts ErrorCarry. Example: box 2 cans and weight 19 give
            // box 1 and weight 20, and the next Get is refused.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 0, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EnergyDrinks >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EnergyDrinks = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EnergyDrinks - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EnergyDrinks + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 50, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Fishes >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Fishes = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Fishes - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Fishes = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Fishes + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 100, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).CFishes >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).CFishes = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).CFishes - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CFishes = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CFishes + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 150, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EmptyCans >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EmptyCans = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).EmptyCans - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).EmptyCans + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 200, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).FuelCans >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).FuelCans = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).FuelCans - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).FuelCans + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 250, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).ElectronicModules >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).ElectronicModules = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).ElectronicModules - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ElectronicModules + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 300, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Apples >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Apples = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Apples - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Apples + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 350, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RawMeat >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RawMeat = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RawMeat - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RawMeat + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 400, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Steaks >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Steaks = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).Steaks - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Steaks = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Steaks + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2.72f, 450, 100, 40), "Get"))
            {
                if (((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RadAway >= 1)
                {
                    if (((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight <= 19)
                    {
                        ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RadAway = ((StorageBox)thisBox.gameObject.GetComponent(typeof(StorageBox))).RadAway - 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).RadAway + 1;
                        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).CarryWeight + 1;
                    }
                    else
                    {
                        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ErrorCarry());
                    }
                }
            }
        }

        // Each action button shows while its offer is true and, when clicked, sets its request for
        // Update to handle next frame. Most share one 150 by 150 rect centred on the screen.
        // Screen.width / 2 is integer division, so at 1281 wide the rect starts at x 565.
        if (canHover)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Take"))
            {
                Get = true;
            }
        }

        if (canFill)
        {
            // The fill button is 320 wide and starts 150 left of centre, so it ends 170 px right
            // of centre.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 150, (UnityEngine.Screen.height / 2) - 75, 320, 150), "Fill empty can with fuel"))
            {
                Fill = true;
            }
        }

        if (canRadioOff)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Off"))
            {
                RadioOff = true;
            }
        }

        if (canSalvage)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Salvage"))
            {
                Salvage = true;
            }
        }

        if (canRadioOn)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "On"))
            {
                RadioOn = true;
            }
        }

        if (canActivate)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Activate"))
            {
                Activate = true;
            }
        }

        if (canOpenDoor)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Open"))
            {
                OpenDoor = true;
            }
        }

        if (canRead)
        {
            // Read is hidden while the note is open, so a second Read cannot be requested over it.
            if (ShowNote == false)
            {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Read"))
                {
                    Read = true;
                }
            }
        }

        if (canOpenDSA)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Open"))
            {
                OpenDSA = true;
            }
        }

        if (canOpenDTSA)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Open"))
            {
                OpenDTSA = true;
            }
        }

        if (canDrink)
        {
            // Drink is hidden while ShowDrink is false, which covers the five seconds Drinking
            // waits.
            if (ShowDrink)
            {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Drink"))
                {
                    Drink = true;
                }
            }
        }

        if (canCloseDoor)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Close"))
            {
                CloseDoor = true;
            }
        }

        if (canOpenDoorShelter)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Open"))
            {
                OpenDoorShelter = true;
            }
        }

        if (canCloseDoorShelter)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Close"))
            {
                CloseDoorShelter = true;
            }
        }

        if (canStorage)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Store"))
            {
                Store = true;
            }
        }

        // Barricade sets the shared Get request. Only the WoodBarricade check can use it, because
        // the hit carries that tag.
        if (canBarricade)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Barricade"))
            {
                Get = true;
            }
        }

        if (canOpen)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Open"))
            {
                Open = true;
            }
        }

        if (canOpenR)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Open"))
            {
                OpenR = true;
            }
        }

        if (canCloseR)
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 75, (UnityEngine.Screen.height / 2) - 75, 150, 150), "Close"))
            {
                CloseR = true;
            }
        }
    }

    /// <summary>
    /// Clears the request and hides the Drink button before its first yield, so those steps happen
    /// inside the Update call that starts it. It then disables ControllPads, sets WeaponActive to 0
    /// and starts MainPlayer's ChangeWeapon. After five seconds it adds 10 Energy and 5 Health and
    /// turns the pads back on. Example: Energy 40 and Health 70 become 50 and 75. The gain does not
    /// depend on still facing the water.
    /// </summary>
    public IEnumerator Drinking()
    {
        Drink = false;
        canDrink = false;
        ShowDrink = false;
        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ControllPads.SetActive(false);
        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).WeaponActive = 0;
        StartCoroutine_Auto(((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ChangeWeapon());
        // During this wait no second drink can start, because the Drink button stays hidden by
        // ShowDrink.
        yield return new UnityEngine.WaitForSeconds(5.0f);
        ShowDrink = true;
        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Energy = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Energy + 10;
        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Health = ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).Health + 5;
        ((MainPlayer)ThePlayer.GetComponent(typeof(MainPlayer))).ControllPads.SetActive(true);
    }

    /// <summary>
    /// Waits 0.8 seconds after the door animation starts. It then plays DoorSound, moves the drone
    /// to StartAreaOutput unless RayMain's Stay is set, and moves the player there. The drone is
    /// moved before the player, and both flags are cleared again after the teleport.
    /// </summary>
    public IEnumerator DoorStartAreaFCT()
    {
        yield return new UnityEngine.WaitForSeconds(0.8f);
        // The isPlaying check keeps a sound that is already running from being restarted by a
        // second door use.
        if (!DoorSound.isPlaying)
        {
            DoorSound.Play();
        }

        // The drone goes through the door with the player only while its RayMain component's Stay
        // is false.
        if (!((RayMain)RayDrone.GetComponent(typeof(RayMain))).Stay)
        {
            RayDrone.transform.position = StartAreaOutput.position;
        }

        // The player root found by name in Start is moved, not the camera object held in the
        // ThePlayer field.
        MainPlayerGO.transform.position = StartAreaOutput.position;
        OpenDSA = false;
        canOpenDSA = false;
    }

    /// <summary>
    /// Does the same as DoorStartAreaFCT without the wait, using StartAreaInput as the target. The
    /// player is therefore moved in the same Update that consumed the request.
    /// </summary>
    public void DoorToStartAreaFCT()
    {
        if (!DoorSound.isPlaying)
        {
            DoorSound.Play();
        }

        if (!((RayMain)RayDrone.GetComponent(typeof(RayMain))).Stay)
        {
            RayDrone.transform.position = StartAreaInput.position;
        }

        MainPlayerGO.transform.position = StartAreaInput.position;
        // Update never clears OpenDTSA itself, so it relies on this line. Without it, the teleport
        // would repeat on every frame while the door stays in reach.
        OpenDTSA = false;
        canOpenDTSA = false;
    }
}
