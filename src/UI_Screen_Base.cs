using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the UI screens: InitScreen runs each time the screen is started.
/// </summary>
public class UI_Screen_Base : MonoBehaviour
{
	public delegate void ButtonPressed(GameObject go);

	protected GameObject selectedGO;

	public virtual void InitScreen()
	{
	}

	public void ResetPosition()
	{
		transform.localPosition = Vector3.zero;
	}

	// The first button is the one a gamepad starts on.
	public void SetControllerInitialSelection()
	{
		Button button = GetComponentInChildren<Button>();
		if (button != null)
			selectedGO = button.gameObject;
	}

	public void AddButton(string childName, ButtonPressed handler)
	{
		AddButtonGOChild(gameObject, childName, handler);
	}

	public void AddButtonGOChild(GameObject parent, string childName, ButtonPressed handler)
	{
		AddButtonGO(TNUtils.GetChildGO(parent, childName), handler);
	}

	// A screen started again sets its handlers again, so the old ones go first.
	public void AddButtonGO(GameObject go, ButtonPressed handler)
	{
		Button button = go.GetComponent<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(delegate { handler(go); });
	}
}
