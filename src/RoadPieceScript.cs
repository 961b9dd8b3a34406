using UnityEngine;

/// <summary>
/// One piece of the five-lane road: it runs length units forward from its transform, bending by
/// turnDegrees along the way. Lane 2 is the middle, lanes are laneWidth apart.
/// </summary>
public class RoadPieceScript : MonoBehaviour
{
	public float length = 10.0f;
	public float laneWidth = 1.0f;
	public float turnDegrees;

	// seg is the fraction along the piece, 0 at its start and 1 at its end.
	public Vector3 EvaluatePosition(int slot, float seg)
	{
		Vector3 centre = new Vector3(0, 0, length * seg);
		if (turnDegrees != 0)
		{
			// On an arc the centre line keeps its length.
			float radius = length / (turnDegrees * Mathf.Deg2Rad);
			float angle = turnDegrees * seg * Mathf.Deg2Rad;
			centre = new Vector3(radius * (1 - Mathf.Cos(angle)), 0, radius * Mathf.Sin(angle));
		}
		Vector3 side = Quaternion.Euler(0, turnDegrees * seg, 0) * Vector3.right;
		return transform.position + transform.rotation * (centre + side * ((slot - 2) * laneWidth));
	}
}
