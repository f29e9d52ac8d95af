using UnityEngine;
using System.Collections;
using UIToolkitNameSpace;

//this script just handles setting up the pre-game start menu and changing the scene once the player goes forward
public partial class GUI_Menu : MonoBehaviour
{
	/// <summary>
	/// Waits one second before sliding the river panel in, so the page it replaces has time to
	/// clear first.
	/// </summary>
	public IEnumerator ShowRiverSelect()
	{
		yield return new WaitForSeconds(1);

		RiverSwapVertical.hidden =false;
		ReturnBtn.positionFromBottomLeft(0.025f, -0.175f);
		StartCoroutine(riverSetups[currentRiver].GetComponent<RiverSetupItem>().ShowRiverMenu());

		// Slides in by 0.45 of the screen width, and HideRiverSelect slides back by the same
		// amount, so the two must stay paired.
		RiverSwapVertical.positionTo(1f, RiverSwapVertical.localPosition+new Vector3(Screen.width*0.45f,0,0),Easing.Quartic.easeInOut);
		StartGameBtn.positionFromBottomRight(0.025f, -0.175f);
		NightModeBtn.positionFromTopRight(0.025f, -0.175f);

		ReturnBtn.hidden=false;
		StartGameBtn.hidden=false;

		// The 0.215 screen-width offsets mirror those in HideRiverSelect; changing one side alone
		// leaves buttons drifting off position.
		ReturnBtn.positionTo(1f, ReturnBtn.localPosition+new Vector3(Screen.width*0.215f,0,0),Easing.Quartic.easeInOut);
		StartGameBtn.positionTo(1f, StartGameBtn.localPosition+new Vector3(Screen.width*-0.215f,0,0),Easing.Quartic.easeInOut);

        // Night mode is offered only once the stored MoonCoinCount reaches 5000; a missing key
        // reads as 0, which keeps it hidden.
        if (PlayerPrefs.GetInt("MoonCoinCount") >= 5000)
        {
          NightModeBtn.hidden = false;
          NightModeBtn.positionTo(1f, NightModeBtn.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
        }

    }

	
	public IEnumerator HideRiverSelect()
	{
		RiverSwapVertical.positionTo(1f, RiverSwapVertical.localPosition+new Vector3(-Screen.width*0.45f,0,0),Easing.Quartic.easeInOut);
		StartCoroutine(riverSetups[currentRiver].GetComponent<RiverSetupItem>().HideRiverMenu());

		ReturnBtn.positionTo(1f, ReturnBtn.localPosition+new Vector3(-Screen.width*0.215f,0,0),Easing.Quartic.easeInOut);
		StartGameBtn.positionTo(1f, StartGameBtn.localPosition+new Vector3(Screen.width*0.215f,0,0),Easing.Quartic.easeInOut);

		// Moves the night button only if it was shown, so a hidden button is not pushed further
		// off screen each time.
		if(!NightModeBtn.hidden)		NightModeBtn.positionTo(1f, NightModeBtn.localPosition+new Vector3(Screen.width*0.215f,0,0),Easing.Quartic.easeInOut);

		//return to different page
		yield return new WaitForSeconds(0.8f);

		//flip those buttons back
		RiverSwapVertical.hidden=true;
		// Hides the controls only after the 0.8 second wait, once the 1 second slide is mostly
		// done.
		StartGameBtn.hidden=true;
		ReturnBtn.hidden=true;
		ReturnBtnSelected.hidden =true;
		NightModeBtn.hidden=true;
	}

	/// <summary>
	/// Counts connected joysticks and opens the multiplayer select only when at least two are
	/// present; otherwise nothing changes.
	/// </summary>
	IEnumerator StartGameSetupSwapRoutine()
	{
		string[] stringJoy= Input.GetJoystickNames();
		playerNum=0;

		//for loop to check all connecitons. index0=keabodr index 1 onward is xbox controllers can start gaem with less than 4 present
		for(int i=0; i<stringJoy.Length || i<4;i++)
		{
			if(i<stringJoy.Length){
				playerNum+=1;
				print("player "+i);
			}
		}


		//we got enough players to start a game together!
		if(playerNum>=2)
		{
			//clear out main menu stuff first
			startingLocation =false; //dont allow player to swap waters on this page
			customizeLocation=false;
			riverLocation=false;
			StartCoroutine(ClearMainMenu());

			//wait for clear out to finish
			yield return new WaitForSeconds(1);

			ShowMultiSelect();
			yield return new WaitForSeconds(0.5f);
			multiPlayerSelect=true;
		}	
		
	}
	
	/// <summary>
	/// Steps through riverSetups and wraps at both ends, for example Down from the last index goes
	/// to 0 and Up from 0 goes to the last index.
	/// </summary>
	IEnumerator RiverSwapped(string direction)
	{
		lastRiver = currentRiver;
		if(direction =="Down")
		{
			currentRiver++;
			if(currentRiver>riverSetups.Length-1)
			{
				currentRiver=0;
			}
		}
		else if(direction=="Up")
		{
			currentRiver--;
			if(currentRiver<0)
			{
				currentRiver=riverSetups.Length-1;
			}
		}
		else
		{
			// Any direction other than "Up" or "Down" leaves currentRiver unchanged and ends the
			// coroutine.
			Debug.Log("ERROR Alex");
			yield break;
		}
		

		// Y is set to -0.35 so the panel restarts from its rest position and bounces from scale
		// 0.2 up to 1.
		RiverSwapVertical.positionFromCenter(0,-0.35f); //for the grpahic it needs to start off screen for juice reasons 0.85 is off screen 0.35 is main position
		RiverSwapVertical.scaleFromTo(0.3f, new Vector3(0.2f,0.2f,1), new Vector3(1,1,1), Easing.Bounce.easeOut);
		
		StartCoroutine(riverSetups[lastRiver].GetComponent<RiverSetupItem>().HideRiverMenu());
		// The old river menu gets one second to hide before the new one is shown.
		yield return new WaitForSeconds(1);
		StartCoroutine(riverSetups[currentRiver].GetComponent<RiverSetupItem>().ShowRiverMenu());
		print("swapped river");
		
	}

	IEnumerator RiverMultiSelectSwapped(string direction)
	{

		lastRiver = currentRiver;
		if(direction =="Down")
		{
			currentRiver++;
			if(currentRiver>riverSetups.Length-1)
			{
				currentRiver=0;
			}
		}
		else if(direction=="Up")
		{
			currentRiver--;
			if(currentRiver<0)
			{
				currentRiver=riverSetups.Length-1;
			}
		}
		else
		{
			Debug.Log("ERROR Alex");
			yield break;
		}

		StartCoroutine(riverSetups[lastRiver].GetComponent<RiverSetupItem>().HideRiverMenu());
		yield return new WaitForSeconds(1);
		StartCoroutine(riverSetups[currentRiver].GetComponent<RiverSetupItem>().ShowRiverMenu());
		print("swapped river");
		
	}
	
	IEnumerator LoadLevel()
	{
		
		// The loading flag keeps repeated calls from starting a second load, and a river with an
		// empty scene name never loads.
		if(!loading)
			if(riverSetups[currentRiver].GetComponent<RiverSetupItem>().sceneToLoadName != string.Empty)
		{		

			loading=true;
			
			//fade to black
			Fader.alphaTo(0.5f, 1, Easing.Linear.easeInOut);
			//show new hint
			string newHint;
			newHint =hint.hint();//generates random hint from hint class
			hintText.text =newHint;
			hintText.alphaTo(0.5f, 1, Easing.Linear.easeInOut);

			yield return new WaitForSeconds(1);
			Loading.hidden =false;
			Loading.playSpriteAnimation("anim",5);
			// Two one-second waits let the fade and the hint finish and the loading animation
			// start before the scene load begins.
			yield return new WaitForSeconds(1);
			
			AsyncOperation async = Application.LoadLevelAsync(riverSetups[currentRiver].GetComponent<RiverSetupItem>().sceneToLoadName);
			yield return async;
			//assume the Application unloading at this point
		}
	}
	
}
