using System;
using UnityEngine;
using OuyaSDK;

/// <summary>
/// The bridge to the console's store: asks it for the unlock product. Paid, the purchase is
/// recorded and the menu is built again, unlocked; not paid, the menu shows its error.
/// </summary>
[Serializable]
public class JCommander
{
	public string productId = "WW3D_Unlock";
	[NonSerialized]
	public loadingScript loader;

	// From the Unlock button.
	public virtual void GetProducts() {
		Purchase();
	}

	// From the first-purchase offer.
	public virtual void GetDProducts() {
		Purchase();
	}

	public virtual void Purchase() {
		if (OuyaStore.RequestPurchase(productId)) {
			PlayerPrefs.SetString("WW3DPurchased", "ofCourseIBoughtIt");
			PlayerPrefs.Save();
			loader.CheckLicence();
			Application.LoadLevel(Application.loadedLevelName);
		} else {
			GUI_Menu menu = (GUI_Menu)UnityEngine.Object.FindObjectOfType(typeof(GUI_Menu));
			if (menu) menu.StartCoroutine(menu.Error());
		}
	}
}
