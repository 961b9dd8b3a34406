/*
 * Spawns opponent cars ahead of the player along a five-lane track. Each physics step, FixedUpdate
 * takes a spawn point genInFrontDistance ahead of the player's linearZ. Once that point reaches
 * firstGenPos, it compares the point with the furthest of the player and all registered civvie
 * cars. GenerateCar then spawns one to three cars, with odds of extra cars that grow as the player
 * passes their best distance, and puts each car in its own lane.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotcarGeneratorScript : BaseGO
{
	SlotCarPlayerScript mainScr;

	//multiple cars
	public float multigen_minBestDistance;
	public float Slots_2Gen_Dist0;
	public float Slots_2Gen_Dist1;
	public float Slots_2Gen_Chance0;
	public float Slots_2Gen_Chance1;

	public float Slots_3Gen_Dist0;
	public float Slots_3Gen_Dist1;
	public float Slots_3Gen_Chance0;
	public float Slots_3Gen_Chance1;

	public List<GameObject> opponentPrefabs;

	public float firstGenPos;
	public float genInFrontDistance;
	public float spacing;
	public int id;
	float nextGenPos;

	// Use this for initialization
	void Start () {
		mainScr = gameObject.GetComponent<SlotCarPlayerScript>();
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

		// Spawns only if the gap beats spacing. With the player at 10 and genInFrontDistance 5,
		// genPos is 15; with the furthest car at 12 and spacing 2, 14 < 15, so a car spawns.
		if(furthestPos + spacing < genPos)
			GenerateCar(genPos);
	}

	void GenerateCar(float z)
	{
		List<int> lanes = new List<int>();
		for(int i=0;i<5;++i)
			lanes.Add(i);

		// Cars in one batch take the first numOnSGL entries of the shuffled lanes, so they never
		// share a lane.
		TNUtils.Shuffle(lanes, 30);

		int numOnSGL = 1;
		if(TNRandom.RandBetweenInt(0,100) < 20)
			numOnSGL = 2;

		if(GameVars.playerDistance > multigen_minBestDistance)
		{			
			float bestDist = GameVars.bestPlayerDistanceAtStartOfLevel;
			if(bestDist < multigen_minBestDistance)
				bestDist = multigen_minBestDistance;

			// This is the distance past the greater of the start-of-level best and
			// multigen_minBestDistance, floored at zero.
			float dist2 = GameVars.playerDistance - bestDist;
			if(dist2 < 0)
				dist2 = 0;

			if(dist2 > Slots_2Gen_Dist0)
			{
				float chanceOf2 = TNUtils.ScaleToPreLimit(Slots_2Gen_Chance0, Slots_2Gen_Chance1,
				                                          Slots_2Gen_Dist0, Slots_2Gen_Dist1, dist2);
				
				if(TNRandom.RandBetweenInt(0,100) < chanceOf2)
					numOnSGL = 2;
			}

			// This is rolled after the two-car check, so a three-car result overrides it.
			if(dist2 > Slots_3Gen_Dist0)
			{
				float chanceOf3 = TNUtils.ScaleToPreLimit(Slots_3Gen_Chance0, Slots_3Gen_Chance1,
			                                          Slots_3Gen_Dist0, Slots_3Gen_Dist1, dist2);
				
				if(TNRandom.RandBetweenInt(0,100) < chanceOf3)
					numOnSGL = 3;
			}
		}

		for(int i=0;i<numOnSGL;++i)
		{
			GameObject prefab = opponentPrefabs[TNRandom.RandBetweenInt(0,opponentPrefabs.Count-1)];
			GameObject newOpponent = Instantiate(prefab) as GameObject;
			newOpponent.GetComponent<SlotCarBaseScript>().InitFromGenerator(z, lanes[i]);
			// fix name so we can compare it to the prefab to see how far this opponent has progressed
			newOpponent.name = prefab.name;
		}
	}

	//get the furthest position of the player and all civvie cars
	float GetFurthestPos()
	{
		float bestPos = mainScr.linearZ;
		
		foreach(SlotCarCivvieScript script in SlotCarCivvieScript.scriptList.Scripts)
		{
			if(script.linearZ > bestPos)
			{
				bestPos = script.linearZ;
			}
		}
				
		return bestPos;
	}
}
