/*
 * Checks small components and game rules: each test builds objects or loads a scene, advances
 * frames with Wait, then checks positions, flags and saved values. Wait(0) still runs one frame,
 * so Update-driven components act before the assertions.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilsTests : SceneTest
{
	[Fact]
	public void CapClampsToMinThenMax()
	{
		// Arguments are value, maximum, minimum, and the minimum applies first: cap(5, 3, 4) keeps
		// 5 against the minimum of 4, then clips it to 3.
		Assert.Equal(2, Utils.cap(1, 3, 2));
		Assert.Equal(3, Utils.cap(7, 3, 2));
		Assert.Equal(3, Utils.cap(5, 3, 4));
	}

	[Fact]
	public void TimeSinceCountsWholeSeconds()
	{
		// InRange accepts either 90 or 91 for 90.6 seconds ago, and a time in the future counts as
		// negative.
		Assert.InRange(Utils.getTimeSince(DateTime.Now.AddSeconds(-90.6)), 90, 91);
		Assert.True(Utils.getTimeSince(DateTime.Now.AddMinutes(1)) < 0);
	}

	[Fact]
	public void HideAndShowReachActiveChildrenOnly()
	{
		var item = new GameObject("Item");
		var child = new GameObject("Child");
		var hidden = new GameObject("Hidden");
		child.transform.parent = item.transform;
		hidden.transform.parent = item.transform;
		child.AddComponent<Renderer>();
		// The inactive child's renderer is untouched both ways: hideAll leaves it on, and showAll
		// leaves it off.
		var off = hidden.AddComponent<Renderer>();
		hidden.SetActive(false);
		Assert.False(Utils.isObjectVisible(new GameObject("Empty")));
		Assert.True(Utils.isObjectVisible(item));
		Utils.hideAll(item);
		Assert.False(Utils.isObjectVisible(item));
		Assert.True(off.enabled);
		off.enabled = false;
		Utils.showAll(item);
		Assert.True(child.GetComponent<Renderer>().enabled);
		Assert.False(off.enabled);
	}
}

public class MovementTests : SceneTest
{
	[Fact]
	public void TrekSceneryWrapsOnlyWhenHeadingOut()
	{
		var horse = new GameObject("Horse");
		horse.transform.forward = new Vector3(1, 0, 1);
		var scenery = new GameObject("Scenery").AddComponent<TrekScenery>();
		scenery.characterToFollow = horse.transform;
		scenery.transform.position = new Vector3(100, 0, -150);
		Wait(0);
		// The horse heads toward +x and +z, and the scenery is ahead on x but behind on z, so x
		// jumps from 100 to below -99 while z stays near -150.
		Assert.True(scenery.transform.position.x < -99);
		Assert.True(scenery.transform.position.z < -149);
	}

	[Fact]
	public void AttachedObjectsFollowTheirTransform()
	{
		var target = new GameObject("Target").transform;
		target.position = new Vector3(3, 5, 4);
		target.forward = new Vector3(0, 1, 1);
		var follower = new GameObject("Follower").AddComponent<attachToTransform>();
		follower.attachTo = target;
		follower.transform.position = new Vector3(0, 2, 0);
		var facer = new GameObject("Facer").AddComponent<FaceCamera>();
		facer.viewer = target;
		Wait(0);
		// The follower takes the target's x and z but keeps its own height of 2, and the facer
		// copies the viewer's forward (0, 1, 1), normalised.
		Assert.Equal("(3.0, 2.0, 4.0)", follower.transform.position.ToString());
		Assert.Equal("(0.0, -0.6, 0.8)", follower.transform.forward.ToString());
		Assert.Equal("(0.0, 0.7, 0.7)", facer.transform.forward.ToString());
	}

	[Fact]
	public void KillAfterTimeRemovesItsObject()
	{
		var effect = new GameObject("Effect").AddComponent<KillAfterTime>();
		effect.timeToWait = 0.5f;
		// 0.4 s is 12 frames of 1/30 s, short of the 0.5 s timer; 0.2 s more makes 18 frames, and
		// by then the object is gone.
		Wait(0.4f);
		Assert.True(effect.gameObject);
		Wait(0.2f);
		Assert.False(effect.gameObject);
	}
}

public class KeptTests : SceneTest
{
	[Fact]
	public void MusicAndPlayerDataOutliveSceneLoads()
	{
		Reload("config");
		var music = Find<Music>("Music");
		var data = Data;
		Application.LoadLevel("0.LogIn");
		Wait(0);
		Application.LoadLevel("config");
		Wait(0);
		Assert.Same(music, Resources.FindObjectsOfTypeAll(typeof(Music)).Single());
		Assert.Same(data, Resources.FindObjectsOfTypeAll(typeof(PlayerData)).Single());
	}
}

public class RulesTests : SceneTest
{
	[Fact]
	public void LootGoesWhereItsTypeSays()
	{
		Reload("5.trek");
		var trek = Find<TrekManager>("TrekManager");
		for (var type = 0; type <= 6; type++)
			trek.processLoot(new Loot { name = "Carrot", typeId = type, amount = 10 });
		// A new horse holds foods 2, 1, 0, 0 and 20 bubbles, so the seven loot types together add
		// 10 to each food, 20 bubbles in all, and one notification each.
		Assert.Equal(new[] { 12, 11, 10, 10 }, Data.foodStuffs.Select(f => f.amount));
		Assert.Equal(40, Data.bubbles);
		Assert.Equal(7, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "CarrotNotification(Clone)"));
	}

	[Fact]
	public void IncreasesStopAtTheirCapForTheLevel()
	{
		Reload("config");
		Data.rank = 1;
		Wait(0);
		Data.increaseFood(10); Data.increaseFit(10); Data.increaseClean(10); Data.increaseLove(10);
		// At rank 1, food, fit and clean stop at 6 and love stops at 2; the horse is clean at 6
		// and dirty at 5.9.
		Assert.Equal(new float[] { 6, 6, 6, 2 }, new[] { Data.food, Data.fit, Data.clean, Data.love });
		Assert.Equal(6, ES2.Load<float>("clean"));
		Assert.False(Data.isHorseDirty());
		Data.clean = 5.9f;
		Assert.True(Data.isHorseDirty());
	}
}
