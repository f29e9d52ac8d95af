/*
 * Drives one river's entry in a river select menu, built from inspector settings and from this
 * river's progress stored in PlayerPrefs. Start waits briefly, then builds every text, icon and
 * goal button on the shared GUI_Menu layers, all hidden, and grants any reward whose goals are
 * already done. ShowRiverMenu asks CheckAcheivements for the first unfinished goal, then reveals
 * the items and slides them in; HideRiverMenu slides them back out and hides them. Goal taps and
 * SkipAcheivement change the selected goal and write it under the global keys RiverSetup and
 * RiverSetupDirections. Every other method uses objects that Start creates, so Start must get past
 * its first wait before any of them runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RiverSetupItem : MonoBehaviour
{
		public string RiverName;

		public string RiverDescription;

		/// <summary>
		/// Chooses the speed sprite in Start: 1 to 5 select Speed01Icon to Speed05Icon, and any
		/// other value creates no sprite.
		/// </summary>
		public int RiverSpeed;

		/// <summary>
		/// When true, Start uses the highlighted version of the matching feature icon instead of
		/// the plain one; SlopeFall and Stairs work the same way.
		/// </summary>
		public bool Waterfall;

		public bool SlopeFall;

		public bool Stairs;

		/// <summary>
		/// Set in the inspector. Start moves it into sceneToLoadNameSave and then empties it. It is
		/// copied back only when a goal is tapped or stepped to, or when CheckAcheivements runs, so
		/// it stays empty until this river has been picked.
		/// </summary>
		public string sceneToLoadName;

		[HideInInspector]
		public string sceneToLoadNameSave;

		/// <summary>
		/// Text for goal 1; the next four fields hold goals 2 to 5. The selected goal's text goes
		/// into AcheivementDescriptionText with a trailing space, and into the RiverSetupDirections
		/// key without one.
		/// </summary>
		public string acheive01Description;

		public string acheive02Description;

		public string acheive03Description;

		public string acheive04Description;

		public string acheive05Description;

		/// <summary>
		/// Reward given once, when all five goals are done. If more than one flag is set, kayak
		/// wins over hat and hat wins over hair. ItemNumToUnlock is the number appended to the
		/// chosen list.
		/// </summary>
		public bool UnlockKayak;

		public int ItemNumToUnlock;

		public bool UnlockHair;

		public bool UnlockHat;

		/// <summary>
		/// Number of an extra hair or hat reward. It is appended to the same list type as the main
		/// reward, with hair winning over hat, and needs UnlockHair or UnlockHat to be set.
		/// </summary>
		public int subItemNumUnlock;

		/// <summary>
		/// Goal (1 to 5) whose completion grants subItemNumUnlock; any value outside that range
		/// never grants it.
		/// </summary>
		public int unlockForAchNum;

		[HideInInspector]
		public int acheiveNum;

		[HideInInspector]
		public UIToolkitNameSpace.UITextInstance RiverNameText;

		[HideInInspector]
		public UIToolkitNameSpace.UITextInstance RiverDescriptionText;

		[HideInInspector]
		public UIToolkitNameSpace.UITextInstance RiverUnlockedText;

		[HideInInspector]
		public UIToolkitNameSpace.UITextInstance AcheivementDescriptionText;

		/// <summary>
		/// Start replaces StairsIcon, FallsIcon and FallSlopeIcon with new sprites on gui.riverUI,
		/// overwriting any inspector value. It replaces SpeedIcon only when RiverSpeed is 1 to 5.
		/// </summary>
		public UIToolkitNameSpace.UISprite StairsIcon;

		public UIToolkitNameSpace.UISprite FallsIcon;

		public UIToolkitNameSpace.UISprite FallSlopeIcon;

		public UIToolkitNameSpace.UISprite SpeedIcon;

		/// <summary>
		/// Unlike the other sprites, Start builds this one on gui.buttonUI rather than gui.riverUI.
		/// </summary>
		public UIToolkitNameSpace.UISprite LockIcon;

		/// <summary>
		/// Drawn at the river name's position. It uses UnlockedIcon when all five goals are done
		/// and UnlockedIconInvisible otherwise, so the field is set either way and the show and
		/// hide code can move it without checking.
		/// </summary>
		public UIToolkitNameSpace.UISprite AcheivementUnlocked;

		/// <summary>
		/// Each goal has a button and a Selected sprite at the same position. The handlers show the
		/// Selected sprite instead of the button for the chosen goal, and show the button instead
		/// of the sprite for the other four.
		/// </summary>
		public UIToolkitNameSpace.UIButton Acheivement01;

		public UIToolkitNameSpace.UISprite Acheivement01Selected;

		public UIToolkitNameSpace.UIButton Acheivement02;

		public UIToolkitNameSpace.UISprite Acheivement02Selected;

		public UIToolkitNameSpace.UIButton Acheivement03;

		public UIToolkitNameSpace.UISprite Acheivement03Selected;

		public UIToolkitNameSpace.UIButton Acheivement04;

		public UIToolkitNameSpace.UISprite Acheivement04Selected;

		public UIToolkitNameSpace.UIButton Acheivement05;

		public UIToolkitNameSpace.UISprite Acheivement05Selected;

		/// <summary>
		/// Shared menu that supplies the UI layers, text scale, river arrays and the coroutines
		/// started here. Main assigns it from the scene.
		/// </summary>
		public GUI_Menu gui;

		public KayakBuilder kayakBuilder;
		
		#region IEnumerators
		
		/// <summary>
		/// Coroutine that copies the scene name, waits, builds all UI hidden at its show position,
		/// and grants the full and sub rewards that saved progress has earned.
		/// </summary>
		public IEnumerator Start ()
		{
				// Keep the scene name for building keys, then blank the live field until a goal is
				// chosen.
				sceneToLoadNameSave = sceneToLoadName;
				sceneToLoadName = "";
				// Nothing below runs for 0.2 seconds, so the UI fields stay unset during that
				// time.
				yield return new WaitForSeconds (0.2f);
		
				// Each item is created hidden at the position ShowRiverMenu sets again before it
				// slides the item in.
				RiverNameText = gui.text.addTextInstance (RiverName, 0, 0, gui.textScaleFactor, 4, new Color (1, 1, 1, 1), UIToolkitNameSpace.UITextAlignMode.Left, UIToolkitNameSpace.UITextVerticalAlignMode.Middle);
				RiverNameText.positionFromCenter (-0.3f, 1.5f);
				RiverNameText.hidden = true;
		
				// Built on gui.riverText at 0.45 of the shared text scale, top-aligned so longer
				// descriptions grow downward.
				RiverDescriptionText = gui.riverText.addTextInstance (RiverDescription, 0, 0, gui.textScaleFactor * 0.45f, 4, new Color (1, 1, 1, 1), UIToolkitNameSpace.UITextAlignMode.Left, UIToolkitNameSpace.UITextVerticalAlignMode.Top);
				RiverDescriptionText.positionFromCenter (-0.05f, 1.2f);
				RiverDescriptionText.hidden = true;
		
				// Shows riverSetups.Length over riverSetupsLocked.Length plus 5. With lengths 3
				// and 4 the text reads "3 / 9 Rivers ".
				RiverUnlockedText = gui.riverText.addTextInstance (gui.riverSetups.Length + " / " + (gui.riverSetupsLocked.Length + 5) + " Rivers ", 0, 0, gui.textScaleFactor * 0.85f, 4, new Color (1, 1, 1, 1), UIToolkitNameSpace.UITextAlignMode.Center, UIToolkitNameSpace.UITextVerticalAlignMode.Top);
				RiverUnlockedText.positionFromCenter (0.9f, 0);
				RiverUnlockedText.hidden = true;
		
				LockIcon = gui.buttonUI.addSprite ("LockIcon.png", 0, 0, 10);
				LockIcon.positionFromCenter (0.88f, 0.14f);
				LockIcon.hidden = true;
		
				// Starts as a single space. ShowRiverMenu, the tap handlers and SkipAcheivement
				// fill in the goal text later.
				AcheivementDescriptionText = gui.riverText.addTextInstance (" ", 0, 0, gui.textScaleFactor * 0.45f, 4, new Color (1, 1, 1, 1), UIToolkitNameSpace.UITextAlignMode.Left, UIToolkitNameSpace.UITextVerticalAlignMode.Top);
				AcheivementDescriptionText.positionFromCenter (0.3f, 1.0f);
				AcheivementDescriptionText.hidden = true;
		
				// The five branches differ only in sprite name. Each uses the same position in the
				// feature column, whose y steps 0.65, 0.745, 0.84, 0.935.
				if (RiverSpeed == 1) {
						SpeedIcon = gui.riverUI.addSprite ("Speed01Icon.png", 0, 0, 10);
						SpeedIcon.positionFromCenter (-0.2f, 0.65f);
						SpeedIcon.hidden = true;
				} else if (RiverSpeed == 2) {
						SpeedIcon = gui.riverUI.addSprite ("Speed02Icon.png", 0, 0, 10);
						SpeedIcon.positionFromCenter (-0.2f, 0.65f);
						SpeedIcon.hidden = true;
				} else if (RiverSpeed == 3) {
						SpeedIcon = gui.riverUI.addSprite ("Speed03Icon.png", 0, 0, 10);
						SpeedIcon.positionFromCenter (-0.2f, 0.65f);
						SpeedIcon.hidden = true;
				} else if (RiverSpeed == 4) {
						SpeedIcon = gui.riverUI.addSprite ("Speed04Icon.png", 0, 0, 10);
						SpeedIcon.positionFromCenter (-0.2f, 0.65f);
						SpeedIcon.hidden = true;
				} else if (RiverSpeed == 5) {
						SpeedIcon = gui.riverUI.addSprite ("Speed05Icon.png", 0, 0, 10);
						SpeedIcon.positionFromCenter (-0.2f, 0.65f);
						SpeedIcon.hidden = true;
				}
		
		
				// A false flag gives the plain icon and a true flag the highlighted one, at the
				// same position either way.
				if (!Stairs) {
						StairsIcon = gui.riverUI.addSprite ("StairsIcon.png", 0, 0, 10);
						StairsIcon.positionFromCenter (-0.2f, 0.745f);
						StairsIcon.hidden = true;
				} else {
						StairsIcon = gui.riverUI.addSprite ("StairsIconHighlighted.png", 0, 0, 10);
						StairsIcon.positionFromCenter (-0.2f, 0.745f);
						StairsIcon.hidden = true;
				}
		
				if (!SlopeFall) {
						FallSlopeIcon = gui.riverUI.addSprite ("FallSlopeIcon.png", 0, 0, 10);
						FallSlopeIcon.positionFromCenter (-0.2f, 0.84f);
						FallSlopeIcon.hidden = true;
				} else {
						FallSlopeIcon = gui.riverUI.addSprite ("FallSlopeIconHighlighted.png", 0, 0, 10);
						FallSlopeIcon.positionFromCenter (-0.2f, 0.84f);
						FallSlopeIcon.hidden = true;
				}
		
				if (!Waterfall) {
						FallsIcon = gui.riverUI.addSprite ("FallsIcon.png", 0, 0, 10);
						FallsIcon.positionFromCenter (-0.2f, 0.935f);
						FallsIcon.hidden = true;
				} else {
						FallsIcon = gui.riverUI.addSprite ("FallsIconHighlighted.png", 0, 0, 10);
						FallsIcon.positionFromCenter (-0.2f, 0.935f);
						FallsIcon.hidden = true;
				}
		
				// The single & evaluates all five reads. The block runs only when every goal key
				// holds 2. A missing key reads as 0, so a river never played counts as unfinished.
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement01") == 2 & PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement02") == 2 & PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement03") == 2 & PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement04") == 2 & PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement05") == 2) {
						Debug.Log ("this is unlocked");
						// Placed at the river name's position, the same position the invisible
						// version uses in the else branch.
						AcheivementUnlocked = gui.riverUI.addSprite ("UnlockedIcon.png", 0, 0, 3);
						AcheivementUnlocked.positionFromCenter (-0.3f, 1.5f);
						AcheivementUnlocked.hidden = true;
			
						// The AcheivementsUnlocked key makes this one-time: the icon coroutine and
						// the list append happen only on the first Start after all five goals are
						// done, and later Starts skip them.
						if (PlayerPrefs.GetInt (sceneToLoadNameSave + "AcheivementsUnlocked") != 2) {
								StartCoroutine (gui.OnUnlockItemIcon ());
								PlayerPrefs.SetInt (sceneToLoadNameSave + "AcheivementsUnlocked", 2);
				
								// Each list is a string of numbers, each followed by a comma. With
								// ItemNumToUnlock 7 and a stored "2,", the kayak list becomes
								// "2,7,". Only one of the three lists receives the number.
								if (UnlockKayak == true) {
										string temp = PlayerPrefs.GetString ("unlockedKayaks");
										PlayerPrefs.SetString ("unlockedKayaks", temp + ItemNumToUnlock.ToString () + ",");
								} else if (UnlockHat == true && UnlockKayak == false) {
										string temp = PlayerPrefs.GetString ("unlockedHats");
										PlayerPrefs.SetString ("unlockedHats", temp + ItemNumToUnlock.ToString () + ",");
								} else if (UnlockHair == true && UnlockKayak == false) {
										string temp = PlayerPrefs.GetString ("unlockedHairs");
										PlayerPrefs.SetString ("unlockedHairs", temp + ItemNumToUnlock.ToString () + ",");
								}
						}
				} else {
						// The not-yet-earned case still creates a sprite, so the show and hide
						// code always has an object to move.
						AcheivementUnlocked = gui.riverUI.addSprite ("UnlockedIconInvisible.png", 0, 0, 25);
						AcheivementUnlocked.positionFromCenter (-0.3f, 1.5f);
						AcheivementUnlocked.hidden = true;
				}
		
				// Read once before the five goal blocks. Only the block matching unlockForAchNum
				// can append, so at most one append happens per Start, and none once the flag
				// holds 2.
				int getSubAcheivement = PlayerPrefs.GetInt (sceneToLoadNameSave + "SubAcheivementUnlocked");
		
				// A done goal gets the AcheivedIcon pair and a pending goal gets the
				// AcheivementIcon pair. Both branches use the same position and wire the tap to
				// the same handler.
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement01") == 2) {
						Acheivement01 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivedIcon.png", "AcheivedIcon.png", 0, 0, 10);
						Acheivement01.positionFromCenter (0.1f, 0.65f);
						Acheivement01.hidden = true;
						// The lambda ignores the sender and calls the handler; Start subscribes
						// once for each button it creates.
						Acheivement01.onTouchUpInside += sender => onTouchAcheivement01 ();
						
						Acheivement01Selected = gui.riverUI.addSprite ("AcheivedIconSelected.png", 0, 0, 11);
						Acheivement01Selected.positionFromCenter (0.1f, 0.65f);
						Acheivement01Selected.hidden = true;

						// Example: with UnlockHat true, unlockForAchNum 1, goal 1 done and the
						// flag not yet 2, subItemNumUnlock is appended to the hat list and the
						// flag is set to 2.
						if (UnlockHat == true || UnlockHair == true) {
								if (unlockForAchNum == 1) {
										if (getSubAcheivement != 2) {
												if (UnlockHair == true) {
														string temp = PlayerPrefs.GetString ("unlockedHairs");
														PlayerPrefs.SetString ("unlockedHairs", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												} else {
														string temp = PlayerPrefs.GetString ("unlockedHats");
														PlayerPrefs.SetString ("unlockedHats", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												}
										}
								}
						}
				} else {
						Acheivement01 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivementIcon.png", "AcheivementIcon.png", 0, 0, 10);
						Acheivement01.positionFromCenter (0.1f, 0.65f);
						Acheivement01.hidden = true;
						Acheivement01.onTouchUpInside += sender => onTouchAcheivement01 ();
						
						Acheivement01Selected = gui.riverUI.addSprite ("AcheivementIconSelected.png", 0, 0, 11);
						Acheivement01Selected.positionFromCenter (0.1f, 0.65f);
						Acheivement01Selected.hidden = true;
				}
		
				// Same as goal 1 one row lower at y 0.75; grants the extra reward when
				// unlockForAchNum is 2.
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement02") == 2) {
						Acheivement02 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivedIcon.png", "AcheivedIcon.png", 0, 0, 10);
						Acheivement02.positionFromCenter (0.1f, 0.75f);
						Acheivement02.hidden = true;
						Acheivement02.onTouchUpInside += sender => onTouchAcheivement02 ();
						
						Acheivement02Selected = gui.riverUI.addSprite ("AcheivedIconSelected.png", 0, 0, 11);
						Acheivement02Selected.positionFromCenter (0.1f, 0.75f);
						Acheivement02Selected.hidden = true;
						
						if (UnlockHat == true || UnlockHair == true) {
								if (unlockForAchNum == 2) {
										if (getSubAcheivement != 2) {
												if (UnlockHair == true) {
														string temp = PlayerPrefs.GetString ("unlockedHairs");
														PlayerPrefs.SetString ("unlockedHairs", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												} else {
														string temp = PlayerPrefs.GetString ("unlockedHats");
														PlayerPrefs.SetString ("unlockedHats", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												}
										}
								}
						}
				} else {
						Acheivement02 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivementIcon.png", "AcheivementIcon.png", 0, 0, 10);
						Acheivement02.positionFromCenter (0.1f, 0.75f);
						Acheivement02.hidden = true;
						Acheivement02.onTouchUpInside += sender => onTouchAcheivement02 ();

						Acheivement02Selected = gui.riverUI.addSprite ("AcheivementIconSelected.png", 0, 0, 11);
						Acheivement02Selected.positionFromCenter (0.1f, 0.75f);
						Acheivement02Selected.hidden = true;
				}
		
				// Same pattern at y 0.85; grants the extra reward when unlockForAchNum is 3.
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement03") == 2) {
						Acheivement03 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivedIcon.png", "AcheivedIcon.png", 0, 0, 10);
						Acheivement03.positionFromCenter (0.1f, 0.85f);
						Acheivement03.hidden = true;
						Acheivement03.onTouchUpInside += sender => onTouchAcheivement03 ();
						
						Acheivement03Selected = gui.riverUI.addSprite ("AcheivedIconSelected.png", 0, 0, 11);
						Acheivement03Selected.positionFromCenter (0.1f, 0.85f);
						Acheivement03Selected.hidden = true;
						
						if (UnlockHat == true || UnlockHair == true) {
								if (unlockForAchNum == 3) {
										if (getSubAcheivement != 2) {
												if (UnlockHair == true) {
														string temp = PlayerPrefs.GetString ("unlockedHairs");
														PlayerPrefs.SetString ("unlockedHairs", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												} else {
														string temp = PlayerPrefs.GetString ("unlockedHats");
														PlayerPrefs.SetString ("unlockedHats", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												}
										}
								}
						}
				} else {
						Acheivement03 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivementIcon.png", "AcheivementIcon.png", 0, 0, 10);
						Acheivement03.positionFromCenter (0.1f, 0.85f);
						Acheivement03.hidden = true;
						Acheivement03.onTouchUpInside += sender => onTouchAcheivement03 ();

						Acheivement03Selected = gui.riverUI.addSprite ("AcheivementIconSelected.png", 0, 0, 11);
						Acheivement03Selected.positionFromCenter (0.1f, 0.85f);
						Acheivement03Selected.hidden = true;
				}
		
				// Same pattern at y 0.95; grants the extra reward when unlockForAchNum is 4.
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement04") == 2) {
						Acheivement04 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivedIcon.png", "AcheivedIcon.png", 0, 0, 10);
						Acheivement04.positionFromCenter (0.1f, 0.95f);
						Acheivement04.hidden = true;
						Acheivement04.onTouchUpInside += sender => onTouchAcheivement04 ();

						Acheivement04Selected = gui.riverUI.addSprite ("AcheivedIconSelected.png", 0, 0, 11);
						Acheivement04Selected.positionFromCenter (0.1f, 0.95f);
						Acheivement04Selected.hidden = true;
						
						if (UnlockHat == true || UnlockHair == true) {
								if (unlockForAchNum == 4) {
										if (getSubAcheivement != 2) {
												if (UnlockHair == true) {
														string temp = PlayerPrefs.GetString ("unlockedHairs");
														PlayerPrefs.SetString ("unlockedHairs", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												} else {
														string temp = PlayerPrefs.GetString ("unlockedHats");
														PlayerPrefs.SetString ("unlockedHats", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												}
										}
								}
						}
				} else {
						Acheivement04 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivementIcon.png", "AcheivementIcon.png", 0, 0, 10);
						Acheivement04.positionFromCenter (0.1f, 0.95f);
						Acheivement04.hidden = true;
						Acheivement04.onTouchUpInside += sender => onTouchAcheivement04 ();

						Acheivement04Selected = gui.riverUI.addSprite ("AcheivementIconSelected.png", 0, 0, 11);
						Acheivement04Selected.positionFromCenter (0.1f, 0.95f);
						Acheivement04Selected.hidden = true;
				}
		
				// Same pattern at y 1.05; grants the extra reward when unlockForAchNum is 5.
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement05") == 2) {
						Acheivement05 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivedIcon.png", "AcheivedIcon.png", 0, 0, 10);
						Acheivement05.positionFromCenter (0.1f, 1.05f);
						Acheivement05.hidden = true;
						Acheivement05.onTouchUpInside += sender => onTouchAcheivement05 ();

						Acheivement05Selected = gui.riverUI.addSprite ("AcheivedIconSelected.png", 0, 0, 11);
						Acheivement05Selected.positionFromCenter (0.1f, 1.05f);
						Acheivement05Selected.hidden = true;
						
						if (UnlockHat == true || UnlockHair == true) {
								if (unlockForAchNum == 5) {
										if (getSubAcheivement != 2) {
												if (UnlockHair == true) {
														string temp = PlayerPrefs.GetString ("unlockedHairs");
														PlayerPrefs.SetString ("unlockedHairs", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												} else {
														string temp = PlayerPrefs.GetString ("unlockedHats");
														PlayerPrefs.SetString ("unlockedHats", temp + subItemNumUnlock.ToString () + ",");
														PlayerPrefs.SetInt (sceneToLoadNameSave + "SubAcheivementUnlocked", 2);
												}
										}
								}
						}
				} else {
						Acheivement05 = UIToolkitNameSpace.UIButton.create (gui.riverUI, "AcheivementIcon.png", "AcheivementIcon.png", 0, 0, 10);
						Acheivement05.positionFromCenter (0.1f, 1.05f);
						Acheivement05.hidden = true;
						Acheivement05.onTouchUpInside += sender => onTouchAcheivement05 ();

						Acheivement05Selected = gui.riverUI.addSprite ("AcheivementIconSelected.png", 0, 0, 11);
						Acheivement05Selected.positionFromCenter (0.1f, 1.05f);
						Acheivement05Selected.hidden = true;
				}
		}
		#endregion
		#region Functions
		
		/// <summary>
		/// Returns the first unfinished goal, 1 to 5, or 6 when all five are done. It returns 0
		/// when all are done and gui.firstLoad is set (the first river the select opens on). That
		/// path clears firstLoad, starts gui.SwapRiverD("Down") and returns before RiverSetup is written.
		/// </summary>
		public virtual int CheckAcheivements ()
		{
				// Restores the scene name first, so it is set even on the early first-load return.
				sceneToLoadName = sceneToLoadNameSave;
				// The nested checks stop at the first goal whose key is not 2. For example, goals
				// 1 and 2 done and goal 3 not done gives check 3 and goal 3's text.
				int check = 0;
				if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement01") == 2) {
						if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement02") == 2) {
								if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement03") == 2) {
										if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement04") == 2) {
												// The else after the firstLoad block belongs to that
												// inner if. The else further down belongs to the
												// goal-5 test and gives check 5.
												if (PlayerPrefs.GetInt (sceneToLoadNameSave + "Acheivement05") == 2) if (gui.firstLoad) {
																// skipped once, so a menu of finished rivers still shows the next
																gui.firstLoad = false;
																StartCoroutine (gui.SwapRiverD ("Down"));
																return 0;
														} else {
																check = 6;
																PlayerPrefs.SetString ("RiverSetupDirections", "You've completed this river's acheivements. Have fun running the rapids!");
														}
												else {
														check = 5;
														PlayerPrefs.SetString ("RiverSetupDirections", acheive05Description);
												}
										} else {
												check = 4;
												PlayerPrefs.SetString ("RiverSetupDirections", acheive04Description);
										}
								} else {
										check = 3;
										PlayerPrefs.SetString ("RiverSetupDirections", acheive03Description);
								}
						} else {
								check = 2;
								PlayerPrefs.SetString ("RiverSetupDirections", acheive02Description);
						}
				} else {
						check = 1;
						PlayerPrefs.SetString ("RiverSetupDirections", acheive01Description);
				}
				// The first river shown ends the first load.
				gui.firstLoad = false;
				// The key has no river prefix, so it holds the value from whichever river ran this
				// last.
				PlayerPrefs.SetInt ("RiverSetup", check);
				return check;
		}
		
		/// <summary>
		/// Coroutine that reveals this river's items and slides them in over one second, then pins
		/// the goal text to its final row.
		/// </summary>
		public virtual IEnumerator ShowRiverMenu ()
		{
				int check = CheckAcheivements ();
				// A result of 0 means the first-load path has already started gui.SwapRiverD, so
				// nothing is shown for this river.
				if (check > 0) {
						RiverNameText.hidden = false;
						RiverDescriptionText.hidden = false;
						SpeedIcon.hidden = false;
						StairsIcon.hidden = false;
						FallSlopeIcon.hidden = false;
						FallsIcon.hidden = false;
						AcheivementUnlocked.hidden = false;
						// All five buttons are shown and all Selected sprites hidden. No goal
						// looks selected until a tap or a step, even though check chose the goal
						// text.
						Acheivement01.hidden = false;
						Acheivement01Selected.hidden = true;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						RiverUnlockedText.hidden = false;
						LockIcon.hidden = false;

						// Clears the previous river's or goal's text before writing the new one.
						AcheivementDescriptionText.clear ();
						switch (check) {
						case 1:
								AcheivementDescriptionText.text = acheive01Description + " ";
								break;
						case 2:
								AcheivementDescriptionText.text = acheive02Description + " ";
								break;
						case 3:
								AcheivementDescriptionText.text = acheive03Description + " ";
								break;
						case 4:
								AcheivementDescriptionText.text = acheive04Description + " ";
								break;
						case 5:
								AcheivementDescriptionText.text = acheive05Description + " ";
								break;
						// The full-completion text is written without the trailing space the goal
						// texts get.
						case 6:
								AcheivementDescriptionText.text = "You've completed this river's acheivements. Have fun running the rapids!";
								break;
						}
						AcheivementDescriptionText.hidden = false;

						// Positions are reset before sliding because HideRiverMenu leaves each
						// item shifted by its slide. This reset makes every show start from the
						// same place. The goal text starts at y 1.2 here, against 1.0 in Start.
						RiverNameText.positionFromCenter (-0.3f, 1.5f);
						RiverDescriptionText.positionFromCenter (-0.05f, 1.2f);
						RiverUnlockedText.positionFromCenter (0.9f, 0);
						LockIcon.positionFromCenter (0.88f, 0.14f);
						AcheivementUnlocked.positionFromCenter (-0.3f, 1.5f);
						AcheivementDescriptionText.positionFromCenter (0.3f, 1.2f);
						SpeedIcon.positionFromCenter (-0.2f, 0.65f);
						StairsIcon.positionFromCenter (-0.2f, 0.745f);
						FallSlopeIcon.positionFromCenter (-0.2f, 0.84f);
						FallsIcon.positionFromCenter (-0.2f, 0.935f);
						Acheivement01Selected.positionFromCenter (0.1f, 0.65f);
						Acheivement02Selected.positionFromCenter (0.1f, 0.75f);
						Acheivement03Selected.positionFromCenter (0.1f, 0.85f);
						Acheivement04Selected.positionFromCenter (0.1f, 0.95f);
						Acheivement05Selected.positionFromCenter (0.1f, 1.05f);
						Acheivement01.positionFromCenter (0.1f, 0.65f);
						Acheivement02.positionFromCenter (0.1f, 0.75f);
						Acheivement03.positionFromCenter (0.1f, 0.85f);
						Acheivement04.positionFromCenter (0.1f, 0.95f);
						Acheivement05.positionFromCenter (0.1f, 1.05f);
			
						// Each tween lasts 1 second with a quartic ease and is relative to the
						// reset position. With Screen.height 768, the count and lock move by 345.6
						// on y.
						RiverUnlockedText.positionTo (1, RiverUnlockedText.localPosition + new Vector3 (0, Screen.height * 0.45f, 0), Easing.Quartic.easeInOut);
						LockIcon.positionTo (1, LockIcon.localPosition + new Vector3 (0, Screen.height * 0.45f, 0), Easing.Quartic.easeInOut);
			
						// Items shift by different screen-width fractions: 1.5, 1, 1.15 and 0.7.
						// With Screen.width 1024 the name moves 1536 pixels in the negative x
						// direction. HideRiverMenu applies the same amounts with the opposite
						// sign.
						RiverNameText.positionTo (1, RiverNameText.localPosition + new Vector3 (Screen.width * -1.5f, 0, 0), Easing.Quartic.easeInOut);
						RiverDescriptionText.positionTo (1, RiverDescriptionText.localPosition + new Vector3 (Screen.width * -1, 0, 0), Easing.Quartic.easeInOut);
						AcheivementUnlocked.positionTo (1, AcheivementUnlocked.localPosition + new Vector3 (Screen.width * -1.15f, 0, 0), Easing.Quartic.easeInOut);
						AcheivementDescriptionText.positionTo (1, AcheivementDescriptionText.localPosition + new Vector3 (Screen.width * -1, 0, 0), Easing.Quartic.easeInOut);
						SpeedIcon.positionTo (1, SpeedIcon.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						StairsIcon.positionTo (1, StairsIcon.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						FallSlopeIcon.positionTo (1, FallSlopeIcon.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						FallsIcon.positionTo (1, FallsIcon.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement01.positionTo (1, Acheivement01.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement01Selected.positionTo (1, Acheivement01Selected.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement02.positionTo (1, Acheivement02.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement02Selected.positionTo (1, Acheivement02Selected.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement03.positionTo (1, Acheivement03.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement03Selected.positionTo (1, Acheivement03Selected.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement04.positionTo (1, Acheivement04.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement04Selected.positionTo (1, Acheivement04Selected.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement05.positionTo (1, Acheivement05.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						Acheivement05Selected.positionTo (1, Acheivement05Selected.localPosition + new Vector3 (Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
						// After the slide ends, the goal text is set to a fixed y of 0.2 rather
						// than staying where its tween left it.
						yield return new WaitForSeconds (1);
						AcheivementDescriptionText.positionFromCenter (0.3f, 0.2f);
				}
		}
		
		/// <summary>
		/// Coroutine that reverses ShowRiverMenu's slides, then hides every item and resets
		/// stepping.
		/// </summary>
		public virtual IEnumerator HideRiverMenu ()
		{
				// Offsets mirror ShowRiverMenu and are relative to the current position. Calling
				// this twice in a row shifts the items twice; the next ShowRiverMenu resets them.
				RiverNameText.positionTo (1, RiverNameText.localPosition + new Vector3 (Screen.width * 1.5f, 0, 0), Easing.Quartic.easeInOut);
				RiverDescriptionText.positionTo (1, RiverDescriptionText.localPosition + new Vector3 (Screen.width, 0, 0), Easing.Quartic.easeInOut);
				AcheivementUnlocked.positionTo (1, AcheivementUnlocked.localPosition + new Vector3 (Screen.width * 1.15f, 0, 0), Easing.Quartic.easeInOut);
				AcheivementDescriptionText.positionTo (1, AcheivementDescriptionText.localPosition + new Vector3 (Screen.width, 0, 0), Easing.Quartic.easeInOut);
				SpeedIcon.positionTo (1, SpeedIcon.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				StairsIcon.positionTo (1, StairsIcon.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				FallSlopeIcon.positionTo (1, FallSlopeIcon.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				FallsIcon.positionTo (1, FallsIcon.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement01.positionTo (1, Acheivement01.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement01Selected.positionTo (1, Acheivement01Selected.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement02.positionTo (1, Acheivement02.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement02Selected.positionTo (1, Acheivement02Selected.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement03.positionTo (1, Acheivement03.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement03Selected.positionTo (1, Acheivement03Selected.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement04.positionTo (1, Acheivement04.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement04Selected.positionTo (1, Acheivement04Selected.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement05.positionTo (1, Acheivement05.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				Acheivement05Selected.positionTo (1, Acheivement05Selected.localPosition + new Vector3 (Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
				RiverUnlockedText.positionTo (1, RiverUnlockedText.localPosition + new Vector3 (0, Screen.height * -0.45f, 0), Easing.Quartic.easeInOut);
				LockIcon.positionTo (1, LockIcon.localPosition + new Vector3 (0, Screen.height * -0.45f, 0), Easing.Quartic.easeInOut);
				// Items stay visible during the 1-second slide and are hidden only after it ends.
				yield return new WaitForSeconds (1);
				RiverUnlockedText.hidden = true;
				LockIcon.hidden = true;
				RiverNameText.hidden = true;
				RiverDescriptionText.hidden = true;
				AcheivementDescriptionText.hidden = true;
				SpeedIcon.hidden = true;
				StairsIcon.hidden = true;
				FallSlopeIcon.hidden = true;
				FallsIcon.hidden = true;
				AcheivementUnlocked.hidden = true;
				Acheivement01.hidden = true;
				Acheivement01Selected.hidden = true;
				Acheivement02.hidden = true;
				Acheivement02Selected.hidden = true;
				Acheivement03.hidden = true;
				Acheivement03Selected.hidden = true;
				Acheivement04.hidden = true;
				Acheivement04Selected.hidden = true;
				Acheivement05.hidden = true;
				Acheivement05Selected.hidden = true;
				// After this reset, the next Right step lands on goal 1 and the next Left step on
				// goal 5.
				acheiveNum = 0;
		}
		
		#endregion
		#region Inherited Functions
		
		/// <summary>
		/// Steps the selected goal with wrap-around. Right from 5 goes 6, then 0, then 1. Left from
		/// 1 (or 0) goes to 5. Unlike a tap, this does not start gui.stickInTheWay.
		/// </summary>
		public virtual void SkipAcheivement (string direction)
		{
				// Only the exact, case-sensitive strings Right and Left are accepted. Anything
				// else logs a message and returns with no state changed.
				if (direction == "Right") {
						acheiveNum++;
						if (acheiveNum > 5) {
								acheiveNum = 0;
						}
				} else if (direction == "Left") {
						acheiveNum--;
						if (acheiveNum < 1) {
								acheiveNum = 5;
						}
				} else {
						Debug.Log ("ERROR Robin");
						return;
				}
				// 0 comes only from a Right step past 5 (or from 0 to -1... not applicable) and is
				// treated as goal 1, with the same effect as the next branch.
				if (acheiveNum == 0) {
						acheiveNum = 1;
						Acheivement01.hidden = true;
						Acheivement01Selected.hidden = false;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive01Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 1);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive01Description);
				} else if (acheiveNum == 1) {
						Acheivement01.hidden = true;
						Acheivement01Selected.hidden = false;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive01Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 1);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive01Description);
				} else if (acheiveNum == 2) {
						Acheivement01.hidden = false;
						Acheivement01Selected.hidden = true;
						Acheivement02.hidden = true;
						Acheivement02Selected.hidden = false;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive02Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 2);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive02Description);
				} else if (acheiveNum == 3) {
						Acheivement01.hidden = false;
						Acheivement01Selected.hidden = true;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = true;
						Acheivement03Selected.hidden = false;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive03Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 3);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive03Description);
				} else if (acheiveNum == 4) {
						Acheivement01.hidden = false;
						Acheivement01Selected.hidden = true;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = true;
						Acheivement04Selected.hidden = false;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive04Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 4);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive04Description);
				} else if (acheiveNum == 5) {
						Acheivement01.hidden = false;
						Acheivement01Selected.hidden = true;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = true;
						Acheivement05Selected.hidden = false;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive05Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 5);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive05Description);
				} else {
						acheiveNum = 1;
						Acheivement01.hidden = true;
						Acheivement01Selected.hidden = false;
						Acheivement02.hidden = false;
						Acheivement02Selected.hidden = true;
						Acheivement03.hidden = false;
						Acheivement03Selected.hidden = true;
						Acheivement04.hidden = false;
						Acheivement04Selected.hidden = true;
						Acheivement05.hidden = false;
						Acheivement05Selected.hidden = true;
						AcheivementDescriptionText.clear ();
						AcheivementDescriptionText.text = acheive01Description + " ";
						sceneToLoadName = sceneToLoadNameSave;
						PlayerPrefs.SetInt ("RiverSetup", 1);
						PlayerPrefs.SetString ("RiverSetupDirections", acheive01Description);
				}
		}
		
		/// <summary>
		/// Starts gui.stickInTheWay, marks goal 1 as selected, restores sceneToLoadName, and stores
		/// 1 and goal 1's text. acheiveNum is left as it was, so a later SkipAcheivement steps from
		/// the last stepped value, not from this tap.
		/// </summary>
		public virtual void onTouchAcheivement01 ()
		{
				StartCoroutine (gui.stickInTheWay ());
				Acheivement01.hidden = true;
				Acheivement01Selected.hidden = false;
				Acheivement02.hidden = false;
				Acheivement02Selected.hidden = true;
				Acheivement03.hidden = false;
				Acheivement03Selected.hidden = true;
				Acheivement04.hidden = false;
				Acheivement04Selected.hidden = true;
				Acheivement05.hidden = false;
				Acheivement05Selected.hidden = true;
				AcheivementDescriptionText.clear ();
				AcheivementDescriptionText.text = acheive01Description + " ";
				sceneToLoadName = sceneToLoadNameSave;
				PlayerPrefs.SetInt ("RiverSetup", 1);
				PlayerPrefs.SetString ("RiverSetupDirections", acheive01Description);
		}
		
		/// <summary>
		/// Same as the goal 1 handler, but selects goal 2 and stores 2 with goal 2's text.
		/// </summary>
		public virtual void onTouchAcheivement02 ()
		{
				StartCoroutine (gui.stickInTheWay ());
				Acheivement01.hidden = false;
				Acheivement01Selected.hidden = true;
				Acheivement02.hidden = true;
				Acheivement02Selected.hidden = false;
				Acheivement03.hidden = false;
				Acheivement03Selected.hidden = true;
				Acheivement04.hidden = false;
				Acheivement04Selected.hidden = true;
				Acheivement05.hidden = false;
				Acheivement05Selected.hidden = true;
				AcheivementDescriptionText.clear ();
				AcheivementDescriptionText.text = acheive02Description + " ";
				sceneToLoadName = sceneToLoadNameSave;
				PlayerPrefs.SetInt ("RiverSetup", 2);
				PlayerPrefs.SetString ("RiverSetupDirections", acheive02Description);
		}
		
		/// <summary>
		/// Same pattern for goal 3; the other four buttons are shown and their Selected sprites
		/// hidden.
		/// </summary>
		public virtual void onTouchAcheivement03 ()
		{
				StartCoroutine (gui.stickInTheWay ());
				Acheivement01.hidden = false;
				Acheivement01Selected.hidden = true;
				Acheivement02.hidden = false;
				Acheivement02Selected.hidden = true;
				Acheivement03.hidden = true;
				Acheivement03Selected.hidden = false;
				Acheivement04.hidden = false;
				Acheivement04Selected.hidden = true;
				Acheivement05.hidden = false;
				Acheivement05Selected.hidden = true;
				AcheivementDescriptionText.clear ();
				AcheivementDescriptionText.text = acheive03Description + " ";
				sceneToLoadName = sceneToLoadNameSave;
				PlayerPrefs.SetInt ("RiverSetup", 3);
				PlayerPrefs.SetString ("RiverSetupDirections", acheive03Description);
		}
		
		/// <summary>
		/// Same pattern for goal 4, storing 4 and acheive04Description.
		/// </summary>
		public virtual void onTouchAcheivement04 ()
		{
				StartCoroutine (gui.stickInTheWay ());
				Acheivement01.hidden = false;
				Acheivement01Selected.hidden = true;
				Acheivement02.hidden = false;
				Acheivement02Selected.hidden = true;
				Acheivement03.hidden = false;
				Acheivement03Selected.hidden = true;
				Acheivement04.hidden = true;
				Acheivement04Selected.hidden = false;
				Acheivement05.hidden = false;
				Acheivement05Selected.hidden = true;
				AcheivementDescriptionText.clear ();
				AcheivementDescriptionText.text = acheive04Description + " ";
				sceneToLoadName = sceneToLoadNameSave;
				PlayerPrefs.SetInt ("RiverSetup", 4);
				PlayerPrefs.SetString ("RiverSetupDirections", acheive04Description);
		}
		
		/// <summary>
		/// Same pattern for goal 5, storing 5 and acheive05Description.
		/// </summary>
		public virtual void onTouchAcheivement05 ()
		{
				StartCoroutine (gui.stickInTheWay ());
				Acheivement01.hidden = false;
				Acheivement01Selected.hidden = true;
				Acheivement02.hidden = false;
				Acheivement02Selected.hidden = true;
				Acheivement03.hidden = false;
				Acheivement03Selected.hidden = true;
				Acheivement04.hidden = false;
				Acheivement04Selected.hidden = true;
				Acheivement05.hidden = true;
				Acheivement05Selected.hidden = false;
				AcheivementDescriptionText.clear ();
				AcheivementDescriptionText.text = acheive05Description + " ";
				sceneToLoadName = sceneToLoadNameSave;
				PlayerPrefs.SetInt ("RiverSetup", 5);
				PlayerPrefs.SetString ("RiverSetupDirections", acheive05Description);
		}
		
		#endregion
		#region Mono
		
		/// <summary>
		/// The engine calls Main after Awake, as for every script compiled from UnityScript, so gui
		/// and kayakBuilder are looked up here, over their inspector values.
		/// FindObjectOfType returns null when no such object is active.
		/// </summary>
		public virtual void Main ()
		{
				// Whatever the inspector held is replaced by the first active GUI_Menu and
				// KayakBuilder found in the scene.
				gui = (GUI_Menu)FindObjectOfType (typeof(GUI_Menu));
				kayakBuilder = (KayakBuilder)FindObjectOfType (typeof(KayakBuilder));
		}
		#endregion
}
