/*
 * A track-side object set once at the centre slot 2 and oriented to the track at its linearZ;
 * nothing moves it afterwards.
 */
using UnityEngine;

public class SlotCarGantryScript : SlotCarBaseScript 
{
    public void InitFromGenerator(float genZpos)
    {
        slotIndex = 2;
        linearZ = genZpos;
        SetRotToTrackRot();
    }

    public void SetRotToTrackRot()
    {
        SetPosAndRotFromLinearZAndSlot();
    }
}
