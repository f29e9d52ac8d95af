/*
 * Builds one river scene in code, with the river number taken from the scene name setting the gate
 * count, the time limit and the current. It adds the HUD with its toolkits and sounds, and the
 * gate, stunt and time setup objects that StartScript receives. Around the GameMaster it places
 * the player prefabs and spawn points, the water with its current markers, the banks, rocks,
 * finish trigger and coins. It ends with the camera nodes and their clips, the main and map
 * cameras, the rapids spray and the shared day and night cycle.
 */
using System;
using UnityEngine;

// A river scene as the editor would hold it (River01 … River04 and RiverPractice share the layout;
// the river runs along +z from the start at 0 to the finish line at 160).
public static class RiverScene
{
	public static void Build(string scene)
	{
		// RiverPractice counts as river 1. Other names take the number after the first five
		// characters, so River03 gives 3.
		int river = scene == "RiverPractice" ? 1 : int.Parse(scene.Substring(5));
		Scenes.Pads();

		// the HUD and its toolkits
		GameObject hudObj = Scenes.Obj("HUD");
		// The HUD gets its own AudioSource, the same four toolkits as the menu, and one clip per
		// stunt and event.
		hudObj.AddComponent<AudioSource>();
		GUI_HUD hud = hudObj.AddComponent<GUI_HUD>();
		hud.buttonUI = Scenes.Toolkit("buttonUI");
		hud.riverUI = Scenes.Toolkit("riverUI");
		hud.textToolkit = Scenes.Toolkit("textToolkit");
		hud.HelpUI = Scenes.Toolkit("helpUI");
		hud.buttonSound = Scenes.Clip("Click", 0.1f);
		hud.AcheivementCompletedAudio = Scenes.Clip("Acheivement", 2);
		hud.HMaryAudio = Scenes.Clip("HailMary", 1);
		hud.HMaryRAudio = Scenes.Clip("HailMaryReversed", 1);
		hud.ERollAudio = Scenes.Clip("EskimoRoll", 1);
		hud.BStallAudio = Scenes.Clip("BowStall", 1);
		hud.SStallAudio = Scenes.Clip("SternStall", 1);
		hud.LoopAudio = Scenes.Clip("Loop", 1);

		// the course: gates, a stunt zone and a time limit, built by StartScript.SETUP
		GameObject gates = Scenes.Obj("GateSetup");
		GateMaster gateMaster = gates.AddComponent<GateMaster>();
		gateMaster.gateGameObject = Scenes.gate;
		// River 1 gets two gates and the others three. Gates alternate x between -3 and 3 at z 40,
		// 80 and 120, so River02's gates are at (-3, 0, 40), (3, 0, 80) and (-3, 0, 120).
		int gateCount = river == 1 ? 2 : 3;
		gateMaster.gateArray = new Transform[gateCount];
		for (int i = 0; i < gateCount; i++)
			gateMaster.gateArray[i] = Scenes.Obj("GatePos" + (i + 1), gates.transform, (i % 2 == 0 ? -3 : 3), 0, 40 * (i + 1)).transform;
		GameObject stunts = Scenes.Obj("StuntSetup");
		StuntMaster stuntMaster = stunts.AddComponent<StuntMaster>();
		stuntMaster.stuntGameObject = Scenes.stuntZone;
		// A single stunt position at z 60, between the first two gates.
		stuntMaster.stuntArray = new Transform[] { Scenes.Obj("StuntPos1", stunts.transform, 0, 0, 60).transform };
		GameObject limit = Scenes.Obj("TimeSetup");
		// The limit falls by 10 per river: River01 and RiverPractice get 80, River04 gets 50.
		limit.AddComponent<TimeMaster>().timeToCompleteIn = 90 - 10 * river;

		GameObject master = Scenes.Obj("GameMaster");
		master.AddComponent<AudioSource>();
		StartScript start = master.AddComponent<StartScript>();
		// GameMaster gets all four kayaker prefabs, whatever the number of players.
		start.pauseForStart = 1;
		start.Water = Scenes.water;
		start.Player01_Prefab = Scenes.kayakers[0];
		start.Player02_Prefab = Scenes.kayakers[1];
		start.Player03_Prefab = Scenes.kayakers[2];
		start.Player04_Prefab = Scenes.kayakers[3];
		// Players 1 and 2 start side by side on the start line; players 3 and 4 start four units
		// behind and further out.
		start.Player01_POS = Scenes.Obj("Player01_POS", null, -2, 0, 0).transform;
		start.Player02_POS = Scenes.Obj("Player02_POS", null, 2, 0, 0).transform;
		start.Player03_POS = Scenes.Obj("Player03_POS", null, -4, 0, -4).transform;
		start.Player04_POS = Scenes.Obj("Player04_POS", null, 4, 0, -4).transform;
		start.camSetup01 = Scenes.camSetup;
		start.kayakArray = Scenes.kayaks;
		start.lockedKayaks = Scenes.lockedKayaks;
		start.HelmetArray = Scenes.helmets;
		start.LockedHelmets = Scenes.lockedHelmets;
		start.HairArray = Scenes.hairs;
		start.LockedHairs = Scenes.lockedHairs;
		// Listed in the order the setup objects are built above: gates, stunts, time.
		start.setup01 = new Transform[] { gates.transform, stunts.transform, limit.transform };
		start.Rain = Scenes.rain;
		start.CoinAudio = Scenes.Clip("Coin", 0.3f);
		start.runningTheRiver = Scenes.Clip("RiverMusic", 120);
		start.riverCompleted = Scenes.Clip("RiverCompleted", 10);
		start.charMat01 = Scenes.charMat01;
		start.charMat02 = Scenes.charMat02;
		start.charMat03 = Scenes.charMat03;
		start.charMat04 = Scenes.charMat04;

		// the water (its plane reaches well under the banks), its current, the banks and the rocks
		GameObject water = Scenes.Obj("Water", null, 0, -0.5f, 80);
		Scenes.Model(water, Scenes.water);
		// The plane sits at y -0.5 around z 80. Its 200 by 300 box spans x -100 to 100 and z -70
		// to 230, far past the banks at x ±15.
		water.AddComponent<BoxCollider>().size = new Vector3(200, 1, 300);
		water.AddComponent<FluidVolume>();
		// Five current markers at z 0, 40, 80, 120 and 160, each pushing along +z. The force grows
		// by 0.25 per river: River01 gets 0.75 and River04 gets 1.5.
		for (int i = 0; i < 5; i++)
		{
			GameObject marker = Scenes.Obj("CurrentMarker" + (i + 1), null, 0, 0, 40 * i);
			marker.tag = "currentMarker";
			CurrentMarker current = marker.AddComponent<CurrentMarker>();
			current.currentModyfier = Vector3.forward;
			current.currentsForce = 0.5f + 0.25f * river;
		}
		// The banks at x -15 and 15 run 180 long around z 80, from z -10 to 170, past the finish
		// at 160.
		Scenes.Obj("LBoundary", null, -15, 0, 80).AddComponent<BoxCollider>().size = new Vector3(1, 4, 180);
		Scenes.Obj("RBoundary", null, 15, 0, 80).AddComponent<BoxCollider>().size = new Vector3(1, 4, 180);
		Scenes.Obj("prefab_stone_gr1", null, -8, 0, 50).AddComponent<BoxCollider>().size = new Vector3(3, 2, 3);
		Scenes.Obj("prefab_stone_gr7", null, 7, 0, 100).AddComponent<BoxCollider>().size = new Vector3(3, 2, 3);

		// the finish line and the coins
		GameObject finish = Scenes.Obj("FinishLine", null, 0, 0, 160);
		BoxCollider finishBox = finish.AddComponent<BoxCollider>();
		finishBox.isTrigger = true;
		// The finish trigger is 30 wide, bank to bank, and 1 deep.
		finishBox.size = new Vector3(30, 5, 1);
		finish.AddComponent<FinishLine>();
		// Two gold coins before the middle of the river and a moon coin after it.
		Coin("GoldCoin1", true, -2, 30);
		Coin("GoldCoin2", true, 2, 70);
		Coin("MoonCoin1", false, 0, 100);

		// the camera's start and finish poses, each with its animation clip
		GameObject startNode = Scenes.Obj("StartNode", null, 0, 8, -15);
		startNode.tag = "StartNode";
		// Each camera node carries a 3-second clip; the start node is behind the start and the
		// finish node lies 10 past the finish line.
		startNode.AddComponent<Animation>().clip = Scenes.Anim("StartFlyIn", 3);
		GameObject finishNode = Scenes.Obj("FinishNode", null, 0, 8, 170);
		finishNode.tag = "FinishNode";
		finishNode.AddComponent<Animation>().clip = Scenes.Anim("FinishFlyBy", 3);

		// The main camera starts where StartNode is, and StartScript reaches it through RealCam.
		Camera cam = Scenes.Cam("MainCamera", 0, 8, -15, "MainCamera");
		cam.gameObject.AddComponent<AudioListener>();
		cam.gameObject.AddComponent<CameraScript>();
		cam.gameObject.AddComponent<LayerCullingDistances>();
		start.RealCam = cam;
		Camera map = Scenes.Cam("MapCamera", 0, 60, 80, null);
		// A 90-degree turn about x points the map camera straight down from height 60 over the
		// middle of the course.
		map.transform.rotation = Quaternion.Euler(90, 0, 0);
		map.gameObject.AddComponent<MapCamScript>();

		// spray on the rapids: a texture strip and particles that a lone player's far effects switch off
		GameObject spray = Scenes.Obj("RapidsSpray", null, 0, 0.5f, 50);
		spray.tag = "MultiHiders";
		Scenes.Model(spray, Scenes.Mat("Spray", Scenes.Blank(1, 1, 1)));
		AnimatedTextureUV strip = spray.AddComponent<AnimatedTextureUV>();
		strip.isContinuous = true;
		strip.uvAnimationTileX = 8;
		spray.AddComponent<ParticleSystem>();

		GameObject gateAudio = Scenes.Obj("AudioGateMaster");
		// Tagged AudioGateMaster, with an AudioSource for gate sounds.
		gateAudio.tag = "AudioGateMaster";
		gateAudio.AddComponent<AudioSource>();

		MenuScene.DayNight();
	}

	/// <summary>
	/// Each coin gets its own material named after it, with different Blank colours for gold and
	/// moon, a trigger box, and a Coin component whose goldCoin flag holds the kind.
	/// </summary>
	static void Coin(string name, bool gold, float x, float z)
	{
		GameObject go = Scenes.Obj(name, null, x, 0.5f, z);
		Scenes.Model(go, Scenes.Mat(name, gold ? Scenes.Blank(1, 0.8f, 0) : Scenes.Blank(0.8f, 0.8f, 1)));
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		go.AddComponent<Coin>().goldCoin = gold;
	}
}
