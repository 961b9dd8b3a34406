using UnityEngine;
using UnityEngine.Audio;
using Xunit;

// Jobs 7, 8, 9 and 15: the trigger box, level progress, audio and analytics.
public class GameTests
{
	[Fact]
	public void TriggerBox_LosesItsMeshAndClicksItsListenerOnce()
	{
		Host.Start("level1", "frames", "1");
		// Start strips the trigger box's mesh, so it triggers without being drawn.
		Assert.Null(GameObject.Find("TriggerBox").GetComponentInChildren<MeshRenderer>());
		// Two touches yield a single Clicked, so the box sends its message only once.
		string output = Host.Run("touch", "TriggerBox", "Player", "touch", "TriggerBox", "Player");
		Assert.Equal(new[] { SwitchMessage.Message.Clicked }, Host.Get<TriggerListener>("TriggerListener").received);
		Assert.Contains("TriggerListener got Clicked", output);
	}

	[Fact]
	public void LevelProgress_BuiltFromTheEditorListSavedAndLoadedOnTheNextRun()
	{
		Host.Start("level1", "frames", "1");
		LevelManager manager = LevelManager.Inst();
		Assert.Equal(3, manager.GetLevels().Count);
		Assert.True(manager.GetLevels()[0].available);
		Assert.False(manager.GetLevels()[1].available);
		Assert.Equal(0, LevelManager.currentLevelIndex);
		Assert.Equal("level1", manager.GetCurrent().GetNameWithoutPathOrExtension());

		LevelItemData level2 = manager.GetLevelByName("level2");
		level2.available = level2.complete = level2.played = level2.newlyAvailable = true;
		level2.numStarsCollected = 3;
		level2.bestTime = 12.5f;
		level2.bestScore = 700;
		level2.bestAward = 2;
		manager.GetLevelByName("level3").bestScore = 50;
		// 700, not 750: level3's best score of 50 stays out of the total.
		Assert.Equal(700, manager.CalculateScore());
		Assert.True(manager.IsNextLevelAvailable(0));
		// Index 2 is the last of the three levels, so it has no next level.
		Assert.Null(manager.GetNextLevel(2));
		manager.Save();
		// Saved entries are joined by £ and their fields by #. An entry for a scene outside the
		// editor list goes first, so loading must skip it without shifting level2's data.
		PlayerPrefs.SetString("LevelManager", "Assets/Scenes/gone.unity#True#1#1#1#True#True#1#True#True£" + PlayerPrefs.GetString("LevelManager"));

		// Restarting on the menu scene checks that the progress and the current level name are
		// read back from PlayerPrefs.
		Host.Restart("ui", "frames", "1");
		level2 = LevelManager.Inst().GetLevelByName("level2");
		Assert.True(level2.available && level2.complete && level2.played && level2.newlyAvailable);
		Assert.Equal(3, level2.numStarsCollected);
		Assert.Equal(12.5f, level2.bestTime);
		Assert.Equal(700, level2.bestScore);
		Assert.Equal(2, level2.bestAward);
		Assert.Equal("level1", LevelManager.currentLevelName);
	}

	[Fact]
	public void Audio_MusicOneShotsInRangeAndMute()
	{
		Host.Start("level1", "frames", "1");
		AudioMixer mixer = GameControllerScript.Script().masterAudioMixer;
		Vector3 player = GameVars.playerGO.transform.position;
		string output = Host.Output(delegate
		{
			AudioHolderScript.Music("music");
			AudioHolderScript.OneShot("pickup");
			AudioHolderScript.OneShotAt("crash", player + new Vector3(4.9f, 0, 0));
			AudioHolderScript.OneShotAt("pickup", player + new Vector3(5, 0, 0));
			AudioHolderScript.OneShotAtRandom(new[] { "music" }, player);
		});
		AudioSource music = Host.Get<AudioSource>("GameController");
		Assert.True(music.loop && music.isPlaying);
		Assert.Equal("music", music.clip.name);
		// Splitting gives one more piece than there are tags, so 5 pieces means four [audio] lines
		// from five calls.
		Assert.Equal(5, output.Split("[audio]").Length);
		// A one-shot with no position logs at the origin.
		Assert.Contains("[audio] pickup at (0.00, 0.00, 0.00)", output);
		Assert.Contains("[audio] crash at", output);
		Assert.Contains("[audio] music at", output);

		float volume;
		AudioHolderScript.SetMuteState(true);
		Assert.True(mixer.GetFloat("Volume", out volume));
		Assert.Equal(-80, volume);
		// While muted, a one-shot logs nothing.
		Assert.Equal("", Host.Output(delegate { AudioHolderScript.OneShot("pickup"); }));
		AudioHolderScript.SetMuteState(false);
		// Unmuting clears the Volume override rather than setting a level, so GetFloat reports no
		// value.
		Assert.False(mixer.GetFloat("Volume", out volume));
		Assert.Contains("pickup", Host.Output(delegate { AudioHolderScript.OneShot("pickup"); }));
	}

	[Fact]
	public void Analytics_StartsWithTheAppsId()
	{
		Assert.Contains("[analytics] started with id " + AppInfo.UnityAnalyticsProjectID, Host.Start("ui"));
	}
}
