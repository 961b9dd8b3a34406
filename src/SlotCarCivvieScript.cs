/*
 * A civilian car that moves along its fixed slot at the player script's civvieSpeed and is listed
 * in scriptList so baddies can check for it. In state 0 it advances and is destroyed once it is
 * 2.5 units behind the player. A hit from the player or a missile turns it into physics debris
 * with an explosion and sets state 1, and the car is destroyed 10 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotCarCivvieScript : SlotCarBaseScript 
{
    public static ScriptList<SlotCarCivvieScript> scriptList = new ScriptList<SlotCarCivvieScript>();

    float speed;
    float timer;

    public override void InitFromGenerator(float genZpos, int slot)
    {
        // Sets no position here; the first FixedUpdate places the car.
        slotIndex = slot;
        linearZ = genZpos;
        scriptList.Add(this);
    }

    public void OnDestroy()
    {
        scriptList.Remove(this);
    }

    void Start () 
    {
        typeName = "civvie";
        speed = GameVars.playerScr.civvieSpeed;
    }

    public override void HitByMissile(GameObject missile)
    {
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

        state = 1;
        timer = 10;
    }

    public override void HitByPlayer(GameObject colliderSectionObj)
    {
        // Only an intact car reacts to the player, so a wreck cannot be exploded twice.
        if (state != 0)
            return;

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

        state = 1;
        timer = 10;
    }

    void FixedUpdate () 
    {
        if (state == 0)
        {
            linearZ += (Time.deltaTime * speed);

            // Position and rotation are recomputed from slot and linearZ on each step.
            SetPosAndRotFromLinearZAndSlot();

            if (GameVars.playerScr == null)
            {
                Debug.Log("Poop");
                return;
            }

            if (linearZ < GameVars.playerScr.linearZ - 2.5f)
            {
                Destroy(gameObject);
            }
        }
        else if (state == 1)
        {
            // Counts down the 10 seconds set when the car was hit.
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
    }
}
