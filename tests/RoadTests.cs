using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 1, 2 and 10: the road, the player's car and the traffic.
public class RoadTests
{
	[Fact]
	public void Race_PlayerStartsOnPiece3InLane2AndSpeedsUpAlongTheRoad()
	{
		Host.Start("level1", "frames", "1");
		SlotCarPlayerScript player = GameVars.playerScr;
		// linearZ counts road pieces: the whole part is the piece index and the fraction is the
		// position along it.
		Assert.InRange(player.linearZ, 3.0f, 3.01f);
		Assert.Equal(2, player.slotIndex);

		Host.Run("frames", "199");
		Assert.Equal(player.maxSpeed, player.linearZVel);
		Assert.True(player.linearZ > 5);
		List<GameObject> pieces = GameVars.roadGeneratorScript.activePieces;
		// The generator keeps more than five pieces ahead of the player.
		Assert.True(pieces.Count > player.linearZ + 5);
		Vector3 lane = pieces[(int)player.linearZ].GetComponent<RoadPieceScript>().EvaluatePosition(2, player.linearZ % 1);
		Assert.True(Vector3.Distance(lane, player.transform.position) < 1.5f);
	}

	[Fact]
	public void Road_PiecesJoinLaneByLaneAndLanesAreLaneWidthApart()
	{
		Host.Start("level1", "frames", "1");
		List<GameObject> pieces = GameVars.roadGeneratorScript.activePieces;
		bool turns = false;
		for (int i = 0; i + 1 < pieces.Count; i++)
		{
			RoadPieceScript a = pieces[i].GetComponent<RoadPieceScript>();
			RoadPieceScript b = pieces[i + 1].GetComponent<RoadPieceScript>();
			turns |= a.turnDegrees != 0;
			for (int slot = 0; slot <= 4; slot++)
				Assert.True(Vector3.Distance(a.EvaluatePosition(slot, 1), b.EvaluatePosition(slot, 0)) < 0.001f);
			// Slots 0 to 4 span four lane widths, to 3 decimal places.
			Assert.Equal(4 * a.laneWidth, Vector3.Distance(a.EvaluatePosition(0, 0.5f), a.EvaluatePosition(4, 0.5f)), 3);
			Assert.Equal(a.laneWidth, Vector3.Distance(a.EvaluatePosition(2, 0.5f), a.EvaluatePosition(3, 0.5f)), 3);
		}
		// Requires at least one turning piece, so the joins are not only tested on straights.
		Assert.True(turns);
	}

	[Fact]
	public void Traffic_CivviesAppearAheadSpacedInDistinctLanesAndGoOnceBehind()
	{
		Host.Start("level1", "frames", "1");
		SlotCarPlayerScript player = GameVars.playerScr;
		SlotcarGeneratorScript gen = Host.Get<SlotcarGeneratorScript>("Player");
		List<SlotCarCivvieScript> seen = new List<SlotCarCivvieScript>();
		bool sideBySide = false;
		for (int f = 0; f < 1500; f++)
		{
			float furthest = 0;
			Dictionary<SlotCarCivvieScript, float> before = new Dictionary<SlotCarCivvieScript, float>();
			foreach (SlotCarCivvieScript c in SlotCarCivvieScript.scriptList.Scripts)
			{
				furthest = System.Math.Max(furthest, c.linearZ);
				before[c] = c.linearZ;
			}
			Engine.RunFrames(1);

			List<int> lanes = new List<int>();
			foreach (SlotCarCivvieScript c in SlotCarCivvieScript.scriptList.Scripts)
			{
				// Civvies are gone once they are 2.5 pieces behind the player, with 0.01 of slack.
				Assert.True(c.linearZ >= player.linearZ - 2.5f - 0.01f);
				if (before.ContainsKey(c))
				{
					// Moving civvies in state 0 advance by civvieSpeed times the frame time.
					if (c.state == 0 && before[c] != c.linearZ)
						Assert.Equal(player.civvieSpeed * Time.deltaTime, c.linearZ - before[c], 4);
					continue;
				}
				// New civvies appear exactly genInFrontDistance ahead, past the furthest one plus
				// spacing, each in its own lane.
				Assert.Equal(player.linearZ + gen.genInFrontDistance, c.linearZ, 4);
				Assert.True(c.linearZ > furthest + gen.spacing);
				Assert.DoesNotContain(c.slotIndex, lanes);
				lanes.Add(c.slotIndex);
				seen.Add(c);
			}
			sideBySide |= lanes.Count > 1;
		}
		Assert.True(sideBySide);
		// Far more civvies were seen than are alive, so the old ones are removed.
		Assert.True(seen.Count > SlotCarCivvieScript.scriptList.Scripts.Count + 5);
	}

	[Fact]
	public void Traffic_GoesOnPastTheRoadsEndAndAfterThePlayerWraps()
	{
		Host.Start("level1", "frames", "1");
		SlotCarPlayerScript player = GameVars.playerScr;
		GameVars.roadGeneratorScript.piecesAhead = 1;
		float z = player.linearZ;
		// Run until linearZ drops, which is the player wrapping past the road's end.
		while (player.linearZ >= z)
		{
			z = player.linearZ;
			Engine.RunFrames(1);
		}
		Host.Run("frames", "300");
		Assert.Contains(SlotCarCivvieScript.scriptList.Scripts, delegate (SlotCarCivvieScript c) { return c.linearZ < player.linearZ + 3.1f; });
	}

	[Fact]
	public void TNUtils_ScalesLimitsAndDrawsBothEnds()
	{
		// 55 is halfway from 10 to 100, so the result is halfway from 0.5 to 0.1: 0.3.
		Assert.Equal(0.3f, TNUtils.ScaleTo(0.5f, 0.1f, 10, 100, 55), 4);
		// 500 is clamped to 100 first, giving the end value 0.1.
		Assert.Equal(0.1f, TNUtils.ScaleToPreLimit(0.5f, 0.1f, 10, 100, 500), 4);
		Assert.Equal(10, TNUtils.Limit(10, 100, 3));
		bool low = false, high = false;
		for (int n = 0; n < 200; n++)
		{
			// The upper bound is inclusive: both 0 and 2 must come up in 200 draws.
			int r = TNRandom.RandBetweenInt(0, 2);
			low |= r == 0;
			high |= r == 2;
			Assert.InRange(r, 0, 2);
		}
		Assert.True(low && high);
	}

	[Fact]
	public void MenuAttract_CarDrivesCivviesKeepOutOfTheMiddleLaneAndPropsTurn()
	{
		Host.Start("ui", "frames", "1");
		UISlotCarPlayerScript car = Host.Get<UISlotCarPlayerScript>("MenuCar");
		Transform holder = GameObject.Find("Holder").transform;
		Quaternion holderStart = holder.rotation;
		float z = car.linearZ;
		int civvies = 0;
		for (int f = 0; f < 400; f++)
		{
			Engine.RunFrames(1);
			foreach (UISlotCarCivvieScript c in UISlotCarCivvieScript.scriptList.Scripts)
			{
				Assert.NotEqual(2, c.slotIndex);
				civvies++;
			}
		}
		Assert.True(civvies > 0);
		Assert.True(car.linearZ > z + 1);
		Vector3 facing = GameObject.Find("TurntableCar").transform.rotation * Vector3.forward;
		// 401 frames at 50 degrees a second, less one full turn because Atan2 returns -180 to 180.
		Assert.Equal(401 * 50 * Time.deltaTime - 360, Mathf.Rad2Deg * (float)System.Math.Atan2(facing.x, facing.z), 1);
		Assert.NotEqual(holderStart, holder.rotation);
	}
}
