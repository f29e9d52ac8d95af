using System.Collections.Generic;
using OuyaSDK;
using UnityEngine;
using Xunit;

// The parts as the example's scenes hold them.
public class PartsTests
{
	// the menu with one pad, then River01 straight from it, goal 1, player 1 in the saved character 0,1,0,1
	static Play River(float seconds)
	{
		Play p = new Play("pads 1", "wait 0.1");
		PlayerPrefs.SetString("playerSetup1", "0,1,0,1");
		PlayerPrefs.SetInt("RiverSetup", 1);
		Application.LoadLevel("River01");
		EngineHost.Run(seconds);
		return p;
	}

	static void Near(Vector3 a, Vector3 b, float by = 0.01f)
	{
		Assert.True(Vector3.Distance(a, b) < by, a + " is not " + b);
	}

	[Fact]
	public void AnimatedTextureUVStepsThroughTheStripTiles()
	{
		River(1);
		Material m = Object.FindObjectOfType<AnimatedTextureUV>().renderer.material;
		HashSet<float> tiles = new HashSet<float>();
		for (int i = 0; i < 50; i++)
		{
			EngineHost.Step();
			// 8 by 1 tiles at 10 frames a second
			Assert.Equal(new Vector2(((int)(Time.time * 10) % 8) / 8f, 0), m.GetTextureOffset("_MainTex"));
			Assert.Equal(new Vector2(1 / 8f, 1), m.GetTextureScale("_MainTex"));
			tiles.Add(m.GetTextureOffset("_MainTex").x);
		}
		Assert.Equal(8, tiles.Count);
		// RunDust plays a 4 by 2 strip once, from its first tile to its last
		AnimatedTextureUV dust = Object.FindObjectOfType<AnimatedTextureUV>();
		dust.isContinuous = false;
		dust.uvAnimationTileX = 4;
		dust.uvAnimationTileY = 2;
		dust.RunDust();
		List<Vector2> played = new List<Vector2>();
		for (int i = 0; i < 100 && dust.textureActivate; i++)
		{
			EngineHost.Step();
			if (played.Count == 0 || !played[played.Count - 1].Equals(m.GetTextureOffset("_MainTex"))) played.Add(m.GetTextureOffset("_MainTex"));
		}
		Assert.Equal(new Vector2(0, 0.5f), played[0]);
		Assert.Equal(new Vector2(0.75f, 0), played[played.Count - 1]);
		Assert.Equal(8, played.Count);
		Assert.False(dust.renderer.enabled);
	}

	[Fact]
	public void CameraScriptMovesFromStartToPlayerToFinish()
	{
		Play p = River(2);
		CameraScript cam = Object.FindObjectOfType<CameraScript>();
		Near(GameObject.FindWithTag("StartNode").transform.position, cam.transform.position);
		EngineHost.Run(8);
		// a step behind the drifting kayak
		Near(cam.PlayerNode.position, cam.transform.position, 0.3f);
		p.Do("move 0 0 159", "enter FinishLine", "wait 8");
		Near(GameObject.FindWithTag("FinishNode").transform.position, cam.transform.position);
	}

	[Fact]
	public void MenuCameraMovesToTheCustomizeNode()
	{
		// claim the pad, then Campaign opens the customising
		new Play("pads 1", "press 1 O", "wait 1.5", "press 1 O", "wait 8");
		CameraScript cam = Object.FindObjectOfType<CameraScript>();
		Near(cam.PlayerNode.position, cam.transform.position);
	}

	[Fact]
	public void MapCamTurnsWithThePlayersHeading()
	{
		River(6);
		Transform map = Object.FindObjectOfType<MapCamScript>().transform;
		GameObject.FindWithTag("Player").transform.rotation = Quaternion.Euler(0, 30, 0);
		EngineHost.Step();
		// looking down, the top of the map along the heading
		Near(Vector3.down, map.forward);
		Near(Quaternion.Euler(0, 30, 0) * Vector3.forward, map.up);
	}

	[Fact]
	public void LayerCullingDistancesCutLayers12To14()
	{
		River(0);
		// a distance of its own for each layer, set before the camera's Start
		LayerCullingDistances c = Object.FindObjectOfType<LayerCullingDistances>();
		c.distanceToCull = 40;
		c.distanceToCullLONG = 60;
		c.distanceToCullRiver = 100;
		EngineHost.Step();
		float[] d = c.camera.layerCullDistances;
		Assert.Equal(32, d.Length);
		for (int i = 0; i < 32; i++)
			Assert.Equal(i == 12 ? 40 : i == 13 ? 60 : i == 14 ? 100 : 0, d[i]);
	}

	[Fact]
	public void HatSwapColorPutsTheColourOnThePlayersMaterial()
	{
		River(6);
		// player 1's helmet and hair in colour 1; the hair, put on last, is checked
		HatTypeScript[] worn = Object.FindObjectsOfType<HatTypeScript>();
		Assert.Equal(2, worn.Length);
		HatTypeScript h = worn[0].name.StartsWith("Hair") ? worn[0] : worn[1];
		Assert.Same(h.MainMatP01, h.transform.GetChild(0).renderer.sharedMaterial);
		Assert.Same(h.MaterialArray[1], h.MainMatP01.GetTexture("_MainTex"));
		// players outside 1 to 4 and colours past the array change nothing
		h.SwapColor(0, 5);
		h.SwapColor(h.MaterialArray.Length, 2);
		Assert.Same(h.MainMatP01, h.transform.GetChild(0).renderer.sharedMaterial);
		Assert.Same(h.MaterialArray[1], h.MainMatP01.GetTexture("_MainTex"));
		h.SwapColor(0, 2);
		Assert.Same(h.MainMatP02, h.transform.GetChild(0).renderer.sharedMaterial);
		Assert.Same(h.MaterialArray[0], h.MainMatP02.GetTexture("_MainTex"));
	}

	[Fact]
	public void PadButtonsAndAxesMapToActionsPerPlayer()
	{
		new Play("pads 2", "wait 0.1");
		// the example's button numbers: O U Y A L1 R1 L3 R3 UP DOWN LEFT RIGHT L2 R2
		string[] actions = { "Acceleration", "Orbit", "Option", "Exit", "SkipLeft", "SkipRight", "StartBtn", null,
			"DUp", "DDown", "DLeft", "DRight", "TurnLeft", "TurnRight" };
		for (int k = 0; k < actions.Length; k++)
		{
			if (actions[k] == null) continue;
			// pad 2 holds button k
			EngineHost.SetKey(KeyCode.JoystickButton0 + k, true);
			EngineHost.SetKey(KeyCode.Joystick2Button0 + k, true);
			EngineHost.Step();
			foreach (string a in actions)
				if (a != null) Assert.Equal(a == actions[k], InputManager.GetButton(a, OuyaPlayer.player2));
			Assert.False(InputManager.GetButton(actions[k], OuyaPlayer.player1));
			EngineHost.SetKey(KeyCode.JoystickButton0 + k, false);
			EngineHost.SetKey(KeyCode.Joystick2Button0 + k, false);
		}
		string[] axes = { "Roll", "Vertical", null, "Yaw", "Pitch", null, null, null, "TurnLeft", "TurnRight" };
		for (int n = 0; n < axes.Length; n++)
		{
			if (axes[n] == null) continue;
			EngineHost.SetAxis("Joy1 Axis " + (n + 1), 0.5f);
			foreach (string a in axes)
				if (a != null) Assert.Equal(a == axes[n] ? 0.5f : 0, InputManager.GetAxis(a, OuyaPlayer.player1));
			Assert.Equal(0, InputManager.GetAxis(axes[n], OuyaPlayer.player2));
			EngineHost.SetAxis("Joy1 Axis " + (n + 1), 0);
		}
	}

	[Fact]
	public void RandomHintGivesEachOfItsHints()
	{
		new Play("pads 1", "wait 0.1");
		RandomHint hint = Object.FindObjectOfType<RandomHint>();
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 200; i++) seen.Add(hint.hint());
		Assert.Equal(new HashSet<string>(hint.hints), seen);
	}
}
