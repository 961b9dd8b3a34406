using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Menu version of the generator: one car per spawn and no distance-based multi-car rolls.
/// </summary>
public class UISlotcarGeneratorScript : BaseGO 
{
	UISlotCarPlayerScript mainScr;
	
	//multiple cars
	public List<GameObject> opponentPrefabs;
	
	public float firstGenPos;
	public float genInFrontDistance;
	public float spacing;
	public int id;
	float nextGenPos;
	
	// Use this for initialization
	void Start () {
		mainScr = gameObject.GetComponent<UISlotCarPlayerScript>();
		nextGenPos = firstGenPos;
	}
	
	// Called every physics step
	void FixedUpdate () 
	{
		float frontPos = mainScr.linearZ + genInFrontDistance;
		bool bBeginGen = frontPos >= firstGenPos;

		if( !bBeginGen)
			return;

		float thisPos = mainScr.linearZ;
		float furthestPos = GetFurthestPos();

		float genPos = genInFrontDistance + thisPos;

		if(furthestPos + spacing < genPos)
			GenerateCar(genPos);
	}

	void GenerateCar(float z)
	{
		List<int> lanes = new List<int>();
		// Lane 2 is left out, so menu cars never spawn in the middle lane.
		lanes.Add(0);
		lanes.Add(1);
		lanes.Add(3);
		lanes.Add(4);
	
		TNUtils.Shuffle(lanes, 30);
		

		// The upper bound is passed as Count-1, so the prefab list must not be empty.
		GameObject prefab = opponentPrefabs[TNRandom.RandBetweenInt(0,opponentPrefabs.Count-1)];
		GameObject newOpponent = Instantiate(prefab ) as GameObject;
		newOpponent.GetComponent<SlotCarBaseScript>().InitFromGenerator(z, lanes[0]);
		// fix name so we can compare it to the prefab to see how far this opponent has progressed
		newOpponent.name = prefab.name;
	}
	
	//get the furthest position of the player and all civvie cars
	float GetFurthestPos()
	{
		float bestPos = mainScr.linearZ;
		
		foreach(UISlotCarCivvieScript script in UISlotCarCivvieScript.scriptList.Scripts)
		{
			if(script.linearZ > bestPos)
			{
				bestPos = script.linearZ;
			}
		}
				
		return bestPos;
	}
}
