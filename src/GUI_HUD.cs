/*
 * Builds and runs the in-race heads-up display and pause menu on UIToolkit. Start creates every
 * sprite, text, button and on-screen joystick once, places each one by platform (loader.isMobile)
 * and by the MultiMode preference, and leaves most of them hidden. FixedUpdate then polls
 * controller input on every physics tick: it opens the pause menu, moves the highlight, shows the
 * controls diagram and assigns controllers to player slots, while the touch handlers do the same
 * for the on-screen buttons. All of this input is debounced by the stick flag, which stickInTheWay
 * holds for half a second. Coroutines show stunt banners and tutorial panels and hide the meters
 * on request. loader is private and assigned only in Main, and Start reads it at once, so Main
 * must run first.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UIToolkitNameSpace;

/// <summary>
/// The sprite, text, button and joystick fields are overwritten by Start. The toolkits, audio
/// clips, buttonSound and the scale factors are used as set in the Inspector.
/// </summary>
[Serializable]
public class GUI_HUD : MonoBehaviour
{
	public float guiScaleFactor = 1f;
	
	/// <summary>
	/// Multiplier for every text instance made in Start. Some are scaled further: HighScore uses
	/// 0.5×, CountDownTimer 0.55× and LevelStart 0.75× of it.
	/// </summary>
	public float textScaleFactor = 1f;
	
	public UISprite Loading;
	
	public UISprite FlagsSprite;
	
	public UISprite StuntSprite;
	
	public UISprite FlagsSpriteP2;
	
	public UISprite StuntSpriteP2;
	
	public UIButton PauseBtn;
	
	public UISprite ControlsScheme;
	
	public UIToggleButton SoundBtn;
	
	public UIButton ContinueGame;
	
	public UIButton LeaveRiverBtn;
	
	public UIButton Controls;
	
	public UIButton RetryBtn;
	
	/// <summary>
	/// Each pause-menu entry exists twice, as a plain sprite and a Selected twin at the same
	/// position. The highlighted entry is the one whose Selected twin is visible. FixedUpdate finds
	/// the focused entry only by reading these hidden flags, so the two sprites of a pair must
	/// always be toggled together.
	/// </summary>
	public UIButton ContinueGameSelected;
	
	public UIButton LeaveRiverBtnSelected;
	
	public UIButton ControlsSelected;
	
	public UIButton RetryBtnSelected;
	
	public UIProgressBar HealthBar;
	
	public UISprite HealthBarSprite;
	
	/// <summary>
	/// Set by CheckControls and cleared by FixedUpdate once every visible controller slot has been
	/// taken. Until then, repeated CheckControls calls do nothing.
	/// </summary>
	public bool checkingControls;
	
	public UISprite SafeZone;
	
	public UIProgressBar GoldCBar;
	
	public UISprite CoinMeterBG;
	
	public UIProgressBar MoonCBar;
	
	public UISprite MoonMeterBG;
	
	public UISprite AcheivementCompleteIcon;
	
	public AudioClip AcheivementCompletedAudio;
	
	public UIJoystick LToggle;
	
	public UIJoystick RToggle;
	
	public UISprite LToggleGuide;
	
	public UISprite RToggleGuide;
	
	public UISprite Fader;
	
	/// <summary>
	/// Debounce flag. While it is true, FixedUpdate ignores all menu and selection input. Only
	/// stickInTheWay sets and clears it.
	/// </summary>
	public bool stick;
	
	/// <summary>
	/// True while a tutorial panel is shown. TutorialHelp refuses to show another panel until a
	/// hide request clears it.
	/// </summary>
	public bool tutorial;
	
	/// <summary>
	/// Copied from loader.Players[0] at the start of every FixedUpdate. All pause-menu input is
	/// read from this one player.
	/// </summary>
	public OuyaSDK.OuyaPlayer playerName;
	
	public UISprite Controller1Btn;
	
	public UISprite Controller1BtnSelected;
	
	public UISprite Controller2Btn;
	
	public UISprite Controller2BtnSelected;
	
	public UISprite Controller3Btn;
	
	public UISprite Controller3BtnSelected;
	
	public UISprite Controller4Btn;
	
	public UISprite Controller4BtnSelected;
	
	public UISprite pressOBtn;
	
	public UISprite pressUBtn;
	
	public UISprite pressYBtn;
	
	public UISprite pressABtn;
	
	public UISprite HailMaryComplete;
	
	public AudioClip HMaryAudio;
	
	public UISprite HailMaryReversedComplete;
	
	public AudioClip HMaryRAudio;
	
	public UISprite EskimoRollComplete;
	
	public AudioClip ERollAudio;
	
	public UISprite BowStallComplete;
	
	public AudioClip BStallAudio;
	
	public UISprite SternStallComplete;
	
	public AudioClip SStallAudio;
	
	public UISprite LoopComplete;
	
	public AudioClip LoopAudio;
	
	public UISprite wrightYourself;
	
	public UISprite EskimoTut;
	
	public UISprite HailMaryTut;
	
	public UISprite HailMaryRTut;
	
	public UISprite LoopTut;
	
	public UISprite BowStallTut;
	
	public UISprite SternStallTut;
	
	public UITextInstance Stunts;
	
	public UITextInstance Flags;
	
	public UITextInstance StuntsP2;
	
	public UITextInstance FlagsP2;
	
	public UITextInstance Timer;
	
	public UITextInstance TimerStopped;
	
	public UITextInstance CountDownTimer;
	
	public UITextInstance HighScore;
	
	public UITextInstance LevelStart;
	
	public UIText text;
	
	public UIText textWrapped;
	
	public AudioClip buttonSound;
	
	public UIToolkit buttonUI;
	
	public UIToolkit textToolkit;
	
	public UIToolkit riverUI;
	
	public UIToolkit HelpUI;
	
	/// <summary>
	/// Found by Main. Supplies isMobile, audioOn, MogaPro, ControllerCount, Controllers and the
	/// Players slot array that this class reads and writes.
	/// </summary>
	private loadingScript loader;
	
	[HideInInspector]
	public StartScript startScript;
	
	/// <summary>
	/// Runs as a coroutine. Everything before the one-second wait is built in the first frame. The
	/// Loading sprite is created only after the wait, so Loading is null for that first second.
	/// </summary>
	public virtual IEnumerator Start()
	{
		bool pvp = false;
		// MultiMode 2 selects the split layout with a second score column for player two. Any
		// other value, including an unset key (0), uses the single-player layout.
		if (PlayerPrefs.GetInt("MultiMode") == 2)
		{
			pvp = true;
			Debug.Log("pvp? " + pvp);
		}
		// Two text renderers share one font. text draws the single-line counters. textWrapped
		// draws LevelStart and wraps at 80% of the screen width, for example 1024 px on a
		// 1280-wide screen.
		text = new UIText(textToolkit, "ImpactFont", "ImpactFont_0.png");
		textWrapped = new UIText(textToolkit, "ImpactFont", "ImpactFont_0.png");
		textWrapped.wrapMode = UITextLineWrapMode.MinimumLength;
		textWrapped.lineWrapWidth = Screen.width * 0.8f;
		SafeZone = HelpUI.addSprite("SafeZone.png", 0, 0, 0);
		SafeZone.positionFromCenter(0f, 0f);
		SafeZone.hidden = true;
		// Counters read like "3/10", built from startScript's values at creation time. This class
		// does not rewrite them afterwards.
		Flags = text.addTextInstance(startScript.currentScore + "/" + startScript.totalFlags, 0f, 0f, textScaleFactor, 2, new Color(1f, 1f, 1f, 1f), UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		Flags.hidden = true;
		FlagsP2 = text.addTextInstance(startScript.currentScoreP2 + "/" + startScript.totalFlags, 0f, 0f, textScaleFactor, 2, new Color(1f, 1f, 1f, 1f), UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		FlagsP2.hidden = true;
		Stunts = text.addTextInstance(startScript.stuntScore + "/" + startScript.totalStunts, 0f, 0f, textScaleFactor, 2, new Color(1f, 1f, 1f, 1f), UITextAlignMode.Right, UITextVerticalAlignMode.Middle);
		StuntsP2 = text.addTextInstance(startScript.stuntScoreP2 + "/" + startScript.totalStunts, 0f, 0f, textScaleFactor, 2, new Color(1f, 1f, 1f, 1f), UITextAlignMode.Right, UITextVerticalAlignMode.Middle);
		HighScore = text.addTextInstance(PlayerPrefs.GetInt("HighScore") + " PTS", 0f, 0f, textScaleFactor * 0.5f, 2, Color.green, UITextAlignMode.Right, UITextVerticalAlignMode.Middle);
		HighScore.positionFromBottomLeft(0.05f, 0.14f);
		// Desktop PvP puts player one's counters on the left and player two's on the right.
		// Desktop single-player splits stunts left and flags right. Mobile stacks both on the
		// right, because the pause button takes the top-left corner.
		if (!loader.isMobile)
		{
			if (pvp)
			{
				Stunts.positionFromTopLeft(0.2f, 0.14f);
				Flags.positionFromTopLeft(0.05f, 0.14f);
				StuntsP2.positionFromTopRight(0.2f, 0.14f);
				FlagsP2.positionFromTopRight(0.05f, 0.14f);
			}
			else
			{
				Stunts.positionFromTopLeft(0.05f, 0.14f);
				Flags.positionFromTopRight(0.05f, 0.14f);
			}
		}
		else
		{
			Stunts.positionFromTopRight(0.2f, 0.14f);
			Flags.positionFromTopRight(0.05f, 0.14f);
		}
		Stunts.hidden = true;
		StuntsP2.hidden = true;
		// Created with alpha 0, so the blank text stays invisible until something changes its
		// colour or alpha.
		LevelStart = textWrapped.addTextInstance(" ", 0f, 0f, textScaleFactor * 0.75f, 2, new Color(1f, 1f, 1f, 0f), UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
		LevelStart.positionFromCenter(0f, 0f);
		Timer = text.addTextInstance(" ", 0f, 0f, textScaleFactor, 2, new Color(1f, 1f, 1f, 1f), UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		Timer.positionFromCenter(-0.4f, 0f);
		CountDownTimer = text.addTextInstance(" ", 0f, 0f, textScaleFactor * 0.55f, 2, new Color(1f, 1f, 1f, 1f), UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		CountDownTimer.positionFromBottomLeft(0.1f, 0.1f);
		// TimerStopped sits at the same spot as Timer but in red and hidden, so showing one in
		// place of the other swaps the timer's look.
		TimerStopped = text.addTextInstance(" ", 0f, 0f, textScaleFactor, 2, Color.red, UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
		TimerStopped.positionFromCenter(-0.4f, 0f);
		TimerStopped.hidden = true;
		// Touch zones are screen-relative. On a 1280×720 screen the left stick's rect starts at
		// (12.8, 324) and is 512×432 px. The right one starts at x = 844.8. Both get the last two
		// arguments 224 and −216.
		LToggle = UIJoystick.create(buttonUI, "LToggle.png", new Rect(Screen.width * 0.01f, Screen.height * 0.45f, Screen.width * 0.4f, Screen.height * 0.6f), Screen.width * 0.175f, Screen.height * -0.3f);
		LToggle.deadZone = new Vector2(0.8f, 0.8f);
		LToggle.setJoystickHighlightedFilename("LToggleT.png");
		RToggle = UIJoystick.create(buttonUI, "RToggle.png", new Rect(Screen.width * 0.66f, Screen.height * 0.45f, Screen.width * 0.4f, Screen.height * 0.6f), Screen.width * 0.175f, Screen.height * -0.3f);
		RToggle.deadZone = new Vector2(0.8f, 0.8f);
		RToggle.setJoystickHighlightedFilename("RToggleT.png");
		// The on-screen sticks stay visible only on mobile with no Moga and ControllerCount 0.
		// onTouchContinueGame re-shows them under a similar test that omits isMobile.
		if (!loader.isMobile || InputManager.Moga || loader.ControllerCount > 0)
		{
			LToggle.hidden = true;
			RToggle.hidden = true;
		}
		// The guides start hidden. The end of FixedUpdate shows each one while its joystick is
		// pushed off centre.
		LToggleGuide = buttonUI.addSprite("ToggleGuide.png", 0, 0, 11);
		LToggleGuide.positionFromBottomLeft(-0.052f, 0.017f);
		LToggleGuide.hidden = true;
		RToggleGuide = buttonUI.addSprite("ToggleGuide.png", 0, 0, 11);
		RToggleGuide.positionFromBottomRight(-0.052f, -0.007f);
		RToggleGuide.hidden = true;
		FlagsSprite = buttonUI.addSprite("FlagsSprite.png", 0, 0, 10);
		FlagsSpriteP2 = buttonUI.addSprite("FlagsSprite.png", 0, 0, 10);
		FlagsSpriteP2.hidden = true;
		FlagsSprite.hidden = true;
		StuntSprite = buttonUI.addSprite("StuntSprite.png", 0, 0, 10);
		StuntSpriteP2 = buttonUI.addSprite("StuntSprite.png", 0, 0, 10);
		// Icon placement mirrors the text layout above. Each icon sits at 0.035 or 0.185 from the
		// top and 0.045 in from the side, beside its counter at 0.05 or 0.2 and 0.14.
		if (!loader.isMobile)
		{
			if (pvp)
			{
				StuntSprite.positionFromTopLeft(0.185f, 0.045f);
				FlagsSprite.positionFromTopLeft(0.035f, 0.045f);
				StuntSpriteP2.positionFromTopRight(0.185f, 0.045f);
				FlagsSpriteP2.positionFromTopRight(0.035f, 0.045f);
			}
			else
			{
				StuntSprite.positionFromTopLeft(0.035f, 0.045f);
				FlagsSprite.positionFromTopRight(0.035f, 0.045f);
			}
		}
		else
		{
			StuntSprite.positionFromTopRight(0.185f, 0.045f);
			FlagsSprite.positionFromTopRight(0.035f, 0.045f);
		}
		StuntSprite.hidden = true;
		StuntSpriteP2.hidden = true;
		// Placed where the desktop stunt icon goes. It is hidden on desktop, where the
		// controller's Option or StartBtn opens the menu instead.
		PauseBtn = UIButton.create(buttonUI, "PauseBtn.png", "PauseBtn.png", 0, 0, 10);
		PauseBtn.positionFromTopLeft(0.035f, 0.045f);
		PauseBtn.onTouchUpInside += delegate
		{
			onTouchPauseBtn();
		};
		PauseBtn.touchDownSound = buttonSound;
		if (!loader.isMobile)
		{
			PauseBtn.hidden = true;
		}
		// Stunt-complete banners are all centred and hidden here. Each is revealed by its own
		// coroutine further down.
		HailMaryComplete = riverUI.addSprite("HailMaryComplete.png", 0, 0, 2);
		HailMaryComplete.positionCenter();
		HailMaryComplete.hidden = true;
		HailMaryReversedComplete = riverUI.addSprite("ReversedHailMaryComplete.png", 0, 0, 2);
		HailMaryReversedComplete.positionCenter();
		HailMaryReversedComplete.hidden = true;
		EskimoRollComplete = riverUI.addSprite("EskimoRollComplete.png", 0, 0, 2);
		EskimoRollComplete.positionCenter();
		EskimoRollComplete.hidden = true;
		BowStallComplete = riverUI.addSprite("BowStallComplete.png", 0, 0, 2);
		BowStallComplete.positionCenter();
		BowStallComplete.hidden = true;
		SternStallComplete = riverUI.addSprite("SternStallComplete.png", 0, 0, 2);
		SternStallComplete.positionCenter();
		SternStallComplete.hidden = true;
		LoopComplete = riverUI.addSprite("ForwardLoopComplete.png", 0, 0, 2);
		LoopComplete.positionCenter();
		LoopComplete.hidden = true;
		AcheivementCompleteIcon = riverUI.addSprite("AcheivementCompleted.png", 0, 0, 2);
		AcheivementCompleteIcon.positionCenter();
		AcheivementCompleteIcon.hidden = true;
		// Tutorial panels are centred on their own origin, then shifted by 0.25 from the centre.
		// TutorialHelp shows and hides them.
		wrightYourself = HelpUI.addSprite("WrightYourself.png", 0, 0, 2);
		wrightYourself.centerize();
		wrightYourself.positionFromCenter(0.25f, 0f);
		wrightYourself.hidden = true;
		EskimoTut = HelpUI.addSprite("EskimoTut.png", 0, 0, 2);
		EskimoTut.centerize();
		EskimoTut.positionFromCenter(0.25f, 0f);
		EskimoTut.hidden = true;
		HailMaryTut = HelpUI.addSprite("HailMaryTut.png", 0, 0, 2);
		HailMaryTut.centerize();
		HailMaryTut.positionFromCenter(0.25f, 0f);
		HailMaryTut.hidden = true;
		HailMaryRTut = HelpUI.addSprite("HailMaryRTut.png", 0, 0, 2);
		HailMaryRTut.centerize();
		HailMaryRTut.positionFromCenter(0.25f, 0f);
		HailMaryRTut.hidden = true;
		LoopTut = HelpUI.addSprite("LoopTut.png", 0, 0, 2);
		LoopTut.centerize();
		LoopTut.positionFromCenter(0.25f, 0f);
		LoopTut.hidden = true;
		BowStallTut = HelpUI.addSprite("BowStallTut.png", 0, 0, 2);
		BowStallTut.centerize();
		BowStallTut.positionFromCenter(0.25f, 0f);
		BowStallTut.hidden = true;
		SternStallTut = HelpUI.addSprite("SternStallTut.png", 0, 0, 2);
		SternStallTut.centerize();
		SternStallTut.positionFromCenter(0.25f, 0f);
		SternStallTut.hidden = true;
		// The toggle's initial state and the global volume come from loader.audioOn.
		// onTouchSoundToggle later flips both based on the stored preference.
		SoundBtn = UIToggleButton.create(buttonUI, "SoundBtn.png", "SoundBtnSelected.png", "SoundBtnSelected.png", 0, 0, 5);
		SoundBtn.centerize();
		SoundBtn.positionFromBottomRight(0.25f, 0.03f);
		SoundBtn.onToggle += delegate
		{
			onTouchSoundToggle();
		};
		if (loader.audioOn)
		{
			SoundBtn.selected = true;
			AudioListener.volume = 1f;
		}
		else
		{
			SoundBtn.selected = false;
			AudioListener.volume = 0f;
		}
		SoundBtn.hidden = true;
		// Four player slots stacked at vertical offsets −0.35, −0.1, 0.1 and 0.35, each with a
		// "press" prompt 0.1 to the side. The Inactive sprite means the slot is waiting for a
		// controller; the Active twin means one was assigned.
		Controller1Btn = buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
		Controller1Btn.positionFromCenter(0f, -0.35f);
		Controller1Btn.hidden = true;
		Controller1BtnSelected = buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
		Controller1BtnSelected.positionFromCenter(0f, -0.35f);
		Controller1BtnSelected.hidden = true;
		Controller2Btn = buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
		Controller2Btn.positionFromCenter(0f, -0.1f);
		Controller2Btn.hidden = true;
		Controller2BtnSelected = buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
		Controller2BtnSelected.positionFromCenter(0f, -0.1f);
		Controller2BtnSelected.hidden = true;
		Controller3Btn = buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
		Controller3Btn.positionFromCenter(0f, 0.1f);
		Controller3Btn.hidden = true;
		Controller3BtnSelected = buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
		Controller3BtnSelected.positionFromCenter(0f, 0.1f);
		Controller3BtnSelected.hidden = true;
		Controller4Btn = buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
		Controller4Btn.positionFromCenter(0f, 0.35f);
		Controller4Btn.hidden = true;
		Controller4BtnSelected = buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
		Controller4BtnSelected.positionFromCenter(0f, 0.35f);
		Controller4BtnSelected.hidden = true;
		pressOBtn = buttonUI.addSprite("PressO.png", 0, 0, 10);
		pressOBtn.positionFromCenter(0.1f, -0.35f);
		pressOBtn.hidden = true;
		pressUBtn = buttonUI.addSprite("PressU.png", 0, 0, 10);
		pressUBtn.positionFromCenter(0.1f, -0.1f);
		pressUBtn.hidden = true;
		pressYBtn = buttonUI.addSprite("PressY.png", 0, 0, 10);
		pressYBtn.positionFromCenter(0.1f, 0.1f);
		pressYBtn.hidden = true;
		pressABtn = buttonUI.addSprite("PressA.png", 0, 0, 10);
		pressABtn.positionFromCenter(0.1f, 0.35f);
		pressABtn.hidden = true;
		// The diagram image depends on the input hardware: Moga Pro, plain Moga, or the OUYA
		// layout otherwise.
		if (InputManager.Moga)
		{
			if (loader.MogaPro)
			{
				ControlsScheme = HelpUI.addSprite("MogaPControls.png", 0, 0, 10);
				ControlsScheme.positionFromCenter(0f, 0f);
				ControlsScheme.hidden = true;
			}
			else
			{
				ControlsScheme = HelpUI.addSprite("MogaControls.png", 0, 0, 10);
				ControlsScheme.positionFromCenter(0f, 0f);
				ControlsScheme.hidden = true;
			}
		}
		else
		{
			ControlsScheme = HelpUI.addSprite("OUYAControls.png", 0, 0, 10);
			ControlsScheme.positionFromCenter(0f, 0f);
			ControlsScheme.hidden = true;
		}
		HealthBarSprite = buttonUI.addSprite("HealthBarSprite.png", 0, 0, 10);
		HealthBarSprite.positionFromCenter(0.41f, 0f);
		// The bar is placed in pixels relative to its frame sprite: 39 px right of and 27 px below
		// it in UIToolkit coordinates. It must be created after HealthBarSprite is positioned.
		HealthBar = UIProgressBar.create(buttonUI, "HealthBar.png", 0, 0, false, 5, false);
		Vector3 position = HealthBar.position;
		position.x = HealthBarSprite.position.x + 39;
		HealthBar.position = position;
		Vector3 position2 = HealthBar.position;
		position2.y = HealthBarSprite.position.y - 27;
		HealthBar.position = position2;
		HealthBar.value = 1f;
		CoinMeterBG = buttonUI.addSprite("CoinMeterBG.png", 0, 0, 10);
		CoinMeterBG.positionFromBottomLeft(0.2f, 0.01f);
		CoinMeterBG.hidden = true;
		// Each collectible bar is placed 13 px right of and 344 px below its background sprite, in
		// pixels, after the background has been positioned. Both start hidden and empty.
		GoldCBar = UIProgressBar.create(buttonUI, "GoldCBar.png", 0, 0, false, 5, true);
		Vector3 position3 = GoldCBar.position;
		position3.x = CoinMeterBG.position.x + 13;
		GoldCBar.position = position3;
		Vector3 position4 = GoldCBar.position;
		position4.y = CoinMeterBG.position.y - 344;
		GoldCBar.position = position4;
		GoldCBar.value = 0f;
		GoldCBar.hidden = true;
		MoonMeterBG = buttonUI.addSprite("MoonMeterBG.png", 0, 0, 10);
		MoonMeterBG.positionFromBottomLeft(0.2f, 0.07f);
		MoonMeterBG.hidden = true;
		MoonCBar = UIProgressBar.create(buttonUI, "MoonCBar.png", 0, 0, false, 5, true);
		Vector3 position5 = MoonCBar.position;
		position5.x = MoonMeterBG.position.x + 13;
		MoonCBar.position = position5;
		Vector3 position6 = MoonCBar.position;
		position6.y = MoonMeterBG.position.y - 344;
		MoonCBar.position = position6;
		MoonCBar.value = 0f;
		MoonCBar.hidden = true;
		// Menu layout is Continue (−0.2, 0.05), Retry (−0.05, −0.05), Controls (0.1, 0.05) and
		// Leave (0.25, −0.05). Controls and ControlsSelected get no touch handler, so the diagram
		// is reached only through FixedUpdate's controller navigation.
		ContinueGame = UIButton.create(buttonUI, "ContinueGame.png", "ContinueGame.png", 0, 0, 10);
		ContinueGame.positionFromCenter(-0.2f, 0.05f);
		ContinueGame.hidden = true;
		ContinueGame.onTouchUpInside += delegate
		{
			onTouchContinueGame();
		};
		ContinueGame.touchDownSound = buttonSound;
		RetryBtn = UIButton.create(buttonUI, "RetryRiverBtn.png", "RetryRiverBtn.png", 0, 0, 10);
		RetryBtn.positionFromCenter(-0.05f, -0.05f);
		RetryBtn.hidden = true;
		RetryBtn.onTouchUpInside += delegate
		{
			onTouchRetryBtn();
		};
		RetryBtn.touchDownSound = buttonSound;
		Controls = UIButton.create(buttonUI, "GameControls.png", "GameControls.png", 0, 0, 10);
		Controls.positionFromCenter(0.1f, 0.05f);
		Controls.hidden = true;
		Controls.touchDownSound = buttonSound;
		LeaveRiverBtn = UIButton.create(buttonUI, "LeaveRiverBtn.png", "LeaveRiverBtn.png", 0, 0, 10);
		LeaveRiverBtn.positionFromCenter(0.25f, -0.05f);
		LeaveRiverBtn.hidden = true;
		LeaveRiverBtn.onTouchUpInside += delegate
		{
			onTouchLeaveRiverBtn();
		};
		LeaveRiverBtn.touchDownSound = buttonSound;
		// Selected twins are wired to the same handlers as the plain buttons, so a touch works
		// whichever sprite is visible.
		ContinueGameSelected = UIButton.create(buttonUI, "ContinueGameSelected.png", "ContinueGameSelected.png", 0, 0, 10);
		ContinueGameSelected.positionFromCenter(-0.2f, 0.05f);
		ContinueGameSelected.hidden = true;
		ContinueGameSelected.onTouchUpInside += delegate
		{
			onTouchContinueGame();
		};
		ContinueGameSelected.touchDownSound = buttonSound;
		RetryBtnSelected = UIButton.create(buttonUI, "RetryRiverBtnSelected.png", "RetryRiverBtnSelected.png", 0, 0, 10);
		RetryBtnSelected.positionFromCenter(-0.05f, -0.05f);
		RetryBtnSelected.hidden = true;
		RetryBtnSelected.onTouchUpInside += delegate
		{
			onTouchRetryBtn();
		};
		RetryBtnSelected.touchDownSound = buttonSound;
		ControlsSelected = UIButton.create(buttonUI, "GameControlsSelected.png", "GameControlsSelected.png", 0, 0, 10);
		ControlsSelected.positionFromCenter(0.1f, 0.05f);
		ControlsSelected.hidden = true;
		ControlsSelected.touchDownSound = buttonSound;
		LeaveRiverBtnSelected = UIButton.create(buttonUI, "LeaveRiverBtnSelected.png", "LeaveRiverBtnSelected.png", 0, 0, 10);
		LeaveRiverBtnSelected.positionFromCenter(0.25f, -0.05f);
		LeaveRiverBtnSelected.hidden = true;
		LeaveRiverBtnSelected.onTouchUpInside += delegate
		{
			onTouchLeaveRiverBtn();
		};
		LeaveRiverBtnSelected.touchDownSound = buttonSound;
		// Oversized to 1.2× the screen and shifted 30 px up and left, so it covers every edge
		// while the scene starts.
		Fader = buttonUI.addSprite("Fader.png", 0, 0, 1);
		Fader.pixelsFromTopLeft(-30, -30);
		Fader.setSize(Screen.width * 1.2f, Screen.height * 1.2f);
		yield return new WaitForSeconds(1f);
		// After the one-second hold, tweens the fader's alpha down to 0 over one second to reveal
		// the scene.
		Fader.alphaTo(1f, 0f, Easing.Linear.easeInOut);
		Loading = buttonUI.addSprite("Loading.png", 0, 0, 0);
		// Some frames are listed twice, so those images stay up for two animation steps.
		Loading.addSpriteAnimation("anim", 0.15f, new string[] { "Loading.png", "Loading01.png", "Loading01.png", "Loading02.png", "Loading02.png", "Loading03.png", "Loading03.png", "Loading.png", "Loading.png" });
		Loading.positionFromCenter(0f, 0f);
		Loading.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Toggles the menu. On desktop it shows or hides the menu entries directly and sets
	/// gamePaused. On mobile it defers to the touch handlers, which also handle the pause button,
	/// sound toggle and on-screen sticks. A new menu always opens with Continue highlighted.
	/// </summary>
	public virtual void PauseMenu()
	{
		// Starting the debounce first means the button press that opened the menu cannot also act
		// on it during the next half second.
		StartCoroutine(stickInTheWay());
		if (!startScript.gamePaused)
		{
			if (!loader.isMobile)
			{
				startScript.gamePaused = true;
				ContinueGameSelected.hidden = false;
				ContinueGame.hidden = true;
				RetryBtn.hidden = false;
				RetryBtnSelected.hidden = true;
				ControlsSelected.hidden = true;
				Controls.hidden = false;
				LeaveRiverBtnSelected.hidden = true;
				LeaveRiverBtn.hidden = false;
			}
			else
			{
				onTouchPauseBtn();
			}
		}
		else if (!loader.isMobile)
		{
			startScript.gamePaused = false;
			ContinueGameSelected.hidden = true;
			ContinueGame.hidden = true;
			RetryBtn.hidden = true;
			RetryBtnSelected.hidden = true;
			ControlsSelected.hidden = true;
			Controls.hidden = true;
			LeaveRiverBtnSelected.hidden = true;
			LeaveRiverBtn.hidden = true;
		}
		else
		{
			onTouchContinueGame();
		}
	}
	
	/// <summary>
	/// Guarded entry to the controller-selection screen, showing one slot per
	/// startScript.numOfPlayers.
	/// </summary>
	public virtual void CheckControls()
	{
		if (!checkingControls)
		{
			checkingControls = true;
			ShowControllerSelect(startScript.numOfPlayers);
		}
	}
	
	/// <summary>
	/// Shows slots 1 to num, so counts above 4 show four. Slot 1 is shown for any num, even 0 or
	/// negative. Example: num = 2 shows slots 1 and 2 with the O and U prompts. It never hides
	/// slots, so a smaller num leaves earlier slots visible.
	/// </summary>
	public virtual void ShowControllerSelect(int num)
	{
		Debug.Log("controller number has changed");
		Controller1Btn.hidden = false;
		Controller1BtnSelected.hidden = true;
		pressOBtn.hidden = false;
		if (num > 1)
		{
			Controller2Btn.hidden = false;
			Controller2BtnSelected.hidden = true;
			pressUBtn.hidden = false;
		}
		if (num > 2)
		{
			Controller3Btn.hidden = false;
			Controller3BtnSelected.hidden = true;
			pressYBtn.hidden = false;
		}
		if (num > 3)
		{
			Controller4Btn.hidden = false;
			Controller4BtnSelected.hidden = true;
			pressABtn.hidden = false;
		}
	}
	
	/// <summary>
	/// Touch pause. Hides the on-screen sticks and pause button and shows the menu with Continue
	/// highlighted, plus the sound toggle.
	/// </summary>
	public virtual void onTouchPauseBtn()
	{
		startScript.gamePaused = true;
		StartCoroutine(stickInTheWay());
		LToggle.hidden = true;
		RToggle.hidden = true;
		PauseBtn.hidden = true;
		ContinueGameSelected.hidden = false;
		ContinueGame.hidden = true;
		RetryBtn.hidden = false;
		RetryBtnSelected.hidden = true;
		ControlsSelected.hidden = true;
		Controls.hidden = false;
		SoundBtn.hidden = false;
		LeaveRiverBtnSelected.hidden = true;
		LeaveRiverBtn.hidden = false;
	}
	
	/// <summary>
	/// Reverse of onTouchPauseBtn. Also used by PauseMenu on mobile and by the Continue buttons.
	/// </summary>
	public virtual void onTouchContinueGame()
	{
		startScript.gamePaused = false;
		StartCoroutine(stickInTheWay());
		// The on-screen sticks come back only when no Moga is active and no controller has been
		// counted.
		if (!InputManager.Moga && loader.ControllerCount < 1)
		{
			LToggle.hidden = false;
			RToggle.hidden = false;
		}
		PauseBtn.hidden = false;
		ContinueGameSelected.hidden = true;
		ContinueGame.hidden = true;
		RetryBtn.hidden = true;
		RetryBtnSelected.hidden = true;
		ControlsSelected.hidden = true;
		Controls.hidden = true;
		SoundBtn.hidden = true;
		LeaveRiverBtnSelected.hidden = true;
		LeaveRiverBtn.hidden = true;
	}
	
	/// <summary>
	/// Reloads the current scene by name. gamePaused is set first so play stays frozen until the
	/// load happens.
	/// </summary>
	public virtual void onTouchRetryBtn()
	{
		StartCoroutine(stickInTheWay());
		startScript.gamePaused = true;
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	/// <summary>
	/// The toggle follows the stored preference, not SoundBtn.selected. A value below 2, including
	/// unset (0), switches sound on and stores 2. Any value of 2 or more mutes and stores 1.
	/// </summary>
	public virtual void onTouchSoundToggle()
	{
		if (PlayerPrefs.GetInt("audioOn") < 2)
		{
			PlayerPrefs.SetInt("audioOn", 2);
			loader.audioOn = true;
			AudioListener.volume = 1f;
		}
		else
		{
			PlayerPrefs.SetInt("audioOn", 1);
			loader.audioOn = false;
			AudioListener.volume = 0f;
		}
	}
	
	public virtual void onTouchLeaveRiverBtn()
	{
		Application.LoadLevel("MenuScene");
	}
	
	/// <summary>
	/// Runs every physics tick. While paused it drives menu navigation, the controls diagram and
	/// controller assignment through an else-if chain, in which only the first matching branch
	/// acts. While unpaused it watches for the pause buttons. It always updates the joystick guides
	/// at the end.
	/// </summary>
	public virtual void FixedUpdate()
	{
		playerName = loader.Players[0];
		if (startScript.gamePaused)
		{
			// Continue has focus. Down moves to Retry and Up wraps to Leave. Down and Up accept
			// either the D-pad or a Vertical axis beyond ±0.8. Acceleration calls PauseMenu, which
			// closes the menu because the game is already paused.
			if (!ContinueGameSelected.hidden && ControlsSelected.hidden && !stick)
			{
				if ((InputManager.GetButton("DDown", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick))
				{
					ContinueGameSelected.hidden = true;
					ContinueGame.hidden = false;
					RetryBtnSelected.hidden = false;
					RetryBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				}
				else
				{
					if ((InputManager.GetButton("DUp", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick))
					{
						StartCoroutine(stickInTheWay());
						ContinueGameSelected.hidden = true;
						ContinueGame.hidden = false;
						LeaveRiverBtnSelected.hidden = false;
						LeaveRiverBtn.hidden = true;
					}
					else if (InputManager.GetButton("Acceleration", playerName) && !stick)
					{
						StartCoroutine(stickInTheWay());
						PauseMenu();
					}
				}
			}
			else if (!RetryBtnSelected.hidden && ControlsSelected.hidden && !stick)
			{
				if ((InputManager.GetButton("DDown", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick))
				{
					RetryBtnSelected.hidden = true;
					RetryBtn.hidden = false;
					ControlsSelected.hidden = false;
					Controls.hidden = true;
					StartCoroutine(stickInTheWay());
				}
				else
				{
					if ((InputManager.GetButton("DUp", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick))
					{
						StartCoroutine(stickInTheWay());
						ContinueGameSelected.hidden = false;
						ContinueGame.hidden = true;
						RetryBtnSelected.hidden = true;
						RetryBtn.hidden = false;
					}
					else if (InputManager.GetButton("Acceleration", playerName) && !stick)
					{
						Application.LoadLevel(Application.loadedLevelName);
					}
				}
			}
			else if (!ControlsSelected.hidden && ContinueGameSelected.hidden && LeaveRiverBtnSelected.hidden && !stick)
			{
				if ((InputManager.GetButton("DDown", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick))
				{
					ControlsSelected.hidden = true;
					Controls.hidden = false;
					LeaveRiverBtnSelected.hidden = false;
					LeaveRiverBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				}
				else
				{
					if ((InputManager.GetButton("DUp", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick))
					{
						RetryBtnSelected.hidden = false;
						RetryBtn.hidden = true;
						ControlsSelected.hidden = true;
						Controls.hidden = false;
						StartCoroutine(stickInTheWay());
					}
					else if (InputManager.GetButton("Acceleration", playerName) && !stick)
					{
						ContinueGameSelected.hidden = true;
						ContinueGame.hidden = true;
						ControlsSelected.hidden = true;
						RetryBtn.hidden = true;
						RetryBtnSelected.hidden = true;
						SoundBtn.hidden = true;
						Controls.hidden = true;
						LeaveRiverBtnSelected.hidden = true;
						LeaveRiverBtn.hidden = true;
						ControlsScheme.hidden = false;
						ControlsSelected.hidden = true;
						Controls.hidden = true;
						StartCoroutine(stickInTheWay());
					}
				}
			}
			else if (!LeaveRiverBtnSelected.hidden && ControlsSelected.hidden && !stick)
			{
				if ((InputManager.GetButton("DDown", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick))
				{
					StartCoroutine(stickInTheWay());
					ContinueGameSelected.hidden = false;
					ContinueGame.hidden = true;
					LeaveRiverBtnSelected.hidden = true;
					LeaveRiverBtn.hidden = false;
				}
				else
				{
					if ((InputManager.GetButton("DUp", playerName) && !stick) || (InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick))
					{
						StartCoroutine(stickInTheWay());
						ControlsSelected.hidden = false;
						Controls.hidden = true;
						LeaveRiverBtnSelected.hidden = true;
						LeaveRiverBtn.hidden = false;
					}
					else if (InputManager.GetButton("Acceleration", playerName) && !stick)
					{
						Application.LoadLevel("MenuScene");
					}
				}
			}
			else if (!ControlsScheme.hidden && InputManager.GetButton("Exit", playerName) && !stick && ControlsSelected.hidden && Controls.hidden)
			{
				ControlsScheme.hidden = true;
				RetryBtn.hidden = false;
				RetryBtnSelected.hidden = true;
				if (loader.isMobile)
				{
					SoundBtn.hidden = false;
				}
				ContinueGameSelected.hidden = true;
				ContinueGame.hidden = false;
				ControlsSelected.hidden = false;
				Controls.hidden = true;
				LeaveRiverBtnSelected.hidden = true;
				LeaveRiverBtn.hidden = false;
			}
			else if (LeaveRiverBtnSelected.hidden && LeaveRiverBtn != null && !stick && Controller1Btn.hidden && !loader.isMobile && Controller2Btn.hidden && Controller3Btn.hidden && Controller4Btn.hidden && ControlsScheme.hidden)
			{
				StartCoroutine(stickInTheWay());
				Controller1BtnSelected.hidden = true;
				Controller2BtnSelected.hidden = true;
				Controller3BtnSelected.hidden = true;
				Controller4BtnSelected.hidden = true;
				startScript.gamePaused = false;
				checkingControls = false;
				// ControllerCount decides whether the on-screen sticks are shown (see Start and
				// onTouchContinueGame).
				loader.ControllerCount = loader.Controllers.Length;
			}
			else
			{
				// Controller selection. Slot 1 being shown in either state gates the whole step.
				// Each empty slot is claimed by the first joystick, in index order, that presses
				// that slot's button: Acceleration, Orbit, Option or Exit for slots 1 to 4.
				if ((!Controller1Btn.hidden && !stick && ControlsScheme.hidden) || (!Controller1BtnSelected.hidden && !stick && ControlsScheme.hidden))
				{
					// Only the number of connected joysticks is used. Index i maps to player
					// (OuyaPlayer)(i + 1), so with two joysticks the candidates are players 1 and
					// 2.
					string[] joysticks = Input.GetJoystickNames();
					if (!Controller1Btn.hidden && !stick)
					{
						for (int i = 0; i < joysticks.Length; i++)
						{
							OuyaSDK.OuyaPlayer ouyaplayer = (OuyaSDK.OuyaPlayer)(i + 1);
							if (InputManager.GetButton("Acceleration", ouyaplayer) && !stick)
							{
								Controller1Btn.hidden = true;
								Controller1BtnSelected.hidden = false;
								pressOBtn.hidden = true;
								Debug.Log(ouyaplayer);
								loader.Players[0] = ouyaplayer;
								// The debounce sets stick at once, so the remaining loop
								// iterations and later slot checks in this tick fail their !stick
								// test. At most one slot is claimed per tick, and the next claim
								// waits 0.5 s.
								StartCoroutine(stickInTheWay());
							}
						}
					}
					if (!Controller2Btn.hidden && !stick)
					{
						for (int i = 0; i < joysticks.Length; i++)
						{
							OuyaSDK.OuyaPlayer ouyaplayer = (OuyaSDK.OuyaPlayer)(i + 1);
							if (InputManager.GetButton("Orbit", ouyaplayer) && !stick)
							{
								Controller2Btn.hidden = true;
								Controller2BtnSelected.hidden = false;
								pressUBtn.hidden = true;
								Debug.Log(ouyaplayer);
								loader.Players[1] = ouyaplayer;
								StartCoroutine(stickInTheWay());
							}
						}
					}
					if (!Controller3Btn.hidden && !stick)
					{
						for (int i = 0; i < joysticks.Length; i++)
						{
							OuyaSDK.OuyaPlayer ouyaplayer = (OuyaSDK.OuyaPlayer)(i + 1);
							if (InputManager.GetButton("Option", ouyaplayer) && !stick)
							{
								Controller3Btn.hidden = true;
								Controller3BtnSelected.hidden = false;
								pressYBtn.hidden = true;
								Debug.Log(ouyaplayer);
								loader.Players[2] = ouyaplayer;
								StartCoroutine(stickInTheWay());
							}
						}
					}
					if (!Controller4Btn.hidden && !stick)
					{
						for (int i = 0; i < joysticks.Length; i++)
						{
							OuyaSDK.OuyaPlayer ouyaplayer = (OuyaSDK.OuyaPlayer)(i + 1);
							if (InputManager.GetButton("Exit", ouyaplayer) && !stick)
							{
								Controller4Btn.hidden = true;
								Controller4BtnSelected.hidden = false;
								pressABtn.hidden = true;
								Debug.Log(ouyaplayer);
								loader.Players[3] = ouyaplayer;
								StartCoroutine(stickInTheWay());
							}
						}
					}
				}
			}
		}
		else
		{
			// Unpaused: on desktop Option opens the menu. StartBtn works on any platform.
			// PauseMenu starts its own debounce.
			if (InputManager.GetButton("Option", playerName) && !startScript.gamePaused && !stick && !loader.isMobile)
			{
				StartCoroutine(stickInTheWay());
				PauseMenu();
			}
			else if (InputManager.GetButton("StartBtn", playerName) && !stick && !startScript.gamePaused)
			{
				PauseMenu();
			}
		}
		// Each guide appears once its stick moves more than 0.01 from centre on either axis. It
		// disappears only when both axes are back within ±0.01. Guides keep whatever state they
		// had while the game is paused.
		if (LToggleGuide.hidden && !startScript.gamePaused)
		{
			if (LToggle.joystickPosition.x > 0.01f || LToggle.joystickPosition.x < -0.01f || LToggle.joystickPosition.y > 0.01f || LToggle.joystickPosition.y < -0.01f)
			{
				LToggleGuide.hidden = false;
			}
		}
		else if (!LToggleGuide.hidden && !startScript.gamePaused && LToggle.joystickPosition.x < 0.01f && LToggle.joystickPosition.x > -0.01f && LToggle.joystickPosition.y < 0.01f && LToggle.joystickPosition.y > -0.01f)
		{
			LToggleGuide.hidden = true;
		}
		if (RToggleGuide.hidden && !startScript.gamePaused)
		{
			if (RToggle.joystickPosition.x > 0.01f || RToggle.joystickPosition.x < -0.01f || RToggle.joystickPosition.y > 0.01f || RToggle.joystickPosition.y < -0.01f)
			{
				RToggleGuide.hidden = false;
			}
		}
		else if (!RToggleGuide.hidden && !startScript.gamePaused && RToggle.joystickPosition.x < 0.01f && RToggle.joystickPosition.x > -0.01f && RToggle.joystickPosition.y < 0.01f && RToggle.joystickPosition.y > -0.01f)
		{
			RToggleGuide.hidden = true;
		}
	}
	
	/// <summary>
	/// Debounce: sets stick immediately, because StartCoroutine runs up to the first yield, then
	/// clears it 0.5 s later. A call made while stick is already true does nothing, so overlapping
	/// calls never extend the window.
	/// </summary>
	public virtual IEnumerator stickInTheWay()
	{
		if (!stick)
		{
			stick = true;
			yield return new WaitForSeconds(0.5f);
			stick = false;
		}
		yield break;
	}
	
	/// <summary>
	/// Shows the Hail Mary banner one second after it is started. The stunt coroutines that follow
	/// all use this same timing.
	/// </summary>
	public virtual IEnumerator HailMary()
	{
		yield return new WaitForSeconds(1f);
		// The clip plays only if one is assigned and the object has an AudioSource. Otherwise the
		// banner still shows, silently.
		if (HMaryAudio != null && audio)
		{
			audio.clip = HMaryAudio;
			audio.Play();
		}
		// Alpha is set to 0 almost at once before the sprite is unhidden. It then fades to full
		// over 0.5 s while scaling from 0.75 to 1 with a bounce over 1 s.
		HailMaryComplete.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		HailMaryComplete.hidden = false;
		HailMaryComplete.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
		HailMaryComplete.scaleFromTo(1f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(1f, 1f, 1f), Easing.Bounce.easeOut);
		// The banner stays for 3 s, then a fade-out is started and the sprite is hidden in the
		// same step.
		yield return new WaitForSeconds(3);
		HailMaryComplete.alphaTo(0.5f, 0f, Easing.Linear.easeOut);
		HailMaryComplete.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Same sequence as HailMary, using the reversed banner and HMaryRAudio.
	/// </summary>
	public virtual IEnumerator HailMaryReversed()
	{
		yield return new WaitForSeconds(1f);
		if (HMaryRAudio != null && audio)
		{
			audio.clip = HMaryRAudio;
			audio.Play();
		}
		HailMaryReversedComplete.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		HailMaryReversedComplete.hidden = false;
		HailMaryReversedComplete.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
		HailMaryReversedComplete.scaleFromTo(1f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(1f, 1f, 1f), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		HailMaryReversedComplete.alphaTo(0.5f, 0f, Easing.Linear.easeOut);
		HailMaryReversedComplete.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Same sequence as HailMary, using the Eskimo roll banner and ERollAudio.
	/// </summary>
	public virtual IEnumerator EskimoRoll()
	{
		yield return new WaitForSeconds(1f);
		if (ERollAudio != null && audio)
		{
			audio.clip = ERollAudio;
			audio.Play();
		}
		EskimoRollComplete.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		EskimoRollComplete.hidden = false;
		EskimoRollComplete.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
		EskimoRollComplete.scaleFromTo(1f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(1f, 1f, 1f), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		EskimoRollComplete.alphaTo(0.5f, 0f, Easing.Linear.easeOut);
		EskimoRollComplete.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Same sequence as HailMary, using the bow stall banner and BStallAudio.
	/// </summary>
	public virtual IEnumerator BowStall()
	{
		yield return new WaitForSeconds(1f);
		if (BStallAudio != null && audio)
		{
			audio.clip = BStallAudio;
			audio.Play();
		}
		BowStallComplete.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		BowStallComplete.hidden = false;
		BowStallComplete.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
		BowStallComplete.scaleFromTo(1f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(1f, 1f, 1f), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		BowStallComplete.alphaTo(0.5f, 0f, Easing.Linear.easeOut);
		BowStallComplete.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Same sequence as HailMary, using the stern stall banner and SStallAudio.
	/// </summary>
	public virtual IEnumerator SternStall()
	{
		yield return new WaitForSeconds(1f);
		if (SStallAudio != null && audio)
		{
			audio.clip = SStallAudio;
			audio.Play();
		}
		SternStallComplete.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		SternStallComplete.hidden = false;
		SternStallComplete.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
		SternStallComplete.scaleFromTo(1f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(1f, 1f, 1f), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		SternStallComplete.alphaTo(0.5f, 0f, Easing.Linear.easeOut);
		SternStallComplete.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Same sequence as HailMary, using the loop banner and LoopAudio.
	/// </summary>
	public virtual IEnumerator Loop()
	{
		yield return new WaitForSeconds(1f);
		if (LoopAudio != null && audio)
		{
			audio.clip = LoopAudio;
			audio.Play();
		}
		LoopComplete.alphaTo(0.01f, 0f, Easing.Linear.easeOut);
		LoopComplete.hidden = false;
		LoopComplete.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
		LoopComplete.scaleFromTo(1f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(1f, 1f, 1f), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		LoopComplete.alphaTo(0.5f, 0f, Easing.Linear.easeOut);
		LoopComplete.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Shows or hides one tutorial panel chosen by exact string: wrightYourself, EskimoTut,
	/// HailMaryTut, HailMaryRTut, LoopTut, SternStallTut, BowStallTut or HideAll. Any other string
	/// does nothing.
	/// </summary>
	public virtual IEnumerator TutorialHelp(string type, bool hiding)
	{
		if (type == "wrightYourself")
		{
			// Hiding fades the panel from 1 to 0 over 0.5 s and waits 0.6 s so the fade can
			// finish. It then hides the panel and clears tutorial. It clears the flag even if a
			// different panel was the one shown.
			if (hiding)
			{
				wrightYourself.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				wrightYourself.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				wrightYourself.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				wrightYourself.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		if (type == "EskimoTut")
		{
			if (hiding)
			{
				EskimoTut.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				EskimoTut.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				EskimoTut.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				EskimoTut.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		if (type == "HailMaryTut")
		{
			if (hiding)
			{
				HailMaryTut.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				HailMaryTut.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				HailMaryTut.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				HailMaryTut.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		if (type == "HailMaryRTut")
		{
			if (hiding)
			{
				HailMaryRTut.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				HailMaryRTut.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				HailMaryRTut.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				HailMaryRTut.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		if (type == "LoopTut")
		{
			if (hiding)
			{
				LoopTut.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				LoopTut.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				LoopTut.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				LoopTut.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		if (type == "SternStallTut")
		{
			if (hiding)
			{
				SternStallTut.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				SternStallTut.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				SternStallTut.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				SternStallTut.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		if (type == "BowStallTut")
		{
			if (hiding)
			{
				BowStallTut.alphaFromTo(0.5f, 1f, 0f, Easing.Linear.easeOut);
				yield return new WaitForSeconds(0.6f);
				BowStallTut.hidden = true;
				tutorial = false;
			}
			else if (!hiding && !tutorial)
			{
				BowStallTut.alphaFromTo(0.5f, 0f, 1f, Easing.Linear.easeOut);
				BowStallTut.hidden = false;
				tutorial = true;
			}
			yield break;
		}
		// HideAll hides every panel immediately without fading and leaves the tutorial flag as it
		// was.
		if (type == "HideAll")
		{
			BowStallTut.hidden = true;
			SternStallTut.hidden = true;
			LoopTut.hidden = true;
			HailMaryRTut.hidden = true;
			HailMaryTut.hidden = true;
			wrightYourself.hidden = true;
			EskimoTut.hidden = true;
		}
		yield break;
	}
	
	/// <summary>
	/// Hides the moon meter and its background two seconds after being started. HideGold does the
	/// same for the coin meter.
	/// </summary>
	public virtual IEnumerator HideMoon()
	{
		yield return new WaitForSeconds(2);
		MoonCBar.hidden = true;
		MoonMeterBG.hidden = true;
		yield break;
	}
	
	public virtual IEnumerator HideGold()
	{
		yield return new WaitForSeconds(2);
		GoldCBar.hidden = true;
		CoinMeterBG.hidden = true;
		yield break;
	}
	
	/// <summary>
	/// Adds points to startScript.HighScore, stores the total under the same PlayerPrefs key that
	/// Start reads, and rewrites the label. Example: 120 plus 30 gives 150 and the text "150 PTS".
	/// Negative points lower the total.
	/// </summary>
	public virtual void ShowPoints(int points)
	{
		Debug.Log("Scored: " + points);
		startScript.HighScore = startScript.HighScore + points;
		PlayerPrefs.SetInt("HighScore", startScript.HighScore);
		HighScore.clear();
		HighScore.text = startScript.HighScore + " PTS";
	}
	
	/// <summary>
	/// Finds the scene's loadingScript and StartScript. Start and FixedUpdate dereference both, so
	/// this must run before them.
	/// </summary>
	public virtual void Main()
	{
		loader = (loadingScript)FindObjectOfType(typeof(loadingScript));
		startScript = (StartScript)FindObjectOfType(typeof(StartScript));
	}
}
