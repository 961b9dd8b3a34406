using UnityEngine;

/// <summary>
/// A level as it is listed in the inspector.
/// </summary>
[System.Serializable]
public class LevelItemInEditor
{
	public bool active;
	public string name;
}
