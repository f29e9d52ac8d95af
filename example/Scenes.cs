using System;
using UnityEngine;

// What the editor's project would hold beside the scenes: the prefabs (assets) and a few helpers
// the scene builders share. Textures are small blank placeholders of one colour.
public static class Scenes
{
	public static bool mobile;
	// one river scene per RiverSetupItem.sceneToLoadName (the last one belongs to the locked pack), and the practice river
	public static readonly string[] riverScenes = { "River01", "River02", "River03", "River04", "RiverPractice" };

	public static GameObject[] kayaks, lockedKayaks, helmets, lockedHelmets, hairs, lockedHairs;
	public static GameObject[] kayakers;
	public static GameObject camSetup, gate, stuntZone, gateDone, gateWrong, splash, rain;
	public static Material charMat01, charMat02, charMat03, charMat04, water;

	public static GameObject Obj(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Obj(string name)
	{
		return new GameObject(name);
	}

	public static Texture2D Blank(float r, float g, float b)
	{
		Texture2D t = new Texture2D(8, 8);
		Color[] pixels = new Color[64];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color(r, g, b, 1);
		t.SetPixels(pixels);
		t.Apply();
		return t;
	}

	// a layer painted over the character map: only a band of it is opaque
	public static Texture2D Layer(float r, float g, float b, int fromRow, int toRow)
	{
		Texture2D t = new Texture2D(8, 8);
		Color[] pixels = new Color[64];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color(r, g, b, (i / 8 >= fromRow && i / 8 < toRow) ? 1 : 0);
		t.SetPixels(pixels);
		t.Apply();
		return t;
	}

	public static Material Mat(string name, Texture2D texture)
	{
		Material m = new Material(Shader.Find("Diffuse"));
		m.name = name;
		m.mainTexture = texture;
		return m;
	}

	public static MeshRenderer Model(GameObject go, Material m)
	{
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.material = m;
		return r;
	}

	public static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 22050), 1, 22050, false, false);
	}

	public static AnimationClip Anim(string name, float seconds)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		// the stand-in lets the host give a clip its length (the editor would take it from the clip's curves)
		clip.length = seconds;
		return clip;
	}

	public static GameObject Prefab(GameObject go)
	{
		EngineHost.MakePrefab(go);
		return go;
	}

	public static void MakePrefabs()
	{
		water = Mat("Water", Blank(0.1f, 0.3f, 0.6f));
		charMat01 = Mat("CharMat01", Blank(1, 1, 1));
		charMat02 = Mat("CharMat02", Blank(1, 1, 1));
		charMat03 = Mat("CharMat03", Blank(1, 1, 1));
		charMat04 = Mat("CharMat04", Blank(1, 1, 1));
		// each player's helmet and hair have a material of their own
		Material[] helmetMats = { Mat("HelmetMatP01", Blank(1, 1, 1)), Mat("HelmetMatP02", Blank(1, 1, 1)), Mat("HelmetMatP03", Blank(1, 1, 1)), Mat("HelmetMatP04", Blank(1, 1, 1)) };
		Material[] hairMats = { Mat("HairMatP01", Blank(1, 1, 1)), Mat("HairMatP02", Blank(1, 1, 1)), Mat("HairMatP03", Blank(1, 1, 1)), Mat("HairMatP04", Blank(1, 1, 1)) };

		kayaks = new GameObject[] {
			Kayak("Kayak_RiverRunner", "River Runner", 2.5f, 30, 0.6f, 0.5f),
			Kayak("Kayak_Creeker", "Creeker", 2.3f, 36, 0.8f, 0.6f),
			Kayak("Kayak_Playboat", "Playboat", 2, 40, 0.4f, 0.4f) };
		lockedKayaks = new GameObject[] { Kayak("Kayak_Racer", "Racer", 2.4f, 28, 0.9f, 0.3f) };
		helmets = new GameObject[] { Hat("Helmet_Classic", 3, helmetMats), Hat("Helmet_Full", 2, helmetMats) };
		lockedHelmets = new GameObject[] { Hat("Helmet_Viking", 2, helmetMats) };
		hairs = new GameObject[] { Hat("Hair_Short", 3, hairMats), Hat("Hair_Long", 3, hairMats) };
		lockedHairs = new GameObject[] { Hat("Hair_Mohawk", 2, hairMats) };

		gateDone = Prefab(Obj("GateCompleteEffect"));
		gateDone.AddComponent<ParticleSystem>();
		gateWrong = Prefab(Obj("GateWrongEffect"));
		gateWrong.AddComponent<ParticleSystem>();
		splash = Prefab(Obj("PaddleSplash"));
		splash.AddComponent<ParticleSystem>();
		rain = Prefab(Obj("Rain"));
		rain.AddComponent<ParticleSystem>();
		gate = Gate();
		stuntZone = StuntZonePrefab();
		kayakers = new GameObject[] { Kayaker(charMat01), Kayaker(charMat02), Kayaker(charMat03), Kayaker(charMat04) };
		// the camera's place behind the kayaker: GameSetup puts a copy on player 1, this position as the offset
		camSetup = Prefab(Obj("CamSetup01", null, 0, 3, -7));
		camSetup.transform.rotation = Quaternion.Euler(15, 0, 0);
	}

	static GameObject Kayak(string name, string kayakName, float speed, float strength, float tracking, float drag)
	{
		GameObject go = Obj(name);
		Model(go, Mat(name, Blank(0.9f, 0.2f, 0.1f)));
		KayakScript k = go.AddComponent<KayakScript>();
		k.kayakName = kayakName;
		k.MaxSpeed = speed;
		k.Strength = strength;
		k.TStrength = strength * 0.5f;
		// a stroke pushes the kayak down about as much as its weight does in a fiftieth of a second
		k.liftForce = 0.2f;
		k.upRiverTracking = tracking;
		k.dragOffset = 0.2f;
		k.angDragOffset = 0.5f;
		k.ContinuousDrag = drag;
		k.kayakColliderPOS = new Vector3(0, 0.2f, 0);
		k.kayakColliderSize = new Vector3(0.8f, 0.5f, 3);
		k.colorTextures = new Texture2D[] { Blank(0.9f, 0.2f, 0.1f), Blank(0.1f, 0.7f, 0.2f), Blank(1, 0.9f, 0.1f) };
		k.designTextures = new Texture2D[] { Blank(1, 1, 1), Blank(0, 0, 0) };
		k.decalTextures = new Texture2D[] { Blank(1, 1, 1), Blank(0.5f, 0.5f, 0.5f) };
		return Prefab(go);
	}

	// a helmet or a hair: HatTypeScript on the root, the model as its first child
	static GameObject Hat(string name, int colours, Material[] mats)
	{
		GameObject go = Obj(name);
		GameObject model = Obj(name + "_Model", go.transform, 0, 0, 0);
		Model(model, Mat(name, Blank(0.5f, 0.5f, 0.5f)));
		HatTypeScript hat = go.AddComponent<HatTypeScript>();
		hat.MaterialArray = new Texture2D[colours];
		for (int i = 0; i < colours; i++) hat.MaterialArray[i] = Blank(0.2f * i, 0.3f, 1 - 0.2f * i);
		hat.MainMatP01 = mats[0];
		hat.MainMatP02 = mats[1];
		hat.MainMatP03 = mats[2];
		hat.MainMatP04 = mats[3];
		hat.hatObj = model.transform;
		return Prefab(go);
	}

	// a gate: the counter on the root (tag "Gates"), the in node and the out node as triggers
	static GameObject Gate()
	{
		GameObject go = Obj("Gate");
		go.tag = "Gates";
		PlayerGateCounter counter = go.AddComponent<PlayerGateCounter>();
		counter.CheckGoingOut = true;
		counter.GateCompleteEffect = gateDone;
		counter.GateWrongEffect = gateWrong;
		counter.audioClip = Clip("GateDone", 0.5f);
		counter.audioClipX = Clip("GateWrong", 0.5f);
		GameObject arrows = Obj("ArrowPlane", go.transform, 0, 2, 0);
		Model(arrows, Mat("Arrows", Blank(1, 1, 0)));
		counter.arrowPlane = arrows.transform;
		GameObject a = Obj("GateNodeA", go.transform, 0, 0, -1);
		BoxCollider ca = a.AddComponent<BoxCollider>();
		ca.isTrigger = true;
		ca.size = new Vector3(4, 3, 0.5f);
		a.AddComponent<GateNodeA>().collisionTracker = counter;
		GameObject b = Obj("GateNodeB", go.transform, 0, 0, 1);
		BoxCollider cb = b.AddComponent<BoxCollider>();
		cb.isTrigger = true;
		cb.size = new Vector3(4, 3, 0.5f);
		b.AddComponent<GateNodeB>().collisionTracker = counter;
		return Prefab(go);
	}

	static GameObject StuntZonePrefab()
	{
		GameObject go = Obj("StuntZone");
		go.tag = "Stunts";
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.isTrigger = true;
		c.size = new Vector3(10, 5, 10);
		StuntZone zone = go.AddComponent<StuntZone>();
		zone.stuntHint = "BowStallTut";
		return Prefab(go);
	}

	// the kayaker as KayakerController expects it, its paddler wearing a player's character map;
	// StartScript.GameSetup spawns it and gives it its kayak
	static GameObject Kayaker(Material charMat)
	{
		GameObject go = Obj("Kayaker");
		go.tag = "Player";
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.mass = 1;
		body.drag = 1;
		body.angularDrag = 2;
		body.useGravity = false;
		// a kayak turns, rolls and pitches at most about 45 degrees a second
		body.maxAngularVelocity = 0.8f;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(0.8f, 0.5f, 3);
		// it floats with a sixth of its box (a third of a kayak's hull) under water; the water damps its bobbing
		BuoyancyForce buoyancy = go.AddComponent<BuoyancyForce>();
		buoyancy.density = 5;
		buoyancy.damping = 40;
		Animator animator = go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		KayakerController k = go.AddComponent<KayakerController>();
		k.isPlayer = 1;
		k.animator = animator;

		Transform seat = Obj("CharacterSeat", go.transform, 0, 0.3f, 0).transform;
		GameObject paddler = Obj("Paddler_Character", seat, 0, 0.3f, 0);
		Model(paddler, charMat);
		Transform t = paddler.transform;
		foreach (string bone in new string[] { "Hips", "Spine", "Chest", "Neck", "Head", "HatNode_NeutralPose", "HatNode" })
			t = Obj(bone, t, 0, t.position.y + 0.15f, 0).transform;

		k.lSidePaddle = Obj("LPaddleNode", go.transform, -0.9f, 0.5f, 0).transform;
		k.rSidePaddle = Obj("RPaddleNode", go.transform, 0.9f, 0.5f, 0).transform;
		k.pLAudio = Obj("LPaddleAudio", go.transform, -0.9f, 0.5f, 0).AddComponent<AudioSource>();
		k.pRAudio = Obj("RPaddleAudio", go.transform, 0.9f, 0.5f, 0).AddComponent<AudioSource>();
		Obj("HitColliderNode", go.transform, 0, 0, 1.5f).AddComponent<HitColliderNode>();

		k.paddleSplash = splash;
		k.paddleL = Clip("PaddleL", 0.3f);
		k.paddleR = Clip("PaddleR", 0.3f);
		k.drown = Clip("Gurgle", 1);
		k.woo = Clip("Woo", 0.5f);
		k.letsGo = Clip("LetsGo", 0.5f);
		k.yahoo = new AudioClip[] { Clip("Yahoo1", 0.5f), Clip("Yahoo2", 0.5f) };
		return Prefab(go);
	}

	// the four UIToolkit objects a screen draws with
	public static UIToolkitNameSpace.UIToolkit Toolkit(string name)
	{
		GameObject go = Obj(name);
		return go.AddComponent<UIToolkitNameSpace.UIToolkit>();
	}

	public static Camera Cam(string name, float x, float y, float z, string tag)
	{
		GameObject go = Obj(name, null, x, y, z);
		if (tag != null) go.tag = tag;
		return go.AddComponent<Camera>();
	}

	public static OUYAControllerObject Pads()
	{
		return Obj("OuyaGameObject").AddComponent<OUYAControllerObject>();
	}
}
