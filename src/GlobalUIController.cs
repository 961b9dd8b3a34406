using UnityEngine;

/// <summary>
/// Holds the UI screens as its children; one of them is shown at a time.
/// </summary>
public class GlobalUIController : MonoBehaviour
{
	static GlobalUIController inst;

	void Awake()
	{
		inst = this;
	}

	// time is the length of the screen's transition; here the screens switch at once.
	public static void StartScreen(string name, float time)
	{
		GameObject screenGO = null;
		for (int n = 0; n < inst.transform.childCount; n++)
		{
			GameObject go = inst.transform.GetChild(n).gameObject;
			go.SetActive(go.name == name);
			if (go.name == name)
				screenGO = go;
		}

		UI_Screen_Base screen = screenGO.GetComponent<UI_Screen_Base>();
		if (screen != null)
			screen.InitScreen();
	}
}
