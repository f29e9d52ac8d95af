using System;
using UnityEngine;
using OuyaSDK;

/// <summary>
/// Lives through scene loads: the pads claimed in the menu, the sound setting, the music and the
/// trial. The game is unlocked while the trial has time left or it was bought.
/// </summary>
[Serializable]
public class loadingScript : MonoBehaviour
{
	// The loader kept across loads.
	static loadingScript kept;

	// The OuyaPlayer of each of the four slots: the menu claims them, the river reads them.
	[HideInInspector]
	public OuyaPlayer[] Players = new OuyaPlayer[] { OuyaPlayer.player1, OuyaPlayer.player2, OuyaPlayer.player3, OuyaPlayer.player4 };
	// The connected pads, and how many there were when the scene was loaded.
	[HideInInspector]
	public string[] Controllers = new string[0];
	[HideInInspector]
	public int ControllerCount = 0;
	[HideInInspector]
	public bool setPlayer = false;
	public bool isMobile = false;
	public bool isTest = false;
	public bool MogaPro = false;
	[HideInInspector]
	public bool audioOn = false;
	[HideInInspector]
	public bool SwappingSound = false;
	[HideInInspector]
	public AudioClip audioToSwapTo;
	// Seconds of play the trial gives.
	public float trialLength = 1800;
	[HideInInspector]
	public float TimeRemaining = 0;
	[HideInInspector]
	public bool WW3DIsUnlocked = false;
	public JCommander jCommander = new JCommander();

	public virtual void Awake() {
		// A loader from a reloaded menu leaves the kept one in charge.
		if (kept && kept != this) {
			DestroyImmediate(gameObject);
			return;
		}
		kept = this;
		DontDestroyOnLoad(gameObject);
		jCommander.loader = this;
		PlayerPrefs.SetInt("StartCount", PlayerPrefs.GetInt("StartCount") + 1);
		// a first start has sound
		if (!PlayerPrefs.HasKey("audioOn")) PlayerPrefs.SetInt("audioOn", 2);
		PlayerPrefs.Save();
		audioOn = PlayerPrefs.GetInt("audioOn") > 1;
		TimeRemaining = PlayerPrefs.HasKey("TimeRemaining") ? PlayerPrefs.GetFloat("TimeRemaining") : trialLength;
		CheckLicence();
	}

	// After every load, the first included: the river keeps the count of pads it was started with.
	public virtual void OnLevelWasLoaded(int level) {
		Controllers = Input.GetJoystickNames();
		ControllerCount = Controllers.Length;
	}

	public virtual void CheckLicence() {
		bool bought = PlayerPrefs.GetString("WW3DPurchased") == "ofCourseIBoughtIt";
		if (bought) TimeRemaining = 0;
		WW3DIsUnlocked = bought || TimeRemaining > 0;
	}

	public virtual void Update() {
		Controllers = Input.GetJoystickNames();
		if (SwappingSound) {
			audio.clip = audioToSwapTo;
			audio.Play();
			SwappingSound = false;
		}
		if (TimeRemaining > 0) {
			int before = (int)TimeRemaining;
			TimeRemaining = Mathf.Max(TimeRemaining - Time.deltaTime, 0);
			// kept once a second and when it runs out, not every frame
			if ((int)TimeRemaining != before || TimeRemaining == 0) {
				PlayerPrefs.SetFloat("TimeRemaining", TimeRemaining);
				PlayerPrefs.Save();
			}
			CheckLicence();
			// The trial is over, in the menu or a river: the menu opens again on the locked main menu.
			if (!WW3DIsUnlocked) {
				PlayerPrefs.SetInt("LoadOnScreen", 0);
				Application.LoadLevel("MenuScene");
			}
		}
	}
}
