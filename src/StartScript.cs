/*
 * Runs one river level from setup to its return to the menu. Start reads mode flags and saved
 * unlocks from PlayerPrefs, builds the course through SETUP, spawns kayakers in GameSetup and runs
 * the intro in StartGame, after which playerMode turns on. FixedUpdate then drives the HUD, water
 * scrolling, thrust recovery, the run timer and the death check each physics step, while CoinGrab
 * updates coin totals and meters. CourseComplete ends the run with achievement checks, a
 * two-player winner or a practice message, and each ending fades out and loads MenuScene.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UIToolkitNameSpace;


[Serializable]
public partial class StartScript : MonoBehaviour {


	/// <summary>
	/// Seconds Start waits after building the course and counting gates and stunts, before the
	/// intro and spawning begin.
	/// </summary>
	public float pauseForStart = 1;
	
	/// <summary>
	/// Set by RandomRain when it creates rain; StartGame moves the rain object only when this is
	/// true.
	/// </summary>
	bool spawnedRain;
	
	public bool MultiPlayerMode;
	public bool TimedGateMode;
	public bool TimedTrickMode;
public bool TimedMode;
	[HideInInspector]
	public bool gatesArePresent;
	[HideInInspector]
	public bool stuntsArePresent;
	[HideInInspector]
	public bool itemsArePresent;
	
	/// <summary>
	/// Time limit in seconds. Above zero, FixedUpdate shows the running clock until riverTime
	/// passes the limit plus half a second, then freezes it; at zero or below both timer labels are
	/// hidden.
	/// </summary>
	public float TimeToCompleteIn;
	
	public Material Water;
	
	[HideInInspector]
	public bool multiplayerPVP;
	
	[HideInInspector]
	public AnimationClip startAnimation;
	
	[HideInInspector]
	public bool gamePaused;

	
	/// <summary>
	/// startMode, playerMode and FinishMode mark the phases: intro until Start's wait on the start
	/// animation ends, racing while playerMode is on, and finish once CourseComplete runs.
	/// </summary>
	[HideInInspector]
	public bool startMode = true;
	[HideInInspector]
	public bool playerMode;
	[HideInInspector]
	public bool FinishMode;
	[HideInInspector]
	public bool levelCompleted;
	
	//Scoring
	[HideInInspector]
	public int bonusWin;
	[HideInInspector]
	public int bonusWinP2;
	/// <summary>
	/// currentScore counts gates and stuntScore stunts, with P2 versions for player two;
	/// FixedUpdate shows them against the totals and PVPTest compares them.
	/// </summary>
	[HideInInspector]
	public int currentScore;
	[HideInInspector]
	public int currentScoreP2;
	[HideInInspector]
	public int stuntScore;
	[HideInInspector]
	public int stuntScoreP2;
	/// <summary>
	/// totalFlags and totalStunts are counted by tag in Start after SETUP, and TestAcheivement
	/// compares the scores against them.
	/// </summary>
	[HideInInspector]
	public int totalFlags;
	[HideInInspector]
	public int totalStunts;
	[HideInInspector]
	public int itemsGathered;
	[HideInInspector]
	public int totalItems;
	
	[HideInInspector]
	public int HighScore;
	
	/// <summary>
	/// Gold and moon coin totals, read from PlayerPrefs in GameSetup and saved back on each
	/// CoinGrab; each Per field is the 0 to 1 fill of its meter.
	/// </summary>
	[HideInInspector]
	public float gCoins;
	[HideInInspector]
	public float gCoinsPer;
	[HideInInspector]
	public float mCoins;
	[HideInInspector]
	public float mCoinsPer;
	
	
	/// <summary>
	/// Regains 0.005 per physics step in FixedUpdate, settling at 1.
	/// </summary>
	[HideInInspector]
	public float thrustPower = 1;
	/// <summary>
	/// At 0 or below, FixedUpdate pauses the game and starts PlayerDied; the health bar shows it
	/// only outside PVP.
	/// </summary>
	[HideInInspector]
	public float healthPower = 1;
	
	//Timing
	[HideInInspector]
	public string RiverTime;
	/// <summary>
	/// Time.time when StartTimer first ran; riverTime is measured from it.
	/// </summary>
	[HideInInspector]
	public float elapsedTime;
	/// <summary>
	/// Seconds spent paused after the timer started, subtracted from riverTime so pauses don't
	/// count.
	/// </summary>
	[HideInInspector]
	public float pausedTime;
	[HideInInspector]
	public bool timerStarted;
	/// <summary>
	/// Race time in seconds: Time.time minus elapsedTime minus pausedTime, recomputed each unpaused
	/// physics step while playerMode is on.
	/// </summary>
	[HideInInspector]
	public float riverTime;
	[HideInInspector]
	public int minutes;
	[HideInInspector]
	public int seconds;
	[HideInInspector]
	public int fraction;
	
	
	[HideInInspector]
	public int numOfPlayers;
	/// <summary>
	/// Last clock text shown while still inside the limit; it stays on screen, frozen, once the
	/// limit is passed.
	/// </summary>
	[HideInInspector]
	public string redTimer;
	public GameObject Player01_Prefab;
	public GameObject Player02_Prefab;
	public GameObject Player03_Prefab;
	public GameObject Player04_Prefab;

	public Transform Player01_POS;
	public Transform Player02_POS;
	public Transform Player03_POS;
	public Transform Player04_POS;
	
	public GameObject camSetup01;
	
	/// <summary>
	/// Indexed by the first number of each saved kayakSetup. UnlockKayaks appends unlocked entries
	/// from lockedKayaks to its end, so saved numbers past the starting count select unlocked
	/// kayaks.
	/// </summary>
	public GameObject[] kayakArray;
	public GameObject[] lockedKayaks;
	
	/// <summary>
	/// The helmet and hair arrays are extended the same way by UnlockHelmets and UnlockHairs.
	/// </summary>
	public GameObject[] HelmetArray;
	public GameObject[] LockedHelmets;
	
	public GameObject[] HairArray;
	public GameObject[] LockedHairs;
	
	
	[HideInInspector]
	public bool practiceMode;
	
	[HideInInspector]
	public int minutes2;
	[HideInInspector]
	public int seconds2;
	[HideInInspector]
	public string countDownTimer;
	
	
	[HideInInspector]
	public GameObject player01Kayak;
	[HideInInspector]
	public GameObject player02Kayak;
	[HideInInspector]
	public GameObject player03Kayak;
	[HideInInspector]
	public GameObject player04Kayak;
	[HideInInspector]
	public int acheivementNum;
	
	/// <summary>
	/// Course nodes built for identifiers 1 to 6; a node carrying none of the three builders is
	/// passed over.
	/// </summary>
	public Transform[] setup01;
	
	
	public GameObject Rain;
	
	public AudioClip CoinAudio;
	
	GUI_HUD gui;
	GateMaster gateBuilder;
	public DayNightCycle DayNight;
	
	public loadingScript loader;
	
	public Camera RealCam;
	
	public AudioClip runningTheRiver;
	public AudioClip riverCompleted;
	
	
	/// <summary>
	/// Shared character materials whose textures LoadCharMaps replaces.
	/// </summary>
	public Material charMat01;
	public Material charMat02;
	public Material charMat03;
	public Material charMat04;
	
	
	
/// <summary>
/// The river's setup number: the goal the menu stored as "RiverSetup" (1 to 6), or 10 for a
/// practice run.
/// </summary>
public virtual int IDENTIFIER() {
		return PlayerPrefs.GetInt("RiverSetup");
	}

/// <summary>
/// Picks the node list that builds this course from the river identifier. Identifiers 1 to 6
/// (the campaign goals) use setup01. Identifier 10 in practice mode returns true at once, so nothing is built. Each node
/// gets the first builder it carries, checked in order: GateMaster, then StuntMaster, then
/// TimeMaster. Any other identifier builds nothing.
/// </summary>
public virtual bool SETUP() {
		// Starting LoadCharMaps here lets the textures load over the next frames while the course
		// builds.
		int levelRiverIdentifier = this.IDENTIFIER();
		acheivementNum = levelRiverIdentifier;
		Debug.Log(Application.loadedLevelName + "Acheivement0" + acheivementNum);
		Transform[] setupArray = new Transform[0];
		StartCoroutine(LoadCharMaps());
		if (levelRiverIdentifier >= 1 && levelRiverIdentifier <= 6) 
			setupArray = setup01;
		else if (levelRiverIdentifier == 10 && practiceMode) 
			return true;
		else if (levelRiverIdentifier != 22) 
			Debug.Log("setup is not set");
		
		int i = 0;
		Transform[] setupNodes = setupArray;
		for (int count = setupNodes.Length; i < count; i++) 
			{
				if ((GateMaster)setupNodes[i].GetComponent(typeof(GateMaster)))
					((GateMaster)setupNodes[i].GetComponent(typeof(GateMaster))).BuildScene();
				else
					if ((StuntMaster)setupNodes[i].GetComponent(typeof(StuntMaster)))
					((StuntMaster)setupNodes[i].GetComponent(typeof(StuntMaster))).BuildScene();
				else
					if ((TimeMaster)setupNodes[i].GetComponent(typeof(TimeMaster)))
					((TimeMaster)setupNodes[i].GetComponent(typeof(TimeMaster))).BuildScene();
			}
		// Start only yields this value, so it delays Start by a frame and is not otherwise read.
		return false;
	}

/// <summary>
/// Loads the painted character textures from persistent storage into the shared materials. Char01
/// is always loaded; the others up to NumberOfPlayers.
/// </summary>
public virtual IEnumerator LoadCharMaps() {
		// Each texture is awaited before the next starts, so with 3 players Char01, Char02 and
		// Char03 load in turn and charMat04 keeps its texture.
		int numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers");
		MonoBehaviour.print("loading character maps--------------------");
		WWW www1 = new WWW("File://" + Application.persistentDataPath + "/CharacterMaps/Char01.png");
		yield return www1;
		charMat01.mainTexture = www1.texture;
		if (numberOfPlayers >= 2) { WWW www2 = new WWW("File://" + Application.persistentDataPath + "/CharacterMaps/Char02.png");
			yield return www2;
			charMat02.mainTexture = www2.texture;
		}
		if (numberOfPlayers >= 3) { WWW www3 = new WWW("File://" + Application.persistentDataPath + "/CharacterMaps/Char03.png");
			yield return www3;
			charMat03.mainTexture = www3.texture;
		}
		if (numberOfPlayers >= 4) { WWW www4 = new WWW("File://" + Application.persistentDataPath + "/CharacterMaps/Char04.png");
			yield return www4;
			charMat04.mainTexture = www4.texture;
		}
	}

public virtual IEnumerator Start() {
		// MultiMode and PracticeMode use 2 for on.
		if (PlayerPrefs.GetInt("MultiMode") == 2) { multiplayerPVP = true;
			Debug.Log("pvp? " + multiplayerPVP);
		}
		if (PlayerPrefs.GetInt("PracticeMode") == 2) practiceMode = true;
		HighScore = PlayerPrefs.GetInt("HighScore");
		// The start node's clip length sets how long Start and StartGame each wait through the
		// intro.
		startAnimation = GameObject.FindGameObjectWithTag("StartNode").animation.clip;
		DayNight.LoadEnviro();
		// Each call runs at once; yielding its bool only holds the next step for a frame. The
		// unlocks must come before GameSetup, which indexes the extended kayakArray.
		yield return UnlockKayaks();
		yield return UnlockHairs();
		yield return UnlockHelmets();
		yield return SETUP();
		// Counted after SETUP has run the builders.
		totalFlags = GameObject.FindGameObjectsWithTag("Gates").Length;
		totalStunts = GameObject.FindGameObjectsWithTag("Stunts").Length;
		yield return new WaitForSeconds(pauseForStart);
		// StartGame runs alongside the rest of Start; both wait startAnimation.length, so GO!
		// appears about when playerMode switches on.
		StartCoroutine(StartGame());
		GameSetup();
		yield return new WaitForSeconds(startAnimation.length);
		startMode = false;
		playerMode = true;
	
		// Resets the water offset that FixedUpdate scrolls from.
		float yScroll = 0;
		float xScroll = 0;
		Water.mainTextureOffset = new Vector2(xScroll, yScroll);
		
	}

/// <summary>
/// Spawns a kayaker for each of "NumberOfPlayers" players (at least one) at its spawn point, on the
/// kayak saved in "kayakSetupN" = "kayak,color,design,decal", points the camera at player 1, maybe
/// starts rain, and reads back the coin totals so coins add up across runs.
/// </summary>
public virtual void GameSetup() {
		// Clamped so a missing or odd value still spawns a valid count, e.g. 0 gives 1 and 6 gives
		// 4.
		numOfPlayers = Mathf.Clamp(PlayerPrefs.GetInt("NumberOfPlayers"), 1, 4);
		GameObject[] prefabs = new GameObject[] { Player01_Prefab, Player02_Prefab, Player03_Prefab, Player04_Prefab };
		Transform[] spawnPoints = new Transform[] { Player01_POS, Player02_POS, Player03_POS, Player04_POS };
		// Slots past numOfPlayers stay null, so with fewer players the later playerNNKayak fields
		// are null.
		GameObject[] players = new GameObject[4];
		for (int i = 0; i < numOfPlayers; i++) {
			players[i] = (GameObject)Instantiate(prefabs[i], spawnPoints[i].position, spawnPoints[i].rotation);
			// No saved kayak yet means the first kayak with its first skins.
			string kayakSetup = PlayerPrefs.GetString("kayakSetup" + (i + 1));
			// A saved "2,1,0,3" picks kayakArray[2] and calls SetSkin(1, 0, 3); a non-numeric part
			// makes int.Parse throw.
			string[] kayakValues = (kayakSetup == string.Empty ? "0,0,0,0" : kayakSetup).Split(',');
			// The kayak sits on the kayaker and moves with it.
			GameObject kayak = (GameObject)Instantiate(kayakArray[int.Parse(kayakValues[0])], players[i].transform.position, players[i].transform.rotation);
			kayak.transform.parent = players[i].transform;
			KayakScript kayakScript = (KayakScript)kayak.GetComponent(typeof(KayakScript));
			kayakScript.SetSkin(int.Parse(kayakValues[1]), int.Parse(kayakValues[2]), int.Parse(kayakValues[3]));
			KayakerController kayaker = (KayakerController)players[i].GetComponent(typeof(KayakerController));
			// 1-based: the first kayaker gets 1.
			kayaker.isPlayer = i + 1;
			kayaker.currentKayak = kayakScript;
		}
		player01Kayak = players[0];
		player02Kayak = players[1];
		player03Kayak = players[2];
		player04Kayak = players[3];
		
		// The camera follows a copy of camSetup01 put on player 1, camSetup01's own position and
		// rotation being its offset from the kayaker.
		GameObject camNode = (GameObject)Instantiate(camSetup01);
		camNode.transform.parent = player01Kayak.transform;
		camNode.transform.localPosition = camSetup01.transform.position;
		camNode.transform.localRotation = camSetup01.transform.rotation;
		((CameraScript)FindObjectOfType(typeof(CameraScript))).PlayerNode = camNode.transform;
		
		RandomRain();
		
		// Stored as ints but held as floats, so the meter ratio below divides without truncating;
		// e.g. 2500 moon coins fill the meter to 0.5.
		gCoins = PlayerPrefs.GetInt("GoldCoinCount");
		mCoins = PlayerPrefs.GetInt("MoonCoinCount");
		// the moon meter from the saved total, full above 5000 as CoinGrab leaves it
		mCoinsPer = mCoins > 5000 ? 1 : mCoins/5000;
	}

/// <summary>
/// Only the first call records the start; FixedUpdate calls it every racing step and later calls
/// change nothing.
/// </summary>
public virtual void StartTimer() {
		if (!timerStarted) { 
			timerStarted = true;
			elapsedTime = Time.time;
		}
	}

public virtual IEnumerator PlayerDied() {
		// Hiding the health bar before the first wait makes any later call do nothing, so this
		// ending runs once.
		if (!gui.HealthBar.hidden) {
			StartCoroutine(gui.TutorialHelp("HideAll", false));
			gui.Flags.hidden = true;
			gui.Stunts.hidden = true;
			gui.HighScore.hidden = true;
			gui.Timer.hidden = true;
			gui.HealthBarSprite.hidden = true;
			gui.HealthBar.hidden = true;
			SwapMusicEnd();
			gui.LevelStart.text = "Oh NO!! You Drowned...\n\nRemember to use 'U' and your Left Stick to wright yourself.";
			gui.LevelStart.alphaFromTo(1,  0,  1, Easing.Linear.easeOut);
			gui.LevelStart.scaleFromTo(1, new Vector3(0,  0,  0), new Vector3(1,  1,  1), Easing.Bounce.easeOut);
			yield return new WaitForSeconds(5);
			gui.LevelStart.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			yield return new WaitForSeconds(1);
			gui.Fader.alphaTo(1,  1, Easing.Linear.easeInOut);
			yield return new WaitForSeconds(1);
			gui.Loading.hidden = false;
			gui.Loading.playSpriteAnimation("anim", 5);
			
			// Saved as 1, as PlayerWinner and RiverCompleted save it; the achievement endings save
			// 3.
			PlayerPrefs.SetInt("LoadOnScreen", 1);
			PlayerPrefs.Save();
			AsyncOperation Asynch = Application.LoadLevelAsync("MenuScene");
			yield return Asynch;
		}
	}

public virtual void FixedUpdate() {
		// Flag counts show only when gates are present outside practice; otherwise both labels are
		// hidden each step.
		if (!( gatesArePresent == false || practiceMode)) {
			gui.Flags.text = currentScore + "/" + totalFlags;
			if (multiplayerPVP) gui.FlagsP2.text = currentScoreP2 + "/" + totalFlags;
		} else { 
			gui.Flags.hidden = true;
			gui.FlagsP2.hidden = true;
		}
		
		if (stuntsArePresent == true && practiceMode == false) {
			gui.Stunts.text = stuntScore + "/" + totalStunts;
			if (multiplayerPVP == true) gui.StuntsP2.text = stuntScoreP2 + "/" + totalStunts;
		} else { 
			gui.Stunts.hidden = true;
			gui.StuntsP2.hidden = true;
		}
		
		if (!(multiplayerPVP)) gui.HealthBar.value = healthPower;
		
		// A controller count that doesn't match the Controllers list pauses the game, unless Moga
		// input is in use.
		if (loader.ControllerCount != loader.Controllers.Length && !InputManager.Moga) {
			gamePaused = true;
			gui.CheckControls();
		}
		
if (!gamePaused) {
			//Water Movement
			float yScroll = Water.mainTextureOffset.y + .008f;
			Vector2 waterScroll = Water.mainTextureOffset;
			
			waterScroll.y = yScroll;
			Water.mainTextureOffset = waterScroll;
			
			float xScroll = Water.mainTextureOffset.x + .001f;
			Vector2 waterScrollX = Water.mainTextureOffset;
			waterScrollX.x = xScroll;
			Water.mainTextureOffset = waterScrollX;
			
			// This check only runs unpaused, so setting gamePaused first keeps it from starting
			// PlayerDied a second time.
			if (healthPower <= 0) {
				gamePaused = true;
				StartCoroutine(PlayerDied());
			}
			
			// E.g. 0.998 becomes 1.003, and the next step sets it back to exactly 1.
			if (thrustPower <= 1) thrustPower += 0.005f;
			else thrustPower = 1;
			
			if (playerMode) {
				StartTimer();
				
				riverTime = Time.time - elapsedTime - pausedTime;
				
				if (TimeToCompleteIn > 0) {
					
					// For riverTime 75.37: 1 minute, 15 seconds and fraction 37, shown as
					// 01:15:37.
					minutes = (int)(riverTime / 60);
					seconds = (int)(riverTime % 60);
					fraction = (int)(riverTime * 100) % 100;
					
					//update the label value
					RiverTime = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
					
					// Half a second of grace past the limit; after it TimerStopped shows redTimer
					// in place of the running clock.
					if (riverTime <= TimeToCompleteIn + .5f) {
						gui.Timer.text = RiverTime;
						redTimer = RiverTime;
					} else {
						
						gui.TimerStopped.hidden = false;
						gui.TimerStopped.text = string.Empty + redTimer;
						gui.Timer.hidden = true;
					}
				} else if ((playerMode && TimeToCompleteIn < 1)) {
					gui.Timer.hidden = true;
					gui.TimerStopped.hidden = true;
				}
				
			}
			
		} else if (timerStarted) 
			pausedTime += Time.deltaTime;
		
		
		//Count Down Timer for trial mode
		if (!loader.WW3DIsUnlocked) gui.CountDownTimer.hidden = true;
		else if (loader.TimeRemaining > 0.1f) {
			// With 125.4 seconds left the label reads Trial 02:05; at 0.1 or less the label is
			// hidden.
			minutes2 = (int)(loader.TimeRemaining / 60);
			seconds2 = (int)(loader.TimeRemaining % 60);
			
			//update the label value
			countDownTimer = String.Format("{0:00}:{1:00}", minutes2, seconds2);
			gui.CountDownTimer.text = "Trial " + countDownTimer;
		} else if (loader.WW3DIsUnlocked && !gui.CountDownTimer.hidden) gui.CountDownTimer.hidden = true;
		
		
	}

public virtual void SwapMusicStart() {
		
		//play the new map audio
		loader.audioToSwapTo = runningTheRiver;
		loader.SwappingSound = true;
		Debug.Log("swapping ON");
		
	}

/// <summary>
/// Called both when the player drowns and when the course ends.
/// </summary>
public virtual void SwapMusicEnd() {
		
		//play the river completed audio
		loader.audioToSwapTo = riverCompleted;
		loader.SwappingSound = true;
		Debug.Log("swapping ON");
		
	}

public virtual IEnumerator StartGame() {
		gui.LevelStart.clear();
		Debug.Log(practiceMode + "  " + MultiPlayerMode);
		// Lists only achievements not yet saved as 2 for this level; practice shows the stored
		// RiverSetupDirections instead.
		if (!practiceMode) {
			gui.LevelStart.text += "ACHEIVEMENTS\n\n";
			
			if (PlayerPrefs.GetInt(Application.loadedLevelName + "Acheivement01") != 2) gui.LevelStart.text += " - Cross Finish Line -\n";
			if (PlayerPrefs.GetInt(Application.loadedLevelName + "Acheivement02") != 2) gui.LevelStart.text += " - Complete All Gates -\n";
			if (PlayerPrefs.GetInt(Application.loadedLevelName + "Acheivement03") != 2) gui.LevelStart.text += " - Complete All Stunts -\n";
			if (PlayerPrefs.GetInt(Application.loadedLevelName + "Acheivement04") != 2) {
				// Best time shown in minutes to two decimals: 95 seconds gives 1.58.
				float bestTimeMinutes = (Mathf.Round((PlayerPrefs.GetFloat(Application.loadedLevelName + "BestTime") / 60) * 100)) / 100;
				gui.LevelStart.text += " - Beat Your Best Time ( " + bestTimeMinutes + " )-\n";
			}
			if (PlayerPrefs.GetInt(Application.loadedLevelName + "Acheivement05") != 2) gui.LevelStart.text += " - Complete All Gates & Stunts -\n";
		} else gui.LevelStart.text += PlayerPrefs.GetString("RiverSetupDirections");
		
		gui.LevelStart.text += " \n\nGet Ready!";
		
		gui.LevelStart.alphaFromTo(1,  0,  1, Easing.Linear.easeOut);
		gui.LevelStart.scaleFromTo(1, new Vector3(0,  0,  0), new Vector3(1,  1,  1), Easing.Elastic.easeOut);
		// Holds the list on screen for the length of the start animation before GO! replaces it.
		yield return new WaitForSeconds(startAnimation.length);
		gui.LevelStart.scaleFromTo(.25f, new Vector3(1,  1,  1), new Vector3(0,  0,  0), Easing.Elastic.easeOut);
		gui.LevelStart.clear();
		
		
		gui.LevelStart.text = "GO!";
		gui.LevelStart.scaleFromTo(.5f, new Vector3(0,  0,  0), new Vector3(1.5f,  1.5f,  1), Easing.Elastic.easeOut); 
		
		yield return new WaitForSeconds(.5f);
		gui.LevelStart.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);		
		
		// The rain, tagged in RandomRain, is moved to the Player-tagged object's position with no
		// rotation.
		if (Rain != null && spawnedRain) {
			Transform RainObj = GameObject.FindGameObjectWithTag("Rain").transform;
			RainObj.position = GameObject.FindGameObjectWithTag("Player").transform.position;
			RainObj.rotation = Quaternion.identity;
		}
		
		
		SwapMusicStart();
		
		
	}

public virtual IEnumerator CourseComplete() {
		
		// levelCompleted makes a second call do nothing, so the ending runs once.
		if (!levelCompleted) {
			SwapMusicEnd();
			levelCompleted = true;
			Animation finishNode = GameObject.FindGameObjectWithTag("FinishNode").animation;
			playerMode = false;
			FinishMode = true;
			finishNode.animation.Play();
			
			gui.Flags.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			gui.Stunts.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			gui.HighScore.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			gui.Timer.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			gui.FlagsSprite.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			gui.StuntSprite.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			 
			if (!multiplayerPVP) {
				gui.HealthBarSprite.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
				gui.HealthBar.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			} else {
				gui.FlagsP2.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
				gui.FlagsSpriteP2.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
				gui.StuntsP2.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
				gui.StuntSpriteP2.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
			}
			
			
			yield return new WaitForSeconds(1);
			
			// Solo runs outside practice test achievements, PVP picks a winner, and practice runs
			// get RiverCompleted.
			if (!(practiceMode || multiplayerPVP)) {
				
				// TestAcheivement saves its results at once; yielding its result only waits a
				// frame.
				bool testAcheivement = this.TestAcheivement();
				yield return testAcheivement;
				if (testAcheivement) {
					Debug.Log("Acheivement Achieved");
					StartCoroutine(LevelSuccessfull());
				} else {
					Debug.Log("Acheivement not completed");
					StartCoroutine(LevelUnsuccessfull());
				}
			} else if (multiplayerPVP) {
				switch (this.PVPTest())
				{
					case 1:
						StartCoroutine(PlayerWinner(1));
						break;
					case 2:
						StartCoroutine(PlayerWinner(2));
						break;
					default:
						StartCoroutine(PlayerWinner(0));
						break;
				}
			}else {
				StartCoroutine(RiverCompleted());
			}
			
			}
	}

/// <summary>
/// winner is 1, 2 or 0 for a tie, as PVPTest returns; any other value leaves the text as it was.
/// </summary>
public virtual IEnumerator PlayerWinner(int winner) {
		switch (winner)
		{
			case 1:
				gui.LevelStart.text = ("Player 1 is the Winner!\n" + "Player 1 Score: ") + (currentScore + stuntScore) + " pts" + "\nPlayer 2 Score: " + (currentScoreP2 + stuntScoreP2) + " pts" + "\nFinish Line Bonus: 5 pts";
				break;
			case 2:
				gui.LevelStart.text = ("Player 2 is the Winner!\n" + "Player 2 Score: ") + (currentScoreP2 + stuntScoreP2) + " pts" + "\nPlayer 1 Score: " + (currentScore + stuntScore) + " pts" + "\nFinish Line Bonus: 5 pts";
				break;
			case 0:
				gui.LevelStart.text = ("Looks like it's a tie!\n" + "Player 1 Score: ") + (currentScore + stuntScore) + " pts" + "\nPlayer 2 Score: " + (currentScoreP2 + stuntScoreP2) + " pts" + "\nFinish Line Bonus: 5 pts";
				break;
		}
		gui.LevelStart.alphaFromTo(1,  0,  1, Easing.Linear.easeOut);
		gui.LevelStart.scaleFromTo(1, new Vector3(0,  0,  0), new Vector3(1,  1,  1), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		gui.LevelStart.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
		yield return new WaitForSeconds(1);
		gui.Fader.alphaTo(1,  1, Easing.Linear.easeInOut);
		yield return new WaitForSeconds(1);
		gui.Loading.hidden = false;
		gui.Loading.playSpriteAnimation("anim", 5);
		// LoadOnScreen is saved only outside MultiPlayerMode.
		if (!MultiPlayerMode) {
			PlayerPrefs.SetInt("LoadOnScreen", 1);
			PlayerPrefs.Save();
		}
		AsyncOperation Asynch = Application.LoadLevelAsync("MenuScene");
		yield return Asynch;
	}

/// <summary>
/// Appends to kayakArray each locked kayak whose index is in the comma list unlockedKayaks. For
/// "1,3" with three locked kayaks, lockedKayaks[1] is added and 3 is skipped as out of range. An
/// empty string splits to one empty part and adds nothing, a repeated index is added twice, and a
/// non-numeric part makes int.Parse throw. Returns true, which Start yields.
/// </summary>
public virtual bool UnlockKayaks() {
		string unlockedKayaks = PlayerPrefs.GetString("unlockedKayaks");
		string[] boatNumbers = unlockedKayaks.Split(',');
		foreach (string boatNumber in boatNumbers) if ((boatNumber != string.Empty) && (lockedKayaks.Length - 1 >= int.Parse(boatNumber))) { kayakArray = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), kayakArray, new GameObject[] { lockedKayaks[int.Parse(boatNumber)] }); }
		return true;
	}

/// <summary>
/// Works as UnlockKayaks does, for helmets listed under the unlockedHats key.
/// </summary>
public virtual bool UnlockHelmets() {
		string unlockedHelmets = PlayerPrefs.GetString("unlockedHats");
		string[] helmetNumbers = unlockedHelmets.Split(',');
		foreach (string helmetNumber in helmetNumbers) if ((helmetNumber != string.Empty) && (LockedHelmets.Length - 1 >= int.Parse(helmetNumber))) { HelmetArray = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), HelmetArray, new GameObject[] { LockedHelmets[int.Parse(helmetNumber)] }); }
		return true;
	}
	
/// <summary>
/// Works as UnlockKayaks does, for hairs listed under unlockedHairs.
/// </summary>
public virtual bool UnlockHairs() {
		string unlockedHairs = PlayerPrefs.GetString("unlockedHairs");
		string[] hairNumbers = unlockedHairs.Split(',');
		foreach (string hairNumber in hairNumbers) if ((hairNumber != string.Empty) && (LockedHairs.Length - 1 >= int.Parse(hairNumber))) { HairArray = (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), HairArray, new GameObject[] { LockedHairs[int.Parse(hairNumber)] }); }
		return true;
	}

/// <summary>
/// Each category gives its leader only the margin. For a tie in gates, player 2 is credited
/// the zero difference; a tie in stunts credits no one. The stunt leader also gets their own
/// bonus. For example, gates 5 to 3 gives P1 2; stunts 1 to 4 with bonusWinP2 2 gives P2 5, so
/// player 2 wins. Returns 0 for equal totals.
/// </summary>
public virtual int PVPTest() {
		int player1Score = 0;
		int player2Score = 0;
		if (gatesArePresent == true) { if (currentScore > currentScoreP2) {
				player1Score = player1Score + (currentScore - currentScoreP2);
			} else { player2Score = player2Score + (currentScoreP2 - currentScore);
			}
		}
		if (stuntsArePresent == true) { if (stuntScore > stuntScoreP2) {
				player1Score = player1Score + (stuntScore - stuntScoreP2 + bonusWin);
			} else if (stuntScoreP2 > stuntScore) { player2Score = player2Score + (stuntScoreP2 - stuntScore + bonusWinP2);
			}
		}
		int whoWins = 0;
		if (player1Score > player2Score) whoWins = 1; else if (player1Score == player2Score) whoWins = 0; else whoWins = 2;
		return whoWins;
	}

/// <summary>
/// Saves this run's achievements for the current level and lists them in LevelStart. Returns true
/// on a first finish, all gates, all stunts, a first best-time beat, or gates and stunts together,
/// even when all-gates or all-stunts was saved on an earlier run.
/// </summary>
public virtual bool TestAcheivement() {
		bool proceed = false;
		gui.LevelStart.clear();
		gui.LevelStart.text += "ACHEIVEMENTS COMPLETED\n";
		// A stored best time of 0 or less means no finish yet: this run's time becomes the best
		// and the finish achievement is saved.
		if ((PlayerPrefs.GetFloat(Application.loadedLevelName + "BestTime") <= 0)) {
			PlayerPrefs.SetFloat(Application.loadedLevelName + "BestTime", riverTime);
			PlayerPrefs.SetInt(Application.loadedLevelName + "Acheivement01", 2);
			proceed = true;
			gui.LevelStart.text += "- Crossed the Finish Line -\n";
		}
		if ((gatesArePresent == true && currentScore == totalFlags)) {
			PlayerPrefs.SetInt(Application.loadedLevelName + "Acheivement02", 2);
			proceed = true;
			gui.LevelStart.text += "- Completed all Gates -\n";
		}
		if ((stuntsArePresent == true && stuntScore == totalStunts)) {
			PlayerPrefs.SetInt(Application.loadedLevelName + "Acheivement03", 2);
			proceed = true;
			gui.LevelStart.text += "- Completed all Stunts -\n";
		}
		// Strictly less, so on a first finish, with the best just set to riverTime, this is false.
		// Later improvements update the time but set proceed only the first time achievement 04 is
		// saved.
		if (((riverTime < PlayerPrefs.GetFloat(Application.loadedLevelName + "BestTime")))) {
			PlayerPrefs.SetFloat(Application.loadedLevelName + "BestTime", riverTime);
			gui.LevelStart.text += "- You Beat Your Best Time -\n";
			if (PlayerPrefs.GetInt(Application.loadedLevelName + "Acheivement04") != 2) {
				PlayerPrefs.SetInt(Application.loadedLevelName + "Acheivement04", 2);
				proceed = true;
			}
		}
		if ((stuntsArePresent && stuntScore == totalStunts && gatesArePresent && currentScore == totalFlags)) {
			PlayerPrefs.SetInt(Application.loadedLevelName + "Acheivement05", 2);
			proceed = true;
			gui.LevelStart.text += "- Completed all Gates & Stunts -\n";
		}
		return proceed;
	}

public virtual IEnumerator RiverCompleted() {
		
		gui.LevelStart.text = "Done already? You must be a pro!";
		gui.LevelStart.alphaFromTo(1,  0,  1, Easing.Linear.easeOut);
		gui.LevelStart.scaleFromTo(1, new Vector3(0,  0,  0), new Vector3(1,  1,  1), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		gui.LevelStart.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
		yield return new WaitForSeconds(1);
		gui.Fader.alphaTo(1,  1, Easing.Linear.easeInOut);
		yield return new WaitForSeconds(1);
		gui.Loading.hidden = false;
		gui.Loading.playSpriteAnimation("anim", 5);
		if (!MultiPlayerMode) {
			PlayerPrefs.SetInt("LoadOnScreen", 1);
			PlayerPrefs.Save();
		}
		AsyncOperation Asynch = Application.LoadLevelAsync("MenuScene");
		yield return Asynch;
	}

/// <summary>
/// Plays the achievement sound when gui has both the clip and an AudioSource, shows the icon for
/// about four seconds, then shows LevelStart with the list TestAcheivement wrote.
/// </summary>
public virtual IEnumerator LevelSuccessfull() {
		if ((null != gui.AcheivementCompletedAudio) && gui.GetComponent<AudioSource>()) {
			gui.GetComponent<AudioSource>().clip = gui.AcheivementCompletedAudio;
			gui.GetComponent<AudioSource>().Play();
		}
		gui.AcheivementCompleteIcon.alphaFromTo(1,  0,  1, Easing.Linear.easeOut);
		gui.AcheivementCompleteIcon.hidden = false;
		gui.AcheivementCompleteIcon.scaleFromTo(1, new Vector3(0,  0,  0), new Vector3(1,  1,  1), Easing.Bounce.easeOut);
		
		yield return new WaitForSeconds(3);
		gui.AcheivementCompleteIcon.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
		yield return new WaitForSeconds(1);
		gui.AcheivementCompleteIcon.hidden = true;

		gui.LevelStart.alphaFromTo(1,  0,  1, Easing.Linear.easeOut);
		gui.LevelStart.scaleFromTo(1, new Vector3(0,  0,  0), new Vector3(1,  1,  1), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(4);
		gui.LevelStart.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
		yield return new WaitForSeconds(1);
		gui.Fader.alphaTo(1,  1, Easing.Linear.easeInOut);
		yield return new WaitForSeconds(1);
		gui.Loading.hidden = false;
		gui.Loading.playSpriteAnimation("anim", 5);
		if (!MultiPlayerMode){ 
			// Achievement endings save LoadOnScreen as 3, not 1.
			PlayerPrefs.SetInt("LoadOnScreen", 3);
			PlayerPrefs.Save();
		}
		AsyncOperation Asynch = Application.LoadLevelAsync("MenuScene");
		yield return Asynch;
		
	}
	
public virtual IEnumerator LevelUnsuccessfull() {
		gui.LevelStart.text = "You didn't unlock any new Acheivements, better luck next time.";
		gui.LevelStart.alphaFromTo(1, 0, 1, Easing.Linear.easeOut);
		gui.LevelStart.scaleFromTo(1, new Vector3(0, 0, 0), new Vector3(1, 1, 1), Easing.Bounce.easeOut);
		yield return new WaitForSeconds(3);
		gui.LevelStart.alphaFromTo(1,  1,  0, Easing.Linear.easeOut);
		yield return new WaitForSeconds(1);
		gui.Fader.alphaTo(1,  1, Easing.Linear.easeInOut);
		yield return new WaitForSeconds(1);
		gui.Loading.hidden = false;
		gui.Loading.playSpriteAnimation("anim", 5);
		if (!MultiPlayerMode) {
			PlayerPrefs.SetInt("LoadOnScreen", 3);
			PlayerPrefs.Save();
		}
		AsyncOperation Asynch = Application.LoadLevelAsync("MenuScene");
		yield return Asynch;
	}

public virtual void RandomRain() {
		// Random.value lies between 0 and 1, so rain spawns about half the time.
		if ((Rain != null && 0.5f < UnityEngine.Random.value)) {
			GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
			spawnedRain = true;
			Debug.Log("raining");
			GameObject rainObj = (GameObject)Instantiate(Rain, cameraObj.transform.position, Quaternion.identity);
			rainObj.transform.parent = (cameraObj.transform);
			rainObj.transform.position = Vector3.zero;
			// The tag lets StartGame find the rain again.
			rainObj.transform.tag = ("Rain");
		} 
	}//END RANDOM RAIN FUNCTION

/// <summary>
/// Each coin adds 10 to its total and saves it at once.
/// </summary>
public virtual void CoinGrab(bool goldCoin) {
		
		if (goldCoin) {
			gCoins += 10;
			
			// The gold meter's scale grows with the total: up to 5000 it fills against 5000, past
			// 5000 against 15000, and from just over 15000 to 30000 against 30000; e.g. 7000 coins
			// give about 0.467.
			if ((!(gCoins <= 15000) && !(gCoins > 30000))) gCoinsPer = gCoins/30000;
			else if (!(gCoins <= 5000)) gCoinsPer = gCoins/15000;
			else gCoinsPer = gCoins/5000;
			gui.GoldCBar.hidden = false;
			gui.CoinMeterBG.hidden = false;
			gui.GoldCBar.value = gCoinsPer;
			PlayerPrefs.SetInt("GoldCoinCount", (int)gCoins);
			
			StartCoroutine(gui.HideGold());
			
		} else { mCoins += 10;
			
			// Past 5000 the moon meter keeps its last value.
			if (!(mCoins > 5000)) mCoinsPer = mCoins/5000; 
			gui.MoonCBar.hidden = false;
			gui.MoonMeterBG.hidden = false;
			gui.MoonCBar.value = mCoinsPer;
			PlayerPrefs.SetInt("MoonCoinCount", (int)mCoins);
			Debug.Log(mCoinsPer);
			
			StartCoroutine(gui.HideMoon());
		}
		
		//play the coin audio if there is one
		if (null != CoinAudio) {
			audio.clip = CoinAudio;
			audio.Play();
		}
		
	}

/// <summary>
/// Finds the HUD, the day-night cycle and the loader in the scene and this object's GateMaster;
/// FixedUpdate, StartGame and the endings need gui and loader set first.
/// </summary>
public virtual void Main() {
	gui = (GUI_HUD)FindObjectOfType(typeof(GUI_HUD));
	gateBuilder = (GateMaster)GetComponent(typeof(GateMaster));
	DayNight = (DayNightCycle)FindObjectOfType(typeof(DayNightCycle));
	loader = (loadingScript)FindObjectOfType(typeof(loadingScript));
}
}
