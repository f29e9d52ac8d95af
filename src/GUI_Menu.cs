/*
 * Main menu component that holds the Inspector references for the menu's sprites, buttons,
 * progress bars, text, audio and river setups, plus the flags and counters the menu keeps. Its
 * start-up runs as a coroutine through a StartGenerator built around this instance. SwapMusic
 * hands the menu clip to the loader and raises the loader's swap flag.
 */
using UnityEngine;
using OuyaSDK;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UIToolkitNameSpace;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public partial class GUI_Menu : MonoBehaviour {
	public float guiScaleFactor = 1.0f;
	public float textScaleFactor = 1.0f;
	public Material Water;
	public int playerNum = 0;
	/// <summary>
	/// UnityScript.Lang.Array is untyped, so elements come back as object and need a cast before
	/// use. The field stays public although the Inspector hides it.
	/// </summary>
	[HideInInspector]
	public Array players;
	public int isPlayer = 0;
	public OuyaPlayer playerName;
	public Transform[] riverSetups;
	public int currentRiver;
	public int lastRiver;
	public Transform[] riverSetupsLocked;
	public KayakBuilder kayakBuilder;
	public CharacterBuilder characterBuilder;
	public DayNightCycle DNCycle;
	public RandomHint hint;
	public loadingScript loader;
	public UISprite Loading;
	public bool firstLoad = true;
	public UIToggleButton SoundBtn;
	public UISprite SafeZone;
	public UISprite FirstPurchaseBtn;
	public UISprite WW3DUnlocked;
	public UIButton CampaignBtn;
	public UIButton MultiplayerBtn;
	public UIButton PracticeBtn;
	public UIButton ContinueGame;
	public UIButton Controls;
	/// <summary>
	/// Many controls come as a plain field plus a ...Selected twin. The twins do not always share a
	/// type: ContinueBtn, DeleteBtn, SaveBtn and ReturnBtn are UIButton while their Selected twins
	/// are UISprite.
	/// </summary>
	public UISprite WW3DUnlockedSelected;
	public UIButton CampaignBtnSelected;
	public UIButton MultiplayerBtnSelected;
	public UIButton PracticeBtnSelected;
	public UIButton ContinueGameSelected;
	public UIButton ControlsSelected;
	public UISprite ErrorDisplay;
	/// <summary>
	/// Hidden from the Inspector but public. Nothing in this class reads or sets it.
	/// </summary>
	[HideInInspector]
	public bool loading = false;
	public UISprite ControlsScheme;
	public UIButton RiverSwapVertical;
	public UISprite UnlockItemIcon;
	public AudioClip UnlockItemAudio;
	public UISprite CoOpBtn;
	public UISprite CoOpBtnSelected;
	public UISprite PvpBtn;
	public UISprite PvpBtnSelected;
	public UIButton CharacterBtn;
	public UIButton CharacterBtnSelected;
	public UIButton KayakBtn;
	public UIButton KayakBtnSelected;
	public UIButton ContinueBtn;
	public UISprite ContinueBtnSelected;
	public UIButton StartGameBtn;
	public UIButton NightModeBtn;
	public UIButton DeleteBtn;
	public UISprite DeleteBtnSelected;
	public UIButton SaveBtn;
	public UISprite SaveBtnSelected;
	public UIButton FaceBtn;
	public UIButton FaceBtnSelected;
	public UIButton GlassesBtn;
	public UIButton GlassesBtnSelected;
	public UIButton FeaturesBtn;
	public UIButton FeaturesBtnSelected;
	public UIButton HairBtn;
	public UIButton HairBtnSelected;
	public UIButton HelmetBtn;
	public UIButton HelmetBtnSelected;
	public UIButton ShirtBtn;
	public UIButton ShirtBtnSelected;
	public UIButton LifeJacketBtn;
	public UIButton LifeJacketBtnSelected;
	public UIButton NameBox;
	public UIButton NameBoxSelected;
	public UIButton ReturnBtn;
	public UISprite ReturnBtnSelected;
	public UIButton ShortsBtn;
	public UIButton ShortsBtnSelected;
	public UIButton SkinToneBtn;
	public UIButton SkinToneBtnSelected;
	public UIButton ColorBtn;
	public UIButton ColorBtnSelected;
	public UIButton DesignBtn;
	public UIButton DesignBtnSelected;
	public UIButton DecalBtn;
	public UIButton DecalBtnSelected;
	public UISprite CharacterSaved;
	public UISprite CharacterDeleted;
	public UISprite KayakNameBox;
	public UIProgressBar SpeedBar;
	public UISprite SpeedBarBG;
	public UIProgressBar AccelerationBar;
	public UISprite AccelerationBarBG;
	public UIProgressBar TrackingBar;
	public UISprite TrackingBarBG;
	public UIProgressBar ManeuverBar;
	public UISprite ManeuverBarBG;
	public UIProgressBar DragBar;
	public UISprite DragBarBG;
	public UISprite Player2Btn;
	public UISprite Player2BtnSelected;
	public UISprite Player3Btn;
	public UISprite Player3BtnSelected;
	public UISprite Player4Btn;
	public UISprite Player4BtnSelected;
	public UISprite ControllerBtn;
	public UISprite ControllerBtnSelected;
	public UISprite Controller1Btn;
	public UISprite Controller1BtnSelected;
	public UISprite Controller2Btn;
	public UISprite Controller2BtnSelected;
	public UISprite Controller3Btn;
	public UISprite Controller3BtnSelected;
	public UISprite Controller4Btn;
	public UISprite Controller4BtnSelected;
	public UISprite pressGOBtn;
	public UISprite pressOBtn;
	public UISprite pressUBtn;
	public UISprite pressYBtn;
	public UISprite pressABtn;
	public UISprite Fader;
	public Transform BG;
	public bool selectPlayers = false;
	public bool startingLocation = false;
	public bool customizeLocation = false;
	public bool riverLocation = false;
	public bool multiPlayerSelect = false;
	public bool settingsArea = false;
	public AudioClip buttonSound;
	public AudioClip MenuAudio;
	/// <summary>
	/// Starts at 1. Hidden from the Inspector, so the value is set only in code.
	/// </summary>
	[HideInInspector]
	public float MusicVolumeFloat = 1;
	/// <summary>
	/// This is the menu's own flag. SwapMusic sets loader.SwappingSound and leaves this field
	/// untouched.
	/// </summary>
	[HideInInspector]
	public bool SwappingSound = false;
	public UIToolkit buttonUI;
	public UIToolkit riverUI;
	public UIToolkit textToolkit;
	public UIToolkit helpUI;
	public UITextInstance playerNumberTxt;
	public UITextInstance charName;
	public UITextInstance kayakNameText;
	public UITextInstance creditsText;
	public UITextInstance hintText;
	public UITextInstance instructions;
	public UIText text;
	public UIText riverText;
	public bool stick = false;
	public UITextInstance CountDownTimer;
	/// <summary>
	/// Together with seconds and countDownTimer, this holds hidden countdown state that starts at 0
	/// / null. Note that countDownTimer, a string, and CountDownTimer, a UITextInstance, differ
	/// only by case.
	/// </summary>
	[HideInInspector]
	public int minutes = 0;
	[HideInInspector]
	public int seconds = 0;
	[HideInInspector]
	public string countDownTimer;
	
	/// <summary>
	/// Null until code assigns it. Being hidden, it is not filled from the Inspector.
	/// </summary>
	[HideInInspector]
	public string[] joystickNames;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine: the menu start-up (StartGenerator, GUI_Menu.StartGenerator.cs).
	/// </summary>
	public virtual IEnumerator Start () {
		// Each call builds a fresh StartGenerator around this component, so every enumerator keeps
		// its own state. Unity advances it one step per yield.
		return new StartGenerator(this).GetEnumerator();
	}
	
	/// <summary>
	/// The clip is stored before the flag is raised, so anything that reacts to
	/// loader.SwappingSound finds audioToSwapTo already set. Needs loader assigned. If MenuAudio is
	/// empty, the loader receives null as the clip.
	/// </summary>
	public virtual void SwapMusic (){
		loader.audioToSwapTo = MenuAudio;
		loader.SwappingSound = true;
		Debug.Log("swapping ON");
	}
}
