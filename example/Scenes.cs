// The example host's scenes: each scene of the game built in code, as Unity's scene files would
// hold it, with blank placeholder art and sounds.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Assets made once by Setup and shared by every later build of every scene.
	/// </summary>
	static Texture[] skins, hairs, dirts;
	static AudioClip eatSnd, cleanSnd, smashSnd, camSnd;
	static GameObject heartParticles, bubbles, foodParticles;

	/// <summary>Makes the assets and registers the scenes in their build order.</summary>
	public static void Setup()
	{
		// There are two of each texture, so indices 0 and 1 are valid in each array.
		skins = new[] { Art<Texture>("Skin0"), Art<Texture>("Skin1") };
		hairs = new[] { Art<Texture>("Hair0"), Art<Texture>("Hair1") };
		dirts = new[] { Art<Texture>("Dirt0"), Art<Texture>("Dirt1") };
		eatSnd = Art<AudioClip>("eat"); cleanSnd = Art<AudioClip>("clean"); smashSnd = Art<AudioClip>("smash"); camSnd = Art<AudioClip>("camera");
		// Prefabs stay outside the scene, which Engine.Load never clears, so they are built once
		// here and survive every load.
		heartParticles = Effect("HeartParticles", 2);
		bubbles = Effect("Bubbles", 1);
		foodParticles = Effect("FoodParticles", 1);
		// These are registered as UI/CarrotNotification and UI/BubblesNotification for
		// Resources.Load; the two names match the loot names set in Trek.
		foreach (var loot in new[] { "Carrot", "Bubbles" })
			Engine.AddResource("UI/" + loot + "Notification", Engine.Prefab(loot + "Notification", g => { g.Add<PickUpNotification>(); g.Add<CanvasGroup>(); }));
		// The build index is the order of registration, not the number in the name: config is 0,
		// 0.LogIn is 1, 1.forest is 2 and camera is 9, and that index is what OnLevelWasLoaded
		// receives.
		Engine.AddScene("config", Config);
		Engine.AddScene("0.LogIn", LogIn);
		Engine.AddScene("1.forest", Forest);
		Engine.AddScene("2.cleaning", Cleaning);
		Engine.AddScene("3.gallop", Gallop);
		Engine.AddScene("4.garden", Garden);
		Engine.AddScene("5.trek", Trek);
		Engine.AddScene("7.edit", Edit);
		Engine.AddScene("8.stats", Stats);
		Engine.AddScene("camera", Camera);
	}

	/// <summary>
	/// A blank asset that carries only its name, which is what AudioSource.PlayOneShot prints.
	/// </summary>
	static T Art<T>(string name) where T : UnityEngine.Object, new() { return new T { name = name }; }
	static GameObject Effect(string name, float life) { return Engine.Prefab(name, g => g.Add<KillAfterTime>(k => k.timeToWait = life)); }

	/// <summary>
	/// The parent is set first and then localPosition, so x, y and z are relative to the parent
	/// when one is given and are world coordinates otherwise.
	/// </summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// set runs right after AddComponent; during a scene build Engine holds Awake back until the
	/// whole builder has finished, so every value set here is in place before any Awake runs.
	/// </summary>
	public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component, new()
	{
		var c = g.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	static Text Tx(string name, GameObject parent = null) { return Obj(name, parent: parent).Add<Text>(); }
	static GameObject Cg(string name, float alpha) { var g = Obj(name); g.Add<CanvasGroup>(c => c.alpha = alpha); return g; }
	/// <summary>
	/// Names count from 1: Images("Heart", 5) makes Heart1 to Heart5, returned at indices 0 to 4.
	/// </summary>
	static Image[] Images(string name, int n) { var a = new Image[n]; for (var i = 0; i < n; i++) a[i] = Obj(name + (i + 1)).Add<Image>(); return a; }
	/// <summary>
	/// centerY lifts the sphere above the object's origin; a pair of spheres reports OnTriggerEnter
	/// only when at least one of them is a trigger.
	/// </summary>
	static SphereCollider Sphere(GameObject g, float radius, float centerY = 0, bool trigger = false)
	{
		return g.Add<SphereCollider>(c => { c.radius = radius; c.center = new Vector3(0, centerY, 0); c.isTrigger = trigger; });
	}

	// In every scene: the kept PlayerData (made only when none exists) and the Cardboard rig.
	static void Common()
	{
		// A PlayerData still present from an earlier scene is reused as it is; the values below
		// only start a new one.
		if (!GameObject.Find("PlayerData"))
			Obj("PlayerData").Add<PlayerData>(p =>
			{
				p.levelCaps = new[] { 10, 20, 40, 60, 100 };
				p.firstNames = new[] { "Misty", "Star", "Thunder" };
				p.lastNames = new[] { "Dancer", "Moon", "Runner" };
				// The order of this list matches foodId 0 to 3, given to CarrotFood, AppleFood,
				// SugarFood and HayFood in the garden scene.
				p.foodStuffs = new[] { Stuff("Carrot", 1), Stuff("Apple", 1.5f), Stuff("Sugar", 2), Stuff("Hay", 3) };
				p.skinTextures = skins; p.hairTextures = hairs; p.dirtTextures = dirts;
				// At first only skin 0 is available.
				p.availableSkins.Add(0);
			});
		// Unlike PlayerData, the rig has no check, so a new VrCam is built in every scene.
		var vrCam = Obj("VrCam");
		vrCam.Add<VRCam>();
		// Head sits 1.6 above VrCam, the same height as the forest exits, so looking straight at
		// one of them hits its sphere.
		var head = Obj("Head", 0, 1.6f, 0, vrCam);
		Obj("Main Camera Left", -0.03f, 0, 0, Obj("Main Camera", 0, 0, 0, head));
		Obj("Recticle", 0, 0, 1, head).Add<SpriteRenderer>().transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		// The HUD and the reticle are children of Head one unit ahead of it, so they turn with
		// every look.
		var hud = Obj("HUD", 0, 0, 1, head);
		Obj("Rays", 0, 0, 0, hud).Add<CanvasGroup>();
		var meter = Obj("HeartMeter", 0, 0, 0, hud);
		meter.Add<HeartMeter>(); meter.Add<CanvasGroup>();
		Obj("HeartFull", 0, 0, 0, meter).Add<Image>();
		var curtain = Obj("Curtain", 0, 0, 0, vrCam);
		curtain.Add<Curtain>(); curtain.Add<CanvasGroup>();
	}

	static FoodStuff Stuff(string name, float value) { return new FoodStuff { name = name, value = value, particles = foodParticles }; }

	static void Config()
	{
		Common();
		// Made only where none exists yet, as PlayerData is.
		if (!GameObject.Find("Music")) Obj("Music").Add<Music>();
		var start = Obj("StartButton");
		start.Add<Button>();
		var clear = Cg("ClearPanel", 0).GetComponent<CanvasGroup>();
		Obj("ConfigManager").Add<ConfigManager>(m => { m.messageTx = Tx("Message"); m.clearCg = clear; m.startBtn = start; });
	}

	static void LogIn()
	{
		Common();
		Obj("SplashManager").Add<SplashManager>(m => { m.sceneToLoad = "1.forest"; m.logoHolder = Cg("Logo", 1); m.infoHolder = Cg("Info", 0); m.nameTx = Tx("Name"); });
	}

	static void Forest()
	{
		Common();
		var head = GameObject.Find("Head");
		var playerTarget = Obj("PlayerTarget", 0, 0, 2);
		Obj("Target1", 10, 0, 15, tag: "Target"); Obj("Target2", -10, 0, 15, tag: "Target"); Obj("Target3", 0, 0, 25, tag: "Target");
		var horseObj = Obj("Horse", 0, 0, 8, tag: "horse");
		horseObj.Add<Animator>();
		// A solid sphere of radius 1.5, centred one unit up, which rays cast from the head can
		// hit.
		Sphere(horseObj, 1.5f, 1);
		var horse = horseObj.Add<Horse>(h => { h.playerTarget = playerTarget.transform; h.RotationSpeed = 2; h.HeartParticles = heartParticles; h.particlesMarker = Obj("ParticlesMarker", 0, 2, 0, horseObj); });
		string[] exits = { "Exit_Garden", "Exit_Clean", "Exit_Gallop", "Exit_Trek", "Exit_Camera" };
		// Rows match the exits by index; each exit is tagged with its own name and sits at eye
		// height 1.6, so look -8 1.6 0, with the head at (0, 1.6, 0), faces Exit_Garden.
		float[,] at = { { -8, 1.6f, 0 }, { 8, 1.6f, 0 }, { 0, 1.6f, -8 }, { -6, 1.6f, -6 }, { 6, 1.6f, -6 } };
		for (var i = 0; i < exits.Length; i++) Sphere(Obj(exits[i], at[i, 0], at[i, 1], at[i, 2], tag: exits[i]), 1);
		var sounds = Obj("SoundManager");
		sounds.Add<SoundManager>(m => { m.winnieSnd = Obj("winnie", parent: sounds).Add<AudioSource>(); m.hoofSnd = Obj("hoof", parent: sounds).Add<AudioSource>(); m.breathSnd = Obj("breath", parent: sounds).Add<AudioSource>(); });
		var splash = Obj("LevelUpSplash");
		splash.Add<CanvasGroup>(); splash.Add<LevelUpSplash>(s => s.levelTx = Tx("LevelText", splash));
		var panelObj = Obj("NewbiePanel", 1, -4, 12);
		var panel = panelObj.Add<NewbiePanel>(n =>
		{
			n.tutImage = Obj("TutImage").Add<Image>(); n.tutTx = Tx("TutText");
			n.mainMenu = Obj("MainMenu", 1, 4, 12); n.backBtn = Obj("BackButton", 0, 0, 0, panelObj);
			// Three pages that share one blank sprite.
			n.panels = new[] { Page("Welcome to your horse."), Page("Look at a sign and pull the trigger to go there."), Page("Feed, clean and gallop your horse to level up.") };
		});
		// StatIcon1 to StatIcon5 go to happiness, food, fit, clean and love, in that order.
		Obj("StatsBar").Add<StatsBar>(s => { var i = Images("StatIcon", 5); s.happinessIcon = i[0]; s.foodIcon = i[1]; s.fitIcon = i[2]; s.cleanIcon = i[3]; s.loveIcon = i[4]; s.rankTx = Tx("RankText"); });
		Obj("HudManager").Add<HudManager>();
		var info = Obj("InfoBar");
		info.Add<CanvasGroup>(); info.Add<InfoBar>();
		Tx("Text", Obj("Panel", 0, 0, 0, info));
		// A child of Head, so it keeps its place in the view as the head turns.
		var handCarrot = Obj("HandCarrot", 0.3f, -0.3f, 0.6f, head);
		handCarrot.Add<Renderer>();
		Obj("InventoryManager").Add<InventoryManager>(m => m.handCarrot = handCarrot);
		// Carrot1 stands at x 1 and Carrot2 at x 2, both three units ahead and tagged Carrot.
		for (var i = 1; i <= 2; i++) { var c = Obj("Carrot" + i, i, 0, 3, tag: "Carrot"); c.Add<Renderer>(); c.Add<PickUpItem>(); }
		Obj("HomeManager").Add<HomeManager>(m =>
		{
			m.head = head; m.horse = horse; m.playerTarget = playerTarget.transform; m.newbiePanel = panel; m.levelUpSplashHolder = splash;
			m.recticleOffImage = Art<Sprite>("RecticleOff"); m.recticleOnImage = Art<Sprite>("RecticleOn");
		});
	}

	static TutorialPanel Page(string body) { return new TutorialPanel { body = body, image = Art<Sprite>("Tutorial") }; }

	static void Cleaning()
	{
		Common();
		var horse = Obj("Horse", 0, 0, 4);
		horse.Add<Renderer>();
		var dirt = horse.Add<DirtManager>();
		// These are children of the horse at (0, 0, 4), so the neck section sits at world (0, 1.6,
		// 4) and the back at (0, 1.2, 5).
		Sphere(Obj("Neck", 0, 1.6f, 0, horse, "Clean_Section"), 0.5f);
		Sphere(Obj("Back", 0, 1.2f, 1, horse, "Clean_Section"), 0.5f);
		var well = Obj("WellManager");
		well.Add<AudioSource>();
		well.Add<WellManager>(m => { m.cleanSnd = cleanSnd; m.Bubbles = bubbles; m.bubblesTx = Tx("BubblesText"); m.horse = horse; m.dirtManager = dirt; });
	}

	static void Gallop()
	{
		Common();
		var horseObj = Obj("Horse");
		horseObj.Add<Animator>();
		// The horse's sphere is solid and each obstacle's sphere is a trigger, so they pair when
		// their centres are less than 1 + 0.5 = 1.5 apart.
		Sphere(horseObj, 1, 1);
		var horse = horseObj.Add<HorseGallop>();
		var ground = Obj("Ground");
		ground.Add<Renderer>(); ground.Add<Ground>(g => g.scrollSpeed = -0.5f);
		for (var i = 0; i < 5; i++)
		{
			// Obstacles alternate between x 0 and x 3 and stand 10 apart, at z 10, 20, 30, 40 and
			// 50.
			var o = Obj("Obstacle" + (i + 1), i % 2 == 0 ? 0 : 3, 0, 10 * (i + 1));
			o.Add<Renderer>(); o.Add<Obstacle>(); o.Add<Exploder>(); o.Add<ScrollObject>(s => s.delay = 1);
			Sphere(o, 0.5f, 0.5f, true);
		}
		var manager = Obj("GallopManager");
		manager.Add<AudioSource>();
		manager.Add<GallopManager>(m => { m.horse = horse; m.smashSnd = smashSnd; m.heartParticlesPF = heartParticles; m.heartMarkers = Images("Heart", 5); m.crossMarkers = Images("Cross", 5); });
	}

	static void Garden()
	{
		Common();
		var foods = new GameObject[4];
		for (var i = 0; i < 4; i++)
		{
			// All four foods start at the same point, (0, 1.4, 0.5).
			var f = foods[i] = Obj(new[] { "CarrotFood", "AppleFood", "SugarFood", "HayFood" }[i], 0, 1.4f, 0.5f);
			// Kinematic, so the physics step holds each food still; clearing isKinematic lets
			// gravity take it.
			f.Add<Rigidbody>(r => r.isKinematic = true);
			Sphere(f, 0.1f);
			var model = Obj("Model", 0, 0, 0, f).Add<Renderer>();
			// Add runs the lambda before it returns, so i is read at its current value.
			f.Add<Food>(d => { d.foodId = i; d.childRenderer = model; });
		}
		var horse = Obj("Horse", 0, 0, 5.5f);
		horse.Add<Animator>();
		var mouth = Obj("MouthMarker", 0, 1.1f, 4.5f);
		// A mouth trigger of radius 0.5 at (0, 1.1, 4.5); a food's 0.1 sphere enters it when their
		// centres come within 0.6 of each other.
		Sphere(mouth, 0.5f, 0, true);
		mouth.Add<MouthMarker>();
		for (var i = 0; i < 4; i++)
		{
			var b = Obj("FoodButton" + (i + 1));
			b.Add<Button>();
			Tx("Text", Obj("BottomBar", 0, 0, 0, b));
			var id = i;
			// Button ids 0 to 3 follow the same food order as the foods array.
			b.Add<FoodIconBtn>(f => f.foodId = id);
		}
		var manager = Obj("GardenManager");
		manager.Add<AudioSource>();
		// GardenHorse is added to the horse inside this lambda and handed straight to the manager.
		manager.Add<GardenManager>(m => { m.eatSnd = eatSnd; m.availableFood = foods; m.food1 = foods[0]; m.food2 = foods[1]; m.food3 = foods[2]; m.food4 = foods[3]; m.mouthMarker = mouth; m.horse = horse.Add<GardenHorse>(); });
	}

	static void Trek()
	{
		Common();
		var horseObj = Obj("Horse");
		// The trek horse starts turned round, facing -z.
		horseObj.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
		horseObj.Add<Animator>();
		Sphere(horseObj, 1, 1);
		var horse = horseObj.Add<HorseTrek>(h => h.rotationSpeed = 2);
		var scenery = Obj("Scenery");
		scenery.Add<TrekScenery>(s => { s.characterToFollow = horseObj.transform; s.walkSpeed = 3; });
		var drops = new GameObject[5];
		for (var i = 0; i < 5; i++)
		{
			// Five drops spaced 72 degrees apart on a circle of radius 15: drop 1 at (0, 1, 15),
			// drop 2 at about (14.27, 1, 4.64); as children of Scenery they move with it.
			var angle = i * 2 * Math.PI / 5;
			drops[i] = Obj("LootDrop" + (i + 1), 15 * (float)Math.Sin(angle), 1, 15 * (float)Math.Cos(angle), scenery);
			drops[i].Add<Renderer>();
			Sphere(drops[i], 1, 0, true);
		}
		var circle = Obj("TimeCircle").Add<Image>();
		Obj("TrekManager").Add<TrekManager>(m =>
		{
			m.horse = horse; m.lootDropStack = drops; m.numOfLootDrops = 3; m.trekTime = 60; m.targetMarker = Obj("TargetMarker"); m.timeCircle = circle; m.hud = Obj("HUD"); m.fpsTx = Tx("FpsText");
			m.availableLootTypes = new[] { new Loot { name = "Carrot", typeId = 0, amount = 2 }, new Loot { name = "Bubbles", typeId = 4, amount = 5 } };
		});
	}

	static void Edit()
	{
		Common();
		var horse = Obj("Horse", 0, 0, 5);
		var body = Obj("Body", 0, 0, 0, horse);
		body.Add<Renderer>();
		var mane = Obj("Mane", 0, 2, 0, horse);
		mane.Add<Renderer>();
		var horn = Obj("Horn", 0, 2.5f, 1, horse);
		horn.Add<Renderer>();
		Option("SkinButton1", 1, 0); Option("SkinButton2", 0, 1);
		Option("HairButton1", 1, 0); Option("HairButton2", 0, 2);
		Option("HornButton1", 0, 0); Option("HornButton2", 0, 3);
		// One checker for each UNLOCK_TYPE value, named SKINLock, HAIRLock and SPECIALLock, each
		// with a Lock child and a Button child.
		foreach (UNLOCK_TYPE type in Enum.GetValues(typeof(UNLOCK_TYPE)))
		{
			var checker = Obj(type + "Lock");
			Obj("Lock", 0, 0, 0, checker);
			var button = Obj("Button", 0, 0, 0, checker);
			button.Add<Button>(); button.Add<Image>();
			// The lambda runs at once, so each checker gets the value of its own pass.
			checker.Add<contentLockCheker>(c => c.unlockType = type);
		}
		Obj("EditManager").Add<EditManager>(m =>
		{
			// The skin customiser sits on Body, the hair one on Mane and the special one on Horn.
			m.horseCustomiser = body.Add<HorseCustomiser>(); m.hairCustomiser = mane.Add<HairCustomiser>(); m.specialCustomiser = horn.Add<SpecialCustomiser>();
			m.lockedTx = Tx("LockedText"); m.lockedCg = Cg("LockedPanel", 0).GetComponent<CanvasGroup>();
		});
	}

	static void Option(string name, int id, int rankLock)
	{
		var b = Obj(name);
		Obj("Lock", 0, 0, 0, b);
		b.Add<LevelLockButton>(l => l.rankLock = rankLock);
		b.Add<CustomiserOption>(o => o.id = id);
	}

	static void Stats()
	{
		Common();
		Obj("StatsManager").Add<StatsManager>(m =>
		{
			m.heartFill = Obj("HeartFill").Add<Image>(); m.nameTx = Tx("NameText"); m.ageTx = Tx("AgeText");
			m.foodTx = Tx("FoodText"); m.fitTx = Tx("FitText"); m.cleanTx = Tx("CleanText"); m.loveTx = Tx("LoveText");
		});
	}

	static void Camera()
	{
		Common();
		// ScreenGrabber finds its manager by the name CameraManager in Start, so that object's
		// name must stay as it is.
		var grabber = Obj("ScreenGrabber");
		grabber.Add<ScreenGrabber>();
		grabber.Add<CamTrigger>();
		var manager = Obj("CameraManager");
		manager.Add<AudioSource>();
		manager.Add<CameraManager>(m => { m.camSnd = camSnd; m.savedCg = Cg("SavedMessage", 0).GetComponent<CanvasGroup>(); m.horseNameTx = Tx("HorseNameText"); m.screenGrabber = grabber; });
	}
}
