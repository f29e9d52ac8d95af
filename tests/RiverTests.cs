using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// River jobs: start sequence, gates, timer and time limit, finish, coins and meters.
// River01 has 2 gates, River02 3; each has a stunt zone and a time limit (90 - 10 × river seconds).
public class RiverTests
{
	static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
	static StartScript Script() { return Find<StartScript>(); }
	static GUI_HUD Hud() { return Find<GUI_HUD>(); }

	// the saved values the menu writes (NumberOfPlayers, RiverSetup … as "key", value pairs), then the
	// river loads as the menu's LoadRiver does; the caller runs the frames (4.2 s reach player mode)
	static Play Load(string scene, params object[] prefs)
	{
		Play p = new Play("wait 0.1");
		PlayerPrefs.SetInt("NumberOfPlayers", 1);
		PlayerPrefs.SetInt("RiverSetup", 1);
		for (int i = 0; i < prefs.Length; i += 2)
		{
			if (prefs[i + 1] is int) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
			else PlayerPrefs.SetFloat((string)prefs[i], (float)prefs[i + 1]);
		}
		Application.LoadLevel(scene);
		return p;
	}

	static Play River(string scene, params object[] prefs)
	{
		Play p = Load(scene, prefs);
		p.Do("wait 4.2");
		return p;
	}

	static string Gate(int n, string node) { return "enter GatePos" + n + "/Gate(Clone)/GateNode" + node; }

	// the real menu path: claim, Campaign, Kayak row to the Creeker, colour 1, on to the river select
	static Play ToRiverSelect()
	{
		Play p = new Play("pads 1", "press 1 O", "wait 1.5", "press 1 O", "wait 2.5");
		foreach (string b in new[] { "UP", "UP", "UP", "UP", "RIGHT", "DOWN", "RIGHT", "R1" }) p.Do("press 1 " + b, "wait 0.3");
		p.Do("wait 2.2");
		return p;
	}

	[Fact]
	public void StartOnGoalOneAndFourBuildsCourseSpawnsChosenKayakPracticeBuildsNothing()
	{
		foreach (int goal in new[] { 1, 4 })
		{
			Play p = ToRiverSelect();
			// the first RIGHT selects goal 1
			for (int i = 0; goal > 1 && i < goal; i++) p.Do("press 1 RIGHT", "wait 0.6");
			p.Do("press 1 O", "wait 3");
			Assert.Equal("scene River01\n", p.Do("scene"));
			Assert.Equal(goal, PlayerPrefs.GetInt("RiverSetup"));
			string screen = p.Do("wait 1", "screen");
			Assert.Contains("text: ACHEIVEMENTS |  |  - Cross Finish Line - |  - Complete All Gates -", screen);
			Assert.Contains("text: 0/2\n", screen);
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("Gates").Length);
			Assert.Contains("text: GO!", p.Do("wait 2.6", "screen"));
			Assert.Contains("start False player True", p.Do("kayak"));
			GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
			Assert.Single(players);
			KayakScript kayak = players[0].GetComponent<KayakerController>().currentKayak;
			Assert.Equal("Creeker", kayak.kayakName);
			Assert.Same(players[0].transform, kayak.transform.parent);
			Assert.Same(kayak.colorTextures[1], kayak.renderer.material.GetTexture("_MainTex"));
		}
		// practice: Practice, customisation, R1 loads the practice river with its directions
		Play q = new Play("pads 1", "press 1 O", "wait 1.5", "press 1 DOWN", "wait 0.3", "press 1 DOWN", "wait 0.3",
			"press 1 O", "wait 2.5", "press 1 R1", "wait 0.5");
		Assert.Equal("scene RiverPractice\n", q.Do("scene"));
		string prefs = q.Do("prefs");
		Assert.Contains("PracticeMode = 2", prefs);
		Assert.Contains("RiverSetup = 10", prefs);
		Assert.Contains("MultiMode = 0", prefs);
		string s = q.Do("wait 1.5", "screen");
		Assert.Contains("text: Have fun running the rapids.", s);
		Assert.DoesNotContain("ACHEIVEMENTS", s);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Gates"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Stunts"));
		s = q.Do("wait 3", "screen");
		Assert.Contains("text: GO!", s);
		Assert.DoesNotContain("text: 0/", s);
		Assert.DoesNotContain("text: 00:", s);
		Assert.Contains("player True", q.Do("kayak"));
		// a setup number with no course (10 outside practice) builds nothing, and the run still starts
		Play r = River("River01", "RiverSetup", 10);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Gates"));
		Assert.Contains("start False player True", r.Do("kayak"));
		// and with no saved character the kayaker wears the first helmet and hair
		foreach (string worn in new string[] { "Helmet_Classic(Clone)", "Hair_Short(Clone)" })
			Assert.NotNull(GameObject.Find(worn));
	}

	[Fact]
	public void GateCountsWhenAThenBOnceOnlyWrongWayOrHalfPassScoresNothing()
	{
		Play p = River("River02");
		p.Do(Gate(1, "A"), Gate(1, "B"));
		Assert.Equal(1, Script().currentScore);
		Assert.Contains("text: 1/3", p.Do("wait 0.1", "screen"));
		Assert.Contains("text: 12 PTS", p.Do("screen"));
		// the same gate again counts nothing
		p.Do(Gate(1, "A"), Gate(1, "B"));
		// gate 2 the wrong way (B then A): not counted, and passing it right afterwards no longer scores
		p.Do(Gate(2, "B"), Gate(2, "A"), Gate(2, "A"), Gate(2, "B"));
		// gate 3 touched at A only: not counted
		p.Do(Gate(3, "A"));
		Assert.Equal(1, Script().currentScore);
		Assert.Contains("text: 1/3", p.Do("wait 0.1", "screen"));
		// its B later completes the pass
		p.Do(Gate(3, "B"));
		Assert.Equal(2, Script().currentScore);
	}

	[Fact]
	public void TimerRunsThenStopsRedPastTheLimit()
	{
		Play p = Load("River04");
		Find<TimeMaster>().timeToCompleteIn = 1;
		string s = p.Do("wait 4.2", "wait 0.5", "screen");
		Assert.Equal(1, Script().TimeToCompleteIn);
		Assert.Matches("text: 00:00:[4-6][0-9]\n", s);
		p.Do("wait 1.2");
		UIToolkitNameSpace.UITextInstance stopped = Hud().TimerStopped;
		Assert.True(Hud().Timer.hidden);
		Assert.False(stopped.hidden);
		Assert.Equal(Color.red, stopped.color);
		Assert.Matches("^00:01:[0-5][0-9]$", stopped.text);
		string frozen = stopped.text;
		Assert.Contains("text: " + frozen, p.Do("wait 0.5", "screen"));
		Assert.Equal(frozen, stopped.text);
	}

	[Fact]
	public void FinishAfterAllGatesSavesGoalsAndReturnsToRiverSelect()
	{
		Play p = River("River01");
		p.Do(Gate(1, "A"), Gate(1, "B"), Gate(2, "A"), Gate(2, "B"), "wait 1");
		// the loader kept from the menu plays the river's music
		AudioSource music = Find<loadingScript>().audio;
		Assert.Same(Script().runningTheRiver, music.clip);
		Assert.True(music.isPlaying);
		p.Do("enter FinishLine", "wait 1.1");
		string prefs = p.Do("prefs");
		Assert.Contains("River01Acheivement01 = 2", prefs);
		Assert.Contains("River01Acheivement02 = 2", prefs);
		Assert.DoesNotContain("River01Acheivement03", prefs);
		Assert.True(PlayerPrefs.GetFloat("River01BestTime") > 1);
		Assert.Contains("AcheivementCompleted.png", p.Do("screen"));
		string s = p.Do("wait 4.5", "screen");
		Assert.Contains("text: ACHEIVEMENTS COMPLETED | - Crossed the Finish Line - | - Completed all Gates -", s);
		Assert.DoesNotContain("Stunts", s);
		p.Do("wait 5.5");
		Assert.Equal("scene MenuScene\n", p.Do("scene"));
		s = p.Do("wait 2.5", "screen");
		Assert.Same(Find<GUI_Menu>().MenuAudio, music.clip);
		Assert.Contains("StartGameBtn.png", s);
		Assert.Equal(2, Regex.Matches(s, @"AcheivedIcon\.png").Count);
		Assert.DoesNotContain("CampaignBtn", s);
	}

	[Fact]
	public void FinishSavesOnlyWhatThisRunEarned()
	{
		// finished before with a slow best: beating it counts, half the gates and a second crossing do not
		Play p = River("River01", "River01Acheivement01", 2, "River01BestTime", 500f);
		p.Do(Gate(1, "A"), Gate(1, "B"), "enter FinishLine", "wait 1.1");
		string prefs = p.Do("prefs");
		Assert.Contains("River01Acheivement04 = 2", prefs);
		Assert.DoesNotContain("River01Acheivement02", prefs);
		Assert.True(PlayerPrefs.GetFloat("River01BestTime") < 10);
		string s = p.Do("wait 4.5", "screen");
		Assert.Contains("- You Beat Your Best Time -", s);
		Assert.DoesNotContain("Crossed", s);
		Assert.DoesNotContain("Completed all Gates", s);
		// nothing new: the consolation text, and still back to the river select
		p = River("River01", "River01Acheivement01", 2, "River01BestTime", 0.5f);
		p.Do("wait 1", "enter FinishLine", "wait 1.1");
		Assert.Contains("text: You didn't unlock any new Acheivements", p.Do("screen"));
		p.Do("wait 5.5");
		Assert.Equal("scene MenuScene\n", p.Do("scene"));
		Assert.Contains("StartGameBtn.png", p.Do("wait 2.5", "screen"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("River01BestTime"));
		// practice: no goals, its own text, back to the main menu
		p = River("RiverPractice", "PracticeMode", 2, "RiverSetup", 10);
		p.Do("enter FinishLine", "wait 1.1");
		Assert.Contains("text: Done already? You must be a pro!", p.Do("screen"));
		Assert.DoesNotContain("Acheivement0", p.Do("prefs"));
		p.Do("wait 5.5");
		Assert.Equal("scene MenuScene\n", p.Do("scene"));
		Assert.Contains("CampaignBtn", p.Do("wait 2.5", "screen"));
	}

	[Fact]
	public void PvPFinishShowsTheWinner()
	{
		Play p = River("River01", "NumberOfPlayers", 2, "MultiMode", 2);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Player").Length);
		p.Do(Gate(1, "A"), Gate(1, "B"));
		string s = p.Do("wait 0.1", "screen");
		Assert.Contains("text: 1/2", s);
		Assert.Contains("text: 0/2", s);
		p.Do("enter FinishLine", "wait 1.1");
		s = p.Do("screen");
		Assert.Contains("text: Player 1 is the Winner! | Player 1 Score: 1 pts | Player 2 Score: 0 pts", s);
		Assert.DoesNotContain("Acheivement0", p.Do("prefs"));
		p.Do("wait 5");
		Assert.Equal("scene MenuScene\n", p.Do("scene"));
		// no gate passed, no stunt: player 2 across first gets no stunt bonus from the tie
		River("River01", "NumberOfPlayers", 2, "MultiMode", 2);
		GameObject p2 = System.Array.Find(GameObject.FindGameObjectsWithTag("Player"), g => g.GetComponent<KayakerController>().isPlayer == 2);
		GameObject.Find("FinishLine").SendMessage("OnTriggerEnter", p2.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		Assert.Contains("text: Looks like it's a tie!", p.Do("wait 1.1", "screen"));
	}

	[Fact]
	public void CoinsFillTheirMetersAndAddToTheSavedTotals()
	{
		// totals of earlier runs are read back, the points shown at once; gold above 5000 fills against 15000
		Play p = River("River01", "MoonCoinCount", 20, "GoldCoinCount", 5000, "HighScore", 36);
		Assert.Contains("text: 36 PTS", p.Do("screen"));
		p.Do("enter MoonCoin1");
		Assert.Contains("MoonMeterBG.png", p.Do("screen"));
		Assert.Equal(30, PlayerPrefs.GetInt("MoonCoinCount"));
		Assert.Equal(30f / 5000, Hud().MoonCBar.value, 4);
		Assert.Equal("no object named MoonCoin1\n", p.Do("enter MoonCoin1"));
		p.Do("enter GoldCoin1");
		Assert.Contains("CoinMeterBG.png", p.Do("screen"));
		Assert.Equal(5010, PlayerPrefs.GetInt("GoldCoinCount"));
		Assert.Equal(5010f / 15000, Hud().GoldCBar.value, 4);
		Assert.Equal(30, PlayerPrefs.GetInt("MoonCoinCount"));
		string s = p.Do("wait 2.1", "screen");
		Assert.DoesNotContain("MeterBG", s);
		// above 5000 moon coins the meter is full
		River("River01", "MoonCoinCount", 6000).Do("enter MoonCoin1");
		Assert.Equal(1, Hud().MoonCBar.value);
	}

	[Fact]
	public void EachPlayerWearsTheCharacterMapSavedForThem()
	{
		Play p = new Play("wait 0.1");
		Directory.CreateDirectory(Path.Combine(p.data, "CharacterMaps"));
		Color[][] maps = new Color[4][];
		for (int n = 1; n <= 3; n++)
		{
			Texture2D map = new Texture2D(2, 2);
			map.SetPixels(maps[n] = new[] { Color.red, new Color(0, n * 51 / 255f, 0, 1), Color.green, Color.white });
			File.WriteAllBytes(Path.Combine(p.data, "CharacterMaps", "Char0" + n + ".png"), map.EncodeToPNG());
		}
		PlayerPrefs.SetInt("NumberOfPlayers", 3);
		PlayerPrefs.SetInt("RiverSetup", 1);
		Application.LoadLevel("River01");
		p.Do("wait 4.2");
		foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
		{
			int n = player.GetComponent<KayakerController>().isPlayer;
			Renderer paddler = player.transform.FindChild("CharacterSeat/Paddler_Character").renderer;
			Assert.Equal("CharMat0" + n, paddler.material.name);
			Assert.Equal(maps[n], ((Texture2D)paddler.material.mainTexture).GetPixels());
		}
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Player").Length);
	}
}
