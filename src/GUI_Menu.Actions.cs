/*
 * Drives the main menu's animated screens and the touch handlers that move between them: the title
 * screen, character customization, river select, settings, credits and the multiplayer picker.
 * Screens are shown by un-hiding sprites and sliding them in with one-second quartic tweens; hide
 * coroutines slide them back out, wait out the tween, then hide and re-anchor them so the next
 * show starts from the same place. Which screen is active is tracked by the shared flags
 * startingLocation, customizeLocation, riverLocation, multiPlayerSelect and settingsArea, which
 * the return handler reads to decide where to go back to. Choices for the river scene are handed
 * over through PlayerPrefs, and river loading is guarded by the loading flag. Main must run first,
 * because every handler uses the builder, hint, day-night and loader references it caches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using OuyaSDK;
using UIToolkitNameSpace;

public partial class GUI_Menu : MonoBehaviour
{
	/// <summary>
	/// Slides the co-op buttons left and the PvP buttons right by 0.65 of the screen width over one
	/// second; on a 1280-pixel screen that is 832 pixels. It waits for the tween, then hides all
	/// four and puts them back at their centred anchors.
	/// </summary>
	public virtual IEnumerator HideMultiChoice(){
		CoOpBtn.positionTo (1,
		                    CoOpBtn.localPosition + 
		                    new Vector3(Screen.width*-0.65f,0,0),
		                    Easing.Quartic.easeInOut
		                    );
		CoOpBtnSelected.positionTo (1,
		                            CoOpBtnSelected.localPosition + 
		                            new Vector3(Screen.width*-0.65f,0,0),
		                            Easing.Quartic.easeInOut
		                            );
		PvpBtn.positionTo (1,
		                   PvpBtn.localPosition + 
		                   new Vector3(Screen.width*0.65f,0,0),
		                   Easing.Quartic.easeInOut
		                   );
		PvpBtnSelected.positionTo (1,
		                           PvpBtnSelected.localPosition + 
		                           new Vector3(Screen.width*0.65f,0,0),
		                           Easing.Quartic.easeInOut
		                           );
		yield return new WaitForSeconds(1.0f);
		CoOpBtn.hidden = true;
		CoOpBtnSelected.hidden = true;
		PvpBtn.hidden = true;
		PvpBtnSelected.hidden = true;
		CoOpBtn.positionFromCenter (-.1f, -0.7f);
		PvpBtn.positionFromCenter (0, 0.7f);
		CoOpBtnSelected.positionFromCenter (-.1f, -0.7f);
		PvpBtnSelected.positionFromCenter (0, 0.7f);
	}
	/// <summary>
	/// Shows player 2's highlighted sprite and the plain sprites for players 3 and 4, depending on
	/// playerNum. All six buttons are re-anchored and slid in either way, so a hidden one still
	/// moves. Players 2 and 4 slide right and player 3 slides left.
	/// </summary>
	public virtual void ShowMultiSelect(){
		if (playerNum > 1){ //COOP
			Player2Btn.hidden = true;
			Player2BtnSelected.hidden = false;
		} 
		if (playerNum > 2){
			Player3Btn.hidden = false;
			Player3BtnSelected.hidden = true;
		} 
		if (playerNum > 3){
			Player4Btn.hidden = false;
			Player4BtnSelected.hidden = true;
		} 

		Player2Btn.positionFromCenter (-.1f, -0.7f);
		Player3Btn.positionFromCenter (-.1f, 0.7f);
		Player4Btn.positionFromCenter (-.1f, -0.7f);
		Player2BtnSelected.positionFromCenter (-.1f, -0.7f);
		Player3BtnSelected.positionFromCenter (-.1f, 0.7f);
		Player4BtnSelected.positionFromCenter (-.1f, -0.7f);


		Player2Btn.positionTo (1,
		                       Player2Btn.localPosition + 
		                       new Vector3(Screen.width*0.65f,0,0),
		                       Easing.Quartic.easeInOut
		                       );
		Player2BtnSelected.positionTo (1,
		                               Player2BtnSelected.localPosition + 
		                               new Vector3(Screen.width*0.65f,0,0),
		                               Easing.Quartic.easeInOut
		                               );
		Player3Btn.positionTo (1,
		                       Player3Btn.localPosition + 
		                       new Vector3(Screen.width*-0.65f,0,0),
		                       Easing.Quartic.easeInOut
		                       );
		
		Player3BtnSelected.positionTo (1,
		                               Player3BtnSelected.localPosition + 
		                               new Vector3(Screen.width*-0.65f,0,0),
		                               Easing.Quartic.easeInOut
		                               );
		Player4Btn.positionTo (1,
		                       Player4Btn.localPosition + 
		                       new Vector3(Screen.width*0.65f,0,0),
		                       Easing.Quartic.easeInOut
		                       );
		Player4BtnSelected.positionTo (1,
		                               Player4BtnSelected.localPosition + 
		                               new Vector3(Screen.width*0.65f,0,0),
		                               Easing.Quartic.easeInOut
		                               );
	}
	/// <summary>
	/// Each plain and highlighted pair slides in opposite directions. After the one-second wait
	/// only the highlighted sprites are re-anchored; ShowMultiSelect re-anchors all six before it
	/// slides, so this is enough.
	/// </summary>
	public virtual IEnumerator HideMultiSelect(){
		Player2Btn.positionTo (1,
		                       Player2Btn.localPosition + 
		                       new Vector3(Screen.width*0.65f,0,0),
		                       Easing.Quartic.easeInOut
		                       );
		Player2BtnSelected.positionTo (1,
		                               Player2BtnSelected.localPosition + 
		                               new Vector3(Screen.width*-0.65f,0,0),
		                               Easing.Quartic.easeInOut
		                               );
		Player3Btn.positionTo (1,
		                       Player3Btn.localPosition + 
		                       new Vector3(Screen.width*-0.65f,0,0),
		                       Easing.Quartic.easeInOut
		                       );
		Player3BtnSelected.positionTo (1,
		                               Player3BtnSelected.localPosition + 
		                               new Vector3(Screen.width*0.65f,0,0),
		                               Easing.Quartic.easeInOut
		                               );
		Player4Btn.positionTo (1,
		                       Player4Btn.localPosition + 
		                       new Vector3(Screen.width*0.65f,0,0),
		                       Easing.Quartic.easeInOut
		                       );
		Player4BtnSelected.positionTo (1,
		                               Player4BtnSelected.localPosition + 
		                               new Vector3(Screen.width*-0.65f,0,0),
		                               Easing.Quartic.easeInOut
		                               );
		yield return new WaitForSeconds(1.0f);
		Player2Btn.hidden = true;
		Player2BtnSelected.hidden = true;
		Player3Btn.hidden = true;
		Player3BtnSelected.hidden = true;
		Player4Btn.hidden = true;
		Player4BtnSelected.hidden = true;
		Player2BtnSelected.positionFromCenter (-.1f, -0.7f);
		Player3BtnSelected.positionFromCenter (-.1f, 0.7f);
		Player4BtnSelected.positionFromCenter (-.1f, -0.7f);
	}
	/// <summary>
	/// Counts controllers by their reported joystick names. The loop leaves playerNum equal to
	/// joysticks.Length, and the print shows each index that was counted.
	/// </summary>
	public virtual IEnumerator MultiPlayerDetection(){
		string[] joysticks = Input.GetJoystickNames();
		playerNum = 0;
		for (int i = 0; i < joysticks.Length || i < 4; i ++){
			if (i < joysticks.Length){
				playerNum++;
				print("player " + i);
			}
		}

		// With one controller or none the coroutine ends here, and the menu and its flags stay as
		// they were.
		if (playerNum < 2) yield break;

		// All location flags are cleared before the multiplayer picker shows, so the pad handlers
		// of those screens do not run while the picker is up.
		startingLocation = false;
		customizeLocation = false;
		riverLocation = false;
		// The main menu is cleared, and the picker slides in one second later. multiPlayerSelect
		// turns on halfway through the picker's one-second slide, so its input handling starts
		// only once the buttons are mostly in place.
		StartCoroutine(ClearMainMenu());
		yield return new WaitForSeconds(1.0f);
		ShowMultiSelect();
		yield return new WaitForSeconds(0.5f);
		multiPlayerSelect = true;
	}
	/// <summary>
	/// Moves currentRiver one step with wrap-around. With five rivers, "Down" from index 4 goes to
	/// 0 and "Up" from 0 goes to 4. lastRiver is recorded first, so the old river's menu can still
	/// be hidden.
	/// </summary>
	public virtual IEnumerator SwapRiver(string direction){
		lastRiver = currentRiver;
		if (direction.Equals("Down")){
			currentRiver++;
			if (currentRiver > riverSetups.Length - 1){
				currentRiver = 0;
			}
		} else if (direction.Equals("Up")){
			currentRiver--;
			if (currentRiver < 0){
				currentRiver = riverSetups.Length - 1;
			}
		} else {
			Debug.Log("ERROR Morgan");
			yield break;
		}
		// Snaps the swap button to its anchor and scales it from 0.2 to full size over 0.3 seconds
		// as a bounce.
		RiverSwapVertical.positionFromCenter (0, -0.35f);
		RiverSwapVertical.scaleFromTo (0.3f,
		                               new Vector3(0.2f,0.2f,1),
		                               new Vector3(1,1,1),
		                               Easing.Bounce.easeOut
		                               );
		// The old river's menu is hidden first. The new one is shown one second later so the two
		// menus do not overlap.
		StartCoroutine (((RiverSetupItem) riverSetups[lastRiver].GetComponent (typeof(RiverSetupItem))).HideRiverMenu ());
		yield return new WaitForSeconds (1.0f);
		StartCoroutine (((RiverSetupItem) riverSetups[currentRiver].GetComponent (typeof(RiverSetupItem))).ShowRiverMenu ());
		
		print("swapped river");
	}

	// SwapRiver without the swap button's bounce: skips a finished first river.
	public virtual IEnumerator SwapRiverD(string direction){
		lastRiver = currentRiver;
		if (direction.Equals("Down")){
			currentRiver++;
			if (currentRiver > riverSetups.Length - 1){
				currentRiver = 0;
			}
		} else if (direction.Equals("Up")){
			currentRiver--;
			if (currentRiver < 0){
				currentRiver = riverSetups.Length - 1;
			}
		} else {
			Debug.Log("ERROR Morgan");
			yield break;
		}
		
		StartCoroutine (((RiverSetupItem) riverSetups[lastRiver].GetComponent (typeof(RiverSetupItem))).HideRiverMenu ());
		yield return new WaitForSeconds (1.0f);
		StartCoroutine (((RiverSetupItem) riverSetups[currentRiver].GetComponent (typeof(RiverSetupItem))).ShowRiverMenu ());
		
		print("swapped river");
	}

	/// <summary>
	/// Toggles the credits. To hide them it fades the text and the Fader to transparent and sets
	/// hidden only after the half-second fade, so the fade can be seen. To show them it un-hides
	/// the text first and then fades both in.
	/// </summary>
	public virtual IEnumerator ShowCredits(){
		if (!creditsText.hidden){
			creditsText.alphaTo (0.5f, 0, Easing.Linear.easeInOut);
			Fader.alphaTo (0.5f, 0, Easing.Linear.easeInOut);
			yield return new WaitForSeconds (0.5f);
			creditsText.hidden = true;
		} else {
			creditsText.hidden = false;
			creditsText.alphaTo (0.5f, 1, Easing.Linear.easeInOut);
			Fader.alphaTo (0.5f, 1, Easing.Linear.easeInOut);
			yield return new WaitForSeconds (0.5f);
		}
	}

	/// <summary>
	/// Does nothing while a load is already running or when the current river has an empty scene
	/// name. Otherwise it sets loading so repeated presses cannot start a second load.
	/// </summary>
	public virtual IEnumerator LoadRiver(){
		if (!loading && (((RiverSetupItem)riverSetups[currentRiver].GetComponent (typeof(RiverSetupItem))).sceneToLoadName != string.Empty)) {
			loading = true;
			// Fades in the Fader and a hint from RandomHint, waits one second, and starts the
			// loading animation. After another second it yields on the async load of the river's
			// scene.
			Fader.alphaTo (0.5f, 1, Easing.Linear.easeInOut);
			string hintString = hint.hint ();
			hintText.text = hintString;
			hintText.alphaTo (0.5f, 1, Easing.Linear.easeInOut);
			yield return new WaitForSeconds (1.0f);
			Loading.hidden = false;
			Loading.playSpriteAnimation ("anim", 5);
			yield return new WaitForSeconds (1.0f);
			yield return Application.LoadLevelAsync (((RiverSetupItem)riverSetups[currentRiver].GetComponent (typeof(RiverSetupItem))).sceneToLoadName);
		}
	}
	
	/// <summary>
	/// The PlayerPrefs values are written before the guard below, so they are stored even when no
	/// load starts.
	/// </summary>
	public virtual IEnumerator LoadRiverRandom(){
		PlayerPrefs.SetInt ("MultiMode", 0);
		// The integer Range excludes its upper bound, so the index runs from 0 to Length - 2. With
		// six rivers that is 0 to 4, and with a single river it is always 0.
		int randomNumber = UnityEngine.Random.Range (0, riverSetups.Length - 1);
		Debug.Log ("loading random iver # " + randomNumber);
		//add a new directions for practice mode only
		string directions = "Have fun running the rapids. When your done head back to the main menu and try out the campaign mode!";
		PlayerPrefs.SetInt ("RiverSetup", 10);
		PlayerPrefs.SetString ("RiverSetupDirections", directions);
		
		// The chosen river is checked only for a non-empty sceneToLoadNameSave. The scene that is
		// loaded is always "RiverPractice", whatever river was picked.
		if (!loading && (((RiverSetupItem)riverSetups[randomNumber].GetComponent (typeof(RiverSetupItem))).sceneToLoadNameSave != string.Empty)) {
			Debug.Log ("loading");
			loading = true;
			yield return Application.LoadLevelAsync ("RiverPractice");
		} else {
			Debug.Log ("help me " + randomNumber + " " + loading);
		}
	}
	
	/// <summary>
	/// Alpha is set to 0 in 0.1 seconds before the banner is un-hidden, so it does not flash at
	/// full opacity. It then fades in over 0.5 seconds, stays until 1.5 seconds have passed, fades
	/// out over 0.75 seconds and is hidden after one more second, about 2.5 seconds in all.
	/// OnCharacterDeleted, OnUnlockItemIcon and Error use the same timing.
	/// </summary>
	public virtual IEnumerator OnCharacterSaved(){
		CharacterSaved.alphaFromTo (0.1f, 1, 0, Easing.Linear.easeOut);
		CharacterSaved.hidden = false;
		CharacterSaved.alphaFromTo (0.5f, 0, 1, Easing.Linear.easeIn);
		yield return new WaitForSeconds (1.5f);
		CharacterSaved.alphaFromTo (0.75f, 1, 0, Easing.Linear.easeOut);
		yield return new WaitForSeconds (1.0f);
		CharacterSaved.hidden = true;
	}
	public virtual IEnumerator OnCharacterDeleted(){
		CharacterDeleted.alphaFromTo (0.1f, 1, 0, Easing.Linear.easeOut);
		CharacterDeleted.hidden = false;
		CharacterDeleted.alphaFromTo (0.5f, 0, 1, Easing.Linear.easeIn);
		yield return new WaitForSeconds (1.5f);
		CharacterDeleted.alphaFromTo (0.75f, 1, 0, Easing.Linear.easeOut);
		yield return new WaitForSeconds (1.0f);
		CharacterDeleted.hidden = true;
	}
	public virtual IEnumerator OnUnlockItemIcon(){
		UnlockItemIcon.alphaFromTo (0.1f, 1, 0, Easing.Linear.easeOut);
		UnlockItemIcon.hidden = false;
		UnlockItemIcon.alphaFromTo (0.5f, 0, 1, Easing.Linear.easeIn);
		yield return new WaitForSeconds (1.5f);
		UnlockItemIcon.alphaFromTo (0.75f, 1, 0, Easing.Linear.easeOut);
		yield return new WaitForSeconds (1.0f);
		UnlockItemIcon.hidden = true;
	}
	
	/// <summary>
	/// Appends locked rivers to riverSetups according to the stored pack number. Pack 1 gives end
	/// 11, pack 2 gives 16 and pack 3 gives 20, each starting at 6. For pack 2, i runs from 6 to
	/// 15, so riverSetupsLocked[0] to [9] are appended, skipping any index past the end of that
	/// array. It returns true on every path, including packs 0 and unknown values.
	/// </summary>
	public virtual bool UnlockRivers(){
		int unlocked = PlayerPrefs.GetInt ("unlockedRiverPack");
		
		if (unlocked >= 1) {
			int start = 6;
			int end = 0;
			switch (unlocked) {
			case 1:
				end = 11;
				break;
			case 2:
				end = 16;
				break;
			case 3:
				end = 20;
				break;
			default:
				print ("not  valid river pack #");
				return true;
			}
			for (int i = start; i < end; i++) {
				if (riverSetupsLocked.Length - 1 >= i - start) {
					Transform add = riverSetupsLocked [i - start];
					riverSetups = riverSetups.Concat (new Transform[] { add }).ToArray ();
				}
			}
			return true;
		} else {
			return true;	
		}
	}

	/// <summary>
	/// Re-anchors both buttons before sliding them, so the slide always starts from the same place.
	/// The return button moves right by 0.215 of the screen width and the sound button moves left
	/// by 0.7; HideSettings applies the opposite offsets.
	/// </summary>
	public virtual void ShowSettings(){
		SoundBtn.hidden = false;
		SoundBtn.positionFromBottomRight (0.5f,-0.25f);
		ReturnBtn.hidden = false;
		ReturnBtn.positionFromBottomLeft (0.025f, -0.175f);
		ReturnBtn.positionTo (1,
		                                   ReturnBtn.localPosition + 
		                                   new Vector3(Screen.width*0.215f,0,0),
		                                   Easing.Quartic.easeInOut
		                                   );
		SoundBtn.positionTo (1,
		                             SoundBtn.localPosition + 
		                             new Vector3(Screen.width*-0.7f,0,0),
		                             Easing.Quartic.easeInOut
		                             );
	}

	public virtual IEnumerator HideSettings(){
		ReturnBtn.positionTo (1,
		                                   ReturnBtn.localPosition + 
		                                   new Vector3(Screen.width*-0.215f,0,0),
		                                   Easing.Quartic.easeInOut
		                                   );
		SoundBtn.positionTo (1,
		                             SoundBtn.localPosition + 
		                             new Vector3(Screen.width*0.7f,0,0),
		                             Easing.Quartic.easeInOut
		                             );
		yield return new WaitForSeconds(1.0f);

		ReturnBtn.hidden = true;
		SoundBtn.hidden = true;
	}

	
	/// <summary>
	/// Runs only when the error display is hidden, so a call made while it is showing does not
	/// restart the fade.
	/// </summary>
	public virtual IEnumerator Error(){
		if (ErrorDisplay.hidden) {
			ErrorDisplay.alphaFromTo (0.1f, 1, 0, Easing.Linear.easeOut);
			ErrorDisplay.hidden = false;
			ErrorDisplay.alphaFromTo (0.5f, 0, 1, Easing.Linear.easeIn);
			yield return new WaitForSeconds (1.5f);
			ErrorDisplay.alphaFromTo (0.75f, 1, 0, Easing.Linear.easeOut);
			yield return new WaitForSeconds (1.0f);
			ErrorDisplay.hidden = true;
		}
	}

	/// <summary>
	/// Starts a single-player, non-practice, non-multi campaign. The main menu is cleared while
	/// customization is shown, both running as concurrent coroutines.
	/// </summary>
	public virtual void onTouchCampaignBtn(){
		Debug.Log("touched campaign");
		startingLocation = false;
		customizeLocation = true;
		riverLocation = false;
		multiPlayerSelect = false;
		PlayerPrefs.SetInt ("NumberOfPlayers", 1);
		PlayerPrefs.SetInt ("PracticeMode", 0);
		PlayerPrefs.SetInt ("MultiMode", 0);
		StartCoroutine(ClearMainMenu());
		StartCoroutine(ShowCustomizationMenu());
	}
	
	/// <summary>
	/// startingLocation is left unchanged here. onTouchReturnBtn's settings branch depends on it
	/// still being true, with the other location flags false.
	/// </summary>
	public virtual void onTouchSettingsBtn(){
		StartCoroutine(ClearMainMenu());
		ShowSettings ();
		settingsArea = true;
	}
	
	public virtual void onTouchAcheivementsBtn(){
		// Each river's goals are its achievements, listed by the river select; the saved values
		// are Campaign's.
		startingLocation = false;
		riverLocation = true;
		PlayerPrefs.SetInt ("NumberOfPlayers", 1);
		PlayerPrefs.SetInt ("PracticeMode", 0);
		PlayerPrefs.SetInt ("MultiMode", 0);
		StartCoroutine(ClearMainMenu());
		StartCoroutine(ShowRiverSelectMenu());
	}

	/// <summary>
	/// Practice mode is recognised by the stored value 2 for PracticeMode.
	/// </summary>
	public virtual void onTouchContinueBtn() {
		Debug.Log ("got to save area for character");
		// Character map, selection and kayak are saved before leaving customization so the river
		// scene can read them.
		characterBuilder.SaveCharMap (isPlayer);
		kayakBuilder.SaveKayak (isPlayer, false);
		characterBuilder.SaveCharSelection (isPlayer);
		startingLocation = false;
		customizeLocation = false;
		multiPlayerSelect = false;
		StartCoroutine (HideCustomizationMenu ());
		// Practice skips the river select for a random river, as the pad's Continue does.
		if (PlayerPrefs.GetInt ("PracticeMode") == 2) {
			StartCoroutine (LoadRiverRandom ());
			return;
		}
		riverLocation = true;
		StartCoroutine (ShowRiverSelectMenu ());
	}
	
	/// <summary>
	/// Goes back one screen based on the location flags: customization goes to the main menu, and
	/// settings (start screen with no other location set) also goes to the main menu. Every other
	/// case, river select included, goes back to customization.
	/// </summary>
	public virtual void onTouchReturnBtn(){
		if (!riverLocation && customizeLocation) {
			StartCoroutine (HideCustomizationMenu ());
			ShowMainMenu ();
			startingLocation = true;
			customizeLocation = false;
			riverLocation = false;
		} else if (!customizeLocation && !riverLocation && startingLocation) {
			settingsArea = false;
			StartCoroutine (HideSettings ());
			ShowMainMenu ();
			startingLocation = true;
			customizeLocation = false;
			riverLocation = false;
		} else {
			StartCoroutine (HideRiverSelectMenu ());
			StartCoroutine (ShowCustomizationMenu ());
			startingLocation = false;
			customizeLocation = true;
			riverLocation = false;
		}
	}

	public virtual void onTouchSaveBtn(){
		characterBuilder.SaveCharacter (charName.text);
	}
	public virtual void onTouchDeleteBtn() {
		characterBuilder.DeleteCharacter (charName.text, (int)playerName);
	}
	public virtual void onTouchNameBox() {
		characterBuilder.InputName ();
	}
	public virtual void onTouchColorBtn() {
		kayakBuilder.SwapColor (true, isPlayer);
	}
	
	public virtual void onTouchCharacterBtn() {
		characterBuilder.LoadCharacter(true , (int)playerName);
	}
	public virtual void onTouchKayakBtn() {
		kayakBuilder.SwapKayak (true, isPlayer);
	}
	
	public virtual void onTouchStartGameBtn() {
		StartCoroutine (LoadRiver());
	}
	
	/// <summary>
	/// Chooses by the stored dayMode value: above 1 calls DayMode, otherwise NightMode.
	/// </summary>
	public virtual void onTouchNightModeBtn(){
		if (PlayerPrefs.GetInt ("dayMode") > 1) {
			DNCycle.DayMode ();
		} else {
			DNCycle.NightMode ();
		}

	}
	
	public virtual void onTouchHelmetBtn(){
		characterBuilder.SwapHelmet (true, isPlayer);
	}
	public virtual void onTouchSkinToneBtn(){
		characterBuilder.SwapSkin (true, isPlayer);
	}
	public virtual void onTouchHairBtn(){
		characterBuilder.SwapHair (true, isPlayer);
	}
	public virtual void onTouchFaceBtn(){
		characterBuilder.SwapEyes (true, isPlayer);
	}
	public virtual void onTouchGlassesBtn(){
		characterBuilder.SwapGlasses (true, isPlayer);
	}
	public virtual void onTouchFeaturesBtn(){
		characterBuilder.SwapFeatures (true, isPlayer);
	}
	public virtual void onTouchLifeJacketBtn(){
		characterBuilder.SwapLifeJacket (true, isPlayer);
	}
	public virtual void onTouchShirtBtn(){
		characterBuilder.SwapShirt (true, isPlayer);
	}
	public virtual void onTouchShortsBtn(){
		characterBuilder.SwapShorts (true, isPlayer);
	}
	public virtual void onTouchDesignBtn(){
		kayakBuilder.SwapDesign (true, isPlayer);
	}
	public virtual void onTouchDecalBtn(){
		kayakBuilder.SwapDecal (true, isPlayer);
	}
	/// <summary>
	/// Always steps in the "Down" direction, which increases the index and wraps to 0 after the
	/// last river.
	/// </summary>
	public virtual void onTouchRiverSwapVertical(){
		StartCoroutine(SwapRiver("Down"));
	}
	/// <summary>
	/// The stored audioOn value is 2 for on and 1 for off. Any value below 2, including an unset
	/// key that reads as 0, turns sound on. AudioListener.volume is global, so this mutes or
	/// restores every sound in the scene.
	/// </summary>
	public virtual void onTouchSoundToggle(){
		if (PlayerPrefs.GetInt ("audioOn") < 2) {
			PlayerPrefs.SetInt("audioOn",2);
			loader.audioOn = true;
			AudioListener.volume = 1.0f;
		} else {
			PlayerPrefs.SetInt("audioOn",1);
			loader.audioOn = false;
			AudioListener.volume = 0.0f;
		}
	}
	
	/// <summary>
	/// Caches the builders and the hint from this GameObject, and finds the day-night cycle and the
	/// loading script anywhere in the scene.
	/// </summary>
	public virtual void Main(){ 
		kayakBuilder = (KayakBuilder) GetComponent(typeof(KayakBuilder));
		characterBuilder = (CharacterBuilder) GetComponent(typeof(CharacterBuilder));
		DNCycle = (DayNightCycle) FindObjectOfType(typeof(DayNightCycle));
		hint = (RandomHint) GetComponent(typeof(RandomHint));
		loader = (loadingScript) FindObjectOfType (typeof(loadingScript));
	}
}
