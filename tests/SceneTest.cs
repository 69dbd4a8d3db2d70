using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world with an empty save folder of its own and the example host's
/// scenes, then drives them as a player would.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected StringWriter log = new StringWriter();
	readonly string saveFolder = Path.Combine(Path.GetTempPath(), "horse-test-" + Guid.NewGuid());

	protected SceneTest() { Reload(null); }

	/// <summary>A new world on the same save folder, as when the game starts again.</summary>
	protected void Reload(string scene)
	{
		Engine.Reset();
		Engine.output = log;
		Application.persistentDataPath = saveFolder;
		Scenes.Setup();
		if (scene != null) { Engine.Load(scene); Wait(0); }
	}

	/// <summary>Runs one frame, and as many more as the seconds take.</summary>
	protected void Wait(float seconds)
	{
		var frames = Math.Max(1, (int)Math.Round(seconds * 30));
		for (var i = 0; i < frames; i++) Engine.Frame(1f / 30);
	}

	/// <summary>The scene is the one loaded, and it is not loaded again.</summary>
	protected void AssertLoadedOnce(string scene)
	{
		Assert.Equal(scene, Engine.scene);
		var rig = GameObject.Find("VrCam");
		Wait(2);
		Assert.Same(rig, GameObject.Find("VrCam"));
	}

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static PlayerData Data { get { return Find<PlayerData>("PlayerData"); } }

	protected static void Look(float x, float y, float z)
	{
		var head = GameObject.Find("Head").transform;
		head.rotation = Quaternion.LookRotation(new Vector3(x, y, z) - head.position);
	}

	protected static void Trigger() { Engine.SendAll("onCardboardTriggered"); }

	protected int Count(string text)
	{
		var all = log.ToString();
		var n = 0;
		for (var i = all.IndexOf(text); i >= 0; i = all.IndexOf(text, i + 1)) n++;
		return n;
	}

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
	}
}
