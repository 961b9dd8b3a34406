/*
 * Credits screen. InitScreen resets the screen's position and controller selection and wires three
 * buttons: back returns to the title screen, and the other two open web pages through
 * Application.OpenURL.
 */
using UnityEngine;
 
public class UI_Credits : UI_Screen_Base
{
	public override void InitScreen()
	{
		ResetPosition();
		SetControllerInitialSelection();

		AddButton("btn_back", BackPressed);
		AddButton("btn_solnovio", SolnoVioPressed);
		AddButton("btn_zenrator", ZenraTorPressed);
	}

 	public void BackPressed(GameObject go)
	{
		GlobalUIController.StartScreen("UI_TitleScreen",0.3f);
	}

	public void SolnoVioPressed(GameObject go)
	{
        Application.OpenURL("http://www.solnovio.example"); 
	}

	public void ZenraTorPressed(GameObject go)
	{
        Application.OpenURL("http://www.zenrator.example");
	}
}
