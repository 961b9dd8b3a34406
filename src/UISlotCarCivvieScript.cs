/*
 * Moves a civvie car along its lane and keeps it in a static list while it exists. In state 0 it
 * creeps forward and is destroyed 2.5 units behind the player. In state 1 it jitters just ahead of
 * the player until its three-second timer ends.
 */
using UnityEngine;

public class UISlotCarCivvieScript : SlotCarBaseScript 
{
	float speed;
	float timer;

	public static ScriptList<UISlotCarCivvieScript> scriptList = new ScriptList<UISlotCarCivvieScript>();

	public override void InitFromGenerator(float genZpos, int slot)
	{
		slotIndex = slot;
		this.linearZ = genZpos;
		// Registration lets the UI generator find the furthest car; OnDestroy removes it again.
		scriptList.Add(this);

		timer = 3.0f;
		state = 0;
	}

	public void OnDestroy()
	{
		scriptList.Remove(this);
	}

	void Start()
	{
		typeName = "civvie";
		speed = 0.3f;
	}

	void FixedUpdate()
	{
		if(state == 0)
		{
			linearZ += Time.deltaTime * speed;
			SetPosAndRotFromLinearZAndSlot();	

			if(linearZ < GameVars.playerLinearZ - 2.5f)
			{
				Destroy(gameObject);
			}
		}
		else if(state == 1)
		{
			linearZ = GameVars.playerLinearZ + TNRandom.RandBetweenFloat(0.0f, 0.3f);
			SetPosAndRotFromLinearZAndSlot_Test();

			timer -= Time.deltaTime;
			if(timer <= 0.0f)
				Destroy(gameObject);
		}
	}
}
