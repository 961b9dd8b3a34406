/*
 * A pursuing car that drives along the road in track coordinates (linearZ along road pieces,
 * linearX across slots), dodges civilian cars by changing lanes, and matches a speed taken from
 * the player script. In state 0 it drives and weaves until it falls more than baseDistBehindPlayer
 * behind the player. It then enters state 2, where it locks onto the player's lane just behind
 * them and raises GameVars.policeCarBehindPlayer each step. A hit from the player, or from a
 * civilian car in its own slot while in state 2, runs CarHit, which pays out cashValue, turns the
 * car into physics debris and sets state 10. Every fixed step the siren is panned and faded
 * according to the car's offset and distance from the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotCarBaddieScript : SlotCarBaseScript 
{
    /// <summary>
    /// Shared registry of live baddies; an instance joins in InitFromGenerator and leaves in
    /// OnDestroy.
    /// </summary>
    public static ScriptList<SlotCarBaddieScript> scriptList = new ScriptList<SlotCarBaddieScript>();

    public AudioClip sirenSFX;
    public AudioClip crashSFX;
    /// <summary>
    /// Gap in linearZ units kept behind the player on entering state 2; distBehindPlayer starts
    /// here and then shrinks.
    /// </summary>
    public float baseDistBehindPlayer = 0.4f;
    float distBehindPlayer = 0;
    float timer = 0;
    float changeLaneTimer = 0;
    float slotChangeSpeed = 0.1f;
    float noColTimer = 0;
    float hitSpeed = 1.3f;
    float requiredSpeed = 0.7f;
    float velToRequiredSpeed = 1f;
    float speed = 0.7f;
    float rotSmoothingValue = 0.3f;

    int cashValue;

    TextMesh textMesh;

    GameObject ramGO;
    GameObject hitStuffGO;

    AudioSource sirenAudioSource;
    float sirenPan = 0;
    float sirenVolume = 0;

    public override void InitFromGenerator(float genZpos, int slot)
    {
        typeName = "baddie";
        slotIndex = slot;
        // Starting linearX and toLinearX on the slot means the first MoveToPosition call makes no
        // sideways slide.
        linearX = toLinearX = slotIndex;
        linearZ = genZpos;
        SetPosAndRotFromLinearZAndSlot();

        scriptList.Add(this);
    }

    public void OnDestroy()
    {
        scriptList.Remove(this);
    }

    void Start()
    {
        // Cleared here and set again only by the state 2 branch of FixedUpdate.
        GameVars.policeCarBehindPlayer = false;
        textMesh = GetComponentInChildren<TextMesh>();
        changeLaneTimer = 1;
        SetupWheels();
        hitStuffGO = TNUtils.GetChildGO(gameObject, "HitStuff");
        ramGO = TNUtils.GetChildGO(gameObject, "ram");

        noColTimer = 0;
        // hitSpeed is 1.4 times the starting speed and is recomputed from speed on every
        // FixedUpdate.
        speed = requiredSpeed = GameVars.playerScr.GetBaddieSpeed();
        hitSpeed = speed * 1.4f;
        SetCashValueFromGlobal();

        InitSirenSFX();
    }

    void InitSirenSFX()
    {
        sirenAudioSource = gameObject.AddComponent<AudioSource>();
        sirenAudioSource.clip = sirenSFX;
        sirenAudioSource.volume = 1;
        sirenAudioSource.loop = true;
        sirenAudioSource.Play();
    }

    void UpdateSirenSFX ()
    {
        Vector3 playerPos = GameVars.playerGO.transform.position;
        float playerX = GameVars.playerScr.linearX;
        float dif = linearX - playerX;
        // Eases the pan 10% of the remaining gap per step; with dif 2 and pan 0, the pan becomes
        // 0.2, then 0.38.
        sirenPan += (dif - sirenPan) * 0.1f;
       
        sirenAudioSource.panStereo = sirenPan;

        Vector3 diff = playerPos - transform.position;
        float mag = diff.magnitude;
        float disMin = 10;
        float disMax = 100;
        // Distance is clamped to 10..100 before scaling, so the target volume stays between the .5
        // and .1 bounds.
        mag = TNUtils.Limit(disMin, disMax, mag);
        float scaled = TNUtils.ScaleTo(.5f, .1f, disMin, disMax, mag);

        // The wrecked state (10) drives the target to zero, and the volume then fades toward it at
        // 10% per step.
        if (state > 2)
        {
            scaled = 0;
        }

        sirenVolume += (scaled - sirenVolume) * 0.1f;

        sirenAudioSource.volume = sirenVolume;
    }

    void UpdateArrow ()
    {
    }

    public void SetCashValueFromGlobal()
    {
        // The reward grows with pickups: a count of 0 gives $10 and a count of 4 gives $50.
        // FixedUpdate calls this each step, so the label follows the global count.
        cashValue = (GameVars.currentCashPickupCount + 1) * 10;
        SetCashText();
    }

    public void SetCashText()
    {
        textMesh.text = "$" + cashValue;
    }

    void UpdateChangeLane()
    {
        // The target returns to the current slot, so a lane chosen on the previous call is only
        // taken up by MoveToPosition from this call onward.
        toLinearX = slotIndex;
        bool leftFree = true;
        bool rightFree = true;
        foreach (var si in SlotCarCivvieScript.scriptList.Scripts)
        {
            // Civilian cars within 0.5 along the road block the adjacent lanes; a civilian car 0.1
            // to 0.5 ahead in this lane zeroes the timer and forces an immediate change.
            if (Mathf.Abs(linearZ - si.linearZ) < 0.5f)
            {
                if (si.slotIndex == slotIndex - 1)
                {
                    leftFree = false;
                }
                if (si.slotIndex == slotIndex + 1)
                {
                    rightFree = false;
                }
            }
            if (si.slotIndex == slotIndex && si.linearZ > linearZ + 0.1f && si.linearZ < linearZ + 0.5f)
            {
                changeLaneTimer = 0;
            }
        }

        changeLaneTimer -= Time.deltaTime;
        if (changeLaneTimer <= 0)
        {
            int newSlot = slotIndex;
            int ch = 0;

            // If exactly one side is free, the car goes there; if both sides are free or both are
            // blocked, it picks a side at random.
            if (leftFree && !rightFree)
            {
                ch = -1;
            }
            else if (!leftFree && rightFree)
            {
                ch = 1;
            }
            else
            {
                ch = -1;
                if (TNRandom.RandBool())
                {
                    ch = 1;
                }
            }

            newSlot += ch;
            // Slots run from 0 to 4, and a move past an edge bounces inward: -1 becomes 1 and 5
            // becomes 3.
            if (newSlot < 0)
            {
                newSlot = 1;
            }
            if (newSlot > 4)
            {
                newSlot = 3;
            }

            slotIndex = newSlot;

            changeLaneTimer = TNRandom.RandBetweenFloat(1, 3);
        }
    }

    void FixedUpdate () 
    {
        SetCashValueFromGlobal();
        hitSpeed = speed * 1.4f;

        UpdateSirenSFX();

        if (state == 0)
        {
            UpdateArrow();
            UpdateWheels();
            UpdateChangeLane();

            requiredSpeed = GameVars.playerScr.GetBaddieSpeed();

            // More than one unit ahead of the player, the car holds its place and waits. Otherwise
            // speed approaches requiredSpeed at velToRequiredSpeed per second without overshoot;
            // with speed 0.5, a required speed of 0.7 and dt 0.02, speed becomes 0.52.
            if (linearZ > GameVars.playerScr.linearZ + 1)
            {
            }
            else
            {
                if (speed > requiredSpeed)
                {
                    speed -= velToRequiredSpeed * Time.deltaTime;
                    if (speed < requiredSpeed)
                    {
                        speed = requiredSpeed;
                    }
                }
                else
                {
                    if (speed < requiredSpeed)
                    {
                        speed += velToRequiredSpeed * Time.deltaTime;
                        if (speed > requiredSpeed)
                        {
                            speed = requiredSpeed;
                        }
                    }
                }
                linearZ += Time.deltaTime * speed;
            }

            MoveToPosition();

            // Dropping behind the player switches to trailing: the ram and hit objects are hidden
            // and the gap starts at its base value.
            if (linearZ < GameVars.playerScr.linearZ - baseDistBehindPlayer)
            {
                ramGO.SetActive(false);
                state = 2;
                distBehindPlayer = baseDistBehindPlayer;
                hitStuffGO.SetActive(false); 
            }
        }
        else if (state == 2)
        {
            SlotCarPlayerScript player = GameVars.playerScr;
            // The increment equals the whole gap, so linearZ is set exactly to player.linearZ
            // minus distBehindPlayer.
            linearZ += ((player.linearZ - distBehindPlayer) - linearZ);

            slotIndex = player.slotIndex;
            toLinearX = slotIndex;

            MoveToPosition();

            GameVars.policeCarBehindPlayer = true;

            // The gap shrinks by 0.001 per fixed step, so from 0.4 the car reaches the player's
            // linearZ after 400 steps.
            distBehindPlayer -= 0.001f;
        }
        else if (state == 10)
        {
            // A wreck stays in the scene until it is 1.5 units behind the player.
            if (linearZ < GameVars.playerScr.linearZ - 1.5f)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Samples the road at the slots on either side of a fractional linearX and blends them;
    /// linearX 2.3 blends slots 2 and 3 at 0.3. linearX then eases 10% toward toLinearX, which
    /// shows on the next call. The rotation moves only 30% toward the target per call.
    /// </summary>
    void MoveToPosition()
    {
        Vector3 prevPosition = transform.position;
        Quaternion prevRotation = transform.rotation;
        
        Vector3 posLower;
        Quaternion rotLower;

        int slotLower = (int)linearX; 
        int slotHigher = slotLower + 1; 

        GetPosition(linearZ, slotLower, out posLower, out rotLower);

        Vector3 posHigher;
        Quaternion rotHigher;
        GetPosition(linearZ, slotHigher, out posHigher, out rotHigher);

        float lerp = linearX - slotLower;
        Vector3 newP = Vector3.Lerp(posLower, posHigher, lerp);
        Quaternion newR = Quaternion.Slerp(rotLower, rotHigher, lerp);

        linearX = linearX + (toLinearX - linearX) * slotChangeSpeed;

        // Sideways world movement since the last step, stored for shared use in the base class.
        xvel = newP.x - prevPosition.x;

        transform.position = newP;
        transform.rotation = Quaternion.Slerp(prevRotation, newR, rotSmoothingValue);
    }

    public override void HitByPlayer(GameObject colliderSectionObj)
    {
        if (state == 1)
        {
            return;
        }

        // A rear-collider hit while trailing damages both the player and this car; any other
        // collider or state wrecks only this car.
        if (colliderSectionObj.name == "Collider_Rear" && state == 2)
        {
            GameVars.playerScr.StartCameraShake(transform.position, 1.0f, 1.0f, false);
            GameVars.playerScr.CarHit();
            CarHit();
            return;
        }
        else
        {
            GameVars.playerScr.StartCameraShake(transform.position, 1.0f, 1.0f, false);
            CarHit();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Civilian contact matters only while trailing, and only when the civilian car is in the
        // same slot.
        if (state != 2) return;

        if (other.gameObject.tag == "Civvie")
        {
            SlotCarBaseScript scr = other.gameObject.GetComponentInChildren<SlotCarBaseScript>();
            if (scr.slotIndex == slotIndex)
            {
                CarHit();
            }
        }
    }

    /// <summary>
    /// Pays the reward, then turns the car from a kinematic trigger into a gravity body pushed by
    /// an explosion from a random point 3 to 5 below and up to 1 to the side, with radius 10.
    /// </summary>
    void CarHit()
    {
        GameVars.AddCash(cashValue);

        float explosionForce = 1000;
        BoxCollider boxCol = GetComponent<BoxCollider>();
        boxCol.isTrigger = false;
        Rigidbody rigBod = GetComponent<Rigidbody>();
        rigBod.isKinematic = false;
        rigBod.useGravity = true;

        Vector3 pos = transform.position;
        pos.y -= TNRandom.RandBetweenFloat(3, 5);
        pos.x += TNRandom.RandBetweenFloat(-1, 1);
        pos.z += TNRandom.RandBetweenFloat(-1, 1);

        rigBod.AddExplosionForce(explosionForce, pos, 10);

        ramGO.SetActive(false);
        hitStuffGO.SetActive(false);
        AudioHolderScript.OneShot(crashSFX, 1);

        state = 10;
        timer = 10;
    }
}
