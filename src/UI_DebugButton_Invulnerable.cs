/*
 * Debug toggle for GameVars.debugInvulnerable. Each press flips the flag, and SetButton shows the
 * child Tick object only while the flag is true.
 */
using UnityEngine;

public class UI_DebugButton_Invulnerable : UI_Debug_Screen_Base
{
    GameObject tickGO;

    public void Start()
    {
        base.Start();

        tickGO = TNUtils.GetChildGO(this.gameObject, "Tick");
        // Syncs the tick with the current flag before any press happens.
        SetButton();

        AddButtonGO(this.gameObject, buttonPressed);
    }

    public void buttonPressed(GameObject go)
    {
        GameVars.debugInvulnerable = !GameVars.debugInvulnerable;
        SetButton();
    }

    void SetButton()
    {
        tickGO.SetActive(GameVars.debugInvulnerable);
    }
}
