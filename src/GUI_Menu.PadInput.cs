/*
 * Reads gamepad input once per frame and uses it to drive the front-end menu. Each frame it
 * scrolls the water, picks which controller steers the menu, then runs at most one of four screen
 * handlers: main menu, character and kayak customization, river select, or multiplayer setup. The
 * handler is chosen by the startingLocation, customizeLocation, riverLocation and
 * multiPlayerSelect flags, and only while the credits text is hidden. Focus is stored in sprite
 * pairs: a shown Selected sprite with its plain twin hidden marks the focused item, so moving
 * focus swaps two pairs. Every accepted press starts stickInTheWay and every test requires stick
 * to be false; the frame ends with the credits button and the trial countdown.
 */
using UnityEngine;
using UIToolkitNameSpace;
using OuyaSDK;

public partial class GUI_Menu : MonoBehaviour {
	/// <summary>
	/// Everything runs in one pass with no early exit except the Android Escape and Home keys. A
	/// branch that changes the screen flags therefore takes effect in the next frame's dispatch,
	/// because the screens form one else-if chain and only one of them is entered per frame.
	/// </summary>
	public virtual void LateUpdate () { // called once a frame, but after update() has completed.
		// Adding 0.005 to the y offset every frame ties the scroll speed to frame rate: at 60
		// frames per second the offset grows by 0.3 each second. The value is never wrapped back.
		Vector2 waterOffset = Water.mainTextureOffset; // move the ocean texture along it's repeating pattern to animate the water a little with the same gameObject.
		waterOffset.y += 0.005f;
		Water.mainTextureOffset = waterOffset;
		// isPlayer 0 is treated like 1 and written back as 1, so the builder calls below, which
		// receive isPlayer, never see 0. Player n reads loader.Players[n - 1]; for example
		// isPlayer 3 reads index 2. Any value outside 0 to 4 leaves playerName as it was on the
		// previous frame.
		if(isPlayer == 1 || isPlayer == 0) { // prepare OUYA supplied identifiers
			isPlayer = 1;
			playerName = loader.Players[0]; // first one defaults to both playerName and Player #1.
		} else if(isPlayer == 2) {
			playerName = loader.Players[1];
		} else if(isPlayer == 3) {
			playerName = loader.Players[2];
		} else if(isPlayer == 4) {
			playerName = loader.Players[3];
		}
		// The array is fetched again every frame, so pads plugged in or removed change how many
		// controllers the loops below poll from the next frame on.
		joystickNames = Input.GetJoystickNames(); // this becomes the number of controllers recognized.
		// if we are on the MAIN_MENU and press A / ENTER
		if(ControllerBtn != null && !ControllerBtn.hidden && !stick && !startingLocation && !multiPlayerSelect && !customizeLocation && !riverLocation) { // the array conditions are because they were hitting twice.
			// The loop does not read the names themselves; only the count matters. With three pads
			// attached, indexes 0 to 2 are polled.
			for(int i = 0; i < joystickNames.Length; i++) {
				// Pad index i is cast to the OuyaPlayer value i + 1, so the first recognized pad
				// is polled as value 1, the second as 2, and so on.
				OuyaPlayer p = (OuyaPlayer)(i + 1);
				if(InputManager.GetButton("Acceleration", p) && !stick) { // MAIN_MENU || supports choosing any users OUYA controller to start the game
					// The prompt sprites are hidden before the lead pad is recorded, so the next
					// frame shows the main menu without them.
					ControllerBtn.hidden = true;
					pressGOBtn.hidden = true;
					Debug.Log(""+p);
					// Slot 0 of loader.Players is what isPlayer 1 reads at the top of the next
					// frame. From then on, only this pad's input feeds the playerName checks on
					// the menus.
					loader.Players[0] = p;
					StartCoroutine(stickInTheWay());
					startingLocation = true;
					// ShowMainMenu is called directly rather than as a coroutine, while most other
					// screen changes in this method go through StartCoroutine.
					ShowMainMenu();
					PlayerPrefs.SetInt("LoadOnScreen", 0);
					loader.setPlayer = true;
				}
			}
		}
		// Main menu. Every screen branch needs the credits text hidden, so while credits show,
		// only the StartBtn check and the countdown at the end of the method stay live.
		if(startingLocation && creditsText.hidden) { // MAIN_MENU
			// The five stat bars are hidden as a set, keyed on SpeedBar alone. A bar shown while
			// SpeedBar is hidden would not be hidden here.
			if(!SpeedBar.hidden) {
				SpeedBar.hidden = true;
				AccelerationBar.hidden = true;
				TrackingBar.hidden = true;
				ManeuverBar.hidden = true;
				DragBar.hidden = true;
			}
			// On Android, Escape quits and returns immediately, while Home returns without
			// quitting. Either return skips the rest of this frame, including the credits button
			// and the countdown update.
			if(Application.platform == RuntimePlatform.Android) { // supports Go back clicked
				if(Input.GetKey(KeyCode.Escape)) { // capture the back button to close it off and use it like a Just-In-Time Quit Application.
					Application.Quit();
					return;
				} else if(Input.GetKey(KeyCode.Home)) {
					return;
				}
			}
			// Two layouts share this screen. With the unlock flag set, focus cycles through four
			// items (Campaign, Multiplayer, Practice, Controls), and down from Controls wraps to
			// Campaign. Without it, the else branches further down cycle through three items: the
			// unlock offer, Practice and Controls.
			if(loader.WW3DIsUnlocked) { // supports 'purchase' events (OUYA Private and in-app)
				// Orbit while Campaign is focused and FirstPurchaseBtn is visible calls
				// GetDProducts. This test runs before the focus chain and independently of it.
				if(!FirstPurchaseBtn.hidden && !CampaignBtnSelected.hidden && InputManager.GetButton("Orbit", playerName) && !stick) {
					loader.jCommander.GetDProducts();
					Debug.Log("pressed btn");
					StartCoroutine(stickInTheWay());
				}
				// Each focus branch requires its own Selected sprite shown and one or two other
				// Selected sprites hidden. If more than one Selected sprite were ever shown, the
				// else-if order would decide which branch runs.
				if(!CampaignBtnSelected.hidden && ControlsSelected.hidden && !stick) {
					// && binds tighter than ||, so this means (DDown and not stick) or (Vertical
					// above 0.8 and not stick). A positive Vertical value means down and a
					// negative one means up, with 0.8 as the threshold on either side; the same
					// reading holds for every vertical test in this method.
					if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
						// A focus move hides this item's Selected sprite and shows its plain one,
						// then shows the target's Selected sprite and hides its plain one. Here
						// down from Campaign moves to Multiplayer.
						CampaignBtnSelected.hidden = true;
						CampaignBtn.hidden = false;
						MultiplayerBtnSelected.hidden = false;
						MultiplayerBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
						CampaignBtnSelected.hidden = true;
						CampaignBtn.hidden = false;
						ControlsSelected.hidden = false;
						Controls.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
						// Campaign starts a single-player run with PracticeMode 0 and MultiMode 0,
						// clears the main menu and opens customization. SkipRight in customization
						// later reads NumberOfPlayers and PracticeMode to decide whether another
						// player follows and whether river select is shown.
						startingLocation = false;
						customizeLocation = true;
						riverLocation = false;
						multiPlayerSelect = false;
						PlayerPrefs.SetInt("NumberOfPlayers", 1);
						PlayerPrefs.SetInt("PracticeMode", 0);
						PlayerPrefs.SetInt("MultiMode", 0);
						StartCoroutine(stickInTheWay());
						StartCoroutine(ClearMainMenu());
						StartCoroutine(ShowCustomizationMenu());
					}
				} else if(!MultiplayerBtnSelected.hidden && CampaignBtnSelected.hidden && !stick) {
					// With Multiplayer focused, down moves to Practice and up returns to Campaign.
					if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
						MultiplayerBtnSelected.hidden = true;
						MultiplayerBtn.hidden = false;
						PracticeBtnSelected.hidden = false;
						PracticeBtn.hidden = true;
						StartCoroutine(stickInTheWay());	
					} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
						CampaignBtnSelected.hidden = false;
						CampaignBtn.hidden = true;
						MultiplayerBtnSelected.hidden = true;
						MultiplayerBtn.hidden = false;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
						// On mobile, confirming calls onTouchAcheivementsBtn instead. Elsewhere
						// both mode prefs are reset to 0 before MultiPlayerDetection starts.
						// NumberOfPlayers is not written here; the player-count screen stores 2, 3
						// or 4 later.
						if(loader.isMobile) onTouchAcheivementsBtn();
						else {
							PlayerPrefs.SetInt("PracticeMode", 0);
							PlayerPrefs.SetInt("MultiMode", 0);
							StartCoroutine(stickInTheWay());
							StartCoroutine(MultiPlayerDetection());
						}
					}
				} else if(!PracticeBtnSelected.hidden && MultiplayerBtnSelected.hidden && ControlsSelected.hidden && !stick) {
					// With Practice focused, down moves to Controls and up returns to Multiplayer.
					if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
						PracticeBtnSelected.hidden = true;
						PracticeBtn.hidden = false;
						ControlsSelected.hidden = false;
						Controls.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
						MultiplayerBtnSelected.hidden = false;
						MultiplayerBtn.hidden = true;
						PracticeBtnSelected.hidden = true;
						PracticeBtn.hidden = false;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
						// On mobile, confirming calls onTouchSettingsBtn. Elsewhere it stores one
						// player and PracticeMode 2; that value makes customization's SkipRight
						// call LoadRiverRandom instead of showing river select.
						if(loader.isMobile) onTouchSettingsBtn();
						else {
							startingLocation = false;
							customizeLocation = true;
							riverLocation = false;
							multiPlayerSelect = false;
							PlayerPrefs.SetInt("NumberOfPlayers", 1);
							PlayerPrefs.SetInt("PracticeMode", 2);
							StartCoroutine(stickInTheWay());
							StartCoroutine(ClearMainMenu());
							StartCoroutine(ShowCustomizationMenu());
						}
					}
				} else if(!ControlsSelected.hidden && PracticeBtnSelected.hidden && !stick) {
					// With Controls focused, down wraps to Campaign and up moves to Practice.
					if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
						ControlsSelected.hidden = true;
						CampaignBtnSelected.hidden = false;
						Controls.hidden = false;
						CampaignBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
						ControlsSelected.hidden = true;
						Controls.hidden = false;
						PracticeBtnSelected.hidden = false;
						PracticeBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("Acceleration", playerName) && !stick) { // for the control scheme.
						ControlsScheme.hidden = false;
						StartCoroutine(stickInTheWay());
						// Hiding all eight menu sprites leaves no focus branch able to match. The
						// only way back is the Exit branch below, which needs ControlsScheme shown
						// and both Controls sprites hidden.
						CampaignBtnSelected.hidden = true;
						CampaignBtn.hidden = true;
						MultiplayerBtnSelected.hidden = true;
						MultiplayerBtn.hidden = true;
						PracticeBtnSelected.hidden = true;
						PracticeBtn.hidden = true;
						ControlsSelected.hidden = true;
						Controls.hidden = true;
						StartCoroutine(stickInTheWay());
					}
				} else if(!ControlsScheme.hidden && InputManager.GetButton("Exit", playerName) && ControlsSelected.hidden && Controls.hidden && !stick) {
					// Leaving the scheme restores the list with Controls focused. The Multiplayer
					// and Practice Selected sprites were hidden on entry and stay hidden, so
					// Controls is the only highlighted item.
					ControlsScheme.hidden = true;
					CampaignBtnSelected.hidden = true;
					CampaignBtn.hidden = false;
					MultiplayerBtn.hidden = false;
					PracticeBtn.hidden = false;
					ControlsSelected.hidden = false;
					Controls.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(!stick && Controller1Btn.hidden && Controller2Btn.hidden && Controller3Btn.hidden && 
					Controller4Btn.hidden && !customizeLocation && ControlsScheme.hidden && SoundBtn.hidden) {
					// MAIN_MENU: if none of the controller choosers are up... start the game normal
					Controller1BtnSelected.hidden = true;
					Controller2BtnSelected.hidden = true;
					Controller3BtnSelected.hidden = true;
					Controller4BtnSelected.hidden = true;
					startingLocation = false;
					StartCoroutine(ShowCustomizationMenu());
					customizeLocation = true;
					multiPlayerSelect = false;
				}
				if(!Controller1Btn.hidden && !stick) { // supports choosing any users OUYA controller to start the game
					// While the first chooser is shown, any attached pad can claim slot 0 by
					// pressing Acceleration. The chooser's marker then switches to its selected
					// sprite and pressOBtn is hidden.
					for(int i = 0; i < joystickNames.Length; i++) {
						OuyaPlayer p = (OuyaPlayer)(i + 1);
						if(InputManager.GetButton("Acceleration", p) && !stick) {
							// this turns off the controller select and just assigns one (for single player games) (found in MAIN_MENU)
							Controller1Btn.hidden = true;
							Controller1BtnSelected.hidden = false;
							pressOBtn.hidden = true;
							Debug.Log(""+p);
							loader.Players[0] = p;
							StartCoroutine(stickInTheWay());
						}
					}
				}
				// SkipLeft leaves the settings area only while settingsArea is set. It is tested
				// after the focus chain on every main-menu frame that has the unlock flag set.
				if(InputManager.GetButton("SkipLeft", playerName) && settingsArea && !stick) {
					StartCoroutine(stickInTheWay());
					StartCoroutine(HideSettings());
					ShowMainMenu();
					startingLocation = true;
					customizeLocation = false;
					riverLocation = false;
					settingsArea = false;
				}
				
			} else if(!WW3DUnlockedSelected.hidden && ControlsSelected.hidden && !stick) {
				// Locked layout. Moving down goes from the offer to Practice, then Controls, then
				// back to the offer; moving up runs the same ring in reverse.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					WW3DUnlockedSelected.hidden = true;
					WW3DUnlocked.hidden = false;
					PracticeBtnSelected.hidden = false;
					PracticeBtn.hidden = true;
					StartCoroutine(stickInTheWay());
					Debug.Log("pressed btn");
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					WW3DUnlockedSelected.hidden = true;
					WW3DUnlocked.hidden = false;
					ControlsSelected.hidden = false;
					Controls.hidden = true;
					StartCoroutine(stickInTheWay());
					Debug.Log("pressed btn");
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					// Confirming the offer calls GetProducts. The unlocked layout's Orbit button
					// calls GetDProducts instead.
					loader.jCommander.GetProducts();
					Debug.Log("pressed btn");
					StartCoroutine(stickInTheWay());
				}
			} else if(!PracticeBtnSelected.hidden && ControlsSelected.hidden && !stick) {
				// With Practice focused, down moves to Controls and up moves to the offer.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					PracticeBtnSelected.hidden = true;
					PracticeBtn.hidden = false;
					ControlsSelected.hidden = false;
					Controls.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					WW3DUnlockedSelected.hidden = false;
					WW3DUnlocked.hidden = true;
					PracticeBtnSelected.hidden = true;
					PracticeBtn.hidden = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					// This starts the same practice run as the unlocked layout, but it also writes
					// MultiMode as 0.
					startingLocation = false;
					customizeLocation = true;
					riverLocation = false;
					multiPlayerSelect = false;
					PlayerPrefs.SetInt("NumberOfPlayers", 1);
					PlayerPrefs.SetInt("PracticeMode", 2);
					PlayerPrefs.SetInt("MultiMode", 0);
					StartCoroutine(stickInTheWay());
					StartCoroutine(ClearMainMenu());
					StartCoroutine(ShowCustomizationMenu());
				}
			} else if(!ControlsSelected.hidden && PracticeBtnSelected.hidden && !stick) {
				// With Controls focused, down wraps to the offer and up moves to Practice.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					WW3DUnlockedSelected.hidden = false;
					WW3DUnlocked.hidden = true;
					ControlsSelected.hidden = true;
					Controls.hidden = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					PracticeBtnSelected.hidden = false;
					PracticeBtn.hidden = true;
					ControlsSelected.hidden = true;
					Controls.hidden = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					// Showing the scheme hides all six sprites of this layout, so only the Exit
					// branch below can match until the player leaves.
					ControlsScheme.hidden = false;
					StartCoroutine(stickInTheWay());
					WW3DUnlocked.hidden = true;
					WW3DUnlockedSelected.hidden = true;
					PracticeBtnSelected.hidden = true;
					PracticeBtn.hidden = true;
					ControlsSelected.hidden = true;
					Controls.hidden = true;
					StartCoroutine(stickInTheWay());
				}
			} else if(!ControlsScheme.hidden && InputManager.GetButton("Exit", playerName) && ControlsSelected.hidden && Controls.hidden && !stick) {
				// Leaving the scheme shows the offer and Practice as plain items, with Controls
				// focused.
				ControlsScheme.hidden = true;
				WW3DUnlockedSelected.hidden = true;
				WW3DUnlocked.hidden = false;
				PracticeBtn.hidden = false;
				ControlsSelected.hidden = false;
				Controls.hidden = true;
				StartCoroutine(stickInTheWay());
			}
		
		//////////////////////////// CHARACTER CUSTOMIZATION ////////////////////////////////////////////
		} else if(customizeLocation && creditsText.hidden) {
			//are they pressing DPAD up/ CHARACTER SCREEN
			if(!CharacterBtnSelected.hidden && HelmetBtnSelected.hidden && DecalBtnSelected.hidden && !stick) {
				// Customization is a ring of fifteen rows. Moving down goes Character, Helmet,
				// SkinTone, Hair, Face, Glasses, Features, LifeJacket, Shirt, Shorts, Kayak,
				// Color, Design, Decal, NameBox and back to Character. Moving up retraces this,
				// except that up from Character goes to Decal, so NameBox is reached only by
				// moving down from Decal.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					CharacterBtn.hidden = false;
					CharacterBtnSelected.hidden = true;
					HelmetBtnSelected.hidden = false;
					HelmetBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					CharacterBtn.hidden = false;
					CharacterBtnSelected.hidden = true;
					DecalBtnSelected.hidden = false;
					DecalBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					// Each row's left and right calls pass false for DLeft or Roll above 0.8, and
					// true for DRight or Roll below -0.8, together with isPlayer. The Character
					// row calls LoadCharacter, while every other row calls its own Swap method.
					characterBuilder.LoadCharacter(false, isPlayer);
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.LoadCharacter(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD down/ HELMET SCREEN
			} else if(!HelmetBtnSelected.hidden && SkinToneBtnSelected.hidden && CharacterBtnSelected.hidden && !stick) {
					// Every row branch has the same shape: down, up, left, right and an
					// Acceleration case. Only the target rows and the builder call differ, so a
					// new row needs its neighbours' up and down targets changed as well.
					if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
						HelmetBtn.hidden = false;
						HelmetBtnSelected.hidden = true;
						SkinToneBtnSelected.hidden = false;
						SkinToneBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
						HelmetBtn.hidden = false;
						HelmetBtnSelected.hidden = true;
						CharacterBtnSelected.hidden = false;
						CharacterBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
						StartCoroutine(stickInTheWay());
						characterBuilder.SwapHelmet(false, isPlayer);
					} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
						StartCoroutine(stickInTheWay());
						characterBuilder.SwapHelmet(true, isPlayer);
					} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					}
			//are they pressing DPAD up/ SKIN SCREEN
			} else if(!SkinToneBtnSelected.hidden && HairBtnSelected.hidden && HelmetBtnSelected.hidden && !stick) {
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					SkinToneBtn.hidden = false;
					SkinToneBtnSelected.hidden = true;
					HairBtnSelected.hidden = false;
					HairBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					SkinToneBtn.hidden = false;
					SkinToneBtnSelected.hidden = true;
					HelmetBtnSelected.hidden = false;
					HelmetBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapSkin(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapSkin(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD up/ HAIR SCREEN
			} else if(!HairBtnSelected.hidden && FaceBtnSelected.hidden && SkinToneBtnSelected.hidden && !stick) {
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					HairBtn.hidden = false;
					HairBtnSelected.hidden = true;
					FaceBtnSelected.hidden = false;
					FaceBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					HairBtn.hidden = false;
					HairBtnSelected.hidden = true;
					SkinToneBtnSelected.hidden = false;
					SkinToneBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapHair(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapHair(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			} else if(!FaceBtnSelected.hidden && LifeJacketBtnSelected.hidden && HairBtnSelected.hidden && !stick) {
					// are they pressing DPAD up/ next button / FACE SCREEN
					if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
						FaceBtn.hidden = false;
						FaceBtnSelected.hidden = true;
						GlassesBtnSelected.hidden = false;
						GlassesBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
						FaceBtn.hidden = false;
						FaceBtnSelected.hidden = true;
						HairBtnSelected.hidden = false;
						HairBtn.hidden = true;
						StartCoroutine(stickInTheWay());
					} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
						StartCoroutine(stickInTheWay());
						characterBuilder.SwapEyes(false, isPlayer);
					} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
						StartCoroutine(stickInTheWay());
						characterBuilder.SwapEyes(true, isPlayer);
					} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					}
			//are they pressing DPAD up/ next button / GLASSES SCREEN
			} else if(!GlassesBtnSelected.hidden && FaceBtnSelected.hidden && HairBtnSelected.hidden && !stick) {
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					GlassesBtn.hidden = false;
					GlassesBtnSelected.hidden = true;
					FeaturesBtnSelected.hidden = false; 
					FeaturesBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					GlassesBtn.hidden = false;
					GlassesBtnSelected.hidden = true;
					FaceBtnSelected.hidden = false;
					FaceBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapGlasses(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapGlasses(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD up/ next button / FEATURE BANNER SCREEN
			} else if(!FeaturesBtnSelected.hidden && GlassesBtnSelected.hidden && HairBtnSelected.hidden && !stick) {
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					FeaturesBtn.hidden = false;
					FeaturesBtnSelected.hidden = true;
					LifeJacketBtnSelected.hidden = false; 
					LifeJacketBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					FeaturesBtn.hidden = false;
					FeaturesBtnSelected.hidden = true;
					GlassesBtnSelected.hidden = false;
					GlassesBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapFeatures(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapFeatures(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD UP / going DOWN to the top life jacket screen with other screens up
			} else if(!LifeJacketBtnSelected.hidden && ShirtBtnSelected.hidden && FeaturesBtnSelected.hidden && !stick) {
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					LifeJacketBtn.hidden = false;
					LifeJacketBtnSelected.hidden = true;
					ShirtBtnSelected.hidden = false;
					ShirtBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					LifeJacketBtn.hidden = false;
					LifeJacketBtnSelected.hidden = true;
					FeaturesBtnSelected.hidden = false;
					FeaturesBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapLifeJacket(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapLifeJacket(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD UP
			} else if(!ShirtBtnSelected.hidden && GlassesBtnSelected.hidden && HairBtnSelected.hidden && !stick) {
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {// shorts chooser
					ShirtBtn.hidden = false;
					ShirtBtnSelected.hidden = true;
					ShortsBtnSelected.hidden = false;
					ShortsBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					ShirtBtn.hidden = false;
					ShirtBtnSelected.hidden = true;
					LifeJacketBtnSelected.hidden = false;
					LifeJacketBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapShirt(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapShirt(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			} else if(!ShortsBtnSelected.hidden && KayakBtnSelected.hidden && ShirtBtnSelected.hidden && !stick) {
				// are they pressing DPAD up/ shorts BUTTON SCREEN
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {// kayak down, kayak bit.
					ShortsBtn.hidden = false;
					ShortsBtnSelected.hidden = true;
					KayakBtnSelected.hidden = false;
					KayakBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {// shirts up, all shirt buttons
					ShortsBtn.hidden = false;
					ShortsBtnSelected.hidden = true;
					ShirtBtnSelected.hidden = false;
					ShirtBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapShorts(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					characterBuilder.SwapShorts(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD up/ KAYAK COLOR TEXTURE SCREEN
			} else if(!ColorBtnSelected.hidden && DesignBtnSelected.hidden && KayakBtnSelected.hidden && !stick) { // swapping kayak colors
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					ColorBtn.hidden = false;
					ColorBtnSelected.hidden = true;
					DesignBtnSelected.hidden = false;
					DesignBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					ColorBtn.hidden = false;
					ColorBtnSelected.hidden = true;
					KayakBtnSelected.hidden = false;
					KayakBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					// The Kayak, Color, Design and Decal rows call kayakBuilder; the other swap
					// rows call characterBuilder.
					kayakBuilder.SwapColor(false, isPlayer);
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					kayakBuilder.SwapColor(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD UP / KAYAK SKIN STYLE SCREEN
			} else if(!DesignBtnSelected.hidden && DecalBtnSelected.hidden && ColorBtnSelected.hidden && !stick) { // swapping kayak textures
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					DesignBtn.hidden = false;
					DesignBtnSelected.hidden = true;
					DecalBtnSelected.hidden = false;
					DecalBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					DesignBtn.hidden = false;
					DesignBtnSelected.hidden = true;
					ColorBtnSelected.hidden = false;
					ColorBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					kayakBuilder.SwapDesign(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					kayakBuilder.SwapDesign(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD UP/ SKIN DECAL SCREEN
			} else if(!DecalBtnSelected.hidden && ReturnBtnSelected.hidden && DesignBtnSelected.hidden && !stick) { // swapping kayak textured decal
				// Down from Decal goes to the name box and up returns to Design.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					DecalBtn.hidden = false;
					DecalBtnSelected.hidden = true;
					NameBoxSelected.hidden = false;
					NameBox.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					DecalBtn.hidden = false;
					DecalBtnSelected.hidden = true;
					DesignBtnSelected.hidden = false;
					DesignBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					kayakBuilder.SwapDecal(false, isPlayer);
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					kayakBuilder.SwapDecal(true, isPlayer);
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			//are they pressing DPAD up/ NAME INPUT SCREEN
			} else if(!NameBoxSelected.hidden && KayakBtnSelected.hidden && DecalBtnSelected.hidden && !stick) {
				// Every way out of the name box clears characterBuilder.typingName first. DLeft
				// behaves like down, moving to Character, and DRight behaves like up, moving to
				// Decal.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					NameBox.hidden = false;
					NameBoxSelected.hidden = true;
					CharacterBtnSelected.hidden = false;
					CharacterBtn.hidden = true;
					characterBuilder.typingName = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					NameBox.hidden = false;
					NameBoxSelected.hidden = true;
					DecalBtnSelected.hidden = false;
					DecalBtn.hidden = true;
					characterBuilder.typingName = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) { // extra button, left can try to close name editing
					NameBox.hidden = false;
					NameBoxSelected.hidden = true;
					CharacterBtnSelected.hidden = false;
					CharacterBtn.hidden = true;
					characterBuilder.typingName = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					NameBox.hidden = false;
					NameBoxSelected.hidden = true;
					DecalBtnSelected.hidden = false;
					DecalBtn.hidden = true;
					characterBuilder.typingName = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					StartCoroutine(stickInTheWay());
					// Acceleration on the name box calls InputName. typingName is the flag that
					// every exit from this row clears.
					characterBuilder.InputName();
				}
			//are they pressing DPAD up/ KAYAK CHOOSER SCREEN
			} else if(!KayakBtnSelected.hidden && ColorBtnSelected.hidden && ShortsBtnSelected.hidden && !stick) {
				// The Kayak row is tested last in the chain, although it sits between Shorts and
				// Color in the ring. Chain order only matters if two Selected sprites were shown
				// at once.
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {// skin chooser down
					KayakBtn.hidden = false;
					KayakBtnSelected.hidden = true;
					ColorBtnSelected.hidden = false;
					ColorBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {// shorts up all shorts buttons
					KayakBtn.hidden = false;
					KayakBtnSelected.hidden = true;
					ShortsBtnSelected.hidden = false;
					ShortsBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					kayakBuilder.SwapKayak(false, isPlayer);
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					kayakBuilder.SwapKayak(true, isPlayer);
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
				}
			}
			 //if they press Y / Option we'll delete the character on the screen
			if(InputManager.GetButton("Option", playerName) && !stick) {
				// These buttons are checked on every customization frame, whichever row is
				// focused. Option, Orbit, SkipLeft and SkipRight form one else-if chain, so only
				// the first one pressed acts.
				StartCoroutine(stickInTheWay());
				// (int)playerName passes the controller's OuyaPlayer value, not isPlayer. For the
				// second player it is whatever loader.Players[1] holds.
				characterBuilder.DeleteCharacter(charName.text, (int)playerName);
			} else if(InputManager.GetButton("Orbit", playerName) && !stick) {//if they press X we'll save the character on the screen
				StartCoroutine(stickInTheWay());
				// The save is keyed by the text currently in charName, so typing a new name saves
				// under that name.
				characterBuilder.SaveCharacter(charName.text);
			} else if(InputManager.GetButton("SkipLeft", playerName) && !stick) { // goes BACK / LEFT BUMPER
				StartCoroutine(stickInTheWay());
				// Going back hides customization, shows the main menu and writes the screen flags
				// directly, so the next frame dispatches to the main menu.
				StartCoroutine(HideCustomizationMenu());
				ShowMainMenu();
				startingLocation = true;
				customizeLocation = false;
				riverLocation = false;
				// back from a later player's turn: the first player leads the menu again
				if(isPlayer > 1) {
					// Resetting isPlayer makes the next frame read slot 0 again. ChangePlayer(1)
					// and ShowKayak(1) switch both builders back to player 1, and the label is
					// cleared before its new text is set.
					isPlayer = 1;
					playerNumberTxt.clear();
					playerNumberTxt.text = "Player 1";
					StartCoroutine(characterBuilder.ChangePlayer(1));
					kayakBuilder.ShowKayak(1);
				}
			} else if(InputManager.GetButton("SkipRight", playerName) && !stick) {// goes NEXT / RIGHT BUMPER
				// The character map is saved before the branch below, so every SkipRight press
				// saves the current player's map, whether or not another player follows.
				characterBuilder.SaveCharMap(isPlayer);
				Debug.Log("double hit?");
				StartCoroutine(stickInTheWay());
				
				// Worked case with NumberOfPlayers 3. On player 1 this test holds and isPlayer
				// becomes 2. On player 2 the next test holds and isPlayer becomes 3. On player 3,
				// 3 > 3 fails, so the else branch saves with false and leaves the screen. With one
				// player this first test already fails.
				if(isPlayer == 1 && PlayerPrefs.GetInt("NumberOfPlayers") > 1) {
					// The true argument marks that more players follow. After the last player,
					// SaveKayak is called with false.
					kayakBuilder.SaveKayak(isPlayer, true);
					characterBuilder.SaveCharSelection(1);
					isPlayer = 2; // towards Player2
					// From the next frame, playerName comes from loader.Players[1], so the second
					// player's pad drives the rebuilt customization screen.
					StartCoroutine(characterBuilder.ChangePlayer(2));
					StartCoroutine(HideCustomizationMenu());
					playerNumberTxt.clear();
					playerNumberTxt.text = "Player 2";
					StartCoroutine(ShowCustomizationMenu());
					
				} else if(isPlayer == 2 && PlayerPrefs.GetInt("NumberOfPlayers") > 2) {
					kayakBuilder.SaveKayak(isPlayer, true);
					characterBuilder.SaveCharSelection(2);
					isPlayer = 3; // towards Player3
					StartCoroutine(characterBuilder.ChangePlayer(3));
					StartCoroutine(HideCustomizationMenu());
					playerNumberTxt.clear();
					playerNumberTxt.text = "Player 3";
					StartCoroutine(ShowCustomizationMenu());
					
				} else if(isPlayer == 3 && PlayerPrefs.GetInt("NumberOfPlayers") > 3) {
					kayakBuilder.SaveKayak(isPlayer, true);
					characterBuilder.SaveCharSelection(3);
					isPlayer = 4; // towards Player4
					StartCoroutine(characterBuilder.ChangePlayer(4));
					StartCoroutine(HideCustomizationMenu());
					playerNumberTxt.clear();
					playerNumberTxt.text = "Player 4";
					StartCoroutine(ShowCustomizationMenu());
				} else {
					// For the last player, SaveKayak receives false. All three screen flags are
					// cleared, so with PracticeMode 2 no screen branch runs after LoadRiverRandom
					// starts. Otherwise riverLocation is set and river select is shown.
					kayakBuilder.SaveKayak(isPlayer, false);
					characterBuilder.SaveCharSelection(isPlayer);
					startingLocation = false;
					customizeLocation = false;
					multiPlayerSelect = false;
					StartCoroutine(HideCustomizationMenu());
					//choose the river location
					if(PlayerPrefs.GetInt("PracticeMode") == 2) {
						// PracticeMode 2 is written only by the Practice confirms on the main
						// menu.
						StartCoroutine(stickInTheWay());
						StartCoroutine(LoadRiverRandom());
					} else {
						StartCoroutine(stickInTheWay());
						riverLocation = true;
						StartCoroutine(ShowRiverSelectMenu());
					}
				}
			}
		////////////////////////////////////////////////////	RIVER SELECT SCREEN /////////////////////////////////////////////////////////
		} else if(riverLocation && creditsText.hidden) {
			// River select takes input only while RiverSwapVertical is shown and
			// ContinueBtnSelected is hidden. The Roll sign here is the reverse of customization:
			// Roll below -0.8 means left and above 0.8 means right.
			if(!RiverSwapVertical.hidden && ContinueBtnSelected.hidden && !stick) {
				//are they pressing DPAD up / RIVER SELECT SCREEN
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					Debug.Log("swap down river");
					// Down passes "Down" and up passes "Up" to SwapRiver; left and right pass
					// "Left" and "Right" to SkipAcheivement below. These strings are the only
					// values sent.
					StartCoroutine(SwapRiver("Down"));
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					Debug.Log("swap up river");
					StartCoroutine(SwapRiver("Up"));
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DLeft", playerName) && !stick || InputManager.GetAxis("Roll", playerName) < -0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					// currentRiver must be a valid index into riverSetups, and that entry must
					// carry a RiverSetupItem, whenever this screen takes left or right input.
					riverSetups[currentRiver].GetComponent<RiverSetupItem>().SkipAcheivement("Left");
				} else if(InputManager.GetButton("DRight", playerName) && !stick || InputManager.GetAxis("Roll", playerName) > 0.8f && !stick) {
					StartCoroutine(stickInTheWay());
					riverSetups[currentRiver].GetComponent<RiverSetupItem>().SkipAcheivement("Right");
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) { // CHOOSE THE RIVER / ANY BUTTON THEY SELECT!
					StartCoroutine(stickInTheWay());
					StartCoroutine(LoadRiver());
				 } else if(InputManager.GetButton("SkipLeft", playerName) && !stick) { // GO BACK TO CUSTOMIZE / LEFT BUMPER
					StartCoroutine(stickInTheWay());
					// Going back resumes customization for the current isPlayer, which after a
					// multi-player run is still the last player.
					startingLocation = false;
					customizeLocation = true;
					riverLocation = false;
					multiPlayerSelect = false;
					StartCoroutine(ShowCustomizationMenu());
					StartCoroutine(HideRiverSelectMenu());
				} else if(InputManager.GetButton("Orbit", playerName) && !stick && !NightModeBtn.hidden) { // NIGHTMODE / X
					StartCoroutine(stickInTheWay());
					// The night-mode toggle is offered only while NightModeBtn is visible.
					onTouchNightModeBtn();
				}
			}
			// The stat bars are hidden again here, keyed on SpeedBar as on the main menu.
			if(!SpeedBar.hidden) {
				SpeedBar.hidden = true;
				AccelerationBar.hidden = true;
				TrackingBar.hidden = true;
				ManeuverBar.hidden = true;
				DragBar.hidden = true;
			}
		///////////////////////// MULTIPLAYER SCREEN ////////////////////////////////////////////////////////
		} else if(multiPlayerSelect && creditsText.hidden) {
			// Player-count choice. It runs only while Controller1Btn is hidden, so these branches
			// stop once controller claiming begins. playerNum limits movement: with 2, focus stays
			// on Player 2; with 3, focus toggles between 2 and 3; with 4, down runs 2, 3, 4, 2 and
			// up runs the reverse.
			if(!Player2BtnSelected.hidden && !stick && Controller1Btn.hidden) {
				// are they pressing DPAD up / Player2 button is up screen
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					// With playerNum 2 or less nothing moves, but stickInTheWay still starts.
					if(playerNum > 2) {
						Player2Btn.hidden = false;
						Player2BtnSelected.hidden = true;
						Player3BtnSelected.hidden = false;
						Player3Btn.hidden = true;
					}
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					if(playerNum > 3) {
						Player2Btn.hidden = false;
						Player2BtnSelected.hidden = true;
						Player4BtnSelected.hidden = false;
						Player4Btn.hidden = true;
					} else if(playerNum > 2){
						Player2Btn.hidden = false;
						Player2BtnSelected.hidden = true;
						Player3BtnSelected.hidden = false;
						Player3Btn.hidden = true;
					}
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					// Confirming stores the count (2 here, 3 and 4 below) that customization's
					// SkipRight reads, hides this list and passes the same count to
					// ShowControllerSelect.
					StartCoroutine(stickInTheWay());
					startingLocation = false;
					riverLocation = false;
					PlayerPrefs.SetInt("NumberOfPlayers", 2);
					StartCoroutine(HideMultiSelect());
					ShowControllerSelect(2);
				}
			} else if(!Player3BtnSelected.hidden && !stick && Controller1Btn.hidden) {
				// are they pressing DPAD up / Player3 button is up screen
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					// From Player 3, down goes to Player 4 when playerNum is above 3 and otherwise
					// wraps to Player 2.
					Player3Btn.hidden = false;
					Player3BtnSelected.hidden = true;
					if(playerNum > 3) {
						Player4BtnSelected.hidden = false;
						Player4Btn.hidden = true;
					}
					else {
						Player2BtnSelected.hidden = false;
						Player2Btn.hidden = true;
					}
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					Player3Btn.hidden = false;
					Player3BtnSelected.hidden = true;
					Player2BtnSelected.hidden = false;
					Player2Btn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					StartCoroutine(stickInTheWay());
					startingLocation = false;
					riverLocation = false;
					PlayerPrefs.SetInt("NumberOfPlayers", 3);
					StartCoroutine(HideMultiSelect());
					ShowControllerSelect(3);
				}
			} else if(!Player4BtnSelected.hidden && !stick && Controller1Btn.hidden) {
				// are they pressing DPAD up / Player4 button is up screen
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					Player4Btn.hidden = false;
					Player4BtnSelected.hidden = true;
					Player2BtnSelected.hidden = false;
					Player2Btn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					Player4Btn.hidden = false;
					Player4BtnSelected.hidden = true;
					Player3BtnSelected.hidden = false;
					Player3Btn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					StartCoroutine(stickInTheWay());
					startingLocation = false;
					riverLocation = false;
					PlayerPrefs.SetInt("NumberOfPlayers", 4);
					StartCoroutine(HideMultiSelect());
					ShowControllerSelect(4);
				}
			} else if(CoOpBtn.hidden && !PvpBtn.hidden && !stick) {
				// co-op is highlighted: DPAD up or down moves to PvP
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					// Co-op focus is marked by CoOpBtn hidden and PvpBtn shown. With only two
					// items, both up and down move focus to the other one.
					CoOpBtn.hidden = false;
					CoOpBtnSelected.hidden = true;
					PvpBtnSelected.hidden = false;
					PvpBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					CoOpBtn.hidden = false;
					CoOpBtnSelected.hidden = true;
					PvpBtnSelected.hidden = false;
					PvpBtn.hidden = true;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					// Confirming co-op stores MultiMode 1 and opens customization; PvP below
					// stores 2. NumberOfPlayers is not written here and keeps the value stored by
					// the count choice.
					StartCoroutine(HideMultiChoice());
					StartCoroutine(ShowCustomizationMenu());
					customizeLocation = true;
					multiPlayerSelect = false;
					PlayerPrefs.SetInt("MultiMode", 1);
					StartCoroutine(stickInTheWay());
				}
			} else if(CoOpBtnSelected.hidden && !PvpBtnSelected.hidden && !stick) {
				// PvP is highlighted: DPAD up or down moves to co-op
				if(InputManager.GetButton("DDown", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) > 0.8f && !stick) {
					// PvP focus is marked by CoOpBtnSelected hidden and PvpBtnSelected shown;
					// either direction returns focus to co-op.
					CoOpBtn.hidden = true;
					CoOpBtnSelected.hidden = false;
					PvpBtnSelected.hidden = true;
					PvpBtn.hidden = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("DUp", playerName) && !stick || InputManager.GetAxis("Vertical", playerName) < -0.8f && !stick) {
					CoOpBtn.hidden = true;
					CoOpBtnSelected.hidden = false;
					PvpBtnSelected.hidden = true;
					PvpBtn.hidden = false;
					StartCoroutine(stickInTheWay());
				} else if(InputManager.GetButton("Acceleration", playerName) && !stick) {
					StartCoroutine(HideMultiChoice());
					StartCoroutine(ShowCustomizationMenu());
					customizeLocation = true;
					multiPlayerSelect = false;
					PlayerPrefs.SetInt("MultiMode", 2);
					StartCoroutine(stickInTheWay());
				}
			} else if(Player2BtnSelected.hidden && !stick && Controller1Btn.hidden && Controller2Btn.hidden && 
				Controller3Btn.hidden && Controller4Btn.hidden && ControlsScheme.hidden) {
				//if none of the controller choosers are up go back
				StartCoroutine(stickInTheWay());
				// This fires without a button press once Player 2 is not focused and every chooser
				// and the scheme are hidden, for example after each shown chooser has been
				// claimed, since claiming hides it. It clears the four claimed markers and shows
				// the co-op and PvP choice.
				Controller1BtnSelected.hidden = true;
				Controller2BtnSelected.hidden = true;
				Controller3BtnSelected.hidden = true;
				Controller4BtnSelected.hidden = true;
				Debug.Log("heya");
				ShowMultiChoice();
			}
			if(!Controller1Btn.hidden && !stick) { // supports choosing any users OUYA controller to start the game (found in MULTIPLAYER-PLAY SELECT)
				// Each slot has its own claim button so that pads can be told apart: Acceleration
				// claims slot 0, Orbit slot 1, Option slot 2 and Exit slot 3 of loader.Players.
				// Any attached pad may press the button, and each chooser hides once claimed.
				for(int i = 0; i < joystickNames.Length; i++) {
					OuyaPlayer p = (OuyaPlayer)(i + 1);
					if(InputManager.GetButton("Acceleration", p) && !stick) {
						Controller1Btn.hidden = true;
						Controller1BtnSelected.hidden = false;
						pressOBtn.hidden = true;
						Debug.Log(""+p);
						loader.Players[0] = p;
						StartCoroutine(stickInTheWay());
					}
				}
			}
			if(!Controller2Btn.hidden && !stick) {
				for(int i = 0; i < joystickNames.Length; i++) {
					OuyaPlayer p = (OuyaPlayer)(i + 1);
					if(InputManager.GetButton("Orbit", p) && !stick) {
						Controller2Btn.hidden = true;
						Controller2BtnSelected.hidden = false;
						pressUBtn.hidden = true;
						Debug.Log(""+p);
						// Slot 1 is what isPlayer 2 reads at the top of each frame, so this pad
						// drives customization for the second player.
						loader.Players[1] = p;
						StartCoroutine(stickInTheWay());
					}
				}
			}
			if(!Controller3Btn.hidden && !stick) {
				for(int i = 0; i < joystickNames.Length; i++) {
					OuyaPlayer p = (OuyaPlayer)(i + 1);
					if(InputManager.GetButton("Option", p) && !stick) {
						Controller3Btn.hidden = true;
						Controller3BtnSelected.hidden = false;
						pressYBtn.hidden = true;
						Debug.Log(""+p);
						// Slot 2 feeds isPlayer 3 in the same way.
						loader.Players[2] = p;
						StartCoroutine(stickInTheWay());
					}
				}
			}
			if(!Controller4Btn.hidden && !stick) {
				for(int i = 0; i < joystickNames.Length; i++) {
					OuyaPlayer p = (OuyaPlayer)(i + 1);
					if(InputManager.GetButton("Exit", p) && !stick) {
						Controller4Btn.hidden = true;
						Controller4BtnSelected.hidden = false;
						pressABtn.hidden = true;
						Debug.Log(""+p);
						// Slot 3 feeds isPlayer 4.
						loader.Players[3] = p;
						StartCoroutine(stickInTheWay());
					}
				}
			}
		}
		if(InputManager.GetButton("StartBtn", playerName) && !stick) { // supports CREDITS
			// This runs after the screen dispatch on every frame, on any screen and even while
			// credits show. Only the early Android returns skip it.
			StartCoroutine(stickInTheWay());
			StartCoroutine(ShowCredits());
		}
		// The countdown text is left untouched for the first 2 seconds after the level loads.
		if(Time.timeSinceLevelLoad > 2) {
			// TimeRemaining is taken as seconds. For example, 125.7 gives minutes 2 and seconds
			// (int)5.7 = 5, each formatted with two digits as 02:05, so the label reads Trial
			// 02:05.
			minutes = (int)(loader.TimeRemaining / 60);
			seconds = (int)(loader.TimeRemaining % 60);
			countDownTimer = string.Format ("{0:00}:{1:00}",
				 minutes, seconds);
			CountDownTimer.text = "Trial "+countDownTimer;
			// Below half a second the label is hidden, and the visibility test keeps this from
			// repeating. Its text is still rewritten every frame afterwards.
			if(loader.TimeRemaining < 0.5f && ! CountDownTimer.hidden) {
				CountDownTimer.hidden = true;
			}
		}
	}
}
