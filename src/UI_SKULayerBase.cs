using UnityEngine;

/// <summary>
/// Base of the layers that belong to one store's build only.
/// </summary>
public class UI_SKULayerBase : MonoBehaviour
{
	protected void RemoveThis()
	{
		Destroy(gameObject);
	}
}
