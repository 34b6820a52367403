using System;
using UnityEngine;

/// <summary>
/// Builds the engine's scenes and prefabs in code: scene 0 is the game, scene 1 the level editor.
/// Only what the scripts reference is built; art, sound and fonts are blank placeholders and the
/// inspector values are plain ones that make the game playable.
/// </summary>
public static partial class Scenes
{
	static int pendingLevel = -1;
	static Transform prefabs;

	/// <summary>
	/// Empties the engine and builds scene n (Application.LoadLevel(n) comes back here).
	/// </summary>
	public static void Load(int n)
	{
		Host.Reset();
		Host.LevelLoader = level => pendingLevel = level;
		Host.LoadScene(n == 1 ? (Action)BuildEditor : BuildGame);
	}

	public static void Frame()
	{
		Host.Frame();
		if (pendingLevel >= 0)
		{
			int level = pendingLevel;
			pendingLevel = -1;
			Load(level);
		}
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Frame();
	}

	// ---------------------------------------------------------------- helpers

	static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localRotation = Quaternion.identity;
		return g;
	}

	/// <summary>
	/// A visible object with a box collider of w x h (x by y), like a quad button or a platform.
	/// </summary>
	static GameObject Box(string name, Transform parent, float x, float y, float z, float w, float h)
	{
		GameObject g = Quad(name, parent, x, y, z);
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 1);
		return g;
	}

	/// <summary>
	/// A visible object with no collider.
	/// </summary>
	static GameObject Quad(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<Renderer>().sharedMaterial = Mat(name);
		return g;
	}

	static GUIText Text(string name, Transform parent, float x, float y, string text = "")
	{
		GUIText t = Obj(name, parent, x, y).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static Material Mat(string name)
	{
		Material m = new Material();
		m.name = name;
		m.mainTexture = new Texture2D(1, 1);
		return m;
	}

	static Material[] Mats(string name, int n)
	{
		Material[] all = new Material[n];
		for (int i = 0; i < n; i++)
			all[i] = Mat(name + i);
		return all;
	}

	static AudioClip[] Clips(int n)
	{
		AudioClip[] all = new AudioClip[n];
		for (int i = 0; i < n; i++)
			all[i] = new AudioClip();
		return all;
	}

	static int[] Steps(int n, int from, int step)
	{
		int[] all = new int[n];
		for (int i = 0; i < n; i++)
			all[i] = from + i * step;
		return all;
	}

	/// <summary>
	/// Kept out of the scene: scripts instantiate or load it.
	/// </summary>
	static GameObject Prefab(GameObject g)
	{
		g.transform.parent = prefabs;
		return g;
	}

	/// <summary>
	/// Starts a scene: the prefab holder and the orthographic main camera looking along z.
	/// </summary>
	static Camera MainCamera(float y, float size)
	{
		prefabs = Host.MakePrefab(new GameObject("prefabs")).transform;
		GameObject cameraObj = Obj("Main Camera", null, 0, y, -10);
		cameraObj.tag = "MainCamera";
		Camera camera = cameraObj.AddComponent<Camera>();
		camera.orthographicSize = size;
		return camera;
	}

	// ---------------------------------------------------------------- scene 0: the game

	static void BuildGame()
	{
		Camera camera = MainCamera(3, 4.8f);
		GameObject cameraObj = camera.gameObject;
		cameraObj.AddComponent<AudioListener>();
		cameraObj.AddComponent<AudioSource>();
		cameraObj.AddComponent<Animation>();
		Camera pause = Obj("pause", null).AddComponent<Camera>();
		Camera mymanin = Obj("mymanin", null).AddComponent<Camera>();

		GameObject tutorial = Obj("tutorial", null);
		tutorial.AddComponent<AudioSource>();
		tutorial.AddComponent<GUIText>();
		tutorial.AddComponent<tutorialInGame>();
		tutorial.SetActive(false);

		GameObject menu = Obj("Gameplay", null);
		menu.AddComponent<justStart>();

		BuildRun(menu.transform, camera);

		// Made after the gameplay tree's scripts, so they awake as the scene loads, as in the
		// engine, before CameraState.OnEnable hides the tree.
		CameraState state = cameraObj.AddComponent<CameraState>();
		state.pause = pause;
		state.mymanin = mymanin;
		state.tutorial = tutorial.transform;
		state.menu = menu.transform;

		Register("Scene/StartMenu", StartMenu());
		Register("Scene/death", DeathScreen());
		Register("Scene/Shop", Shop());
		Register("Scene/Credit", Credits());
	}

	static void Register(string path, GameObject screen)
	{
		Host.Register(path, Prefab(screen).transform);
	}

	/// <summary>
	/// The gameplay root's content: the turning world with its slot pools, the runner, Grim, the
	/// texts and the single-use, particle, touch and revival objects.
	/// </summary>
	static void BuildRun(Transform menu, Camera camera)
	{
		// Coin copies that fly to the bar, hazards and effects.
		Material coinMat = Mat("coin"), boostCoinMat = Mat("boostCoin"), clockMat = Mat("clock");
		GameObject normalFake = Fake("normalFake", coinMat, boostCoinMat);
		GameObject megaFake = Fake("megaPointFake", coinMat, boostCoinMat);
		GameObject grimFake = Fake("grimBackFake", coinMat, boostCoinMat);
		GameObject[] hazards = new GameObject[13];
		for (int i = 0; i < 13; i++)
		{
			hazards[i] = Prefab(Box("hazard" + (i + 1), null, 0, 0, 0, 0.9f, 0.5f));
			hazards[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.15f, 0);
			hazards[i].GetComponent<BoxCollider>().isTrigger = true;
			hazards[i].AddComponent<Hazard>();
			// Layer 8 is what the runner's side probes pass over: pickups and hazards are met, not walls.
			hazards[i].layer = 8;
		}
		Transform shine = Prefab(Quad("CFXM2_ShinyItem", null)).transform;
		Transform boostParticle = Prefab(Quad("boostParticle", null)).transform;

		// The turning world: the runner stands inside the ring at its bottom, so turning right (z
		// lowering) brings the rows from the right. Column 8 is under the runner at z = 270; slot n's
		// top is 0.5 * (n - 1) above slot 1's, nearer the centre.
		GameObject world = Obj("World", menu, 0, 12.95f, 0);
		world.transform.rotation = Quaternion.Euler(0, 0, 270);
		world.AddComponent<rotateWorld>();
		RandomizedLoadSector generator = world.AddComponent<RandomizedLoadSector>();
		Transform sectors = Obj("allSectors", world.transform).transform;
		Transform collectibles = Obj("allCollectibles", world.transform).transform;
		Material platformMat = Mat("platform"), slotMat = Mat("slot");
		for (int d = 0; d < 36; d++)
		{
			Transform column = Obj(d + "D", sectors).transform;
			Transform columnC = Obj(d + "C", collectibles).transform;
			column.localRotation = columnC.localRotation = Quaternion.Euler(0, 0, 90 + 10 * (d - 8));
			for (int n = 1; n <= 20; n++)
			{
				float top = 12 - 0.5f * (n - 1);
				GameObject platform = Box("" + n, column, 0, -top - 0.2f, 0, top * 0.1745f * 1.05f, 0.4f);
				platform.GetComponent<Renderer>().sharedMaterial = platformMat;
				platform.GetComponent<BoxCollider>().enabled = false;
				GameObject slot = Box("" + n, columnC, 0, 0.45f - top, 0, 0.5f, 0.5f);
				slot.GetComponent<Renderer>().sharedMaterial = slotMat;
				slot.GetComponent<BoxCollider>().enabled = false;
				// Deep enough along z to meet the runner in its boost lane (z -1.2) as well as its own (0.4).
				slot.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 4);
				slot.layer = 8;
				Collectible collectible = slot.AddComponent<Collectible>();
				collectible.normalFake = normalFake;
				collectible.megaPointFake = megaFake;
				collectible.grimBackFake = grimFake;
				collectible.enabled = false;
				slot.AddComponent<collectibleBackwardAnimation>().enabled = false;
			}
		}
		// A row run right gains more than Grim closes meanwhile (page speeds 30..55 degrees a second,
		// Grim 1 or 2 a second), so the runner outruns Grim at every difficulty.
		generator.DeadlinePluse = 0.5f;
		generator.DeadlineMinus = 0.3f;
		generator.breathing = new AudioSource[] { world.AddComponent<AudioSource>(), world.AddComponent<AudioSource>() };
		generator.boostCollectibleTexture = Mat("broomstick");
		generator.GrimeBackwardCollectibleTexture = clockMat;
		generator.normalCollectibleTexture = coinMat;
		generator.boostCoinTexture = boostCoinMat;
		generator.magnet = Mat("magnet");
		generator.MegaPoint = Mat("megaCoin");
		generator.wheelchairTexture = Mat("wheelchair");
		generator.resurrectionTexture = Mat("key");
		generator.arrowTexture = Mat("arrow");
		generator.platfromName = Text("Page", menu, 0.8f, 0.9f);
		generator.generatRatio1 = generator.generatRatio2 = generator.generatRatio3 = generator.generatRatio4 = 6;
		generator.generatRatio5 = generator.generatRatio6 = generator.generatRatio7 = generator.generatRatio8 = 5;
		generator.generatRatio9 = generator.generatRatio10 = generator.generatRatio11 = 4;
		generator.chunkSpeed_1 = Steps(12, 30, 1);
		generator.chunkSpeed_2 = Steps(11, 36, 1);
		generator.chunkSpeed_3 = Steps(10, 40, 1);
		generator.chunkSpeed_4 = Steps(9, 44, 1);
		generator.chunkSpeed_5 = Steps(8, 48, 1);
		generator.grimSpeed_1 = Steps(12, 1, 0);
		generator.grimSpeed_2 = Steps(11, 1, 0);
		generator.grimSpeed_3 = Steps(10, 1, 0);
		generator.grimSpeed_4 = Steps(9, 2, 0);
		generator.grimSpeed_5 = Steps(8, 2, 0);
		generator.normalSize = 1;
		generator.HazardsObj = hazards;
		GUIText day = Text("Day", menu, 0.5f, 0.7f);
		day.gameObject.AddComponent<hideText>();
		day.gameObject.SetActive(false);
		generator.roundCounter = day;
		generator.backGroundsTexture = new Texture2D[19];
		for (int i = 0; i < 19; i++)
			generator.backGroundsTexture[i] = new Texture2D(1, 1);
		GameObject back = Quad("Background", menu, 0, 3, 20);
		generator.mainBack = back.transform;
		generator.collectibleParticles = shine;

		// Texts, bar and counters.
		GameObject bar = Obj("Bar", menu, -6, 6.5f, 0);
		bar.tag = "bar";
		bar.AddComponent<Animation>();
		Transform barColor = Quad("barColor", bar.transform).transform;
		bar.AddComponent<Bar>().barColor = barColor;
		GUIText score = Text("Score", menu, 0.03f, 0.92f, "0");
		ScoringSYS scoring = score.gameObject.AddComponent<ScoringSYS>();
		scoring.scoreGU = score;
		scoring.cam = camera;
		scoring.GearsClips = Clips(15);
		scoring.GearsInMagnet = Clips(15);
		scoring.ClockClips = Clips(2);
		scoring.source = score.gameObject.AddComponent<AudioSource>();
		scoring.sourceClock = score.gameObject.AddComponent<AudioSource>();
		scoring.justAPos = Obj("scorePlace", menu, -7, 7.2f, 0).transform;
		GUIText timer = Text("Timer", menu, 0.03f, 0.88f, "0");
		timer.gameObject.AddComponent<TimeManager>();
		GUIPositioning positioning = Obj("GUI", menu).AddComponent<GUIPositioning>();
		positioning.Score = score;
		positioning.Timer = timer;
		positioning.bar = bar.transform;
		achievmentChecking achievements = Obj("Achievements", menu).AddComponent<achievmentChecking>();
		achievements.totalNumberOfAchievment = 9;
		achievements.achievmentStyle = new GUIStyle();
		achievements.rewardStyle = new GUIStyle();
		particleManager particles = Obj("Particles", menu).AddComponent<particleManager>();
		particles.CoinEffect = Effect("CoinEffect", menu);
		particles.ClockEffect = Effect("ClockEffect", menu);
		particles.MagnetEffect = Effect("MagnetEffect", menu);
		particles.MegaEffect = Effect("MegaEffect", menu);
		particles.WheelchairEffect = Effect("WheelchairEffect", menu);
		particles.BroomstickEffect = Effect("BroomstickEffect", menu);
		Obj("Touch", menu).AddComponent<Touchmanager>();

		// The runner.
		GameObject lady = Box("Lady Runner", menu, 0, 1.45f, 0.4f, 0.2f, 1f);
		lady.tag = "Lady Runner";
		lady.layer = 8;
		lady.AddComponent<Rigidbody>().useGravity = false;
		Raycast ray = lady.AddComponent<Raycast>();
		ray.fallspeed = 30;
		ray.Speed = 12;
		ray.ForceValue = 50;
		// A touch that ends while rising cuts the rise to this: a tap's short hop still clears a step.
		ray.EndTouchSpeed = 8;
		ray.worldBoostSpead = 90;
		ray.worldWheelchairSpead = 80;
		ray.Bar = bar.transform;
		ray.particle = boostParticle;
		GameObject sweeperPlane = Quad("sweeperPlane", menu);
		sweeperPlane.SetActive(false);
		ray.mplan = sweeperPlane.transform;
		ray.myCamera = camera;
		ray.jumpClips = Clips(3);
		ray.BoostClips = Clips(3);
		ray.FallClips = Clips(4);
		ray.magnetClips = Clips(1);
		ray.source = lady.AddComponent<AudioSource>();
		ray.mainSource = lady.AddComponent<AudioSource>();
		ray.normalFake = normalFake;
		ray.grimBackFake = grimFake;
		AnimateTiledTexture sprite = lady.AddComponent<AnimateTiledTexture>();
		sprite.columns = 4;
		sprite.rows = 2;
		sprite.framesPerSecond = 10;
		sprite.runFrames = new int[] { 0, 1, 2, 3 };
		sprite.deathFrames = new int[] { 4, 5, 6, 7 };

		// Grim, its sprite and the tap-to-freeze plane.
		// Grim turns about the ring's centre; a negative angle is behind the runner.
		GameObject grim = Obj("Grim", menu, 0, 12.95f, 0);
		grim.tag = "grim";
		grim.AddComponent<Grim>().degreesPerGap = -6;
		GameObject grimSprite = Quad("GrimSprite", grim.transform, 0, -11.5f, 0.3f);
		GameObject planeTouch = Quad("PlaneTouch", grimSprite.transform);
		grim_animation grimAnimation = grimSprite.AddComponent<grim_animation>();
		grimAnimation.columns = 3;
		grimAnimation.rows = 4;
		grimAnimation.PlaneTouch = planeTouch.transform;
		grimAnimation.backwardAnimation = Mat("grimBackward");
		grimAnimation.main = Mat("grimMain");

		// Head start button.
		GameObject headStart = Box("headStart", menu, 6, 7, 0, 1, 1);
		headStart.AddComponent<singleUses>().lady = lady.transform;

		// The revival offer, shown by AnimateTiledTexture on death.
		GameObject revival = Obj("Revival", menu);
		GameObject offer = Box("resurrection", revival.transform, 0, 3, 0, 3, 2);
		resurectionMenu rez = offer.AddComponent<resurectionMenu>();
		rez.notEnoughStyle = new GUIStyle();
		rez.gu = Text("Dots", revival.transform, 0, 0);
		rez.guiTimerPlace = Obj("dotsPlace", revival.transform, 0, 2.5f, 0).transform;
		rez.guiRez = Text("KeysHeld", revival.transform, 0, 0);
		rez.RezPlace = Obj("keysPlace", revival.transform, -1, 3.5f, 0).transform;
		rez.needGUI = Text("KeysNeeded", revival.transform, 0, 0);
		rez.needPos = Obj("needPlace", revival.transform, 1, 3.5f, 0).transform;
		revival.SetActive(false);
		sprite.resurrectionPanel = revival;
	}

	/// <summary>
	/// A collected pickup's copy that flies to the bar (or to the runner under a magnet).
	/// </summary>
	static GameObject Fake(string name, Material coin, Material boostCoin)
	{
		collectibleGoTowardBar toward = Prefab(Quad(name, null)).AddComponent<collectibleGoTowardBar>();
		toward.normalCollectibleTexture = coin;
		toward.boostCoinTexture = boostCoin;
		return toward.gameObject;
	}

	static Transform Effect(string name, Transform parent)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<Renderer>().sharedMaterial = Mat(name);
		g.AddComponent<ParticleSystem>();
		g.AddComponent<BarParticle>();
		g.GetComponent<Renderer>().enabled = false;
		return g.transform;
	}
}
