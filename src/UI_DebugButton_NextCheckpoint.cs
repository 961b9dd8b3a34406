/*
 * Debug button that calls GameVars.DebugSetNextCar each time it is pressed.
 */
using UnityEngine;

public class UI_DebugButton_NextCheckpoint : UI_Debug_Screen_Base
{
    public void Start()
    {
        base.Start();

        AddButtonGO(this.gameObject, buttonPressed);
    }

    public void buttonPressed(GameObject go)
    {
        GameVars.DebugSetNextCar();
    }
}
