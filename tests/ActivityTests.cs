/*
 * Scene tests for the garden, cleaning, gallop, trek, edit, stats and camera activities. All but
 * the shuffle test start with Reload of a named scene and find managers by object name. They then
 * drive play with Look at a world point, Trigger and Wait for a number of seconds, or call manager
 * methods directly. The checks read back the static Data values, UI text and alpha, marker and
 * renderer flags, Engine.scene and Count of sound lines. So the expected numbers rest on the
 * starting Data that each Reload gives, such as two carrots and twenty bubbles.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GardenTests : SceneTest
{
	[Fact]
	public void PickedFoodIsThrownIntoTheMouthAndComesBack()
	{
		Reload("4.garden");
		var garden = Find<GardenManager>("GardenManager");
		var carrot = garden.food1.GetComponent<Food>();
		var buttons = Enumerable.Range(1, 4).Select(i => Find<FoodIconBtn>("FoodButton" + i)).ToArray();
		Assert.Equal("Carrot x2", buttons[0].transform.Find("BottomBar/Text").GetComponent<Text>().text);
		// Only the first two foods are in stock at the start; the next test confirms that the
		// third has amount 0.
		Assert.Equal(new[] { true, true, false, false }, buttons.Select(b => b.GetComponent<Button>().interactable));
		Assert.False(carrot.childRenderer.enabled);

		garden.selectFood(0);
		Assert.True(carrot.childRenderer.enabled);
		// The button read "Carrot x2", so selecting the carrot takes one from stock and 2 becomes
		// 1.
		Assert.Equal(1, Data.foodStuffs[0].amount);
		Assert.False(GameObject.Find("Recticle").GetComponent<SpriteRenderer>().enabled);
		// Food is set to 2.5 just before eating so that the rise shows as the value 3 once 1.1
		// seconds have passed.
		Data.food = 2.5f;
		Look(0, 1.1f, 4.5f);
		Trigger();
		Wait(1.1f);
		Assert.Equal(3, Data.food);
		Assert.Equal(1, Count("[sound] eat"));
		Assert.False(carrot.childRenderer.enabled);
		Assert.True(carrot.GetComponent<Rigidbody>().isKinematic);
		// Positions are compared through ToString, which rounds to one decimal, so tiny float
		// drift in the returned carrot does not fail the check.
		Assert.Equal(new Vector3(0, 1.4f, 0.5f).ToString(), carrot.transform.position.ToString());
		Assert.True(GameObject.Find("Recticle").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void FoodOutOfStockIsNotShownOrTaken()
	{
		Reload("4.garden");
		var garden = Find<GardenManager>("GardenManager");
		garden.selectFood(2);
		Assert.False(garden.food3.GetComponent<Food>().childRenderer.enabled);
		Assert.False(garden.foodInHand);
		Assert.Equal(0, Data.foodStuffs[2].amount);
	}
}

public class CleaningTests : SceneTest
{
	[Fact]
	public void TriggerOnTheHorseSpendsABubbleAndCleans()
	{
		Reload("2.cleaning");
		var well = Find<WellManager>("WellManager");
		Assert.Equal(1, well.dirtManager.dirtLevel);
		Look(0, 1.6f, 4);
		Trigger();
		Wait(0);
		Assert.Equal(19, Data.bubbles);
		Assert.Equal(0.5f, Data.clean);
		Assert.Equal("Bubbles x 19", well.bubblesTx.text);
		// One cleaning at clean 0.5 leaves dirt at 1 - 0.5/3, about 0.8333, compared to five
		// decimal places.
		Assert.Equal(1 - 0.5f / 3, well.dirtManager.dirtLevel, 5);
		Assert.Equal(1, Count("[sound] clean"));

		// Triggering while looking away from the horse spends nothing, so bubbles stay at 19.
		Look(5, 1.6f, -5);
		Trigger();
		Assert.Equal(19, Data.bubbles);
		// With no bubbles left the trigger cleans nothing: clean stays at 0.5 and the text reads x
		// 0.
		Data.bubbles = 0;
		Look(0, 1.6f, 4);
		Trigger();
		Assert.Equal(0.5f, Data.clean);
		Assert.Equal("Bubbles x 0", well.bubblesTx.text);
	}
}

public class GallopTests : SceneTest
{
	[Fact]
	public void ObstaclesAreSmashedOrClearedThenTheRunEnds()
	{
		Reload("3.gallop");
		var gallop = Find<GallopManager>("GallopManager");
		// Within 2.5 seconds the first obstacle is smashed: its cross marker shows and its
		// renderer is hidden.
		Wait(2.5f);
		Assert.True(gallop.crossMarkers[0].enabled);
		Assert.False(Find<Renderer>("Obstacle1").enabled);
		Assert.Equal(1, Count("[sound] smash"));
		Wait(4);
		// Four seconds later the five markers read cross, heart, cross, heart, cross, and fit
		// equals the two hearts.
		Assert.Equal(new[] { true, false, true, false, true }, gallop.crossMarkers.Select(m => m.enabled));
		Assert.Equal(new[] { false, true, false, true, false }, gallop.heartMarkers.Select(m => m.enabled));
		Assert.Equal(2, Data.fit);
		// The run ends within 2.5 more seconds and the forest is loaded exactly once.
		Wait(2.5f);
		AssertLoadedOnce("1.forest");
	}

	[Fact]
	public void AnObstacleHitTwiceInOnePassCountsOnce()
	{
		Reload("3.gallop");
		var gallop = Find<GallopManager>("GallopManager");
		var obstacle = Find<Obstacle>("Obstacle3");
		var horse = Find<Collider>("Horse");
		// Calling the trigger twice with the same collider marks one cross only and leaves
		// numOfObstacles at 4.
		obstacle.OnTriggerEnter(horse);
		obstacle.OnTriggerEnter(horse);
		Assert.Equal(4, gallop.numOfObstacles);
		Assert.Equal(new[] { true, false, false, false, false }, gallop.crossMarkers.Select(m => m.enabled));
	}
}

public class TrekTests : SceneTest
{
	[Fact]
	public void ShuffledDropsCanStayInPlace()
	{
		var kept = 0;
		// With a fair shuffle of two items the first stays put half the time. All 40 runs keeping
		// it, or all moving it, has a chance of 2 × 0.5^40, and only then does the 1..39 range
		// fail.
		for (var i = 0; i < 40; i++)
		{
			var drops = new object[] { "a", "b" };
			TrekManager.RandomizeBuiltinArray(drops);
			if ((string)drops[0] == "a") kept++;
		}
		Assert.InRange(kept, 1, 39);
	}

	[Fact]
	public void LookingAtADropSteersTheHorseToCollectIt()
	{
		Reload("5.trek");
		var trek = Find<TrekManager>("TrekManager");
		var drops = trek.lootDropStack.Where(d => d.activeSelf).ToArray();
		Assert.Equal(trek.numOfLootDrops, drops.Length);
		var drop = drops[0];
		// Up to 20 half-second steps, 10 seconds in all, re-aim at the drop until its implicit
		// bool turns false after it is destroyed.
		for (var i = 0; i < 20 && drop; i++)
		{
			var at = drop.transform.position;
			Look(at.x, at.y, at.z);
			Wait(0.5f);
		}
		Assert.False(drop);
		// Baselines of 2 carrots and 20 bubbles are subtracted; the check accepts either 2 carrots
		// or 5 bubbles, not a mix.
		var carrots = Data.foodStuffs[0].amount - 2;
		var bubbles = Data.bubbles - 20;
		Assert.True(carrots == 2 && bubbles == 0 || carrots == 0 && bubbles == 5);
		var note = GameObject.Find(carrots > 0 ? "CarrotNotification(Clone)" : "BubblesNotification(Clone)");
		Wait(1.1f);
		// After 1.1 seconds the notice has risen to y 200 at full alpha, and two seconds later it
		// is gone.
		Assert.Equal(200, note.transform.localPosition.y);
		Assert.Equal(1, note.GetComponent<CanvasGroup>().alpha);
		Wait(2);
		Assert.False(note);
	}

	[Fact]
	public void TheTrekEndsAtItsTime()
	{
		Reload("5.trek");
		// The trek lasts between 59.5 and 61.1 seconds before the forest loads.
		Wait(59.5f);
		Assert.Equal("5.trek", Engine.scene);
		Wait(1.6f);
		AssertLoadedOnce("1.forest");
	}
}

public class EditTests : SceneTest
{
	[Fact]
	public void OpenOptionsChangeTheHorseAndLockedOnesSaySo()
	{
		Reload("7.edit");
		var edit = Find<EditManager>("EditManager");
		var body = edit.horseCustomiser.GetComponent<Renderer>().material;
		Assert.Same(Data.skinTextures[0], body.mainTexture);
		edit.setNewSkinTextureFromBtn(GameObject.Find("SkinButton1"));
		Assert.Same(Data.skinTextures[1], body.mainTexture);
		edit.setNewHairTextureFromBtn(GameObject.Find("HairButton1"));
		Assert.Same(Data.hairTextures[1], edit.hairCustomiser.GetComponent<Renderer>().material.mainTexture);
		var horn = edit.specialCustomiser.GetComponent<Renderer>();
		Assert.False(horn.enabled);
		edit.setNewSpecialTextureFromBtn(GameObject.Find("HornButton1"));
		Assert.True(horn.enabled);
		// A second press on the same horn button hides the horn again, so the button toggles it.
		edit.setNewSpecialTextureFromBtn(GameObject.Find("HornButton1"));
		Assert.False(horn.enabled);

		// Hair option 2 needs level 3. It shows the lock message at full alpha and keeps hairId at
		// 1, and the message has faded by 3.1 seconds.
		edit.setNewHairTextureFromBtn(GameObject.Find("HairButton2"));
		Assert.Equal("Locked until Level 3", edit.lockedTx.text);
		Assert.Equal(1, edit.lockedCg.alpha);
		Assert.Equal(1, Data.hairId);
		Wait(3.1f);
		Assert.Equal(0, edit.lockedCg.alpha);
	}

	[Fact]
	public void LocksFollowRankAndOwnership()
	{
		Reload("7.edit");
		// Locked reads whether the child named Lock of the found object is active.
		bool Locked(string name) { return GameObject.Find(name).transform.Find("Lock").gameObject.activeSelf; }
		Assert.False(Locked("SkinButton1"));
		Assert.True(Locked("SkinButton2"));
		// Skin's group lock is open with a usable button, while hair and special are still locked
		// and the hair button cannot be pressed.
		Assert.False(Locked("SKINLock"));
		Assert.True(GameObject.Find("SKINLock").transform.Find("Button").GetComponent<Button>().interactable);
		Assert.True(Locked("HAIRLock"));
		Assert.False(GameObject.Find("HAIRLock").transform.Find("Button").GetComponent<Button>().interactable);
		Assert.True(Locked("SPECIALLock"));
	}
}

public class StatsTests : SceneTest
{
	[Fact]
	public void StatsShowNameAgeAndPercentagesOfTheirCaps()
	{
		Reload("config");
		// Data is set and saved from the config scene, so the stats scene starts from these saved
		// values.
		Data.food = 1.5f; Data.fit = 3; Data.clean = 4.5f; Data.love = 0.25f;
		Data.saveLocalData();
		Reload("8.stats");
		var stats = Find<StatsManager>("StatsManager");
		Assert.Equal(Data.horseName, stats.nameTx.text);
		Assert.Equal("1 months", stats.ageTx.text);
		// Food 1.5 is 50% of 3 and love 0.25 is 25% of 1, while clean 4.5 stops at 100%.
		Assert.Equal(new[] { "50%", "100%", "100%", "25%" }, new[] { stats.foodTx.text, stats.fitTx.text, stats.cleanTx.text, stats.loveTx.text });
		// The heart is not clamped per stat: (1.5 + 3 + 4.5 + 0.25) / 10 = 0.925.
		Assert.Equal(0.925f, stats.heartFill.fillAmount, 5);
	}
}

public class CameraTests : SceneTest
{
	[Fact]
	public void AShotIsSavedAndAnotherWaitsFiveSeconds()
	{
		Reload("camera");
		var camera = Find<CameraManager>("CameraManager");
		var grabber = Find<ScreenGrabber>("ScreenGrabber");
		int Shots() { return Directory.GetFiles(Application.persistentDataPath, "*.png").Length; }
		Wait(0.2f);
		Assert.Equal(Data.horseName, camera.horseNameTx.text);
		// The first shot is saved within 8.1 seconds, with one camera sound and the saved notice
		// nearly opaque.
		Wait(7.9f);
		Assert.Equal(1, Shots());
		Assert.Equal(1, Count("[sound] camera"));
		Assert.True(camera.savedCg.alpha > 0.9f);
		// This request is not saved within 4.8 seconds, and the notice has faded by then. A new
		// request 5.1 seconds on is saved at once, giving two files and two sounds.
		grabber.TakeHiResShot();
		Wait(4.8f);
		Assert.Equal(1, Shots());
		Assert.Equal(0, camera.savedCg.alpha);
		Wait(0.3f);
		grabber.TakeHiResShot();
		Assert.Equal(2, Shots());
		Assert.Equal(2, Count("[sound] camera"));
	}
}
