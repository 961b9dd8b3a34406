/*
 * Small static helpers: a depth-first search for a descendant by name, clamping, linear rescaling,
 * and a swap shuffle driven by the seeded TNRandom.
 */
using UnityEngine;
using System.Collections.Generic;

public class TNUtils
{
	// Depth first through every descendant, inactive ones included; null when none has the name.
	public static GameObject GetChildGO(GameObject parent, string name)
	{
		for (int n = 0; n < parent.transform.childCount; n++)
		{
			GameObject child = parent.transform.GetChild(n).gameObject;
			if (child.name == name)
				return child;
			GameObject found = GetChildGO(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	public static float Limit(float min, float max, float value)
	{
		// A value below min gives min, and a value above max gives max.
		if (value < min)
			return min;
		if (value > max)
			return max;
		return value;
	}

	// Maps value from inStart..inEnd onto outStart..outEnd, e.g. (0.5, 0.1, 10, 100, 55) gives 0.3.
	public static float ScaleTo(float outStart, float outEnd, float inStart, float inEnd, float value)
	{
		// When inStart equals inEnd the division is by zero, which in float gives infinity or NaN
		// rather than throwing.
		return outStart + (value - inStart) / (inEnd - inStart) * (outEnd - outStart);
	}

	public static float ScaleToPreLimit(float outStart, float outEnd, float inStart, float inEnd, float value)
	{
		// The value is clamped to the input range first, so with inStart below inEnd the result
		// stays between outStart and outEnd.
		return ScaleTo(outStart, outEnd, inStart, inEnd, Limit(inStart, inEnd, value));
	}

	public static void Shuffle<T>(List<T> list, int swaps)
	{
		for (int n = 0; n < swaps; n++)
		{
			// The two indices are drawn independently, with both ends included, so a swap can pick
			// the same index twice and change nothing.
			int a = TNRandom.RandBetweenInt(0, list.Count - 1);
			int b = TNRandom.RandBetweenInt(0, list.Count - 1);
			T tmp = list[a];
			list[a] = list[b];
			list[b] = tmp;
		}
	}
}
