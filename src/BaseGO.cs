using UnityEngine;

/// <summary>
/// Base of the game's track objects: a type name and a state number that each kind gives its own
/// meaning (the cars use 0, 1, 2 and 10).
/// </summary>
public class BaseGO : MonoBehaviour
{
	public string typeName;
	public int state;

	public class State
	{
		public const int Racing = 0;
	}
}
