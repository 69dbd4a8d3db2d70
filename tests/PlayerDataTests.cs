/*
 * Checks that a new horse is created, saved and restored across reloads on the same save folder,
 * and that its stats halve once the saved update time is a day old.
 */
using System;
using System.Linq;
using Xunit;

public class PlayerDataTests : SceneTest
{
	[Fact]
	public void NewHorseIsSavedAndLoadedAgain()
	{
		Reload("config");
		var data = Data;
		var parts = data.horseName.Split(' ');
		Assert.Contains(parts[0], data.firstNames);
		Assert.Contains(parts[1], data.lastNames);
		Assert.Equal(20, data.bubbles);
		Assert.Equal(new[] { 2, 1, 0, 0 }, data.foodStuffs.Select(f => f.amount));
		Assert.Equal(0, data.tutId);
		data.food = 2.5f; data.bubbles = 7; data.rank = 1;
		// Values set before this call come back after the reload, with no explicit save call in
		// between.
		data.tutorialStepComplete();

		Reload("config");
		Assert.NotSame(data, Data);
		Assert.Equal(data.horseName, Data.horseName);
		Assert.Equal(2.5f, Data.food);
		Assert.Equal(7, Data.bubbles);
		Assert.Equal(1, Data.rank);
		Assert.Equal(1, Data.tutId);
		Assert.Equal(new[] { 2, 1, 0, 0 }, Data.foodStuffs.Select(f => f.amount));
	}

	[Theory]
	[InlineData(24, 1f)]
	[InlineData(23, 2f)]
	public void StatsHalveAfterADayAway(int hoursAway, float expected)
	{
		Reload("config");
		Data.food = Data.fit = Data.clean = Data.love = 2;
		Data.saveLocalData();
		// Overwriting the saved time after saveLocalData makes the next load treat the horse as
		// away that long: 24 hours halves 2 to 1, while 23 hours leaves 2.
		ES2.Save(DateTime.Now.AddHours(-hoursAway).ToString(), "lastUpdateTime");

		Reload("config");
		Assert.Equal(new[] { expected, expected, expected, expected }, new[] { Data.food, Data.fit, Data.clean, Data.love });
	}
}
