/*
 * Removes this layer on Awake unless SKUHelper.IsOUYA returns true.
 */
using UnityEngine;

public class UI_SKULayer_OUYA : UI_SKULayerBase
{
	void Awake()
	{
		if (!SKUHelper.IsOUYA())
			RemoveThis();
	}
}
