/*
 * Holds one level's listing and its saved progress; ResetSaveData clears only the progress fields
 * and leaves active and name unchanged.
 */
using UnityEngine;

/// <summary>
/// One level and the player's saved progress on it.
/// </summary>
public class LevelItemData
{
	public bool active;
	public string name;
	public int numStarsCollected;
	public float bestTime;
	public int bestScore;
	public bool complete;
	public bool available;
	public int bestAward;
	public bool newlyAvailable;
	public bool played;

	public void ResetSaveData()
	{
		numStarsCollected = 0;
		bestTime = 0;
		bestScore = 0;
		complete = false;
		available = false;
		bestAward = 0;
		newlyAvailable = false;
		played = false;
	}

	/// <summary>
	/// Makes the level available without changing any other field.
	/// </summary>
	public void SetAsFirstLevel()
	{
		available = true;
	}

	// "Assets/Scenes/level1.unity" gives "level1".
	public string GetNameWithoutPathOrExtension()
	{
		// Drops the folder and the last extension; a bare name comes back unchanged.
		return System.IO.Path.GetFileNameWithoutExtension(name);
	}
}
