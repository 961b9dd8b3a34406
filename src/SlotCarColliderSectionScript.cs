using UnityEngine;

/// <summary>
/// On the player's trigger sections, Collider_Front and Collider_Rear: tells the car it touched
/// which section hit it.
/// </summary>
public class SlotCarColliderSectionScript : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		SlotCarBaseScript car = other.gameObject.GetComponent<SlotCarBaseScript>();
		if (car != null)
			car.HitByPlayer(gameObject);
	}
}
