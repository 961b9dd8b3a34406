using UnityEngine;

/// <summary>
/// The game's player car: UISlotCarPlayerScript's driving, plus missiles, crashes, cash, the camera
/// shake and the best-distance gantry.
/// </summary>
public class SlotCarPlayerScript : UISlotCarPlayerScript
{
	public int cash;
	public int carIndex;

	bool gantryPlaced;
	Vector3 cameraRestPos;
	float shakeStrength;
	float shakeTime;
	float shakeTimer;

	void Awake()
	{
		GameVars.playerScr = this;
		GameVars.bestPlayerDistanceAtStartOfLevel = PlayerPrefs.GetFloat("BestDistance");
	}

	public float GetBaddieSpeed()
	{
		return baddieSpeed;
	}

	// The player is wrecked and the run is over; its distance is kept when it beats the best.
	public void CarHit()
	{
		if (GameVars.debugInvulnerable)
			return;

		state = 1;

		if (GameVars.playerDistance > PlayerPrefs.GetFloat("BestDistance"))
			PlayerPrefs.SetFloat("BestDistance", GameVars.playerDistance);
	}

	// Shakes the main camera by up to strength, dying away over time. A directional shake, away
	// from pos, is never asked for.
	public void StartCameraShake(Vector3 pos, float strength, float time, bool directional)
	{
		if (shakeTimer <= 0)
			cameraRestPos = Camera.main.transform.localPosition;
		shakeStrength = strength;
		shakeTime = shakeTimer = time;
	}

	void UpdateCameraShake()
	{
		if (shakeTimer <= 0)
			return;

		shakeTimer -= Time.deltaTime;
		float s = 0;
		if (shakeTimer > 0)
			s = shakeStrength * shakeTimer / shakeTime;
		Camera.main.transform.localPosition = cameraRestPos + new Vector3(TNRandom.RandBetweenFloat(-s, s), TNRandom.RandBetweenFloat(-s, s), 0);
	}

	void LateUpdate()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			GameObject missile = Instantiate(missilePrefab, transform.position, transform.rotation) as GameObject;
			missile.GetComponent<SlotCarMissileScript>().Fire(gameObject, linearZVel);
		}

		// The gantry marks the best distance so far, once the road has been built that far.
		float best = GameVars.bestPlayerDistanceAtStartOfLevel;
		if (!gantryPlaced && best > 0 && best + 1 < GameVars.roadGeneratorScript.activePieces.Count)
		{
			gantryPlaced = true;
			GameObject gantry = Instantiate(bestDistanceGantryPrefab) as GameObject;
			gantry.GetComponent<SlotCarGantryScript>().InitFromGenerator(best);
		}

		UpdateCameraShake();
	}
}
