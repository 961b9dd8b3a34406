/*
 * Keeps a static list of per-level progress records built from editor-configured entries, and
 * stores them in PlayerPrefs under the single key "LevelManager". InitFromGameController runs the
 * one-time setup (ResetLevels, then Load) behind a static flag, then records the loaded scene as
 * the current level unless that scene is "ui". Lookups match either the stored name or the name
 * without path or extension. Save and Load use the same field order, with '#' between fields and
 * '£' between records.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {
	static LevelManager inst;
	public static int currentLevelIndex;
	public static List<LevelItemData> levels;
	/// <summary>
	/// Static, so only the first InitFromGameController call rebuilds and loads the list; later
	/// calls keep the progress already held in levels.
	/// </summary>
	public static bool isInited;

	public static string currentLevelName = "poop";

	public static  LevelManager Inst()
	{
		return inst;
	}

	public List<LevelItemInEditor> editorLevels;
	
	public List<LevelItemData> GetLevels()
	{
		return levels;
	}

	public void InitFromGameController(GameObject parent)
	{
		InitFirstTime();
		
		// Set after setup, so Inst() returns null until some InitFromGameController call has run.
		inst = parent.GetComponent<LevelManager>();

		string n = Application.loadedLevelName;
		if(n != "ui")
		{
			currentLevelName = n;
			// An unknown scene name gives levels.Count here, one past the last valid index.
			currentLevelIndex = GetLevelIndexByName(n);
		}
	}

	void InitFirstTime()
	{
		if(isInited)
			return;

		isInited = true;
		// The defaults must exist first, because Load only fills in records it finds by name and
		// overwrites their values.
		ResetLevels();
		Load();
	}

	public void ResetLevels()
	{
		levels = new List<LevelItemData>();

		foreach(LevelItemInEditor lv in editorLevels)
		{
			LevelItemData l = new LevelItemData();
			l.active = lv.active;
			l.name = lv.name;
			levels.Add(l);
		}

		foreach(LevelItemData lid in levels)
		{
			lid.ResetSaveData();
		}
		// This indexing throws if editorLevels is empty.
		levels[0].SetAsFirstLevel();

	}

	public LevelItemData GetCurrent()
	{
		string n = currentLevelName;
		foreach(LevelItemData lid in levels)
		{
			if(lid.GetNameWithoutPathOrExtension() == n)
			{
				return lid;
			}
		}
		Debug.LogError("Error public LevelItemData GetCurrent() - Level not found: "+n);
		return levels[0];
	}

	public LevelItemData GetLevelByName(string name)
	{
		foreach(LevelItemData lid in levels)
		{
			if(lid.GetNameWithoutPathOrExtension() == name)
			{
				return lid;
			}
		}
		return null;
	}

	public LevelItemData GetLevelByFullPath(string name)
	{
		foreach(LevelItemData lid in levels)
		{
			if(lid.name == name)
			{
				return lid;
			}
		}
		return null;
	}

	public int GetLevelIndexByFullPath(string name)
	{
		int i = 0;
		foreach(LevelItemData lid in levels)
		{
			if(lid.name == name)
			{
				return i;
			}
			i++;
		}
		// A missing name returns levels.Count; with 3 levels that is 3.
		return i;
	}

	public int GetLevelIndexByName(string name)
	{
		int i = 0;
		foreach(LevelItemData lid in levels)
		{
			if(lid.GetNameWithoutPathOrExtension() == name)
				{
				return i;
			}
			i++;
		}
		return i;
	}

	public LevelItemData GetLevelByIndex(int index)
	{
		// Clamps instead of failing: with 5 levels, -2 becomes 0 and 7 becomes 4.
		if(index < 0)
			index = 0;
		if(index >= levels.Count)
			index = levels.Count-1;
		return levels[index];
	}

	public string GetLevelNameByIndex(int index)
	{
		if(index < 0)
			return string.Empty;
		if(index >= levels.Count)
			return string.Empty;

		return levels[index].name;
	}

	public int CalculateScore()
	{
		int score = 0;

		foreach(LevelItemData lv in levels)
		{
			if (lv.complete)
			{
				score = score + lv.bestScore;
			}
		}

		return score;
	}

	public void Load()
	{
		

		if(!PlayerPrefs.HasKey("LevelManager"))
		{
			return;
		}

		string s = PlayerPrefs.GetString("LevelManager");
		string[] vars1 = s.Split('£');
		foreach(string sub in vars1)
		{
			string[] vars2 = sub.Split('#');
			// Saved records whose name is no longer in the list are skipped. The parse order below
			// must match the write order in Save.
			LevelItemData l = GetLevelByFullPath(vars2[0]);

			if(l != null)
			{
				int i = 1;

				l.active= bool.Parse(vars2[i++]);
				l.numStarsCollected = int.Parse(vars2[i++]);
				l.bestTime = float.Parse(vars2[i++]);
				l.bestScore = int.Parse(vars2[i++]);
				l.complete = bool.Parse(vars2[i++]);
				l.available = bool.Parse(vars2[i++]);
				l.bestAward = int.Parse(vars2[i++]);
				l.newlyAvailable = bool.Parse(vars2[i++]);
				l.played = bool.Parse(vars2[i++]);
			}
		}

	}

	public void Save()
	{
		string s = string.Empty;

		int count = 0;
		foreach(LevelItemData lid in levels)
		{
			s = s + lid.name + "#";
			s = s + lid.active + "#";
			s = s + lid.numStarsCollected.ToString()  + "#";
			s = s + lid.bestTime.ToString()  + "#";
			s = s + lid.bestScore.ToString()  + "#";
			s = s + lid.complete  + "#";
			s = s + lid.available  + "#";
			s = s + lid.bestAward.ToString() + "#";
			s = s + lid.newlyAvailable  + "#";
			s = s + lid.played;

			// The separator goes only between records, so two levels give "a#…£b#…" with no
			// trailing '£'.
			if(count != levels.Count-1)
			{
				s = s + "£";
			}
			count++;
		}

		PlayerPrefs.SetString("LevelManager",s);
	}

	public bool IsThisLastLevel(int index)
	{
		// With 5 levels, any index of 4 or more counts as last, so the next-level methods return
		// false or null.
		if(index >= (levels.Count-1) )
			return true;
		return false;
	}

	public bool IsNextLevelAvailable(int index)
	{
		if(IsThisLastLevel(index))
			return false;

		int i = index +1;
		return GetLevelByIndex(i).available;
	}

	public LevelItemData GetNextLevel(int index)
	{
		if (IsThisLastLevel(index))
			return null;

		int i = index +1;
		return GetLevelByIndex(i);
	}
	
}
