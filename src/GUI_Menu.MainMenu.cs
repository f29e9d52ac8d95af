/*
 * Slides the main-menu buttons onto and off the screen, reveals the join prompts for each
 * controller, and plays a button sound with a short lockout. ShowMainMenu and ClearMainMenu mirror
 * each other: each moves the same button pairs by the same screen-width fractions in opposite
 * directions over one second. Which pairs move depends on loader.WW3DIsUnlocked, which each method
 * reads again, so the flag should stay the same between showing and clearing. stickInTheWay uses
 * the shared stick flag to play the sound at most once per 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public partial class GUI_Menu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// This is a coroutine, so it runs only when started with StartCoroutine. While stick is true,
	/// further calls do nothing, which stops repeated input from replaying the sound.
	/// </summary>
	public virtual IEnumerator stickInTheWay(){
		if (!stick){
			stick = true;
			audio.clip = buttonSound;
			audio.Play();
			yield return new WaitForSeconds(0.2f);
			stick = false;
		}
	}
	
	/// <summary>
	/// Rows are revealed cumulatively. For example, num 3 shows controllers 1 to 3 with their
	/// prompts. Controller 1 is shown even when num is 1 or less, and nothing here hides rows above
	/// num.
	/// </summary>
	public virtual void ShowControllerSelect (int num) {
		Debug.Log("controller number has changed");
		Controller1Btn.hidden = false;
		Controller1BtnSelected.hidden = true;
		pressOBtn.hidden = false;
		if (num > 1){
			Controller2Btn.hidden = false;
			Controller2BtnSelected.hidden = true;
			pressUBtn.hidden = false;
		}
		if (num > 2){
			Controller3Btn.hidden = false;
			Controller3BtnSelected.hidden = true;
			pressYBtn.hidden = false;
		}
		if (num > 3){
			Controller4Btn.hidden = false;
			Controller4BtnSelected.hidden = true;
			pressABtn.hidden = false;
		}
	}
	
	public virtual void ShowMainMenu () {
		if(loader.WW3DIsUnlocked){//si le jeu a été acheté
			// Campaign starts highlighted: its selected variant is shown and its plain variant is
			// hidden, while Multiplayer is the reverse.
			CampaignBtn.hidden = true;
			CampaignBtnSelected.hidden = false;
			MultiplayerBtnSelected.hidden = true;
			MultiplayerBtn.hidden = false;
			// The first-purchase button appears only when StartCount is below 2, the stored
			// purchase string does not match, and the build is neither mobile nor test.
			if (PlayerPrefs.GetInt ("StartCount") < 2 && 
				PlayerPrefs.GetString("WW3DPurchased") != "ofCourseIBoughtIt" && !loader.isMobile && !loader.isTest ){
					FirstPurchaseBtn.hidden = false;
					FirstPurchaseBtn.positionTo(1f, FirstPurchaseBtn.localPosition + new Vector3(Screen.width * -0.35f, 0, 0), Easing.Quartic.easeInOut);
			}
			
			// On a screen 1000 pixels wide, this slides the button 650 pixels to the right over
			// one second with quartic easing.
			CampaignBtn.positionTo(1, CampaignBtn.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
			CampaignBtnSelected.positionTo(1, CampaignBtn.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
			MultiplayerBtn.positionTo(1, MultiplayerBtn.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
			MultiplayerBtnSelected.positionTo(1, MultiplayerBtnSelected.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
		}
		else {  // sinon
			// When locked, the unlock button starts in its selected state, so it is the
			// highlighted entry.
			WW3DUnlocked.hidden = true;
			WW3DUnlockedSelected.hidden = false;
			WW3DUnlocked.positionTo(1f, WW3DUnlocked.localPosition + new Vector3(Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
			WW3DUnlockedSelected.positionTo(1f, WW3DUnlockedSelected.localPosition + new Vector3(Screen.width * 0.7f, 0, 0), Easing.Quartic.easeInOut);
		}
		PracticeBtn.hidden = false;
		Controls.hidden = false;
		PracticeBtnSelected.hidden = true;
		ControlsSelected.hidden = true;
		PracticeBtn.positionTo(1, PracticeBtn.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
		PracticeBtnSelected.positionTo(1, PracticeBtnSelected.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
		Controls.positionTo(1, Controls.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
		ControlsSelected.positionTo(1, ControlsSelected.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
	}
	
	public virtual IEnumerator ClearMainMenu () {
		if(loader.WW3DIsUnlocked){//si le jeu a été acheté
			// These use the same offsets as ShowMainMenu with the signs flipped, so each button
			// returns to the position it had before being shown.
			CampaignBtn.positionTo(1, CampaignBtn.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
			CampaignBtnSelected.positionTo(1, CampaignBtn.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
			MultiplayerBtn.positionTo(1, MultiplayerBtn.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
			MultiplayerBtnSelected.positionTo(1, MultiplayerBtnSelected.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
		}
		else {  // sinon
			WW3DUnlocked.positionTo(1f, WW3DUnlocked.localPosition + new Vector3(Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
			WW3DUnlockedSelected.positionTo(1f, WW3DUnlockedSelected.localPosition + new Vector3(Screen.width * -0.7f, 0, 0), Easing.Quartic.easeInOut);
		}
		PracticeBtn.positionTo(1, PracticeBtn.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
		PracticeBtnSelected.positionTo(1, PracticeBtnSelected.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
		Controls.positionTo(1, Controls.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
		ControlsSelected.positionTo(1, ControlsSelected.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);

		// The one-second wait matches the slide duration, so the buttons are hidden only after
		// they have moved off screen.
		yield return new WaitForSeconds(1);
		
		// The flag is read again here, so it must still match the branch taken above for the same
		// buttons to be hidden.
		if(loader.WW3DIsUnlocked){//si le jeu a été acheté
			CampaignBtn.hidden = true;
			MultiplayerBtn.hidden = true;
			CampaignBtnSelected.hidden = true;
			MultiplayerBtnSelected.hidden = true;
		}
		else {
			WW3DUnlocked.hidden = true;
			WW3DUnlockedSelected.hidden = true;
		}
		PracticeBtn.hidden = true;
		Controls.hidden = true;
		PracticeBtnSelected.hidden = true;
		ControlsSelected.hidden = true;
	}
}
