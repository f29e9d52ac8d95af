/*
 * Drives the game through text commands (pads, wait, press, stick, touch) sent to a Play or Host,
 * then checks the screen dump, the saved prefs and the scene name. The tests cover claiming a pad,
 * main-menu navigation, the trial countdown and lock, store purchases, multiplayer slots, the
 * river select and its goals, rewards, night mode, touch flows and the sound setting. Sprites
 * turns the screen dump's first line into sprite file names, and Count and Find are shortcuts
 * built on it and on FindObjectOfType. Several tests open a second Host on the same data to check
 * what a new start keeps.
 */
using System;
using System.IO;
using System.Linq;
using OuyaSDK;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// the visible sprites' file names
	static string[] Sprites(string screen)
	{
		// Drops the first word of the screen's first line and returns the rest as an array, so a
		// check against it matches whole file names only: "CampaignBtn.png" is then not matched by
		// "CampaignBtnSelected.png" or by on-screen text.
		return screen.Split('\n')[0].Split(' ').Skip(1).ToArray();
	}

	static int Count(string screen, string file)
	{
		// Counts exact name matches, for sprites that appear several times, such as the river
		// select's five goal icons.
		return Sprites(screen).Count(s => s == file);
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		// Returns the first active object of type T found in the loaded scenes, or null when there
		// is none.
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	// pad 1 claims the game, then Campaign: customisation, and R1 goes on to the river select
	const string claim = "press 1 O";

	/// <summary>
	/// Sends "pads 1" itself, so a bare new Play is enough; it returns the same Play so calls can
	/// be chained.
	/// </summary>
	static Play ToRiverSelect(Play p)
	{
		p.Do("pads 1", "wait 1", claim, "wait 1.5", "press 1 O", "wait 2.5", "press 1 R1", "wait 2.5");
		return p;
	}

	[Fact]
	public void MenuOpensOnPadClaimThenMainMenu()
	{
		Play p = new Play("pads 1", "wait 1");
		string screen = p.Do("screen");
		Assert.Contains("ControllerInactive.png", screen);
		Assert.Contains("PressO.png", screen);
		p.Do("press 1 O", "wait 1.5");
		screen = p.Do("screen");
		Assert.Contains("CampaignBtnSelected.png", screen);
		Assert.Contains("MultiplayerBtn.png", screen);
		// "Trial" is text, not a sprite, so it is looked for in the whole screen dump.
		Assert.Contains("Trial", screen);
		// In prefs, sound on is stored as 2; the sound test below shows off as 1.
		Assert.Contains("audioOn = 2", p.Do("prefs"));
		// no pads: the main menu at once
		screen = new Play("wait 0.5").Do("screen");
		// With no pad connected, the claim prompt is skipped and the main menu shows at once.
		Assert.Contains("CampaignBtnSelected.png", Sprites(screen));
		Assert.DoesNotContain("PressO.png", Sprites(screen));
	}

	[Fact]
	public void MainMenuNavigationControlsSheetAndCredits()
	{
		Play p = new Play("pads 1", "wait 1", claim, "wait 1.5", "press 1 DOWN", "wait 0.3");
		Assert.Contains("MultiplayerBtnSelected.png", Sprites(p.Do("screen")));
		// Holding the stick at LY 1 for a tenth of a second steps down once, just as DOWN does.
		p.Do("stick 1 LY 1", "wait 0.1", "stick 1 LY 0", "wait 0.3");
		Assert.Contains("PracticeBtnSelected.png", Sprites(p.Do("screen")));
		// Two more steps pass the controls entry and wrap round to Campaign, so the order is
		// Campaign, Multiplayer, Practice, Controls; the UP below goes back to Controls.
		p.Do("press 1 DOWN", "wait 0.3", "press 1 DOWN", "wait 0.3");
		string[] s = Sprites(p.Do("screen"));
		Assert.Contains("CampaignBtnSelected.png", s);
		Assert.DoesNotContain("GameControlsSelected.png", s);
		p.Do("press 1 UP", "wait 0.3", "press 1 O", "wait 0.3");
		s = Sprites(p.Do("screen"));
		Assert.Contains("OUYAControls.png", s);
		// The controls sheet hides the menu buttons; A closes it with Controls still selected.
		Assert.DoesNotContain("CampaignBtn.png", s);
		p.Do("press 1 A", "wait 0.3");
		s = Sprites(p.Do("screen"));
		Assert.DoesNotContain("OUYAControls.png", s);
		Assert.Contains("GameControlsSelected.png", s);
		Assert.Contains("CampaignBtn.png", s);
		// credits: L3 (StartBtn) shows them, the menu reads no input meanwhile, L3 again hides them
		p.Do("press 1 L3", "wait 0.6", "press 1 DOWN", "wait 0.3");
		string screen = p.Do("screen");
		Assert.Contains("text: WhiteWater 3D Produced", screen);
		// The DOWN pressed while the credits show has not moved the selection.
		Assert.Contains("GameControlsSelected.png", Sprites(screen));
		p.Do("press 1 L3", "wait 0.6");
		Assert.DoesNotContain("WhiteWater", p.Do("screen"));
	}

	[Fact]
	public void TrialCountsDownThenOnlyUnlockPracticeAndControls()
	{
		// the trial's time left is kept from an earlier run
		Play p = new Play("pads 1");
		PlayerPrefs.SetFloat("TimeRemaining", 63.5f);
		p.Do(claim, "wait 1");
		Assert.Contains("text: Trial 01:00", p.Do("screen"));
		p.Do("wait 1");
		Assert.Contains("text: Trial 00:59", p.Do("screen"));
		// 62 more seconds run past the time left, so the trial expires while the menu is open.
		p.Do("wait 62");
		string screen = p.Do("screen");
		string[] s = Sprites(screen);
		Assert.Equal("scene MenuScene", p.Do("scene").Trim());
		Assert.Contains("UnlockBtnSelected.png", s);
		Assert.Contains("PracticeBtn.png", s);
		Assert.Contains("GameControls.png", s);
		// Matched by prefix, so neither the plain nor the Selected form of Campaign or Multiplayer
		// may show.
		Assert.DoesNotContain(s, f => f.StartsWith("CampaignBtn") || f.StartsWith("MultiplayerBtn"));
		Assert.DoesNotContain("Trial", screen);
		// Exactly one loadingScript must be alive after the trial ends.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<loadingScript>());
		Assert.False(Find<loadingScript>().WW3DIsUnlocked);
		// a new start does not give a new trial
		Host again = new Host(p.data, false);
		again.Execute("pads 1");
		again.Execute(claim);
		again.Execute("wait 1.5");
		Assert.Contains("UnlockBtnSelected.png", Sprites(again.Execute("screen")));
		// locked, Practice still opens
		again.Execute("press 1 DOWN");
		again.Execute("wait 0.3");
		again.Execute("press 1 O");
		again.Execute("wait 2.5");
		// Practice is recorded as PracticeMode 2 and leads on to customisation.
		Assert.Contains("PracticeMode = 2", again.Execute("prefs"));
		Assert.Contains("CharacterBtnSelected.png", Sprites(again.Execute("screen")));
	}

	[Fact]
	public void TrialRunningOutInARiverEndsOnTheLockedMainMenu()
	{
		Play p = new Play("pads 1");
		// The waits add up: 7.5 s to reach the river select and 3 s more make 10.5 s, still under
		// 15 at the River01 check; the next 6 s bring it to 16.5 s.
		PlayerPrefs.SetFloat("TimeRemaining", 15);
		ToRiverSelect(p).Do("press 1 O", "wait 3");
		Assert.Equal("scene River01", p.Do("scene").Trim());
		p.Do("wait 6");
		Assert.Equal("scene MenuScene", p.Do("scene").Trim());
		string screen = p.Do("screen");
		Assert.Contains("UnlockBtnSelected.png", Sprites(screen));
		Assert.DoesNotContain("CampaignBtnSelected.png", Sprites(screen));
		Assert.DoesNotContain("Trial", screen);
		// O there asks the store, which answers not paid: no river starts
		p.Do("press 1 O", "wait 3");
		Assert.Equal("scene MenuScene", p.Do("scene").Trim());
		Assert.Contains("UnlockBtnSelected.png", Sprites(p.Do("screen")));
	}

	[Fact]
	public void PurchaseRefusedKeepsTheGameLocked()
	{
		// The store's answer is set on the type, not on a Play, so it is chosen before the first
		// start; the paid case below puts false back in a finally block.
		OuyaStore.AnswerPaidForTest(false);
		// first start: U on the first-purchase offer asks the store
		Play p = new Play("pads 1", claim, "wait 1.5");
		Assert.Contains("FirstPurchaseBtn.png", Sprites(p.Do("screen")));
		p.Do("press 1 U", "wait 0.3");
		string[] s = Sprites(p.Do("screen"));
		// A refused purchase shows the error while the menu stays on Campaign, since the trial is
		// still running.
		Assert.Contains("errorDisplay.png", s);
		Assert.Contains("CampaignBtnSelected.png", s);
		// the offer shows only on the first start
		Host again = new Host(p.data, false);
		again.Execute("pads 1");
		again.Execute(claim);
		again.Execute("wait 1.5");
		Assert.DoesNotContain("FirstPurchaseBtn.png", Sprites(again.Execute("screen")));

		// the trial has run out: O on Unlock, the store answers not paid
		p = new Play("pads 1");
		// With no time left, the menu starts locked on Unlock, where O asks the store.
		PlayerPrefs.SetFloat("TimeRemaining", 0);
		p.Do(claim, "wait 1.5", "press 1 O", "wait 0.3");
		Assert.Contains("errorDisplay.png", Sprites(p.Do("screen")));
		// After 3 s the error display is gone and Unlock is still selected.
		p.Do("wait 3");
		s = Sprites(p.Do("screen"));
		Assert.DoesNotContain("errorDisplay.png", s);
		Assert.Contains("UnlockBtnSelected.png", s);
		Assert.DoesNotContain("WW3DPurchased", p.Do("prefs"));
		Assert.False(Find<loadingScript>().WW3DIsUnlocked);
		// paid: recorded, and the menu comes back unlocked
		OuyaStore.AnswerPaidForTest(true);
		// one frame: the store answers at once, so a longer hold would reach the new menu
		try { p.Do("press 1 O 0.02", "wait 1.5"); }
		finally { OuyaStore.AnswerPaidForTest(false); }
		// A paid answer writes the purchase key to prefs and rebuilds the menu without the trial.
		Assert.Contains("WW3DPurchased = \"ofCourseIBoughtIt\"", p.Do("prefs"));
		string screen = p.Do("screen");
		Assert.Contains("CampaignBtnSelected.png", Sprites(screen));
		Assert.DoesNotContain("UnlockBtnSelected.png", Sprites(screen));
		Assert.DoesNotContain("Trial", screen);
	}

	[Fact]
	public void MultiplayerCountPadPerSlotAndPvp()
	{
		Play p = new Play("pads 2", "wait 1", claim, "wait 1.5", "press 1 DOWN", "wait 0.3", "press 1 O", "wait 2");
		Assert.Contains("Player2BtnSelected.png", Sprites(p.Do("screen")));
		p.Do("press 1 O", "wait 0.3");
		string[] s = Sprites(p.Do("screen"));
		// One inactive controller icon per player slot, with O and U as the prompts for slot 1 and
		// slot 2.
		Assert.Equal(2, s.Count(f => f == "ControllerInactive.png"));
		Assert.Contains("PressO.png", s);
		Assert.Contains("PressU.png", s);
		// pad 2 takes slot 1 with O, pad 1 slot 2 with U; slot 1 then drives the menu
		p.Do("press 2 O", "wait 0.3", "press 1 U", "wait 1");
		loadingScript loader = Find<loadingScript>();
		// Players is indexed by slot and holds the pad that claimed it, not the pad's own number.
		Assert.Equal(OuyaPlayer.player2, loader.Players[0]);
		Assert.Equal(OuyaPlayer.player1, loader.Players[1]);
		Assert.Contains("CoOpBtnSelected.png", Sprites(p.Do("screen")));
		p.Do("press 1 DOWN", "wait 0.3");
		// Pad 1 now holds slot 2, so its DOWN leaves the selection on CoOp; pad 2, holding slot 1,
		// moves it to Pvp.
		Assert.Contains("CoOpBtnSelected.png", Sprites(p.Do("screen")));
		p.Do("press 2 DOWN", "wait 0.3");
		Assert.Contains("PvpBtnSelected.png", Sprites(p.Do("screen")));
		p.Do("press 2 O", "wait 2.5");
		string prefs = p.Do("prefs");
		// Two players and Pvp are saved as NumberOfPlayers 2 and MultiMode 2.
		Assert.Contains("NumberOfPlayers = 2", prefs);
		Assert.Contains("MultiMode = 2", prefs);
		Assert.Contains("CharacterBtnSelected.png", Sprites(p.Do("screen")));
	}

	[Fact]
	public void RiverSelectSwapsRiversStepsGoalsAndStartsTheRiver()
	{
		Play p = ToRiverSelect(new Play());
		string screen = p.Do("screen");
		Assert.Contains("text: Bear Creek", screen);
		Assert.Equal(5, Count(screen, "AcheivementIcon.png"));
		// Without moon coins there is no night-mode button; the night mode test shows it with 5000
		// coins.
		Assert.DoesNotContain("NightMode.png", Sprites(screen));
		p.Do("press 1 RIGHT", "wait 0.3");
		Assert.Contains("AcheivementIconSelected.png", Sprites(p.Do("screen")));
		// The "\n" ends the match, so RiverSetup 1 is not satisfied by a longer number starting
		// with 1.
		Assert.Contains("RiverSetup = 1\n", p.Do("prefs"));
		p.Do("press 1 RIGHT", "wait 0.3");
		screen = p.Do("screen");
		Assert.Contains("text: Paddle through every gate.", screen);
		Assert.Contains("RiverSetup = 2\n", p.Do("prefs"));
		p.Do("press 1 LEFT", "wait 0.3");
		Assert.Contains("text: Cross the finish line of Bear Creek.", p.Do("screen"));
		Assert.Contains("RiverSetup = 1\n", p.Do("prefs"));
		// a tap picks a goal too: the first goal not selected is goal 2
		p.Do("touch AcheivementIcon.png", "wait 0.3");
		Assert.Contains("RiverSetupDirections = \"Paddle through every gate.\"", p.Do("prefs"));
		// UP from the first river wraps to the last, DOWN comes back
		p.Do("press 1 UP", "wait 1.5");
		screen = p.Do("screen");
		Assert.Contains("text: Thunder Gorge", screen);
		Assert.DoesNotContain("Bear Creek", screen);
		// DOWN undoes the wrap back to Bear Creek, two RIGHTs pick goal 2, and O starts River01
		// with that goal saved.
		p.Do("press 1 DOWN", "wait 1.5", "press 1 RIGHT", "wait 0.3", "press 1 RIGHT", "wait 0.3", "press 1 O", "wait 3");
		Assert.Equal("scene River01", p.Do("scene").Trim());
		Assert.Contains("RiverSetup = 2\n", p.Do("prefs"));
	}

	[Fact]
	public void FinishedGoalsGiveRewardsOnceAndRiverSelectOpensAfterARun()
	{
		Play p = new Play();
		// Setting these prefs after the Play is created and before any wait runs makes the start
		// open the river select with goals already finished.
		PlayerPrefs.SetInt("LoadOnScreen", 3);
		PlayerPrefs.SetInt("River01Acheivement01", 2);
		PlayerPrefs.SetInt("River01Acheivement02", 2);
		for (int a = 1; a <= 5; a++) PlayerPrefs.SetInt("River02Acheivement0" + a, 2);
		p.Do("wait 0.1");
		Assert.Contains("ItemUnlocked.png", Sprites(p.Do("screen")));
		p.Do("wait 1.5");
		string screen = p.Do("screen");
		Assert.Contains("text: Land every stunt on the river.", screen);
		// River01 has goals 1 and 2 finished, so two icons show as achieved and the select settles
		// on goal 3, as RiverSetup 3 confirms.
		Assert.Equal(2, Count(screen, "AcheivedIcon.png"));
		Assert.Equal(3, Count(screen, "AcheivementIcon.png"));
		string prefs = p.Do("prefs");
		// The screen request is consumed: LoadOnScreen goes back to 0.
		Assert.Contains("LoadOnScreen = 0", prefs);
		Assert.Contains("RiverSetup = 3\n", prefs);
		Assert.Contains("River02AcheivementsUnlocked = 2", prefs);
		// The finished goals granted hat and hair entries but no kayak entry.
		Assert.Contains("unlockedHats = \"0,\"", prefs);
		Assert.Contains("unlockedHairs = \"0,0,\"", prefs);
		Assert.DoesNotContain("unlockedKayaks", prefs);
		// DOWN onto the finished river shows it
		Assert.Contains("text: Cedar Rapids", p.Do("pads 1", "press 1 DOWN", "wait 1.5", "screen"));
		// the next start grants nothing again
		Host again = new Host(p.data, false);
		again.Execute("wait 1");
		prefs = again.Execute("prefs");
		Assert.Contains("unlockedHats = \"0,\"", prefs);
		Assert.Contains("unlockedHairs = \"0,0,\"", prefs);
		// The rewards already saved are not granted again, and no unlock notice shows on the next
		// start.
		Assert.DoesNotContain("ItemUnlocked.png", Sprites(again.Execute("screen")));
		// every river finished: the select still settles on one
		for (int r = 1; r <= 3; r++) for (int a = 1; a <= 5; a++) PlayerPrefs.SetInt("River0" + r + "Acheivement0" + a, 2);
		PlayerPrefs.SetInt("LoadOnScreen", 3);
		Host last = new Host(p.data, false);
		last.Execute("wait 3");
		Assert.Contains("text: You've completed this river's acheivements.", last.Execute("screen"));
	}

	[Fact]
	public void NightModeFromMoonCoinsTurnsOnAndOff()
	{
		Play p = new Play();
		PlayerPrefs.SetInt("MoonCoinCount", 5000);
		ToRiverSelect(p);
		Assert.Contains("NightMode.png", Sprites(p.Do("screen")));
		DayNightCycle cycle = Find<DayNightCycle>();
		// U switches night on, saved as dayMode 2 and shown by moon and sun; touching the button
		// switches back to day, dayMode 1.
		p.Do("press 1 U", "wait 0.3");
		Assert.Contains("dayMode = 2", p.Do("prefs"));
		Assert.True(cycle.moon.activeSelf);
		Assert.False(cycle.sun.activeSelf);
		p.Do("touch NightMode.png", "wait 0.3");
		Assert.Contains("dayMode = 1", p.Do("prefs"));
		Assert.True(cycle.sun.activeSelf);
	}

	[Fact]
	public void TouchAchievementsOpensRiverSelectAndTouchContinueSavesTheKayakOrStartsPractice()
	{
		// A fresh temporary data directory makes this a first start with no saved prefs.
		Host h = new Host(Path.Combine(Path.GetTempPath(), "kayak-test-" + Guid.NewGuid().ToString("N")), true);
		h.Execute("wait 0.5");
		h.Execute("touch AchievementsBtn.png");
		h.Execute("wait 2.5");
		string screen = h.Execute("screen");
		Assert.Contains("text: Bear Creek", screen);
		Assert.Contains("StartGameBtn.png", Sprites(screen));
		Assert.DoesNotContain("CampaignBtnSelected.png", Sprites(screen));
		// Opening the river select from Achievements leaves the single-player, non-practice
		// defaults in prefs.
		Assert.Contains("MultiMode = 0\nNumberOfPlayers = 1\nPracticeMode = 0\n", h.Execute("prefs"));
		// Return goes on to customisation; two taps on the kayak give the Playboat, Continue saves it
		foreach (string c in new string[] { "touch ReturnBtn.png", "wait 2.5", "touch KayakBtn.png", "touch KayakBtn.png", "touch ContinueBtn.png", "wait 2.5" })
			h.Execute(c);
		// The first field of player 1's saved setup is now 2, the Playboat.
		Assert.Contains("kayakSetup1 = \"2,0,0,0\"", h.Execute("prefs"));
		h.Execute("touch StartGameBtn.png");
		h.Execute("wait 4");
		// The Playboat clone belongs to the kayak whose controller is player 1.
		Assert.Equal(1, GameObject.Find("Kayak_Playboat(Clone)").transform.root.GetComponent<KayakerController>().isPlayer);
		// a practice start: touch Continue loads the random practice river
		Play p = new Play("pads 1", "wait 1", claim, "wait 1.5", "press 1 DOWN", "wait 0.3", "press 1 DOWN", "wait 0.3",
			"press 1 O", "wait 2.5", "touch ContinueBtn.png", "wait 3");
		Assert.Equal("scene RiverPractice", p.Do("scene").Trim());
	}

	[Fact]
	public void MultiplayerCustomisesEachChosenPlayerThenRiverSelect()
	{
		// 3 pads, 2 players: pad 1 takes slot 1, pad 2 slot 2, co-op; player 1 customises, R1 on to player 2
		string[] toPlayer2 = { "pads 3", "wait 1", claim, "wait 1.5", "press 1 DOWN", "wait 0.3", "press 1 O", "wait 2",
			"press 1 O", "wait 0.3", "press 1 O", "wait 0.3", "press 2 U", "wait 1", "press 1 O", "wait 2.5", "press 1 R1", "wait 2.5" };
		Play p = new Play(toPlayer2);
		// The header names player 2 after player 1's R1.
		Assert.Contains("text: Player 2", p.Do("screen"));
		// player 2 picks the Playboat; its Continue is the last: river select
		p.Do("press 2 UP", "wait 0.3", "press 2 UP", "wait 0.3", "press 2 UP", "wait 0.3", "press 2 UP", "wait 0.3",
			"press 2 LEFT", "wait 0.3", "press 2 R1", "wait 2.5");
		string screen = p.Do("screen");
		Assert.Contains("text: Bear Creek", screen);
		Assert.DoesNotContain("Player 3", screen);
		// Player 2's setup is saved under kayakSetup2, separate from player 1's.
		Assert.Contains("kayakSetup2 = \"2,0,0,0\"", p.Do("prefs"));
		p.Do("press 2 O", "wait 4");
		// The Playboat now belongs to the kayak of player 2, so each slot's choice reaches its own
		// kayak.
		Assert.Equal(2, GameObject.Find("Kayak_Playboat(Clone)").transform.root.GetComponent<KayakerController>().isPlayer);
		// L1 on player 2's turn goes back to the main menu, where pad 1 leads Campaign as player 1
		Play q = new Play(toPlayer2);
		// After L1, pad 1 going through Campaign is addressed as player 1 again.
		Assert.Contains("text: Player 1", q.Do("press 2 L1", "wait 2.5", "press 1 O", "wait 2.5", "screen"));
	}

	[Fact]
	public void SoundToggleInSettingsIsSavedAndApplied()
	{
		// The path is kept so a second Host can reopen the same saved settings below.
		string data = Path.Combine(Path.GetTempPath(), "kayak-test-" + Guid.NewGuid().ToString("N"));
		Host h = new Host(data, true);
		h.Execute("wait 0.5");
		// a first start has sound
		Assert.Contains("audioOn = 2", h.Execute("prefs"));
		Assert.Equal(1f, AudioListener.volume);
		// A touch command replies with an empty string.
		Assert.Equal("", h.Execute("touch SettingsBtn.png"));
		h.Execute("wait 1.2");
		Assert.Contains("SoundBtnSelected.png", Sprites(h.Execute("screen")));
		// Touching the selected sound button turns sound off: prefs store 1, the listener volume
		// drops to 0, and loadingScript agrees.
		h.Execute("touch SoundBtnSelected.png");
		Assert.Contains("audioOn = 1", h.Execute("prefs"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Find<loadingScript>().audioOn);
		h.Execute("touch SoundBtn.png");
		Assert.Contains("audioOn = 2", h.Execute("prefs"));
		Assert.Equal(1f, AudioListener.volume);
		// Toggled off once more before leaving, so off is the saved state.
		h.Execute("touch SoundBtnSelected.png");
		h.Execute("touch ReturnBtn.png");
		h.Execute("wait 1.2");
		string[] s = Sprites(h.Execute("screen"));
		Assert.DoesNotContain("SoundBtn.png", s);
		Assert.Contains("CampaignBtnSelected.png", s);
		// the saved setting (off) applies at the next start
		AudioListener.volume = 1;
		h = new Host(data, true);
		h.Execute("wait 0.5");
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Find<GUI_Menu>().SoundBtn.selected);
	}
}
