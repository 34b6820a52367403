/*
 * Builds the four screens that BuildGame registers: start menu, death screen, shop and credits.
 * Each builder makes a root object whose children are buttons and texts wired to the game's
 * scripts, then returns the root for Register to move under the prefab holder. Panels that those
 * scripts open, and the shop tabs, are made separately with Prefab, outside the root, and passed
 * in as references. Most buttons come from Box, so they have a renderer and a collider that mouse
 * clicks can hit.
 */
using UnityEngine;

/// <summary>
/// The screens CameraState loads: start menu, death screen, shop and credits.
/// </summary>
public static partial class Scenes
{
	static GameObject StartMenu()
	{
		GameObject root = Obj("StartMenu", null);
		// Made outside the menu root, so they are not part of the start menu until a keys script
		// uses them.
		Transform howTo = Prefab(Box("HowToPlay", null, 0, 0, 0, 4, 3)).transform;
		Transform trophies = Prefab(Box("Trophies", null, 0, 0, 0, 4, 3)).transform;
		GameObject records = Prefab(Obj("Records", null));
		record rec = records.AddComponent<record>();
		rec.txtrecords = new GUIText[4];
		for (int i = 0; i < 4; i++)
			rec.txtrecords[i] = Text("record" + (i + 1), records.transform, 0.4f, 0.7f - i * 0.08f);
		rec.urRecord = Text("yourRecord", records.transform, 0.4f, 0.3f);
		GameObject noSound = Quad("noSound", root.transform, 5, 0, 0);
		// Six buttons 2 apart from x -5, so play sits at -5 and sound at 5, the same x as noSound.
		string[] buttons = { "play", "shop", "score", "tuturial", "achivement", "sound" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Every button gets the same four references. Only its name tells them apart.
			keys key = Box(buttons[i], root.transform, -5 + 2 * i, 0, 0, 1.5f, 1).AddComponent<keys>();
			key.tuturial = howTo;
			key.score = records.transform;
			key.noSound = noSound.transform;
			key.achivement = trophies;
		}

		GameObject popMenu = Obj("PopMenu", root.transform, 3.6f, 5, 0);
		popMenu.AddComponent<AudioSource>();
		firstmenu pop = Box("popup", root.transform, 7, 6, 0, 1, 1).AddComponent<firstmenu>();
		pop.popMenu = popMenu.transform;
		pop.clip = new AudioClip();
		// The three panels share one place at (8, 2) and overlap.
		Transform help = Box("HelpPanel", root.transform, 8, 2, 0, 3, 3).transform;
		Transform achieve = Box("AchievePanel", root.transform, 8, 2, 0, 3, 3).transform;
		Transform setting = Box("SettingPanel", root.transform, 8, 2, 0, 3, 3).transform;
		popTuturial popHelp = Box("popTuturial", popMenu.transform, 0, 0, 0, 1, 1).AddComponent<popTuturial>();
		popHelp.panel = help;
		PopAchive popAchieve = Box("popAchive", popMenu.transform, 0, -1.2f, 0, 1, 1).AddComponent<PopAchive>();
		popAchieve.panel = achieve;
		PopSetting popSetting = Box("popSetting", popMenu.transform, 0, -2.4f, 0, 1, 1).AddComponent<PopSetting>();
		popSetting.panel = setting;
		popHelp.inX = popAchieve.inX = popSetting.inX = 2;
		// The panels start at x 8, equal to outX, and all three pop scripts share inX 2.
		popHelp.outX = popAchieve.outX = popSetting.outX = 8;
		GameObject sound = Box("Sound", setting, 0, 1, 0, 1, 1);
		sound.AddComponent<Setting>()._sound = sound.transform;
		// Sound, credit and facebook are stacked 1 apart under the settings panel, and each
		// Setting holds Sound's transform.
		Box("credit", setting, 0, 0, 0, 1, 1).AddComponent<Setting>()._sound = sound.transform;
		Box("facebook", setting, 0, -1, 0, 1, 1).AddComponent<Setting>()._sound = sound.transform;

		Obj("NameBox", root.transform).AddComponent<getName>().myfont = new Font();
		// Same height as the game's ring centre (12.95) and tagged "grim" like the chaser.
		GameObject grimModel = Obj("GrimModel", root.transform, 0, 12.95f, 0);
		grimModel.tag = "grim";
		grimModel.AddComponent<Renderer>().sharedMaterial = Mat("grimModel");
		return root;
	}

	static GameObject DeathScreen()
	{
		GameObject root = Obj("DeathScreen", null);
		death_touch death = root.AddComponent<death_touch>();
		death.time = Text("Distance", root.transform, 0, 0);
		death.gu = Text("Best", root.transform, 0, 0);
		death.final = Text("Coins", root.transform, 0, 0);
		GameObject best = Obj("NewBest", root.transform);
		best.AddComponent<Animation>();
		best.AddComponent<Renderer>().sharedMaterial = Mat("newBest");
		death.highScorePlan = best.transform;
		death.Gear = Obj("gearPlace", root.transform, 2, 5, 3.6f).transform;
		death.clock = Obj("clockPlace", root.transform, -2, 5, 0).transform;
		death.placeForBest = Obj("bestPlace", root.transform, -2, 4, 0).transform;
		death.deathMusic = Clips(5);
		death.music = root.AddComponent<AudioSource>();
		// Plain named boxes 3 apart along x, with no script added to them.
		Box("exit", root.transform, -3, 1, 0, 2, 1);
		Box("restart", root.transform, 0, 1, 0, 2, 1);
		Box("shop", root.transform, 3, 1, 0, 2, 1);
		return root;
	}

	static GameObject Shop()
	{
		GameObject root = Obj("ShopScreen", null);
		root.AddComponent<AudioSource>();
		// Item counts per tab: Ups 4, Store 7, SingleUses 2, BackGrounds 3, Sound 2.
		Transform ups = Tab("Ups", 4), store = Tab("Store", 7), singles = Tab("SingleUses", 2);
		Transform backs = Tab("BackGrounds", 3), sounds = Tab("Sound", 2);
		string[] buttons = { "Ups", "Store", "SingleUses", "BackGrounds", "Sound", "next", "previous", "back" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Eight buttons 2 apart from x -7, at y 7. Each shopMain gets all five tabs.
			shopMain main = Box(buttons[i], root.transform, -7 + 2 * i, 7, 0, 1.5f, 1).AddComponent<shopMain>();
			main.Ups = ups;
			main.Store = store;
			main.SingleUses = singles;
			main.BackGrounds = backs;
			main.Sound = sounds;
		}
		just_collide focus = Obj("Focus", root.transform).AddComponent<just_collide>();
		// Array lengths follow the tab item counts: 4 for Ups, 2 for SingleUses and 3 for
		// BackGrounds. Store and Sound get no arrays here.
		focus.UPMateral = Mats("upOn", 4);
		focus.UPMateralMain = Mats("upOff", 4);
		focus.SingleMat = Mats("singleOn", 2);
		focus.singleMain = Mats("singleOff", 2);
		focus.backMat = Mats("backOn", 3);
		focus.backMain = Mats("backOff", 3);

		GameObject buyButton = Box("buy", root.transform, 4, -1, 0, 2, 1);
		PowerUps buy = buyButton.AddComponent<PowerUps>();
		// Each cost table has seven entries ending in 0.
		buy.BoostCosts = new int[] { 500, 1000, 2000, 4000, 8000, 16000, 0 };
		buy.MagCost = new int[] { 500, 1000, 2000, 4000, 8000, 16000, 0 };
		buy.wheelchairCost = new int[] { 800, 1600, 3200, 6400, 12800, 25600, 0 };
		buy.megaPointCost = new int[] { 5, 10, 20, 40, 80, 160, 0 };
		// Seven entries each, the same count as the Store tab's items.
		buy.monyStoreP = new int[] { 1, 3, 7, 20, 1, 2, 3 };
		buy.storeGearsP = new int[] { 2000, 10000, 30000, 100000, 20, 50, 100 };
		buy.shapes = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		buy.costTxt = Text("ShopText", root.transform, 0, 0);
		buy.ShopTxt = Text("ShopTitle", root.transform, 0, 0);
		buy.buyTxt = Text("Price", root.transform, 0, 0);
		buy.clip = new AudioClip();
		buy.freezeCost = 300;
		buy.headStartCost = 500;
		buy.notEnoughStyle = new GUIStyle();
		buy.shopNAme = Obj("titlePlace", root.transform, -4, 4, 0).transform;
		buy.shopTxt = Obj("textPlace", root.transform, -4, 2, 0).transform;
		buy.buyPlace = Obj("pricePlace", root.transform, 4, -1, 0).transform;
		GameObject cube = Quad("CostShape", root.transform, 5, -1, 0);
		buy.CubeForCostShape = cube.transform;
		// Three entries, like the BackGrounds tab's three items.
		buy.BackCost = new int[] { 0, 1000, 2000 };
		return root;
	}

	/// <summary>
	/// A shop tab: its items in a row along z, shopMain.itemSpacing (4) apart, the first in focus.
	/// </summary>
	static Transform Tab(string name, int items)
	{
		GameObject tab = Prefab(Obj(name, null, 0, 2, 0));
		for (int i = 0; i < items; i++)
			Box(name + "Item" + (i + 1), tab.transform, 0, 0, 4 * i, 2, 2);
		return tab.transform;
	}

	static GameObject Credits()
	{
		GameObject root = Obj("CreditScreen", null);
		GameObject text = Obj("creditText", root.transform);
		text.AddComponent<GUIText>();
		// The 16 by 9 box and back2 both carry credit and share the creditText transform.
		credit scroll = Box("credits", root.transform, 0, 3, 0, 16, 9).AddComponent<credit>();
		scroll.creditTXT = text.transform;
		Box("back2", root.transform, 7, 0, -1, 1, 1).AddComponent<credit>().creditTXT = text.transform;
		return root;
	}
}
