/*
 * Scene tests for the forest hub: leaving by signs or menu exits, the gaze reticle, the tutorial
 * and help panel, levelling up, carrot pick-ups, horse wandering, the info bar and the stats bar.
 * Every test reloads "1.forest", first going through the config scene when the tutorial must be
 * marked done. Each test then drives play with Look, Trigger, Wait and direct calls on HomeManager
 * and the panels. Timing checks bracket each change, asserting one state just before the expected
 * moment and the next state just after.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ForestTests : SceneTest
{
	/// <summary>
	/// The manager is looked up on each use, so after a Reload it is the one in the new scene.
	/// </summary>
	HomeManager Home { get { return Find<HomeManager>("HomeManager"); } }

	void SkipTutorial()
	{
		// The tutorial step is marked done from the config scene before the forest loads.
		Reload("config");
		Data.tutorialStepComplete();
		Reload("1.forest");
	}

	[Fact]
	public void GazeAndTriggerLeaveByTheSignLookedAt()
	{
		var signs = new[] { new Vector3(-8, 1.6f, 0), new Vector3(8, 1.6f, 0), new Vector3(0, 1.6f, -8), new Vector3(-6, 1.6f, -6), new Vector3(6, 1.6f, -6) };
		var scenes = new[] { "4.garden", "2.cleaning", "3.gallop", "5.trek", "camera" };
		// Each sign point pairs by index with the scene it leads to.
		for (var i = 0; i < signs.Length; i++)
		{
			Reload("1.forest");
			var curtain = Find<CanvasGroup>("Curtain");
			Wait(2);
			Assert.Equal(0, curtain.alpha);
			Look(signs[i].x, signs[i].y, signs[i].z);
			Trigger();
			// The curtain is over half opaque 0.9 seconds after the trigger while the forest is
			// still loaded, and the next scene has loaded by 1.1 seconds.
			Wait(0.9f);
			Assert.True(curtain.alpha > 0.5f);
			Assert.Equal("1.forest", Engine.scene);
			Wait(0.2f);
			Assert.Equal(scenes[i], Engine.scene);
		}
	}

	[Fact]
	public void GazeOnTheHorseCallsItAndTheReticleGrowsOnTargets()
	{
		Reload("1.forest");
		var reticle = GameObject.Find("Recticle").transform;
		// Looking at (0, 1, 8), where the trigger calls the horse, grows the reticle to 0.35.
		// Looking at empty sky at (3, 10, 3) shrinks it back to 0.2 and loads nothing.
		Look(0, 1, 8);
		Wait(0.3f);
		Assert.Equal(0.35f, reticle.localScale.x);
		Trigger();
		Assert.Same(Home.playerTarget, Home.horse.currentTarget);
		Look(3, 10, 3);
		Trigger();
		Wait(0.3f);
		Assert.Equal(0.2f, reticle.localScale.x);
		Assert.Equal("1.forest", Engine.scene);
	}

	[Fact]
	public void MenuReachesEveryExit()
	{
		var exits = new[] { "Exit_Garden", "Exit_Clean", "Exit_Gallop", "Exit_Trek", "Exit_Camera", "Exit_Edit", "Exit_Stats" };
		var scenes = new[] { "4.garden", "2.cleaning", "3.gallop", "5.trek", "camera", "7.edit", "8.stats" };
		for (var i = 0; i < exits.Length; i++)
		{
			Reload("1.forest");
			Home.processClick(exits[i]);
			// The first five exits load after about one second, and Edit and Stats after about
			// three.
			Wait(i < 5 ? 0.9f : 2.9f);
			Assert.Equal("1.forest", Engine.scene);
			Wait(0.2f);
			Assert.Equal(scenes[i], Engine.scene);
		}
	}

	[Fact]
	public void TutorialSlidesInOnFirstPlayAndIsSavedAfterThreeTaps()
	{
		Reload("1.forest");
		var panel = Find<NewbiePanel>("NewbiePanel");
		Assert.Equal(panel.panels[0].body, panel.tutTx.text);
		// After 3.1 seconds the panel has slid up to y 4 and the menu down to -4; on first play
		// there is no back button.
		Wait(3.1f);
		Assert.Equal(4, panel.transform.localPosition.y);
		Assert.Equal(-4, panel.mainMenu.transform.localPosition.y);
		Assert.False(panel.backBtn.activeSelf);
		panel.panelSelected();
		panel.panelSelected();
		Assert.Equal(panel.panels[2].body, panel.tutTx.text);
		// Two taps reach the third slide without saving. The third tap stores tutId 1 through ES2,
		// and the panel slides away within 1.1 seconds.
		Assert.Equal(0, Data.tutId);
		panel.panelSelected();
		Assert.Equal(1, ES2.Load<int>("tutId"));
		Wait(1.1f);
		Assert.Equal(-4, panel.transform.localPosition.y);
		Assert.Equal(4, panel.mainMenu.transform.localPosition.y);
	}

	[Fact]
	public void HelpPanelComesBackWithItsBackButtonAndWraps()
	{
		SkipTutorial();
		var panel = Find<NewbiePanel>("NewbiePanel");
		Wait(3.1f);
		// With the tutorial done the panel stays down and the menu up; Help brings the panel back
		// with its back button.
		Assert.Equal(-4, panel.transform.localPosition.y);
		Assert.Equal(4, panel.mainMenu.transform.localPosition.y);
		Home.processClick("Help_Panel");
		Wait(0.5f);
		Home.processClick("Hide_Help_Panel");
		Wait(0.6f);
		Assert.True(panel.backBtn.activeSelf);
		Assert.Equal(4, panel.transform.localPosition.y);
		// Three taps past the last slide wrap round to the first without changing tutId.
		for (var i = 0; i < 3; i++) panel.panelSelected();
		Assert.Equal(panel.panels[0].body, panel.tutTx.text);
		Assert.Equal(1, Data.tutId);
		Home.processClick("Hide_Help_Panel");
		Wait(1.1f);
		Assert.Equal(-4, panel.transform.localPosition.y);
	}

	[Fact]
	public void ReachingTheLevelCapLevelsUpOnce()
	{
		Reload("1.forest");
		var splash = Find<LevelUpSplash>("LevelUpSplash");
		// Stats at the rank-0 caps of 3, 3, 3 and 1 level up once. Rank becomes 1, the stats reset
		// to 0, the rank is saved, and the splash names Level 2, which is rank plus one.
		Data.food = 3; Data.fit = 3; Data.clean = 3; Data.love = 1;
		Wait(0);
		Assert.Equal(1, Data.rank);
		Assert.Equal(new float[] { 0, 0, 0, 0 }, new[] { Data.food, Data.fit, Data.clean, Data.love });
		Assert.Equal(1, ES2.Load<int>("rank"));
		Assert.EndsWith(" Level 2", splash.levelTx.text);
		Wait(1.9f);
		Assert.True(splash.GetComponent<CanvasGroup>().alpha > 0.9f);
		// Filling the stats again does not raise the rank within 2.3 seconds, and the splash has
		// faded to 0 by then.
		Data.food = 6; Data.fit = 6; Data.clean = 6; Data.love = 2;
		Wait(2.3f);
		Assert.Equal(1, Data.rank);
		Assert.Equal(0, splash.GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void CarrotsAreHeldAndPickedUp()
	{
		Reload("1.forest");
		var carrot = Find<PickUpItem>("Carrot1");
		// The first OnPickUp holds the carrot at (0, 1.6, 2); the second puts it at (1, 0, 3) and
		// clears itemToHold.
		carrot.OnPickUp();
		Wait(0);
		Assert.Equal(new Vector3(0, 1.6f, 2).ToString(), carrot.transform.position.ToString());
		carrot.OnPickUp();
		Wait(0);
		Assert.Equal(new Vector3(1, 0, 3).ToString(), carrot.transform.position.ToString());
		Assert.Null(Home.itemToHold);

		var inventory = Find<InventoryManager>("InventoryManager");
		Assert.False(Utils.isObjectVisible(inventory.handCarrot));
		// Picking a carrot hides the scene carrot and shows the one in hand. With a carrot held,
		// the third call leaves the re-shown carrot visible, while Carrot2 stays hidden.
		Home.attemptPickUpItem(Item_Type.Carrot);
		Assert.False(Utils.isObjectVisible(carrot.gameObject));
		Assert.True(Utils.isObjectVisible(inventory.handCarrot));
		Assert.Equal(Item_Type.Carrot, inventory.holdingItem);
		Home.attemptPickUpItem(Item_Type.Carrot);
		Utils.showAll(carrot.gameObject);
		Home.attemptPickUpItem(Item_Type.Carrot);
		Assert.Equal(0, Home.numOfCarrots);
		Assert.True(Utils.isObjectVisible(carrot.gameObject));
		Assert.False(Utils.isObjectVisible(GameObject.Find("Carrot2")));
	}

	[Fact]
	public void HorseWandersBetweenTargetsAndComesWhenSelected()
	{
		Reload("1.forest");
		var horse = Home.horse;
		var first = horse.currentTarget;
		// Placing the horse on its target stops it. Within 2.1 seconds it picks another
		// Target-tagged point and moves at speed 0.2.
		horse.transform.position = first.position;
		Wait(0);
		Assert.Equal(0, horse.speed);
		Wait(2.1f);
		Assert.NotSame(first, horse.currentTarget);
		Assert.Equal("Target", horse.currentTarget.gameObject.tag);
		Assert.Equal(0.2f, horse.speed);

		// Selecting the horse twice points it at the player and leaves love at 1, the same value
		// that is saved under "love".
		horse.onHorseSelected();
		horse.onHorseSelected();
		Assert.Same(horse.playerTarget, horse.currentTarget);
		Assert.Equal(1, Data.love);
		Assert.Equal(1, ES2.Load<float>("love"));
	}

	[Fact]
	public void InfoBarShowsMessagesOneAfterTheOther()
	{
		Reload("1.forest");
		var bar = Find<InfoBar>("InfoBar");
		bar.newMessage("Hello", "");
		bar.newMessage("Goodbye", "");
		// Messages queue: the first shows at full alpha after 1.1 seconds and the second by 8.6
		// seconds. By 17.1 seconds the stack is empty and the bar is hidden.
		Wait(1.1f);
		Assert.Equal("Hello", bar.tx.text);
		Assert.Equal(1, bar.GetComponent<CanvasGroup>().alpha);
		Wait(7.5f);
		Assert.Equal("Goodbye", bar.tx.text);
		Wait(8.5f);
		Assert.Empty(bar.messageStack);
		Assert.Equal(0, bar.GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void StatsBarAndHeartShowTheStats()
	{
		Reload("1.forest");
		Data.food = 1.5f; Data.love = 2; Data.rank = 1;
		Wait(0);
		var bar = Find<StatsBar>("StatsBar");
		// At rank 1, food 1.5 fills a quarter (of 6) and love 2 fills the whole icon (of 2).
		// Happiness is their sum, 3.5, over 20, and the rank text shows rank plus one.
		Assert.Equal(0.25f, bar.foodIcon.fillAmount);
		Assert.Equal(1, bar.loveIcon.fillAmount);
		Assert.Equal(3.5f / 20, bar.happinessIcon.fillAmount);
		Assert.Equal("2", bar.rankTx.text);
		var hud = (HudManager)Resources.FindObjectsOfTypeAll(typeof(HudManager))[0];
		hud.updateAllStats(0.5f, 1, 1);
		Assert.Equal(0.825f, hud.heartFill.fillAmount, 5);
	}
}
