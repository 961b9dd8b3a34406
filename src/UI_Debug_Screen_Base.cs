using UnityEngine;

/// <summary>
/// Base of the debug buttons; each adds its own handler after this Start.
/// </summary>
public class UI_Debug_Screen_Base : UI_Screen_Base
{
	public void Start()
	{
	}
}
