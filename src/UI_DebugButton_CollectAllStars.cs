/*
 * Debug button that registers its own GameObject as a button, with buttonPressed as the handler.
 */
using UnityEngine;

public class UI_DebugButton_CollectAllStars : UI_Debug_Screen_Base
{
    public void Start()
    {
        base.Start();

        AddButtonGO(this.gameObject, buttonPressed);
    }

    public void buttonPressed(GameObject go)
    {

    }
}
