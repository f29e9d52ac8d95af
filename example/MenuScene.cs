/*
 * Builds the menu scene in code when MenuScene loads. It creates the pads and the loader, then a
 * GUI object carrying the menu, the kayak and character builders and the hints. It then adds the
 * customisation preview, the river setup entries, the menu camera with its tagged nodes, and the
 * day and night cycle. Every asset comes from the static fields of Scenes, which Host fills
 * through MakePrefabs before any scene can load. DayNight is also called by RiverScene, so both
 * kinds of scene get the same cycle.
 */
using System;
using UnityEngine;

// "MenuScene" as the editor would hold it.
public static class MenuScene
{
	public static void Build()
	{
		Scenes.Pads();
		Loader();

		GameObject guiObj = Scenes.Obj("GUI");
		guiObj.AddComponent<AudioSource>();
		// All four menu components sit on the one GUI object, next to its AudioSource.
		GUI_Menu gui = guiObj.AddComponent<GUI_Menu>();
		KayakBuilder kayakBuilder = guiObj.AddComponent<KayakBuilder>();
		CharacterBuilder characterBuilder = guiObj.AddComponent<CharacterBuilder>();
		RandomHint hint = guiObj.AddComponent<RandomHint>();
		// Four hints that the RandomHint component on the GUI object holds.
		hint.hints = new string[] {
			"Paddle on both sides to keep a straight line.",
			"Pass each gate from the green side to score it.",
			"Gold coins fill your meter; moon coins open the night.",
			"Upside down? Hold U and push the left stick to roll back up." };
		gui.Water = Scenes.water;
		gui.buttonSound = Scenes.Clip("Click", 0.1f);
		gui.MenuAudio = Scenes.Clip("MenuMusic", 60);
		gui.UnlockItemAudio = Scenes.Clip("Unlocked", 1);
		gui.buttonUI = Scenes.Toolkit("buttonUI");
		gui.riverUI = Scenes.Toolkit("riverUI");
		gui.textToolkit = Scenes.Toolkit("textToolkit");
		gui.helpUI = Scenes.Toolkit("helpUI");
		// The background plane at (0, -1, 20) uses the water material, and gui.BG keeps its
		// transform.
		GameObject bg = Scenes.Obj("Background", null, 0, -1, 20);
		Scenes.Model(bg, Scenes.water);
		gui.BG = bg.transform;

		// the kayak and the paddler shown while customising
		Transform kayakNode = Scenes.Obj("KayakNode", null, 0, 0, 5).transform;
		// The kayak preview sits at (0, 0, 5), and the kayak builder gets the full and the locked
		// kayak lists.
		kayakBuilder.kayakNode = kayakNode;
		kayakBuilder.kayakArray = Scenes.kayaks;
		kayakBuilder.lockedKayaks = Scenes.lockedKayaks;
		// MenuPaddler is a child of KayakNode, so moving the preview kayak carries the paddler.
		// The hat and hair nodes hang under the paddler in turn.
		GameObject paddler = Scenes.Obj("MenuPaddler", kayakNode, 0, 0.6f, 5);
		// The paddler's material is made here and handed to the character builder, so the builder
		// changes the same material the model shows.
		characterBuilder.charMat = Scenes.Mat("MenuCharMat", Scenes.Blank(1, 1, 1));
		Scenes.Model(paddler, characterBuilder.charMat);
		characterBuilder.hatNode = Scenes.Obj("HatNode", paddler.transform, 0, 1.4f, 5).transform;
		characterBuilder.hairNode = Scenes.Obj("HairNode", paddler.transform, 0, 1.35f, 5).transform;
		characterBuilder.HelmetArray = Scenes.helmets;
		characterBuilder.LockedHelmets = Scenes.lockedHelmets;
		characterBuilder.HairArray = Scenes.hairs;
		characterBuilder.LockedHairs = Scenes.lockedHairs;
		characterBuilder.skinTones = new Texture2D[] { Scenes.Blank(1, 0.85f, 0.7f), Scenes.Blank(0.8f, 0.6f, 0.45f), Scenes.Blank(0.45f, 0.3f, 0.2f) };
		characterBuilder.faces = new Texture2D[] { Scenes.Layer(0, 0, 0, 6, 7), Scenes.Layer(0.2f, 0.1f, 0, 6, 7) };
		characterBuilder.glasses = new Texture2D[] { Scenes.Layer(0, 0, 0, 0, 0), Scenes.Layer(0.1f, 0.1f, 0.1f, 7, 8) };
		characterBuilder.features = new Texture2D[] { Scenes.Layer(0, 0, 0, 0, 0), Scenes.Layer(0.6f, 0.3f, 0.2f, 5, 6) };
		characterBuilder.lifeJackets = new Texture2D[] { Scenes.Layer(1, 0.4f, 0, 3, 5), Scenes.Layer(1, 1, 0, 3, 5) };
		characterBuilder.shirts = new Texture2D[] { Scenes.Layer(0.2f, 0.4f, 1, 2, 3), Scenes.Layer(1, 1, 1, 2, 3) };
		characterBuilder.shorts = new Texture2D[] { Scenes.Layer(0.1f, 0.1f, 0.3f, 0, 2), Scenes.Layer(0.3f, 0.5f, 0.1f, 0, 2) };

		// Open rivers go in riverSetups and River04 in riverSetupsLocked. The first string is the
		// scene the item loads. For example, River02 gets speed 3 and stairs but no waterfall or
		// slope fall.
		gui.riverSetups = new Transform[] {
			River("River01", "Bear Creek", "A gentle start: wide water and easy gates.", 1, false, false, false, 1, gui, kayakBuilder),
			River("River02", "Cedar Rapids", "Faster water between the rocks, with a stair of ledges.", 3, false, false, true, 2, gui, kayakBuilder),
			River("River03", "Thunder Gorge", "A steep gorge with a slope fall and a waterfall.", 5, true, true, false, 3, gui, kayakBuilder) };
		gui.riverSetupsLocked = new Transform[] {
			River("River04", "Glacier Run", "Ice cold water from the river pack.", 4, true, false, true, 4, gui, kayakBuilder) };

		// the menu camera and the nodes it moves between (main menu, customising, river select)
		Camera cam = Scenes.Cam("MenuCamera", 0, 2, -6, "MainCamera");
		// The menu camera's start position (0, 2, -6) is the same as MenuStartNode's, so it starts
		// at its main-menu pose.
		cam.gameObject.AddComponent<AudioListener>();
		CameraScript camScript = cam.gameObject.AddComponent<CameraScript>();
		camScript.isMenuCamera = true;
		GameObject startNode = Scenes.Obj("MenuStartNode", null, 0, 2, -6);
		startNode.tag = "StartNode";
		GameObject riverNode = Scenes.Obj("MenuRiverNode", null, 0, 6, -2);
		// The start and river nodes use the StartNode and FinishNode tags, the same tags
		// RiverScene gives its camera nodes.
		riverNode.tag = "FinishNode";
		// The customise pose goes straight into CameraScript.PlayerNode instead of a tag.
		camScript.PlayerNode = Scenes.Obj("MenuCustomizeNode", null, 1.5f, 1.5f, 1).transform;

		DayNight();
	}

	/// <summary>
	/// Builds one RiverSetup_ object per scene name and fills its RiverSetupItem. waterfall,
	/// slopeFall and stairs copy straight into the item's flags.
	/// </summary>
	static Transform River(string scene, string name, string description, int speed, bool waterfall, bool slopeFall, bool stairs, int reward, GUI_Menu gui, KayakBuilder kayakBuilder)
	{
		GameObject go = Scenes.Obj("RiverSetup_" + scene);
		RiverSetupItem river = go.AddComponent<RiverSetupItem>();
		river.RiverName = name;
		river.RiverDescription = description;
		river.RiverSpeed = speed;
		river.Waterfall = waterfall;
		river.SlopeFall = slopeFall;
		river.Stairs = stairs;
		river.sceneToLoadName = scene;
		// Only the first goal's text names the river; the other four read the same on every river.
		river.acheive01Description = "Cross the finish line of " + name + ".";
		river.acheive02Description = "Paddle through every gate.";
		river.acheive03Description = "Land every stunt on the river.";
		river.acheive04Description = "Beat your best time.";
		river.acheive05Description = "Every gate and every stunt in one run.";
		// finishing every goal unlocks a kayak on the first river, a helmet on the others; goal 2 unlocks a hair
		river.UnlockKayak = reward == 1;
		river.UnlockHat = reward != 1;
		// Every river unlocks item 0 and sub-item 0, and every river ties the hair unlock to goal
		// 2.
		river.ItemNumToUnlock = 0;
		river.UnlockHair = true;
		river.subItemNumUnlock = 0;
		river.unlockForAchNum = 2;
		// Each item keeps the menu and the kayak builder that it was built with.
		river.gui = gui;
		river.kayakBuilder = kayakBuilder;
		return go.transform;
	}

	// loadingScript with its store bridge and the trial's length; it keeps itself across loads
	public static void Loader()
	{
		// The loader object gets its own AudioSource and copies Scenes.mobile, which Host sets
		// before any scene loads.
		GameObject go = Scenes.Obj("Loader");
		go.AddComponent<AudioSource>();
		loadingScript loader = go.AddComponent<loadingScript>();
		loader.isMobile = Scenes.mobile;
		loader.trialLength = 900;
	}

	/// <summary>
	/// The sun and moon are children of DayNightCycle at height 50. The sun's light is warmer and
	/// the moon's bluer, and each sky is a material made from a plain texture.
	/// </summary>
	public static void DayNight()
	{
		GameObject go = Scenes.Obj("DayNightCycle");
		DayNightCycle cycle = go.AddComponent<DayNightCycle>();
		cycle.sun = Scenes.Obj("Sun", go.transform, 0, 50, 0);
		cycle.sun.AddComponent<Light>().color = new Color(1, 0.95f, 0.8f, 1);
		cycle.moon = Scenes.Obj("Moon", go.transform, 0, 50, 0);
		cycle.moon.AddComponent<Light>().color = new Color(0.4f, 0.4f, 0.7f, 1);
		cycle.daySky = Scenes.Mat("DaySky", Scenes.Blank(0.5f, 0.7f, 1));
		cycle.nightSky = Scenes.Mat("NightSky", Scenes.Blank(0.02f, 0.02f, 0.1f));
	}
}
