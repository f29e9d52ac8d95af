using System.Linq;
using UnityEngine;
using Xunit;

// The river jobs: paddling, current, rocks, drowning, stunts, pause, lost pad, day or night and rain.
public class KayakTests
{
	// pad 1 claims the game, Campaign, R1 to the river select, O starts River01; the player has control
	static Play River(int dayMode = 0, int pads = 1)
	{
		Play p = new Play("pads " + pads, "wait 1", "press 1 O", "wait 1.5", "press 1 O", "wait 2.5", "press 1 R1", "wait 2.5");
		if (dayMode > 0) PlayerPrefs.SetInt("dayMode", dayMode);
		p.Do("press 1 O", "wait 7");
		Assert.True(Start().playerMode);
		return p;
	}

	static StartScript Start() { return Object.FindObjectOfType<StartScript>(); }

	static KayakerController Kayak()
	{
		return Object.FindObjectsOfType<KayakerController>().First(k => k.isPlayer == 1);
	}

	static string[] Sprites(Play p) { return p.Do("screen").Split('\n')[0].Split(' ').Skip(1).ToArray(); }

	[Fact]
	public void PaddlingMovesForwardAndBackSteeringTurns()
	{
		Play p = River();
		KayakerController k = Kayak();
		float z = k.transform.position.z;
		p.Do("stick 1 LY -1", "wait 2", "stick 1 LY 0");
		float forward = k.transform.position.z - z;
		// reverse strokes beat the drift
		p.Do("wait 1");
		z = k.transform.position.z;
		p.Do("stick 1 LY 1", "wait 2", "stick 1 LY 0");
		Assert.True(k.transform.position.z < z - 0.3f, "moved " + (k.transform.position.z - z));
		// the left stick to the right turns to +x, to the left back
		p.Do("stick 1 LX 1", "wait 0.6", "stick 1 LX 0");
		float x = k.transform.forward.x;
		Assert.True(x > 0.2f, "heading " + k.transform.forward);
		p.Do("stick 1 LX -1", "wait 0.6", "stick 1 LX 0");
		Assert.True(k.transform.forward.x < x - 0.2f, "heading " + k.transform.forward);
		// the right trigger turns right
		p.Do("press 1 R2 0.5");
		Assert.True(k.Direction > 0.5f, "Direction " + k.Direction);
		// strokes build speed: 2 s of paddling go well beyond the drift (about 0.4 m)
		Assert.True(forward > 5, "moved " + forward + " in " + k.currentKayak.kayakName);
	}

	[Fact]
	public void PaddledKayakRidesTheWaterLineAndContinueWithOLeavesItUpright()
	{
		Play p = River();
		StartScript s = Start();
		KayakerController k = Kayak();
		// 10 s of strokes: LY LX seconds, backwards steering right, left, right, straight, then the same forwards
		string[] sticks = { "1 1 1", "1 -1 2", "1 1 1", "1 0 1", "-1 -1 1", "-1 1 2", "-1 -1 1", "-1 0 1" };
		foreach (string stick in sticks)
		{
			string[] v = stick.Split(' ');
			Vector3 heading = k.transform.forward;
			p.Do("stick 1 LY " + v[0], "stick 1 LX " + v[1]);
			for (int i = 0; i < 2 * int.Parse(v[2]); i++)
			{
				p.Do("wait 0.5");
				Assert.InRange(k.transform.position.y, -0.5f, 0.5f);
			}
			// turned to the stick's side; straight on, it goes the way it was paddled
			if (v[1] != "0")
				Assert.True(Vector3.Cross(heading, k.transform.forward).y * float.Parse(v[1]) > 0.25f, stick + " heading " + k.transform.forward);
			else
				Assert.True(Vector3.Dot(k.rigidbody.velocity, k.transform.forward) * float.Parse(v[0]) < -1, stick + " velocity " + k.rigidbody.velocity);
		}
		// at full speed, Continue with O also pitches the kayak for a few steps; it levels out
		p.Do("stick 1 LY 0", "stick 1 LX 0", "press 1 Y", "wait 0.6", "press 1 O", "wait 2");
		Assert.False(s.gamePaused);
		Assert.True(Vector3.Angle(k.transform.up, Vector3.up) < 10, "up " + k.transform.up);
		Assert.InRange(k.transform.position.y, -0.5f, 0.5f);
		Assert.True(s.healthPower > 0.9f, "health " + s.healthPower);
		// held, the right stick still rolls it over
		p.Do("stick 1 RX 1", "wait 4.5");
		Assert.Contains("WrightYourself.png", Sprites(p));
	}

	[Fact]
	public void WithoutInputTheClosestMarkerCarriesTheKayak()
	{
		Play p = River();
		KayakerController k = Kayak();
		GameObject.Find("CurrentMarker3").GetComponent<CurrentMarker>().currentModyfier = Vector3.right;
		p.Do("move 0 0 35", "wait 1");
		Assert.True(k.rigidbody.velocity.z > 0.1f, "velocity " + k.rigidbody.velocity);
		Assert.True(Mathf.Abs(k.rigidbody.velocity.x) < 0.01f, "velocity " + k.rigidbody.velocity);
		// next to marker 3 (z 80) the water runs to +x
		p.Do("move 0 0 78", "wait 1");
		Assert.True(k.rigidbody.velocity.x > 0.1f, "velocity " + k.rigidbody.velocity);
	}

	[Fact]
	public void RocksCostHealthBoundariesPushUp()
	{
		Play p = River();
		StartScript s = Start();
		KayakerController k = Kayak();
		p.Do("hit prefab_stone_gr1");
		float h = s.healthPower;
		Assert.True(h < 0.996f, "health " + h);
		Assert.Equal(h, Object.FindObjectOfType<GUI_HUD>().HealthBar.value, 3);
		p.Do("hit LBoundary");
		Assert.True(s.healthPower >= h, "health " + s.healthPower);
		Assert.True(k.rigidbody.velocity.y > 1, "velocity " + k.rigidbody.velocity);
	}

	[Fact]
	public void UpsideDownDrownsAndGoesBackToTheMenu()
	{
		Play p = River();
		Start().healthPower = 0.1f;
		Kayak().transform.rotation = Quaternion.Euler(0, 0, 180);
		// 0.0025 a step upside down: the hint after half a second, drowned after 40 steps
		p.Do("wait 0.6");
		Assert.False(Start().gamePaused);
		Assert.Contains("WrightYourself.png", Sprites(p));
		p.Do("wait 0.4");
		Assert.True(Start().gamePaused);
		string screen = p.Do("screen");
		Assert.Contains("Oh NO!! You Drowned", screen);
		Assert.DoesNotContain("HealthBar.png", screen);
		p.Do("wait 8");
		Assert.Equal("scene MenuScene", p.Do("scene").Trim());
		Assert.Contains("CampaignBtnSelected.png", Sprites(p));
	}

	[Fact]
	public void BowStallInTheZoneCountsOncePerPlayer()
	{
		Play p = River();
		KayakerController k = Kayak();
		p.Do("move 0 0 60", "enter StuntPos1/StuntZone(Clone)");
		string screen = p.Do("screen");
		Assert.Contains("BowStallTut.png", screen);
		Assert.Contains("text: 0/1", screen);
		// the pitch input held tips the nose down; the short, tall collider it sets floats the kayak on its nose
		p.Do("stick 1 RY -1", "wait 1.5", "stick 1 RY 0", "wait 4");
		Assert.True(Vector3.Angle(k.transform.forward, Vector3.down) < 45);
		screen = p.Do("screen");
		Assert.Contains("text: 1/1", screen);
		Assert.Contains("text: 25 PTS", screen);
		Assert.Contains("BowStallComplete.png", screen);
		Assert.DoesNotContain("SternStallComplete.png", screen);
		// the stall timer starts again once the stall is reported
		Assert.InRange(k.stuntTimer, 0f, 1.2f);
		// still stalling, out of the zone and in again: counted once
		p.Do("wait 1", "exit StuntPos1/StuntZone(Clone)", "wait 0.7");
		Assert.DoesNotContain("BowStallTut.png", Sprites(p));
		Assert.False(k.StuntMode);
		p.Do("enter StuntPos1/StuntZone(Clone)", "wait 1");
		Assert.Equal(1, Start().stuntScore);
		Assert.Contains("text: 25 PTS", p.Do("screen"));
	}

	[Fact]
	public void PauseFreezesTheRunAndItsMenuNavigates()
	{
		Play p = River();
		StartScript s = Start();
		KayakerController k = Kayak();
		p.Do("press 1 Y", "wait 0.6");
		Assert.True(s.gamePaused);
		string[] menu = { "ContinueGameSelected.png", "RetryRiverBtn.png", "GameControls.png", "LeaveRiverBtn.png" };
		string[] shown = Sprites(p);
		foreach (string f in menu) Assert.Contains(f, shown);
		Vector3 at = k.transform.position;
		float t = s.riverTime;
		p.Do("wait 1");
		Assert.Equal(at, k.transform.position);
		Assert.Equal(t, s.riverTime);
		// O on Continue resumes
		p.Do("press 1 O", "wait 1");
		Assert.False(s.gamePaused);
		shown = Sprites(p);
		foreach (string f in menu) Assert.DoesNotContain(f, shown);
		Assert.InRange(s.riverTime - t, 1f, 1.2f);
		Assert.True(k.transform.position.z > at.z + 0.1f);
		// L3 pauses too; down through Retry to Controls, its sheet and back, Leave, round to Continue
		p.Do("press 1 L3", "wait 0.6");
		Assert.True(s.gamePaused);
		p.Do("press 1 DOWN", "wait 0.6");
		Assert.Contains("RetryRiverBtnSelected.png", Sprites(p));
		p.Do("press 1 DOWN", "wait 0.6", "press 1 O", "wait 0.6");
		Assert.Contains("OUYAControls.png", Sprites(p));
		p.Do("press 1 A", "wait 0.6");
		shown = Sprites(p);
		Assert.DoesNotContain("OUYAControls.png", shown);
		Assert.Contains("GameControlsSelected.png", shown);
		p.Do("press 1 DOWN", "wait 0.6");
		Assert.Contains("LeaveRiverBtnSelected.png", Sprites(p));
		p.Do("press 1 DOWN", "wait 0.6");
		Assert.Contains("ContinueGameSelected.png", Sprites(p));
		p.Do("press 1 UP", "wait 0.6", "press 1 O", "wait 1");
		Assert.Equal("scene MenuScene", p.Do("scene").Trim());
	}

	[Fact]
	public void LostPadPausesUntilAPadReclaimsIt()
	{
		// two pads at the start, one player
		Play p = River(0, 2);
		StartScript s = Start();
		p.Do("pads 0", "wait 0.2");
		Assert.True(s.gamePaused);
		string[] shown = Sprites(p);
		Assert.Contains("ControllerInactive.png", shown);
		Assert.Contains("PressO.png", shown);
		Assert.DoesNotContain("ContinueGameSelected.png", shown);
		// no pad to press with
		p.Do("press 1 O", "wait 1");
		Assert.True(s.gamePaused);
		// pad 2 claims the slot and paddles its kayak
		p.Do("pads 2", "wait 0.2", "press 2 O", "wait 0.7");
		Assert.False(s.gamePaused);
		shown = Sprites(p);
		Assert.DoesNotContain("ControllerInactive.png", shown);
		Assert.DoesNotContain("ControllerActive.png", shown);
		Assert.DoesNotContain("PressO.png", shown);
		float t = s.riverTime;
		p.Do("wait 1");
		Assert.False(s.gamePaused);
		Assert.True(s.riverTime > t + 0.9f);
		Assert.DoesNotContain("ControllerInactive.png", Sprites(p));
		p.Do("stick 2 LY -1", "wait 1");
		Assert.True(Kayak().Speed > 0.5f, "Speed " + Kayak().Speed);
	}

	[Fact]
	public void APadConnectedInTheMenuCountsInTheRiver()
	{
		// no pad at the start: the river select opens at once; a pad connected there starts the river
		Play p = new Play();
		PlayerPrefs.SetInt("LoadOnScreen", 3);
		p.Do("wait 1.5", "pads 1", "press 1 O", "wait 7");
		Assert.Equal("scene River01", p.Do("scene").Trim());
		Assert.False(Start().gamePaused);
		Assert.DoesNotContain("ControllerInactive.png", Sprites(p));
	}

	// a seed whose first 16 draws are all above one half: the run's 50% chance of rain comes true
	const int rainSeed = 177790;

	[Fact]
	public void NightSavedGivesTheNightRiverRetryInDayGivesDayRainAtMostOnce()
	{
		// the menu's start-up stores day; night is saved on the river select
		Random.seed = rainSeed;
		Play p = River(2);
		DayNightCycle c = Object.FindObjectOfType<DayNightCycle>();
		Assert.True(c.moon.activeSelf);
		Assert.False(c.sun.activeSelf);
		Assert.Same(c.nightSky, RenderSettings.skybox);
		Assert.Equal(c.nightAmbient, RenderSettings.ambientLight);
		GameObject rain = Assert.Single(GameObject.FindGameObjectsWithTag("Rain"));
		Assert.Same(GameObject.FindWithTag("MainCamera").transform, rain.transform.parent);
		// Retry from the pause menu starts the river again, now in daylight; it rains again, once
		PlayerPrefs.SetInt("dayMode", 1);
		Random.seed = rainSeed;
		p.Do("press 1 Y", "wait 0.6", "press 1 DOWN", "wait 0.6", "press 1 O", "wait 2");
		c = Object.FindObjectOfType<DayNightCycle>();
		Assert.True(c.sun.activeSelf);
		Assert.False(c.moon.activeSelf);
		Assert.Same(c.daySky, RenderSettings.skybox);
		Assert.Equal(c.dayAmbient, RenderSettings.ambientLight);
		rain = Assert.Single(GameObject.FindGameObjectsWithTag("Rain"));
		Assert.Same(GameObject.FindWithTag("MainCamera").transform, rain.transform.parent);
	}
}
