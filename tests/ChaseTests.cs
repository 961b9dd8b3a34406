using UnityEngine;
using Xunit;

// Jobs 3 to 6: the police, rams, missiles, the crash and the best-distance gantry.
public class ChaseTests
{
	/// <summary>
	/// Starts a fresh level and waits for a police car to reach state 2. It gives up after 2000
	/// frames, so a stuck chase fails the assert instead of hanging.
	/// </summary>
	static SlotCarBaddieScript FollowingPolice()
	{
		Host.Start("level1", "frames", "1");
		SlotCarBaddieScript police = Host.RunUntil("Police").GetComponent<SlotCarBaddieScript>();
		for (int n = 0; n < 2000 && police.state != 2; n++)
			Engine.RunFrames(1);
		Assert.Equal(2, police.state);
		return police;
	}

	static SlotCarCivvieScript Civvie(float z, int slot)
	{
		GameObject prefab = Host.Get<SlotcarGeneratorScript>("Player").opponentPrefabs[0];
		// The first generator entry is the civvie prefab. InitFromGenerator puts the copy at the
		// given distance and lane.
		SlotCarCivvieScript civvie = (Object.Instantiate(prefab) as GameObject).GetComponent<SlotCarCivvieScript>();
		civvie.InitFromGenerator(z, slot);
		return civvie;
	}

	[Fact]
	public void PoliceChase_BountySirenDodgingThenFollowingInThePlayersLane()
	{
		Host.Start("level1", "frames", "1");
		GameObject go = Host.RunUntil("Police");
		SlotCarBaddieScript police = go.GetComponent<SlotCarBaddieScript>();
		Host.Run("frames", "1");
		// The bounty reads $10 with no cash pickups and $30 with two.
		Assert.Equal("$10", go.GetComponentInChildren<TextMesh>().text);
		AudioSource siren = go.GetComponent<AudioSource>();
		Assert.True(siren.loop && siren.isPlaying);
		Assert.Equal("siren", siren.clip.name);
		GameVars.currentCashPickupCount = 2;
		Host.Run("frames", "1");
		// GameVars is static, so the count is put back before the rest of the run.
		GameVars.currentCashPickupCount = 0;
		Assert.Equal("$30", go.GetComponentInChildren<TextMesh>().text);

		int lane = police.slotIndex;
		// A civvie 0.3 ahead in the same lane makes the police change lane.
		Civvie(police.linearZ + 0.3f, lane);
		Host.Run("frames", "1");
		Assert.NotEqual(lane, police.slotIndex);

		// Far ahead it waits, and its siren is quiet.
		police.linearZ = GameVars.playerScr.linearZ + 9;
		Host.Run("frames", "100");
		Assert.True(siren.volume < 0.25f);

		SlotCarPlayerScript player = GameVars.playerScr;
		for (int n = 0; n < 2000 && police.state != 2; n++)
			Engine.RunFrames(1);
		Assert.Equal(2, police.state);
		float gap = player.linearZ - police.linearZ;
		Host.Run("frames", "50");
		Assert.Equal(player.slotIndex, police.slotIndex);
		Assert.True(player.linearZ - police.linearZ < gap);
		Assert.True(siren.volume > 0.45f);
	}

	[Fact]
	public void Ram_CivvieIsWreckedAndGoneTenSecondsLater()
	{
		Host.Start("level1", "frames", "1");
		GameObject civvie = Host.RunUntil("Civvie");
		Host.Run("touch", "Collider_Front", "Civvie");
		Assert.Equal(1, civvie.GetComponent<SlotCarCivvieScript>().state);
		Assert.False(civvie.GetComponent<Rigidbody>().isKinematic);
		// The wreck is removed between the 500th and 501st frame after the ram.
		Engine.RunFrames(499);
		Assert.True(civvie != null);
		Engine.RunFrames(2);
		Assert.True(civvie == null);
	}

	[Fact]
	public void Ram_PoliceIsWreckedPaysItsBountyCrashesAndShakesTheCamera()
	{
		Host.Start("level1", "frames", "1");
		SlotCarBaddieScript police = Host.RunUntil("Police").GetComponent<SlotCarBaddieScript>();
		Host.Run("frames", "1");
		Vector3 cam = Camera.main.transform.position;
		// One frame after the touch is enough for the crash sound and the camera shake.
		string output = Host.Run("touch", "Collider_Front", "Police", "frames", "1");
		Assert.Equal(10, police.state);
		Assert.Equal(10, GameVars.playerScr.cash);
		Assert.Contains("[audio] crash", output);
		Assert.NotEqual(cam, Camera.main.transform.position);
		// Ramming the police from the front leaves the player driving.
		Assert.Equal(0, GameVars.playerScr.state);
		Engine.RunFrames(60);
		Assert.Equal(cam, Camera.main.transform.position);
	}

	[Fact]
	public void Ram_FollowingPoliceHittingTheRearWrecksThePlayerUnlessInvulnerable()
	{
		SlotCarBaddieScript police = FollowingPolice();
		GameVars.debugInvulnerable = true;
		// This calls the hit directly, without the touch command.
		police.HitByPlayer(GameObject.Find("Collider_Rear"));
		Assert.Equal(10, police.state);
		Assert.Equal(0, GameVars.playerScr.state);

		police = FollowingPolice();
		Host.Run("touch", "Collider_Rear", "Police");
		Assert.Equal(10, police.state);
		Assert.Equal(1, GameVars.playerScr.state);
		float z = GameVars.playerScr.linearZ;
		Engine.RunFrames(10);
		// A wrecked player no longer moves along the road.
		Assert.Equal(z, GameVars.playerScr.linearZ);
	}

	[Fact]
	public void FollowingPolice_IsWreckedByACivvieInItsLaneOnly()
	{
		SlotCarBaddieScript police = FollowingPolice();
		// The next lane, wrapping from index 4 back to 0.
		SlotCarCivvieScript other = Civvie(police.linearZ, (police.slotIndex + 1) % 5);
		police.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		Assert.Equal(2, police.state);
		SlotCarCivvieScript same = Civvie(police.linearZ, police.slotIndex);
		police.gameObject.SendMessage("OnTriggerEnter", same.GetComponent<Collider>());
		Assert.Equal(10, police.state);
	}

	[Fact]
	public void Missile_FliesAlongThePlayersFacingAndWrecksTheVan()
	{
		Host.Start("level1", "frames", "1");
		SlotCarCivvieScript van = Host.RunUntil("Van").GetComponent<SlotCarCivvieScript>();
		Host.Run("press", "Fire1", "frames", "1");
		GameObject missile = GameObject.Find("Missile(Clone)");
		// The missile leaves at 100 units per second along the player's facing.
		Vector3 facing = GameVars.playerGO.transform.rotation * Vector3.forward * 100;
		Assert.True(Vector3.Distance(facing, missile.GetComponent<Rigidbody>().velocity) < 0.01f);

		Host.Run("touch", "Missile(Clone)", "Van", "frames", "1");
		Assert.Equal(1, van.state);
		Assert.True(missile == null);
	}

	[Fact]
	public void Gantry_StandsAtTheBestDistanceOfTheRunBefore()
	{
		Host.Start("level1", "frames", "300");
		float best = GameVars.playerDistance;
		GameVars.playerScr.CarHit();
		Assert.Equal(1, GameVars.playerScr.state);
		// A second crash at a shorter distance must not lower the stored best.
		GameVars.playerDistance = best - 1;
		GameVars.playerScr.CarHit();
		Assert.Equal(best, PlayerPrefs.GetFloat("BestDistance"), 4);

		// The stored best carries over the restart and places the gantry.
		Host.Restart("level1", "frames", "1");
		Assert.Equal(best, GameVars.bestPlayerDistanceAtStartOfLevel, 4);
		SlotCarGantryScript gantry = Host.Get<SlotCarGantryScript>("Gantry(Clone)");
		Assert.Equal(2, gantry.slotIndex);
		Vector3 at = Lane2(best);
		Assert.True(Vector3.Distance(at, gantry.transform.position) < 0.001f);
		// The heading is taken toward a point half a unit further along lane 2.
		Vector3 along = Lane2(best + 0.5f) - at;
		Assert.True(Vector3.Distance(along.normalized, gantry.transform.rotation * Vector3.forward) < 0.01f);
	}

	/// <summary>
	/// The whole part of linearZ picks the road piece and the fraction picks the point along it.
	/// For example, 12.25 gives piece 12 at 0.25.
	/// </summary>
	static Vector3 Lane2(float linearZ)
	{
		GameObject piece = GameVars.roadGeneratorScript.activePieces[(int)linearZ];
		return piece.GetComponent<RoadPieceScript>().EvaluatePosition(2, linearZ % 1);
	}
}
