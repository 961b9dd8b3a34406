/*
 * Drives the player car along the generated road by lane slot and by linearZ, its distance along
 * the road. Start shows the first car model, puts the car in the middle lane and turns off its
 * BoxCollider. Update turns left and right presses into a clamped lane target. FixedUpdate eases
 * the car toward the base class's pose for the current linearZ and slot, and ramps its speed
 * toward maxSpeed. It then advances linearZ, wraps it together with the other cars' positions, and
 * publishes it through GameVars.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISlotCarPlayerScript : SlotCarBaseScript
{
	public float maxSpeed = 1.0f;
	public float generateOpponentTimerMax = 0.5f;
	public float generateInFrontDistance = 3.0f;

	public GameObject cashPickupPrefab;
	public GameObject missilePrefab;
	public GameObject baddiePrefab;
	public GameObject bestDistanceGantryPrefab;

	public float yrotscale;
	public AnimationCurve accelCurve;
	public float accel;
	public float minvel;
	public float slotChangeSpeed;
	public float explosionForce;
	public float civvieSpeed;
	public float baddieSpeed;

	int genCount;
	int numSlots = 5;
	float zMultiplier = 40.0f;
	float generateOpponentTimer;
	public float linearZVel;

	BoxCollider boxCollider;

	List<GameObject> carTypes;

	void Start()
	{
		typeName = "player";
		GameVars.playerGO = this.gameObject;

		// Gathers the six children CarType1 to CarType6, all hidden, so that SetCarIndex can show
		// exactly one of them.
		carTypes = new List<GameObject>();
		for (int n = 1; n <= 6; n++)
		{
			GameObject go = TNUtils.GetChildGO(this.gameObject, "CarType" + n.ToString());
			go.SetActive(false);
			carTypes.Add(go);
		}
		SetCarIndex(0);

		linearZ = 3;
		slotIndex = 2;
		linearX = 2;
		toLinearX = 2;

		InitButtonPress();

		boxCollider = GetComponent<BoxCollider>();
		boxCollider.enabled = false;

		SetupWheels();

		SetPosFromLinearZAndSlot();

		state = SlotCarBaseScript.State.Racing;
	}

	/// <summary>
	/// Hides every model and then shows only the one at carIndex; an index outside 0 to 5 leaves
	/// them all hidden.
	/// </summary>
	public void SetCarIndex(int carIndex)
	{
		for (int n = 0; n < carTypes.Count; n++)
		{
			GameObject carGO = carTypes[n];
			carGO.SetActive(false);
			if (n == carIndex)
				carGO.SetActive(true);
		}
	}

	bool downL = false;
	bool downR = false;

	bool pressedL;
	bool pressedR;

	bool downU = false;
	bool downD = false;

	bool pressedU;
	bool pressedD;

	void InitButtonPress()
	{
		downL = false;
		downR = false;

		pressedL = false;
		pressedR = false;

		downU = false;
		downD = false;

		pressedU = false;
		pressedD = false;
	}

	float localRot;
	float localRotVel;
	float localRotMaxVel;

	void StartRot(int dir)
	{
		localRot = dir;
	}

	/// <summary>
	/// Each call moves localRot 10% of the way to zero, so a tilt from StartRot decays 1, 0.9, 0.81
	/// and so on.
	/// </summary>
	void UpdateLocalRot()
	{
		localRot += (0.0f - localRot) * 0.1f;
	}
	
	void Update()
	{
		if (state == SlotCarBaseScript.State.Racing)
			pressedL = pressedR = false;

		if (pressedL)
		{
			slotIndex--;
			if (slotIndex < 0)
				slotIndex = 0;
			StartRot(-1);
		}

		if (pressedR)
		{
			// Clamps the lane to 0 through numSlots - 1, which is lanes 0 to 4 with the default of
			// five slots.
			slotIndex++;
			if (slotIndex >= numSlots - 1)
				slotIndex = numSlots - 1;
			StartRot(1);
		}

		toLinearX = slotIndex;
 	}

	void FixedUpdate()
	{
		// Skips physics until a road generator is registered, because UpdateCarMove reads its
		// activePieces.
		if (GameVars.roadGeneratorScript == null)
			return;
			
		UpdateWheels();
        
		if (state == SlotCarBaseScript.State.Racing)
			UpdateCarMove();
	}

	void UpdateCarMove()
	{
		Vector3 tarPos;
		Quaternion tarRot;
 		GetPositionFromLinearZAndSlot(out tarPos, out tarRot);
 
		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;

		float lastPosx = pos.x;
		// Covers the fraction slotChangeSpeed of the remaining gap on each physics step; xvel
		// keeps the sideways change made on this step.
		pos = Vector3.Lerp(pos, tarPos, slotChangeSpeed);
		xvel = pos.x - lastPosx;
		rot = Quaternion.Slerp(rot, tarRot, slotChangeSpeed);

		transform.position = pos;
		transform.rotation = rot;

		UpdateLocalRot();
		float ry = localRot * yrotscale;
 		GameObject go = TNUtils.GetChildGO(this.gameObject, "Inner");
		go.transform.localRotation = Quaternion.Euler(new Vector3(0, ry, 0));

 		// Ramps linearZVel toward maxSpeed by accel per step, e.g. 0.75, 0.85, 0.95, then 1
 		// capped. The minvel floor is applied afterwards, so a minvel above maxSpeed wins.
 		if (linearZVel < maxSpeed)
		{
			linearZVel += accel;
			if (linearZVel > maxSpeed)
				linearZVel = maxSpeed;
		}
		else
		{
			linearZVel -= accel;
			if (linearZVel < maxSpeed)
				linearZVel = maxSpeed;
		}
		if (linearZVel < minvel)
			linearZVel = minvel;

		RoadGeneratorScript gen = GameVars.roadGeneratorScript;
		linearZ += Time.deltaTime * linearZVel;
		// Wraps back to the start once past the last active road piece; the other cars move back
		// with it, so they keep their distance from the player.
		if (linearZ >= gen.activePieces.Count)
		{
			// Shifting each car by the whole linearZ keeps its gap to the player: with linearZ at
			// 10.3, a car at 12 goes to 1.7 and the player goes to 0.
			foreach (SlotCarCivvieScript car in SlotCarCivvieScript.scriptList.Scripts)
				car.linearZ -= linearZ;
			foreach (UISlotCarCivvieScript car in UISlotCarCivvieScript.scriptList.Scripts)
				car.linearZ -= linearZ;
			foreach (SlotCarBaddieScript car in SlotCarBaddieScript.scriptList.Scripts)
				car.linearZ -= linearZ;
			linearZ = 0;
		}

		GameVars.playerDistance = linearZ; // update common var to be used for positioning gantries

		GameVars.playerLinearZ = linearZ;
	}
}
