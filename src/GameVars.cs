using UnityEngine;

/// <summary>
/// Values shared between the game's scripts.
/// </summary>
public class GameVars
{
	public static SlotCarPlayerScript playerScr;
	public static GameObject playerGO;
	public static RoadGeneratorScript roadGeneratorScript;

	public static float playerDistance;
	public static float playerLinearZ;
	public static float bestPlayerDistanceAtStartOfLevel;
	public static int currentCashPickupCount;
	public static bool policeCarBehindPlayer;

	public static bool debugInvulnerable;
	public static bool ratingIsDone;

	public static void AddCash(int amount)
	{
		playerScr.cash += amount;
	}

	public static void RatingDone()
	{
		ratingIsDone = true;
	}

	// Steps the player's car through its six car types, back to the first after the last.
	public static void DebugSetNextCar()
	{
		playerScr.carIndex = (playerScr.carIndex + 1) % 6;
		playerScr.SetCarIndex(playerScr.carIndex);
	}
}
