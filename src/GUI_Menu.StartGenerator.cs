/*
 * Builds the whole main menu over a few frames as a resumable enumerator. StartGenerator holds the
 * GUI_Menu component and hands out a StartEnumerator, whose MoveNext steps through states 0, 2 and
 * 3 and ends in state 1. Every element is written into a field of the menu component, which the
 * rest of the menu then shows and hides. The component's toolkits, loader, day and night cycle and
 * button sound must be set before the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UIToolkitNameSpace;

public partial class GUI_Menu : UnityEngine.MonoBehaviour
{
    internal sealed partial class StartGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// The menu component that every state reads its toolkits, loader and settings from and
        /// writes its new elements into.
        /// </summary>
        internal GUI_Menu it;

        /// <summary>
        /// Only stores the component. No element is built until an enumerator is asked for and
        /// moved.
        /// </summary>
        public StartGenerator(GUI_Menu it)
        {
            this.it = it;
        }

        /// <summary>
        /// Each call makes a new enumerator starting at state 0, so enumerating the generator twice
        /// runs the whole build twice and adds a second copy of every element.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            return new StartEnumerator(it);
        }

        internal sealed partial class StartEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            /// <summary>
            /// The same component the generator holds, kept here so each state can reach it.
            /// </summary>
            internal GUI_Menu it;
            /// <summary>
            /// These are fields, not locals, because the work is split across MoveNext calls: a
            /// value set in one state is still there when a later state resumes.
            /// </summary>
            internal int hr;
            /// <summary>
            /// Set once in state 2 from the screen width and shared by all five stat bars.
            /// </summary>
            internal float barX;
            /// <summary>
            /// Scratch copy of one bar's position. It is rewritten twice per bar and then reused by
            /// the next bar.
            /// </summary>
            internal UnityEngine.Vector3 barPosition;

            /// <summary>
            /// The enumerator starts in state 0, so the first MoveNext does the state-0 work.
            /// </summary>
            public StartEnumerator(GUI_Menu it)
            {
                this.it = it;
            }

            /// <summary>
            /// Coroutine body for the menu start-up, split into resumable states. State 0 builds
            /// the fader and unlocks rivers. State 2 builds every label, button and bar. State 3
            /// fades in and sets up the loading animation. State 1 is the finished state, and every
            /// later MoveNext returns false.
            /// </summary>
            public override bool MoveNext()
            {
                // True after a Yield has handed out a value and the coroutine should resume; false
                // once the build is over.
                bool result;
                // Any unknown state falls through to case 0, so a corrupted state value restarts
                // the whole build rather than skipping it.
                switch (_state)
                {
                    default:
                    // Runs on the first MoveNext, before any waiting.
                    case 0:
                        // The null check guards only this call. The loader is dereferenced without
                        // a check further down (isMobile, audioOn, setPlayer, WW3DIsUnlocked), so
                        // the build still needs a loader to be assigned.
                        if (it.loader != null) it.SwapMusic();
                        // The fader is the first sprite added to buttonUI, so it exists before the
                        // build in state 2. It is faded in state 3 after the one-second wait.
                        it.Fader = it.buttonUI.addSprite("Fader.png", 0, 0, 1);
                        it.Fader.pixelsFromTopLeft(-30, -30);
                        // The fader is oversized by 20% and offset 30 pixels up and left so it
                        // covers the screen edges. For example, on a 1280x720 screen it is
                        // 1536x864 pixels, starting at (-30,-30).
                        it.Fader.setSize(UnityEngine.Screen.width * 1.2f, UnityEngine.Screen.height * 1.2f);
                        // hr holds the saved river-pack flag. PlayerPrefs.GetInt returns 0 when
                        // the key has never been written.
                        hr = UnityEngine.PlayerPrefs.GetInt("unlockedRiverPack");
                        // DNCycle is used without a check, so the day and night cycle must be
                        // assigned. Day mode is set before any menu element exists.
                        it.DNCycle.DayMode();
                        // UnlockRivers runs at once and returns a bool, so this yield only waits
                        // one frame, then resumes in state 2.
                        result = Yield(2, it.UnlockRivers());
                        break;
                    // Everything from here to the one-second wait happens within a single MoveNext
                    // call.
                    case 2:
                        // timeScale is restored to 1 here, after the unlock step. A paused or
                        // slowed game from the previous scene would otherwise freeze the
                        // WaitForSeconds in this state and the alpha tweens.
                        UnityEngine.Time.timeScale = 1;
                        // The safe-zone overlay goes on helpUI, the same toolkit as the control
                        // sheets, centred and hidden.
                        it.SafeZone = it.helpUI.addSprite("SafeZone.png", 0, 0, 0);
                        it.SafeZone.positionFromCenter(0, 0);
                        it.SafeZone.hidden = true;
                        // text and riverText both read the same ImpactFont atlas. Labels are split
                        // between them, so hintText wraps independently of the others.
                        it.text = new UIText(it.textToolkit, "ImpactFont", "ImpactFont_0.png");
                        // riverText is a second text on the same toolkit. The wrap mode and width
                        // below change riverText only, and text keeps its own defaults.
                        it.riverText = new UIText(it.textToolkit, "ImpactFont", "ImpactFont_0.png");
                        it.riverText.wrapMode = UITextLineWrapMode.MinimumLength;
                        // Hint lines wrap at 43% of the width scaled by 1.2. For example, a
                        // 1280-pixel screen gives about 660 pixels.
                        it.riverText.lineWrapWidth = UnityEngine.Screen.width * 0.43f * 1.2f;
                        // The hint starts with zero alpha and a blue channel above 1, so it is
                        // invisible until something fades it in. A single space is used instead of
                        // an empty string, so the instance has content to lay out.
                        it.hintText = it.riverText.addTextInstance(" ", 0, 0, it.textScaleFactor * 0.65f, 0, new UnityEngine.Color(1, 1, 1.5f, 0), UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
                        // hintText is centred on screen.
                        it.hintText.positionFromCenter(0, 0);
                        // The credits start with zero alpha and are hidden. Showing them takes
                        // both unhiding and raising the alpha.
                        it.creditsText = it.text.addTextInstance("WhiteWater 3D Produced & Developed by Sample Game Works\n\n3D artists\n- Alex Example (Kayaks, Kayak Textures) - Sam Sample (Characters, environments)\n\n2D Artists\n- Chris Placeholder (Opening Promo Graphic) - Sam Sample (UI Graphics)\n\n Sound F/X / Audio\n- Pat Demo (Music, Sound F/X) - Sam Sample (Sound F/X)\n\nHonourary Mentions\n- Jordan Example, for putting up with all the late nights.\n- Taylor Test, for helping me out with the controllers to work.", 0, 0, it.textScaleFactor * 0.5f, 0, new UnityEngine.Color(1, 1, 1, 0), UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
                        // The credits are anchored from the top left and left-aligned, and the
                        // text's own newlines set out the sections.
                        it.creditsText.positionFromTopLeft(0.1f, 0.1f);
                        it.creditsText.hidden = true;
                        // The countdown text is visible from the start. State 3 hides it again
                        // when WW3D is not unlocked.
                        it.CountDownTimer = it.text.addTextInstance(" ", 0, 0, it.textScaleFactor * 0.55f, 2, new UnityEngine.Color(1, 1, 1, 1), UITextAlignMode.Left, UITextVerticalAlignMode.Middle);
                        // The countdown is anchored from the bottom left at 0.55 of
                        // textScaleFactor. The texts here scale as credits 0.5, countdown and
                        // kayak name 0.55, hint 0.65, character name 0.8 and player number the
                        // full factor.
                        it.CountDownTimer.positionFromBottomLeft(0.1f, 0.1f);
                        // charName is centred at -0.58, next to NameBox's -0.6025 further down,
                        // and starts hidden.
                        it.charName = it.text.addTextInstance("Name", 0, 0, it.textScaleFactor * 0.8f, 1, new UnityEngine.Color(1, 1, 1, 1), UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
                        it.charName.positionFromCenter(-0.58f, 0);
                        it.charName.hidden = true;
                        // kayakNameText goes near the top-right corner, close to KayakNameBox,
                        // which is built further down at (-0.2, 0.015).
                        it.kayakNameText = it.text.addTextInstance("Kayak", 0, 0, it.textScaleFactor * 0.55f, 2, new UnityEngine.Color(1, 1, 1, 1), UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
                        it.kayakNameText.positionFromTopRight(-0.15f, 0.1f);
                        it.kayakNameText.hidden = true;
                        it.playerNumberTxt = it.text.addTextInstance("Player 1", 0, 0, it.textScaleFactor, 2, new UnityEngine.Color(1, 1, 1, 1), UITextAlignMode.Center, UITextVerticalAlignMode.Middle);
                        it.playerNumberTxt.positionFromCenter(0.7f, 0);
                        it.playerNumberTxt.hidden = true;
                        // centerize is called before positionFromCenter, so the error sprite is
                        // placed by its middle. Save, Delete, NameBox and SoundBtn follow the same
                        // order.
                        it.ErrorDisplay = it.buttonUI.addSprite("errorDisplay.png", 0, 0, 1);
                        it.ErrorDisplay.centerize();
                        it.ErrorDisplay.positionFromCenter(0.35f, 0);
                        it.ErrorDisplay.hidden = true;
                        // FirstPurchaseBtn and WW3DUnlocked are plain sprites with no touch
                        // handler. WW3DUnlocked takes the same spot as CampaignBtn and
                        // WW3DUnlockedSelected.
                        it.FirstPurchaseBtn = it.buttonUI.addSprite("FirstPurchaseBtn.png", 0, 0, 10);
                        it.FirstPurchaseBtn.positionFromRight(0.35f, -0.3f);
                        it.FirstPurchaseBtn.hidden = true;
                        it.WW3DUnlocked = it.buttonUI.addSprite("UnlockBtn.png", 0, 0, 10);
                        it.WW3DUnlocked.positionFromCenter(-0.1f, -0.7f);
                        it.WW3DUnlocked.hidden = true;
                        // Each menu entry is a plain and a Selected sprite at the same spot.
                        // Controller navigation toggles which one is hidden, so both must keep
                        // identical positions.
                        it.CampaignBtn = UIButton.create(it.buttonUI, "CampaignBtn.png", "CampaignBtn.png", 0, 0, 10);
                        // The plain Campaign button gets its handler and sound here. Each platform
                        // branch then adds a CampaignBtnSelected with the same handler, so a tap
                        // reaches onTouchCampaignBtn whichever twin is visible.
                        it.CampaignBtn.positionFromCenter(-0.1f, -0.7f);
                        it.CampaignBtn.hidden = true;
                        it.CampaignBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchCampaignBtn);
                        it.CampaignBtn.touchDownSound = it.buttonSound;
                        // On non-mobile, Multiplayer and Practice get no touch handlers and are
                        // driven by the controller. On mobile, the same fields hold the
                        // Achievements and Settings buttons, with touch handlers attached.
                        if (!it.loader.isMobile)
                        {
                            // Campaign starts highlighted: its Selected twin is visible while
                            // Multiplayer and Practice show their plain sprites.
                            it.CampaignBtnSelected = UIButton.create(it.buttonUI, "CampaignBtnSelected.png", "CampaignBtnSelected.png", 0, 0, 10);
                            it.CampaignBtnSelected.positionFromCenter(-0.1f, -0.7f);
                            it.CampaignBtnSelected.hidden = false;
                            it.CampaignBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchCampaignBtn);
                            it.CampaignBtnSelected.touchDownSound = it.buttonSound;
                            // On this path the Multiplayer and Practice pairs get neither a touch
                            // handler nor a touch sound.
                            it.MultiplayerBtn = UIButton.create(it.buttonUI, "MultiplayerBtn.png", "MultiplayerBtn.png", 0, 0, 10);
                            it.MultiplayerBtn.positionFromCenter(0, 0.7f);
                            it.MultiplayerBtn.hidden = false;
                            it.MultiplayerBtnSelected = UIButton.create(it.buttonUI, "MultiplayerBtnSelected.png", "MultiplayerBtnSelected.png", 0, 0, 10);
                            it.MultiplayerBtnSelected.positionFromCenter(0, 0.7f);
                            it.MultiplayerBtnSelected.hidden = true;
                            it.PracticeBtn = UIButton.create(it.buttonUI, "PracticeBtn.png", "PracticeBtn.png", 0, 0, 10);
                            it.PracticeBtn.positionFromCenter(0.1f, -0.7f);
                            it.PracticeBtn.hidden = false;
                            it.PracticeBtnSelected = UIButton.create(it.buttonUI, "PracticeBtnSelected.png", "PracticeBtnSelected.png", 0, 0, 10);
                            it.PracticeBtnSelected.positionFromCenter(0.1f, -0.7f);
                            it.PracticeBtnSelected.hidden = true;
                        }
                        else
                        {
                            // The Campaign pair is the same on both platforms; only the other two
                            // entries differ.
                            it.CampaignBtnSelected = UIButton.create(it.buttonUI, "CampaignBtnSelected.png", "CampaignBtnSelected.png", 0, 0, 10);
                            it.CampaignBtnSelected.positionFromCenter(-0.1f, -0.7f);
                            it.CampaignBtnSelected.hidden = false;
                            it.CampaignBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchCampaignBtn);
                            it.CampaignBtnSelected.touchDownSound = it.buttonSound;
                            // On mobile the Multiplayer and Practice fields hold the Achievements
                            // and Settings buttons, so any code reading those fields gets them
                            // there. Unlike Campaign, they get no touch sound.
                            it.MultiplayerBtn = UIButton.create(it.buttonUI, "AchievementsBtn.png", "AchievementsBtn.png", 0, 0, 10);
                            it.MultiplayerBtn.positionFromCenter(0, 0.7f);
                            it.MultiplayerBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchAcheivementsBtn);
                            it.MultiplayerBtn.hidden = false;
                            it.MultiplayerBtnSelected = UIButton.create(it.buttonUI, "AchievementsBtnSelected.png", "AchievementsBtnSelected.png", 0, 0, 10);
                            it.MultiplayerBtnSelected.positionFromCenter(0, 0.7f);
                            it.MultiplayerBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchAcheivementsBtn);
                            it.MultiplayerBtnSelected.hidden = true;
                            it.PracticeBtn = UIButton.create(it.buttonUI, "SettingsBtn.png", "SettingsBtn.png", 0, 0, 10);
                            it.PracticeBtn.positionFromCenter(0.1f, -0.7f);
                            it.PracticeBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchSettingsBtn);
                            it.PracticeBtn.hidden = false;
                            it.PracticeBtnSelected = UIButton.create(it.buttonUI, "SettingsBtnSelected.png", "SettingsBtnSelected.png", 0, 0, 10);
                            it.PracticeBtnSelected.positionFromCenter(0.1f, -0.7f);
                            it.PracticeBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchSettingsBtn);
                            it.PracticeBtnSelected.hidden = true;
                        }
                        // The controls button is built the same on both platforms, shown at once,
                        // and given no handler or sound.
                        it.Controls = UIButton.create(it.buttonUI, "GameControls.png", "GameControls.png", 0, 0, 10);
                        it.Controls.positionFromCenter(0.2f, 0.7f);
                        it.Controls.hidden = false;
                        // The saved and deleted icons share the screen centre and start hidden.
                        it.CharacterSaved = it.buttonUI.addSprite("CharacterSavedIcon.png", 0, 0, 5);
                        it.CharacterSaved.positionCenter();
                        it.CharacterSaved.hidden = true;
                        it.CharacterDeleted = it.buttonUI.addSprite("CharacterDeletedIcon.png", 0, 0, 5);
                        it.CharacterDeleted.positionCenter();
                        it.CharacterDeleted.hidden = true;
                        // UnlockItemIcon is the only sprite added to riverUI; every other sprite
                        // goes to buttonUI or helpUI.
                        it.UnlockItemIcon = it.riverUI.addSprite("ItemUnlocked.png", 0, 0, 5);
                        it.UnlockItemIcon.positionCenter();
                        it.UnlockItemIcon.hidden = true;
                        // The unlock highlight is built visible. State 3 keeps it or hides it once
                        // WW3DIsUnlocked is read.
                        it.WW3DUnlockedSelected = it.buttonUI.addSprite("UnlockBtnSelected.png", 0, 0, 10);
                        it.WW3DUnlockedSelected.positionFromCenter(-0.1f, -0.7f);
                        it.WW3DUnlockedSelected.hidden = false;
                        // The sound toggle mirrors loader.audioOn. AudioListener.volume is set
                        // here directly, so the saved audio setting applies before the user
                        // touches the toggle.
                        it.SoundBtn = UIToggleButton.create(it.buttonUI, "SoundBtn.png", "SoundBtnSelected.png", "SoundBtnSelected.png", 0, 0, 5);
                        // SoundBtn's selected flag is set from audioOn before it is hidden, so it
                        // already matches the saved setting whenever it is shown.
                        it.SoundBtn.centerize();
                        it.SoundBtn.positionFromBottomRight(0.25f, 0.03f);
                        it.SoundBtn.onToggle += CompilerGenerated.ToggleAdapter.Adapt(it.onTouchSoundToggle);
                        if (it.loader.audioOn)
                        {
                            it.SoundBtn.selected = true;
                            UnityEngine.AudioListener.volume = 1;
                        }
                        else
                        {
                            it.SoundBtn.selected = false;
                            UnityEngine.AudioListener.volume = 0;
                        }
                        it.SoundBtn.hidden = true;
                        // ControlsSelected takes the same spot as Controls and, like it, has no
                        // touch handler.
                        it.ControlsSelected = UIButton.create(it.buttonUI, "GameControlsSelected.png", "GameControlsSelected.png", 0, 0, 10);
                        it.ControlsSelected.positionFromCenter(0.2f, 0.7f);
                        it.ControlsSelected.hidden = true;
                        // The nested if without braces pairs the outer else with the Moga check.
                        // Moga Pro gets its own sheet, other Moga pads get the Moga sheet, and any
                        // non-Moga input gets the OUYA sheet.
                        if (InputManager.Moga) if (it.loader.MogaPro)
                            {
                                // All three control sheets share one field, one spot and the
                                // hidden state; only the image differs.
                                it.ControlsScheme = it.helpUI.addSprite("MogaPControls.png", 0, 0, 10);
                                it.ControlsScheme.positionFromCenter(-0.1f, 0);
                                it.ControlsScheme.hidden = true;
                            }
                            else
                            {
                                it.ControlsScheme = it.helpUI.addSprite("MogaControls.png", 0, 0, 10);
                                it.ControlsScheme.positionFromCenter(-0.1f, 0);
                                it.ControlsScheme.hidden = true;
                            }
                        else
                        {
                            it.ControlsScheme = it.helpUI.addSprite("OUYAControls.png", 0, 0, 10);
                            it.ControlsScheme.positionFromCenter(-0.1f, 0);
                            it.ControlsScheme.hidden = true;
                        }
                        // CoOpBtn and PvpBtn never have hidden set here, so they keep whatever
                        // visibility addSprite gives them, while their Selected twins are hidden.
                        it.CoOpBtn = it.buttonUI.addSprite("CoOpBtn.png", 0, 0, 10);
                        it.CoOpBtn.positionFromCenter(-0.1f, -0.7f);
                        it.CoOpBtnSelected = it.buttonUI.addSprite("CoOpBtnSelected.png", 0, 0, 10);
                        it.CoOpBtnSelected.positionFromCenter(-0.1f, -0.7f);
                        it.CoOpBtnSelected.hidden = true;
                        it.PvpBtn = it.buttonUI.addSprite("PvpBtn.png", 0, 0, 10);
                        it.PvpBtn.positionFromCenter(0, 0.7f);
                        // PvpBtnSelected sits at y -0.7, while PvpBtn sits at +0.7. The pair does
                        // not overlap the way the other plain and Selected pairs do.
                        it.PvpBtnSelected = it.buttonUI.addSprite("PvpBtnSelected.png", 0, 0, 10);
                        it.PvpBtnSelected.positionFromCenter(0, -0.7f);
                        it.PvpBtnSelected.hidden = true;
                        // KayakNameBox goes on buttonUI, while the kayak name drawn near it is on
                        // textToolkit.
                        it.KayakNameBox = it.buttonUI.addSprite("KayakNameBox.png", 0, 0, 10);
                        it.KayakNameBox.positionFromTopRight(-0.2f, 0.015f);
                        it.KayakNameBox.hidden = true;
                        // barX is the shared x for every stat bar: 78.2% of the screen width. Each
                        // bar adds 7 pixels, so on a 1280-pixel screen each bar starts at about
                        // 1008 pixels.
                        barX = UnityEngine.Screen.width * 0.782f;

                        // Progress Bars
                        it.SpeedBarBG = it.buttonUI.addSprite("SpeedBox.png", 0, 0, 10);
                        // The five stat boxes share the second offset -0.55 and differ only in the
                        // first: 0.15, 0.22, 0.31, 0.38 and 0.45.
                        it.SpeedBarBG.positionFromTopRight(0.15f, -0.55f);
                        it.SpeedBarBG.hidden = true;
                        // Each bar uses the same ScaleBar image. Its position is fixed after
                        // creation instead of through create.
                        it.SpeedBar = UIProgressBar.create(it.buttonUI, "ScaleBar.png", 0, 0, false, 5, false);
                        // All five bars use the same block: set x from barX, then y from their
                        // background box. The Vector3 is copied, edited and written back, because
                        // position is a struct property and cannot be changed in place.
                        barPosition = it.SpeedBar.position;
                        barPosition.x = barX + 7;
                        it.SpeedBar.position = barPosition;
                        // The bar is placed 68% of the box height below the box's top y, so it
                        // lines up inside the box graphic. This depends on the box being
                        // positioned first.
                        barPosition = it.SpeedBar.position;
                        // For example, a box at y 600 that is 40 pixels high puts the bar at y
                        // 572.8.
                        barPosition.y = it.SpeedBarBG.position.y - it.SpeedBarBG.height * 0.68f;
                        it.SpeedBar.position = barPosition;
                        // The bars start full at value 1. They are expected to be set per kayak
                        // before they are shown.
                        it.SpeedBar.value = 1;
                        it.SpeedBar.hidden = true;

                        it.AccelerationBarBG = it.buttonUI.addSprite("AccelerationBox.png", 0, 0, 10);
                        it.AccelerationBarBG.positionFromTopRight(0.22f, -0.55f);
                        it.AccelerationBarBG.hidden = true;
                        // The Acceleration, Tracking, Maneuver and Drag blocks repeat the Speed
                        // steps, each against its own box. A copied block must rename both the bar
                        // and the box it reads.
                        it.AccelerationBar = UIProgressBar.create(it.buttonUI, "ScaleBar.png", 0, 0, false, 5, false);
                        barPosition = it.AccelerationBar.position;
                        barPosition.x = barX + 7;
                        it.AccelerationBar.position = barPosition;
                        barPosition = it.AccelerationBar.position;
                        barPosition.y = it.AccelerationBarBG.position.y - it.AccelerationBarBG.height * 0.68f;
                        it.AccelerationBar.position = barPosition;
                        it.AccelerationBar.value = 1;
                        it.AccelerationBar.hidden = true;

                        it.TrackingBarBG = it.buttonUI.addSprite("TrackingBox.png", 0, 0, 10);
                        it.TrackingBarBG.positionFromTopRight(0.31f, -0.55f);
                        it.TrackingBarBG.hidden = true;
                        it.TrackingBar = UIProgressBar.create(it.buttonUI, "ScaleBar.png", 0, 0, false, 5, false);
                        barPosition = it.TrackingBar.position;
                        barPosition.x = barX + 7;
                        it.TrackingBar.position = barPosition;
                        barPosition = it.TrackingBar.position;
                        barPosition.y = it.TrackingBarBG.position.y - it.TrackingBarBG.height * 0.68f;
                        it.TrackingBar.position = barPosition;
                        it.TrackingBar.value = 1;
                        it.TrackingBar.hidden = true;

                        it.ManeuverBarBG = it.buttonUI.addSprite("ManeuverabilityBox.png", 0, 0, 10);
                        it.ManeuverBarBG.positionFromTopRight(0.38f, -0.55f);
                        it.ManeuverBarBG.hidden = true;
                        it.ManeuverBar = UIProgressBar.create(it.buttonUI, "ScaleBar.png", 0, 0, false, 5, false);
                        barPosition = it.ManeuverBar.position;
                        barPosition.x = barX + 7;
                        it.ManeuverBar.position = barPosition;
                        barPosition = it.ManeuverBar.position;
                        barPosition.y = it.ManeuverBarBG.position.y - it.ManeuverBarBG.height * 0.68f;
                        it.ManeuverBar.position = barPosition;
                        it.ManeuverBar.value = 1;
                        it.ManeuverBar.hidden = true;

                        it.DragBarBG = it.buttonUI.addSprite("DragBox.png", 0, 0, 10);
                        it.DragBarBG.positionFromTopRight(0.45f, -0.55f);
                        it.DragBarBG.hidden = true;
                        it.DragBar = UIProgressBar.create(it.buttonUI, "ScaleBar.png", 0, 0, false, 5, false);
                        barPosition = it.DragBar.position;
                        barPosition.x = barX + 7;
                        it.DragBar.position = barPosition;
                        barPosition = it.DragBar.position;
                        barPosition.y = it.DragBarBG.position.y - it.DragBarBG.height * 0.68f;
                        it.DragBar.position = barPosition;
                        it.DragBar.value = 1;
                        it.DragBar.hidden = true;
                        
                        // The player-count choices are plain sprites without touch handlers, in
                        // plain and Selected pairs like the menu entries.
                        it.Player2Btn = it.buttonUI.addSprite("Player2Btn.png", 0, 0, 10);
                        it.Player2Btn.positionFromCenter(-0.1f, -0.7f);
                        it.Player2Btn.hidden = true;
                        it.Player2BtnSelected = it.buttonUI.addSprite("Player2BtnSelected.png", 0, 0, 10);
                        it.Player2BtnSelected.positionFromCenter(-0.1f, -0.7f);
                        it.Player2BtnSelected.hidden = true;
                        it.Player3Btn = it.buttonUI.addSprite("Player3Btn.png", 0, 0, 10);
                        it.Player3Btn.positionFromCenter(0, 0.7f);
                        it.Player3Btn.hidden = true;
                        // Player3BtnSelected is placed at y -0.7, unlike Player3Btn at +0.7, which
                        // breaks the pattern of overlapping plain and Selected pairs.
                        it.Player3BtnSelected = it.buttonUI.addSprite("Player3BtnSelected.png", 0, 0, 10);
                        it.Player3BtnSelected.positionFromCenter(0, -0.7f);
                        it.Player3BtnSelected.hidden = true;
                        // The Player4 pair shares its spot with the Practice entry at (0.1, -0.7).
                        it.Player4Btn = it.buttonUI.addSprite("Player4Btn.png", 0, 0, 10);
                        it.Player4Btn.positionFromCenter(0.1f, -0.7f);
                        it.Player4Btn.hidden = true;
                        it.Player4BtnSelected = it.buttonUI.addSprite("Player4BtnSelected.png", 0, 0, 10);
                        it.Player4BtnSelected.positionFromCenter(0.1f, -0.7f);
                        it.Player4BtnSelected.hidden = true;
                        // The controller prompt rows run from y -0.35 to +0.35. Each PressX prompt
                        // is placed 0.13 to the right of its matching controller icon, at the same
                        // y.
                        it.ControllerBtn = it.buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
                        // ControllerBtn and pressGOBtn are the pair the no-player path turns on at
                        // the end of this state. The four numbered controller icons below are
                        // separate from them.
                        it.ControllerBtn.positionFromCenter(0, 0);
                        it.ControllerBtn.hidden = true;
                        it.pressGOBtn = it.buttonUI.addSprite("PressO.png", 0, 0, 10);
                        it.pressGOBtn.positionFromCenter(0.13f, 0);
                        it.pressGOBtn.hidden = true;
                        // Each controller slot has an inactive and an active sprite at the same
                        // spot, with first offset 0 and second offsets -0.35, -0.1, 0.1 and 0.35.
                        it.Controller1Btn = it.buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
                        it.Controller1Btn.positionFromCenter(0, -0.35f);
                        it.Controller1Btn.hidden = true;
                        it.Controller1BtnSelected = it.buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
                        it.Controller1BtnSelected.positionFromCenter(0, -0.35f);
                        it.Controller1BtnSelected.hidden = true;
                        it.Controller2Btn = it.buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
                        it.Controller2Btn.positionFromCenter(0, -0.1f);
                        it.Controller2Btn.hidden = true;
                        it.Controller2BtnSelected = it.buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
                        it.Controller2BtnSelected.positionFromCenter(0, -0.1f);
                        it.Controller2BtnSelected.hidden = true;
                        it.Controller3Btn = it.buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
                        it.Controller3Btn.positionFromCenter(0, 0.1f);
                        it.Controller3Btn.hidden = true;
                        it.Controller3BtnSelected = it.buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
                        it.Controller3BtnSelected.positionFromCenter(0, 0.1f);
                        it.Controller3BtnSelected.hidden = true;
                        it.Controller4Btn = it.buttonUI.addSprite("ControllerInactive.png", 0, 0, 10);
                        it.Controller4Btn.positionFromCenter(0, 0.35f);
                        it.Controller4Btn.hidden = true;
                        it.Controller4BtnSelected = it.buttonUI.addSprite("ControllerActive.png", 0, 0, 10);
                        it.Controller4BtnSelected.positionFromCenter(0, 0.35f);
                        it.Controller4BtnSelected.hidden = true;
                        // The O, U, Y and A prompts match Controller1 to Controller4 in order,
                        // each sharing its slot's second offset.
                        it.pressOBtn = it.buttonUI.addSprite("PressO.png", 0, 0, 10);
                        it.pressOBtn.positionFromCenter(0.13f, -0.35f);
                        it.pressOBtn.hidden = true;
                        it.pressUBtn = it.buttonUI.addSprite("PressU.png", 0, 0, 10);
                        it.pressUBtn.positionFromCenter(0.13f, -0.1f);
                        it.pressUBtn.hidden = true;
                        it.pressYBtn = it.buttonUI.addSprite("PressY.png", 0, 0, 10);
                        it.pressYBtn.positionFromCenter(0.13f, 0.1f);
                        it.pressYBtn.hidden = true;
                        it.pressABtn = it.buttonUI.addSprite("PressA.png", 0, 0, 10);
                        it.pressABtn.positionFromCenter(0.13f, 0.35f);
                        it.pressABtn.hidden = true;
                        // CharacterBtn and KayakBtn choose the customise section, and both twins
                        // of each carry the handler and the click sound.
                        it.CharacterBtn = UIButton.create(it.buttonUI, "CharacterBtn.png", "CharacterBtn.png", 0, 0, 10);
                        it.CharacterBtn.positionFromTopLeft(-0.2f, 0.05f);
                        it.CharacterBtn.hidden = true;
                        it.CharacterBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchCharacterBtn);
                        it.CharacterBtn.touchDownSound = it.buttonSound;
                        it.CharacterBtnSelected = UIButton.create(it.buttonUI, "CharacterBtnSelected.png", "CharacterBtnSelected.png", 0, 0, 10);
                        it.CharacterBtnSelected.positionFromTopLeft(-0.2f, 0.05f);
                        it.CharacterBtnSelected.hidden = true;
                        it.CharacterBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchCharacterBtn);
                        it.CharacterBtnSelected.touchDownSound = it.buttonSound;
                        it.KayakBtn = UIButton.create(it.buttonUI, "KayakBtn.png", "KayakBtn.png", 0, 0, 10);
                        it.KayakBtn.positionFromTopLeft(0.6f, -0.4f);
                        it.KayakBtn.hidden = true;
                        it.KayakBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchKayakBtn);
                        it.KayakBtn.touchDownSound = it.buttonSound;
                        it.KayakBtnSelected = UIButton.create(it.buttonUI, "KayakBtnSelected.png", "KayakBtnSelected.png", 0, 0, 10);
                        it.KayakBtnSelected.positionFromTopLeft(0.6f, -0.4f);
                        it.KayakBtnSelected.hidden = true;
                        it.KayakBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchKayakBtn);
                        it.KayakBtnSelected.touchDownSound = it.buttonSound;
                        // Continue and StartGame share one bottom-right spot, with the same
                        // offsets NightModeBtn uses from the top right. Showing only one of
                        // Continue and StartGame at a time keeps them from stacking.
                        it.ContinueBtn = UIButton.create(it.buttonUI, "ContinueBtn.png", "ContinueBtn.png", 0, 0, 10);
                        it.ContinueBtn.positionFromBottomRight(0.025f, -0.205f);
                        it.ContinueBtn.hidden = true;
                        it.ContinueBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchContinueBtn);
                        it.ContinueBtn.touchDownSound = it.buttonSound;
                        // ContinueBtnSelected reuses the unselected ContinueBtn image, so its
                        // highlight looks the same as the plain button.
                        it.ContinueBtnSelected = it.buttonUI.addSprite("ContinueBtn.png", 0, 0, 10);
                        it.ContinueBtnSelected.positionFromBottomRight(0.025f, -0.205f);
                        it.ContinueBtnSelected.hidden = true;
                        // NightModeBtn has no Selected twin.
                        it.NightModeBtn = UIButton.create(it.buttonUI, "NightMode.png", "NightMode.png", 0, 0, 10);
                        it.NightModeBtn.positionFromTopRight(0.025f, -0.205f);
                        it.NightModeBtn.hidden = true;
                        it.NightModeBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchNightModeBtn);
                        it.NightModeBtn.touchDownSound = it.buttonSound;
                        it.StartGameBtn = UIButton.create(it.buttonUI, "StartGameBtn.png", "StartGameBtn.png", 0, 0, 10);
                        it.StartGameBtn.positionFromBottomRight(0.025f, -0.205f);
                        it.StartGameBtn.hidden = true;
                        it.StartGameBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchStartGameBtn);
                        it.StartGameBtn.touchDownSound = it.buttonSound;
                        // SaveBtnSelected and DeleteBtnSelected are plain sprites with no handler,
                        // unlike the Selected twins of the customise buttons below.
                        it.SaveBtn = UIButton.create(it.buttonUI, "SaveBtn.png", "SaveBtn.png", 0, 0, 10);
                        it.SaveBtn.centerize();
                        it.SaveBtn.positionFromBottomLeft(0.018f, -0.205f);
                        it.SaveBtn.hidden = true;
                        it.SaveBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchSaveBtn);
                        it.SaveBtn.touchDownSound = it.buttonSound;
                        it.SaveBtnSelected = it.buttonUI.addSprite("SaveBtnSelected.png", 0, 0, 10);
                        it.SaveBtnSelected.centerize();
                        it.SaveBtnSelected.positionFromBottomLeft(0.018f, -0.205f);
                        it.SaveBtnSelected.hidden = true;
                        it.DeleteBtn = UIButton.create(it.buttonUI, "DeleteBtn.png", "DeleteBtn.png", 0, 0, 10);
                        it.DeleteBtn.centerize();
                        it.DeleteBtn.positionFromBottomRight(0.018f, -0.205f);
                        it.DeleteBtn.hidden = true;
                        it.DeleteBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchDeleteBtn);
                        it.DeleteBtn.touchDownSound = it.buttonSound;
                        it.DeleteBtnSelected = it.buttonUI.addSprite("DeleteBtnSelected.png", 0, 0, 10);
                        it.DeleteBtnSelected.centerize();
                        it.DeleteBtnSelected.positionFromBottomRight(0.018f, -0.205f);
                        it.DeleteBtnSelected.hidden = true;
                        // Return sits 0.025 from the bottom left, next to SaveBtn's 0.018.
                        it.ReturnBtn = UIButton.create(it.buttonUI, "ReturnBtn.png", "ReturnBtn.png", 0, 0, 10);
                        it.ReturnBtn.positionFromBottomLeft(0.025f, -0.205f);
                        it.ReturnBtn.hidden = true;
                        it.ReturnBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchReturnBtn);
                        it.ReturnBtn.touchDownSound = it.buttonSound;
                        // ReturnBtnSelected also reuses the plain ReturnBtn image.
                        it.ReturnBtnSelected = it.buttonUI.addSprite("ReturnBtn.png", 0, 0, 10);
                        it.ReturnBtnSelected.positionFromBottomLeft(0.025f, -0.205f);
                        it.ReturnBtnSelected.hidden = true;
                        // The character part buttons form one column with second offset -0.2,
                        // their first offset rising by 0.05 from Helmet at 0.15 to Shorts at 0.55.
                        // Each part has a plain and a Selected UIButton at the same spot, both
                        // wired to the same handler and click sound.
                        it.HelmetBtn = UIButton.create(it.buttonUI, "HelmetBtn.png", "HelmetBtn.png", 0, 0, 10);
                        it.HelmetBtn.positionFromTopLeft(0.15f, -0.2f);
                        it.HelmetBtn.hidden = true;
                        it.HelmetBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchHelmetBtn);
                        it.HelmetBtn.touchDownSound = it.buttonSound;
                        it.HelmetBtnSelected = UIButton.create(it.buttonUI, "HelmetBtnSelected.png", "HelmetBtnSelected.png", 0, 0, 10);
                        it.HelmetBtnSelected.positionFromTopLeft(0.15f, -0.2f);
                        it.HelmetBtnSelected.hidden = true;
                        it.HelmetBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchHelmetBtn);
                        it.HelmetBtnSelected.touchDownSound = it.buttonSound;
                        it.SkinToneBtn = UIButton.create(it.buttonUI, "SkinToneBtn.png", "SkinToneBtn.png", 0, 0, 10);
                        it.SkinToneBtn.positionFromTopLeft(0.2f, -0.2f);
                        it.SkinToneBtn.hidden = true;
                        it.SkinToneBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchSkinToneBtn);
                        it.SkinToneBtn.touchDownSound = it.buttonSound;
                        it.SkinToneBtnSelected = UIButton.create(it.buttonUI, "SkinToneBtnSelected.png", "SkinToneBtnSelected.png", 0, 0, 10);
                        it.SkinToneBtnSelected.positionFromTopLeft(0.2f, -0.2f);
                        it.SkinToneBtnSelected.hidden = true;
                        it.SkinToneBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchSkinToneBtn);
                        it.SkinToneBtnSelected.touchDownSound = it.buttonSound;
                        it.HairBtn = UIButton.create(it.buttonUI, "HairBtn.png", "HairBtn.png", 0, 0, 10);
                        it.HairBtn.positionFromTopLeft(0.25f, -0.2f);
                        it.HairBtn.hidden = true;
                        it.HairBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchHairBtn);
                        it.HairBtn.touchDownSound = it.buttonSound;
                        it.HairBtnSelected = UIButton.create(it.buttonUI, "HairBtnSelected.png", "HairBtnSelected.png", 0, 0, 10);
                        it.HairBtnSelected.positionFromTopLeft(0.25f, -0.2f);
                        it.HairBtnSelected.hidden = true;
                        it.HairBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchHairBtn);
                        it.HairBtnSelected.touchDownSound = it.buttonSound;
                        it.FaceBtn = UIButton.create(it.buttonUI, "FaceBtn.png", "FaceBtn.png", 0, 0, 10);
                        it.FaceBtn.positionFromTopLeft(0.3f, -0.2f);
                        it.FaceBtn.hidden = true;
                        it.FaceBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchFaceBtn);
                        it.FaceBtn.touchDownSound = it.buttonSound;
                        it.FaceBtnSelected = UIButton.create(it.buttonUI, "FaceBtnSelected.png", "FaceBtnSelected.png", 0, 0, 10);
                        it.FaceBtnSelected.positionFromTopLeft(0.3f, -0.2f);
                        it.FaceBtnSelected.hidden = true;
                        it.FaceBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchFaceBtn);
                        it.FaceBtnSelected.touchDownSound = it.buttonSound;
                        it.GlassesBtn = UIButton.create(it.buttonUI, "GlassesBtn.png", "GlassesBtn.png", 0, 0, 10);
                        it.GlassesBtn.positionFromTopLeft(0.35f, -0.2f);
                        it.GlassesBtn.hidden = true;
                        it.GlassesBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchGlassesBtn);
                        it.GlassesBtn.touchDownSound = it.buttonSound;
                        it.GlassesBtnSelected = UIButton.create(it.buttonUI, "GlassesBtnSelected.png", "GlassesBtnSelected.png", 0, 0, 10);
                        it.GlassesBtnSelected.positionFromTopLeft(0.35f, -0.2f);
                        it.GlassesBtnSelected.hidden = true;
                        it.GlassesBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchGlassesBtn);
                        it.GlassesBtnSelected.touchDownSound = it.buttonSound;
                        it.FeaturesBtn = UIButton.create(it.buttonUI, "FeaturesBtn.png", "FeaturesBtn.png", 0, 0, 10);
                        it.FeaturesBtn.positionFromTopLeft(0.4f, -0.2f);
                        it.FeaturesBtn.hidden = true;
                        it.FeaturesBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchFeaturesBtn);
                        it.FeaturesBtn.touchDownSound = it.buttonSound;
                        it.FeaturesBtnSelected = UIButton.create(it.buttonUI, "FeaturesBtnSelected.png", "FeaturesBtnSelected.png", 0, 0, 10);
                        it.FeaturesBtnSelected.positionFromTopLeft(0.4f, -0.2f);
                        it.FeaturesBtnSelected.hidden = true;
                        it.FeaturesBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchFeaturesBtn);
                        it.FeaturesBtnSelected.touchDownSound = it.buttonSound;
                        // The LifeJacket, Shirt and Shorts pairs follow the same pattern as the
                        // parts above.
                        it.LifeJacketBtn = UIButton.create(it.buttonUI, "LifeJacketBtn.png", "LifeJacketBtn.png", 0, 0, 10);
                        it.LifeJacketBtn.positionFromTopLeft(0.45f, -0.2f);
                        it.LifeJacketBtn.hidden = true;
                        it.LifeJacketBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchLifeJacketBtn);
                        it.LifeJacketBtn.touchDownSound = it.buttonSound;
                        it.LifeJacketBtnSelected = UIButton.create(it.buttonUI, "LifeJacketBtnSelected.png", "LifeJacketBtnSelected.png", 0, 0, 10);
                        it.LifeJacketBtnSelected.positionFromTopLeft(0.45f, -0.2f);
                        it.LifeJacketBtnSelected.hidden = true;
                        it.LifeJacketBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchLifeJacketBtn);
                        it.LifeJacketBtnSelected.touchDownSound = it.buttonSound;
                        it.ShirtBtn = UIButton.create(it.buttonUI, "ShirtBtn.png", "ShirtBtn.png", 0, 0, 10);
                        it.ShirtBtn.positionFromTopLeft(0.5f, -0.2f);
                        it.ShirtBtn.hidden = true;
                        it.ShirtBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchShirtBtn);
                        it.ShirtBtn.touchDownSound = it.buttonSound;
                        it.ShirtBtnSelected = UIButton.create(it.buttonUI, "ShirtBtnSelected.png", "ShirtBtnSelected.png", 0, 0, 10);
                        it.ShirtBtnSelected.positionFromTopLeft(0.5f, -0.2f);
                        it.ShirtBtnSelected.hidden = true;
                        it.ShirtBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchShirtBtn);
                        it.ShirtBtnSelected.touchDownSound = it.buttonSound;
                        it.ShortsBtn = UIButton.create(it.buttonUI, "ShortsBtn.png", "ShortsBtn.png", 0, 0, 10);
                        it.ShortsBtn.positionFromTopLeft(0.55f, -0.2f);
                        it.ShortsBtn.hidden = true;
                        it.ShortsBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchShortsBtn);
                        it.ShortsBtn.touchDownSound = it.buttonSound;
                        it.ShortsBtnSelected = UIButton.create(it.buttonUI, "ShortsBtnSelected.png", "ShortsBtnSelected.png", 0, 0, 10);
                        it.ShortsBtnSelected.positionFromTopLeft(0.55f, -0.2f);
                        it.ShortsBtnSelected.hidden = true;
                        it.ShortsBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchShortsBtn);
                        it.ShortsBtnSelected.touchDownSound = it.buttonSound;
                        // NameBox is centerized at -0.6025, and both twins call onTouchNameBox.
                        it.NameBox = UIButton.create(it.buttonUI, "NameBox.png", "NameBox.png", 0, 0, 10);
                        it.NameBox.centerize();
                        it.NameBox.positionFromCenter(-0.6025f, 0);
                        it.NameBox.hidden = true;
                        it.NameBox.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchNameBox);
                        it.NameBox.touchDownSound = it.buttonSound;
                        it.NameBoxSelected = UIButton.create(it.buttonUI, "NameBoxSelected.png", "NameBoxSelected.png", 0, 0, 10);
                        it.NameBoxSelected.centerize();
                        it.NameBoxSelected.positionFromCenter(-0.6025f, 0);
                        it.NameBoxSelected.hidden = true;
                        it.NameBoxSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchNameBox);
                        it.NameBoxSelected.touchDownSound = it.buttonSound;
                        // The kayak part buttons carry on down the same column after a gap: Color
                        // at 0.7, Design at 0.75 and Decal at 0.8.
                        it.ColorBtn = UIButton.create(it.buttonUI, "ColorBtn.png", "ColorBtn.png", 0, 0, 10);
                        it.ColorBtn.positionFromTopLeft(0.7f, -0.2f);
                        it.ColorBtn.hidden = true;
                        it.ColorBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchColorBtn);
                        it.ColorBtn.touchDownSound = it.buttonSound;
                        it.ColorBtnSelected = UIButton.create(it.buttonUI, "ColorBtnSelected.png", "ColorBtnSelected.png", 0, 0, 10);
                        it.ColorBtnSelected.positionFromTopLeft(0.7f, -0.2f);
                        it.ColorBtnSelected.hidden = true;
                        it.ColorBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchColorBtn);
                        it.ColorBtnSelected.touchDownSound = it.buttonSound;
                        it.DesignBtn = UIButton.create(it.buttonUI, "DesignBtn.png", "DesignBtn.png", 0, 0, 10);
                        it.DesignBtn.positionFromTopLeft(0.75f, -0.2f);
                        it.DesignBtn.hidden = true;
                        it.DesignBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchDesignBtn);
                        it.DesignBtn.touchDownSound = it.buttonSound;
                        it.DesignBtnSelected = UIButton.create(it.buttonUI, "DesignBtnSelected.png", "DesignBtnSelected.png", 0, 0, 10);
                        it.DesignBtnSelected.positionFromTopLeft(0.75f, -0.2f);
                        it.DesignBtnSelected.hidden = true;
                        it.DesignBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchDesignBtn);
                        it.DesignBtnSelected.touchDownSound = it.buttonSound;
                        it.DecalBtn = UIButton.create(it.buttonUI, "DecalBtn.png", "DecalBtn.png", 0, 0, 10);
                        it.DecalBtn.positionFromTopLeft(0.8f, -0.2f);
                        it.DecalBtn.hidden = true;
                        it.DecalBtn.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchDecalBtn);
                        it.DecalBtn.touchDownSound = it.buttonSound;
                        it.DecalBtnSelected = UIButton.create(it.buttonUI, "DecalBtnSelected.png", "DecalBtnSelected.png", 0, 0, 10);
                        it.DecalBtnSelected.positionFromTopLeft(0.8f, -0.2f);
                        it.DecalBtnSelected.hidden = true;
                        it.DecalBtnSelected.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchDecalBtn);
                        it.DecalBtnSelected.touchDownSound = it.buttonSound;
                        // RiverSwapVertical is a single button with no Selected twin, built hidden
                        // with its handler and sound.
                        it.RiverSwapVertical = UIButton.create(it.buttonUI, "DpadVerticalIcon.png", "DpadVerticalIcon.png", 0, 0, 10);
                        it.RiverSwapVertical.positionFromCenter(0, -0.8f);
                        it.RiverSwapVertical.hidden = true;
                        it.RiverSwapVertical.onTouchUpInside += CompilerGenerated.TouchAdapter.Adapt(it.onTouchRiverSwapVertical);
                        it.RiverSwapVertical.touchDownSound = it.buttonSound;
                        // Joystick names are read once, here. A pad connected after this point
                        // does not change which start path runs.
                        // The saved screen opens only if a player is already set or no joystick is
                        // attached. Otherwise, the controller prompt is shown and the menus stay
                        // hidden until a pad is claimed.
                        if (it.loader.setPlayer || UnityEngine.Input.GetJoystickNames().Length == 0)
                            if (UnityEngine.PlayerPrefs.GetInt("LoadOnScreen") == 3)
                            {
                                // riverLocation and startingLocation record which screen was
                                // opened, and each path sets only its own flag.
                                it.riverLocation = true;
                                // River select runs as its own coroutine and may still be building
                                // when this method yields.
                                it.StartCoroutine_Auto(it.ShowRiverSelectMenu());
                                // LoadOnScreen is reset to 0 only on these two paths, so a value
                                // of 3 opens river select once and the next menu start goes to the
                                // main menu. On the controller-prompt path the saved value is left
                                // unchanged.
                                UnityEngine.PlayerPrefs.SetInt("LoadOnScreen", 0);
                            }
                            else
                            {
                                it.startingLocation = true;
                                it.ShowMainMenu();
                                UnityEngine.PlayerPrefs.SetInt("LoadOnScreen", 0);
                            }
                        else
                        {
                            // Only ControllerBtn and pressGOBtn are switched on here. Every other
                            // hidden flag keeps the value set above.
                            it.ControllerBtn.hidden = false;
                            it.pressGOBtn.hidden = false;
                        }
                        // This one-second pause gives the first screen time to settle before the
                        // fader tween starts in state 3.
                        result = Yield(3, new UnityEngine.WaitForSeconds(1.0f));
                        break;
                    // Resumed after the one-second wait; the fader tween and the loading sprite
                    // are the last pieces built.
                    case 3:
                        // With the duration first and the target second, this tweens the fader to
                        // alpha 0 over one second.
                        it.Fader.alphaTo(1.0f, 0, Easing.Linear.easeInOut);
                        // Loading is created after the tween starts, so it does not exist during
                        // states 0 and 2.
                        it.Loading = it.buttonUI.addSprite("Loading.png", 0, 0, 0);
                        // Doubled frame names hold each image for two ticks, so the nine entries
                        // at 0.15 s last about 1.35 s per loop. A load plays it by its name, "anim".
                        it.Loading.addSpriteAnimation("anim", 0.15f, new string[]{"Loading.png", "Loading01.png", "Loading01.png", "Loading02.png", "Loading02.png", "Loading03.png", "Loading03.png", "Loading.png", "Loading.png"});
                        it.Loading.positionFromCenter(0.2f, 0);
                        // The loading sprite is only built here and stays hidden until a load
                        // begins.
                        it.Loading.hidden = true;
                        // When WW3D is locked, the unlock button replaces Campaign and Multiplayer
                        // in the same slots, and the countdown is hidden. When it is unlocked,
                        // only the unlock highlight is hidden. This runs after ShowMainMenu, so it
                        // overrides the visibility set there.
                        if (!it.loader.WW3DIsUnlocked) {
                        // WW3DIsUnlocked is read only now, after the wait, not when the buttons
                        // were made.
                        it.CountDownTimer.hidden = true;
                        it.WW3DUnlockedSelected.hidden = false;
                        ((UITouchableSprite)it.CampaignBtnSelected).hidden = true;
                        ((UITouchableSprite)it.MultiplayerBtn).hidden = true;
                        }
                        else it.WW3DUnlockedSelected.hidden = true;

                        // This marks the generator as finished in state 1. Returning false ends
                        // the coroutine without yielding a value.
                        YieldDefault(1);
                        result = false;
                        break;
                    // Any MoveNext after the build ends lands here and returns false without
                    // touching the menu.
                    case 1:
                        result = false;
                        break;
                }
                return result;
            }
        }
    }
}
