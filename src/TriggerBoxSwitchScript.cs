/*
 * One-shot trigger switch: it removes the first MeshRenderer found on itself or its children, then
 * sends a single Clicked message the first time any collider enters.
 */
using UnityEngine;

public class TriggerBoxSwitchScript : SwitchBaseScript
{
	SwitchState switchState;

	// Use this for initialization
	void Start ()
	{
		switchState = SwitchState.Off;

		MeshRenderer mr = GetComponentInChildren<MeshRenderer>();
		if (mr != null)
			GameObject.Destroy(mr);
	}

	void OnTriggerEnter(Collider other)
	{
		if (switchState == SwitchState.Off)
		{
			switchState = SwitchState.On;
			SendSwitchMessage(SwitchMessage.Message.Clicked,string.Empty);

		}		
	}
}
