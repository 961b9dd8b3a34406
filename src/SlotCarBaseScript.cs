/*
 * Shared base for objects placed on the road by track coordinates. The integer part of linearZ
 * picks an active road piece from GameVars.roadGeneratorScript, the fraction picks the point along
 * that piece, and the slot picks the lane. Heading comes from looking from that point toward a
 * point lookAheadDistance further along the road. Subclasses override the virtual hit and init
 * hooks, and the _Test variants clamp the slot to 0..4 and use identity rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotCarBaseScript : BaseGO
{
    public float linearX; //ie, the slot its currently on
    public float toLinearX; //ie, where it wants to go
    public int slotIndex; //ie, which slot its supposed to be on
    public float linearZ;

    protected float xvel = 0;

    /// <summary>
    /// Lookahead of half a road piece, used to derive the heading.
    /// </summary>
    float lookAheadDistance = 0.5f;

    List<GameObject> wheels;

    /// <summary>
    /// A wheel that is not found is stored as null, and UpdateWheels skips it.
    /// </summary>
    protected void SetupWheels()
    {
        wheels = new List<GameObject>();
        wheels.Add(TNUtils.GetChildGO(gameObject, "Wheel1"));
        wheels.Add(TNUtils.GetChildGO(gameObject, "Wheel2"));
        wheels.Add(TNUtils.GetChildGO(gameObject, "Wheel3"));
        wheels.Add(TNUtils.GetChildGO(gameObject, "Wheel4"));
    }

    protected void UpdateWheels()
    {
        foreach (var wheel in wheels)
        {
            if (wheel != null)
                wheel.transform.Rotate(20, 0, 0);
        }
    }

    public virtual void InitFromGenerator(float genZpos, int slot)
    {
    }

    public virtual void HitByMissile(GameObject missile)
    {

    }

    public virtual void HitByPlayer(GameObject colliderSectionObj)
    {
    }

    protected void GetPosition(float z, int slot, out Vector3 position, out Quaternion direction)
    {
        // Negative z is clamped because the cast in GetPosAt truncates toward zero; -0.5 would
        // give piece 0 with a segment of -0.5.
        if (z<0)
        {
            z = 0;
        }
        Vector3 posA = GetPosAt(z, slot);
        Vector3 posB = GetPosAt(z + lookAheadDistance, slot);

        position = posA;

        Vector3 diff = posB - posA;
        direction = Quaternion.LookRotation(diff);
    }

    protected void GetPositionFromLinearZAndSlot(out Vector3 position, out Quaternion direction)
    {
        Vector3 posA = GetPosAt(linearZ, slotIndex);
        Vector3 posB = GetPosAt(linearZ + lookAheadDistance, slotIndex);

        position = posA;

        Vector3 diff = posB - posA;

        // Two identical points, such as both lookups returning Vector3.zero, give no direction, so
        // Vector3.one stands in.
        if (diff.magnitude == 0)//its a problem...
        {
            diff = Vector3.one;
        }

        direction = Quaternion.LookRotation(diff);
    }

    protected void SetPosAndRotFromLinearZAndSlot()
    { 
        Vector3 position;
        Quaternion direction;

        GetPositionFromLinearZAndSlot(out position, out direction);

        transform.position = position;
        transform.rotation = direction;
    }

    protected void SetPosFromLinearZAndSlot()
    {
        Vector3 position;
        Quaternion direction;

        GetPositionFromLinearZAndSlot(out position, out direction);

        transform.position = position;
    }

    Vector3 GetPosAt(float fullZ, int slot)
    {
        // fullZ 3.25 selects active piece 3 at segment 0.25.
        int generatorIndex = (int)fullZ;
        float seg = fullZ - generatorIndex;

        RoadGeneratorScript gen = GameVars.roadGeneratorScript;
        if (gen == null)
            return Vector3.zero;

        // Any missing generator, piece or script, or an index outside the active pieces, yields
        // the world origin.
        if (generatorIndex < 0 || generatorIndex >= gen.activePieces.Count)
            return Vector3.zero;

        GameObject piece = gen.activePieces[generatorIndex];

        if (piece == null)
            return Vector3.zero;

        RoadPieceScript roadScript = piece.GetComponent<RoadPieceScript>();

        if (roadScript == null)
            return Vector3.zero;

        return roadScript.EvaluatePosition(slot, seg);
    }


    protected void SetPosAndRotFromLinearZAndSlot_Test()
    {
        Vector3 position;
        Quaternion direction;

        GetPositionFromLinearZAndSlot_Test(out position, out direction);

        transform.position = position;
        transform.rotation = direction;
    }

    protected void GetPositionFromLinearZAndSlot_Test(out Vector3 position, out Quaternion direction)
    {
        position = GetPosAt_Test(linearZ, slotIndex);

        direction = Quaternion.identity;
    }

    Vector3 GetPosAt_Test(float fullZ, int slot)
    {
        // Unlike GetPosAt, this clamps the slot into the five lanes 0..4.
        if (slot < 0)
            slot = 0;
        if (slot > 4)
            slot = 4;

        int generatorIndex = (int)fullZ;
        float seg = fullZ - generatorIndex;

        RoadGeneratorScript gen = GameVars.roadGeneratorScript;
        if (gen == null)
        {
            return Vector3.zero;
        }

        if (generatorIndex < 0)
        {
            return Vector3.zero;
        }

        if (generatorIndex >= gen.activePieces.Count)
        {
            return Vector3.zero;
        }

        GameObject piece = gen.activePieces[generatorIndex];

        if (piece == null)
        {
            return Vector3.zero;
        }

        RoadPieceScript roadScript = piece.GetComponent<RoadPieceScript>();

        if (roadScript == null)
            return Vector3.zero;

        return roadScript.EvaluatePosition(slot, seg);
    }
}
