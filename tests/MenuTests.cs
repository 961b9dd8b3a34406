using UnityEngine;
using Xunit;

// Jobs 11 to 14: credits, the rate box, the debug buttons and the store layer.
public class MenuTests
{
	[Fact]
	public void Credits_OpensBothPagesAndGoesBackToTheTitle()
	{
		string output = Host.Start("ui", "screen", "UI_Credits", "click", "btn_solnovio", "click", "btn_zenrator", "click", "btn_back");
		Assert.Contains("[url] http://www.solnovio.example", output);
		Assert.Contains("[url] http://www.zenrator.example", output);
		Assert.NotNull(GameObject.Find("UI_TitleScreen"));
		Assert.Null(GameObject.Find("UI_Credits"));
	}

	[Fact]
	public void RateBox_AnimatesTheStarsAndAnswersYesOrNo()
	{
		// Starting at No means the later Yes can only come from the callback.
		UIController.DialogResult result = UIController.DialogResult.No;
		Host.Start("ui", "screen", "UI_RateBox");
		for (int n = 1; n <= 5; n++)
		{
			Animation anim = Host.Get<Animation>("Star" + n);
			Assert.True(anim.IsPlaying("comeon"));
			// Each of the five stars plays its own "comeon" clip with two curves.
			Assert.Equal(2, anim.GetClip("comeon").curves.Count);
		}
		Host.Get<UI_RateBox>("UI_RateBox").SetCallback(delegate (UIController.DialogResult r) { result = r; });
		string output = Host.Run("click", "btn_yes");
		Assert.Contains("[url] " + AppInfo.GooglePlay_Ratings_URL, output);
		Assert.DoesNotContain(AppInfo.Amazon_Ratings_URL, output);
		Assert.Equal(UIController.DialogResult.Yes, result);
		Assert.True(GameVars.ratingIsDone);
		Assert.Null(GameObject.Find("UI_RateBox"));

		// The store is static and read on the click, so it is set before Start.
		SKUHelper.store = SKUHelper.Store.Amazon;
		output = Host.Start("ui", "screen", "UI_RateBox", "click", "btn_yes");
		// It is put back before the asserts, so a failing assert cannot leak Amazon into later
		// tests.
		SKUHelper.store = SKUHelper.Store.GooglePlay;
		Assert.Contains("[url] " + AppInfo.Amazon_Ratings_URL, output);
		Assert.DoesNotContain(AppInfo.GooglePlay_Ratings_URL, output);

		Host.Start("ui", "screen", "UI_RateBox");
		Host.Get<UI_RateBox>("UI_RateBox").SetCallback(delegate (UIController.DialogResult r) { result = r; });
		output = Host.Run("click", "btn_no");
		Assert.DoesNotContain("[url]", output);
		// result was Yes from the first dialog, so No here shows the callback ran again.
		Assert.Equal(UIController.DialogResult.No, result);
		// Declining also marks the rating as done.
		Assert.True(GameVars.ratingIsDone);
		Assert.Null(GameObject.Find("UI_RateBox"));
	}

	[Fact]
	public void DebugButtons_InvulnerableTogglesAndNextCheckpointStepsTheCarType()
	{
		Host.Start("level1", "frames", "1", "click", "Debug_Invulnerable");
		Assert.True(GameVars.debugInvulnerable);
		Assert.NotNull(GameObject.Find("Tick"));
		Host.Run("click", "Debug_Invulnerable");
		Assert.False(GameVars.debugInvulnerable);
		Assert.Null(GameObject.Find("Tick"));

		Host.Run("click", "Debug_NextCheckpoint");
		Assert.NotNull(GameObject.Find("CarType2"));
		Assert.Null(GameObject.Find("CarType1"));
		// Six clicks in all bring it back to CarType1, so the types wrap after six.
		for (int n = 0; n < 5; n++)
			Host.Run("click", "Debug_NextCheckpoint");
		Assert.NotNull(GameObject.Find("CarType1"));
		Assert.Null(GameObject.Find("CarType6"));
	}

	[Fact]
	public void StoreLayer_RemovedUnlessTheBuildIsForOUYA()
	{
		Host.Start("ui", "frames", "1");
		Assert.Null(GameObject.Find("UI_SKULayer_OUYA"));
		SKUHelper.store = SKUHelper.Store.OUYA;
		Host.Start("ui", "frames", "1");
		// Restored at once, as above, before the assert can fail.
		SKUHelper.store = SKUHelper.Store.GooglePlay;
		Assert.NotNull(GameObject.Find("UI_SKULayer_OUYA"));
	}
}
