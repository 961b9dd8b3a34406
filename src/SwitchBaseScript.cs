using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the switches; listeners are the objects set on the switch in the scene.
/// </summary>
public class SwitchBaseScript : MonoBehaviour
{
	public List<GameObject> listeners = new List<GameObject>();

	protected void SendSwitchMessage(SwitchMessage.Message message, string text)
	{
		SwitchMessage msg = new SwitchMessage();
		msg.message = message;
		msg.text = text;
		foreach (GameObject listener in listeners)
			listener.SendMessage("OnSwitchMessage", msg);
	}
}
