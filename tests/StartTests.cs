/*
 * Drives the config and splash scenes as a player would, through button calls, screen orientation
 * and headset triggers, and checks that each scene change happens exactly once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConfigTests : SceneTest
{
	[Fact]
	public void ClearingDataMakesANewHorse()
	{
		Reload("config");
		Data.bubbles = 3; Data.rank = 2; Data.food = 1;
		Data.saveLocalData();
		var config = Find<ConfigManager>("ConfigManager");
		config.showClearData();
		config.clearData();
		Assert.Equal(1, config.clearCg.alpha);
		Assert.Equal("All player data cleared", config.messageTx.text);
		// Clearing rebuilds a new horse with 20 bubbles and rank and food at 0, and saves it
		// straight away.
		Assert.Equal(new float[] { 20, 0, 0 }, new float[] { Data.bubbles, Data.rank, Data.food });
		Assert.Equal(20, ES2.Load<int>("bubbles_amount"));
	}

	[Fact]
	public void TurningThePhoneLoadsTheSplashOnce()
	{
		Reload("config");
		Screen.orientation = ScreenOrientation.LandscapeRight;
		Wait(1);
		Assert.Equal("config", Engine.scene);
		var start = Find<Button>("StartButton");
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Wait(0);
		// LandscapeRight leaves config in place, while LandscapeLeft locks the start button and
		// loads the splash.
		Assert.False(start.interactable);
		AssertLoadedOnce("0.LogIn");
	}
}

public class SplashTests : SceneTest
{
	[Fact]
	public void TriggersShowTheNameThenLeaveForTheForest()
	{
		Reload("0.LogIn");
		var splash = Find<SplashManager>("SplashManager");
		Trigger();
		Wait(1.1f);
		Assert.EndsWith(" name is " + Data.horseName, splash.nameTx.text);
		Assert.Equal(0, splash.logoHolder.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, splash.infoHolder.GetComponent<CanvasGroup>().alpha);
		Trigger();
		Wait(0.4f);
		// 0.4 s after the second trigger, the scene has not changed yet.
		Assert.Equal("0.LogIn", Engine.scene);
		Trigger();
		Wait(0.2f);
		AssertLoadedOnce("1.forest");
	}
}
