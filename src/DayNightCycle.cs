using System;
using UnityEngine;

/// <summary>
/// Day or night look of a scene. The saved "dayMode" is 2 for night and 1 for day.
/// </summary>
[Serializable]
public class DayNightCycle : MonoBehaviour
{
	public GameObject sun;
	public GameObject moon;
	public Material daySky;
	public Material nightSky;
	public Color dayAmbient = new Color(0.5f, 0.5f, 0.5f, 1);
	public Color nightAmbient = new Color(0.1f, 0.1f, 0.25f, 1);

	public virtual void DayMode() {
		PlayerPrefs.SetInt("dayMode", 1);
		SetLook(false);
	}

	public virtual void NightMode() {
		PlayerPrefs.SetInt("dayMode", 2);
		SetLook(true);
	}

	// Gives the scene the stored look.
	public virtual void LoadEnviro() {
		SetLook(PlayerPrefs.GetInt("dayMode") > 1);
	}

	public virtual void SetLook(bool night) {
		sun.SetActive(!night);
		moon.SetActive(night);
		RenderSettings.skybox = night ? nightSky : daySky;
		RenderSettings.ambientLight = night ? nightAmbient : dayAmbient;
	}
}
