using UnityEngine;

/// <summary>
/// Random helpers over UnityEngine.Random, so a seed repeats a run. Both ends are included.
/// </summary>
public class TNRandom
{
	public static float RandBetweenFloat(float min, float max)
	{
		return Random.Range(min, max);
	}

	public static int RandBetweenInt(int min, int max)
	{
		return Random.Range(min, max + 1);
	}

	public static bool RandBool()
	{
		return Random.Range(0, 2) == 1;
	}

	public static float RandCircleDegrees()
	{
		return Random.Range(0.0f, 360.0f);
	}
}
