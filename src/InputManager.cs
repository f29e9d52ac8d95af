using System;
using UnityEngine;
using OuyaSDK;

/// <summary>
/// The game's named actions on the OUYA pad, read through the scene's OUYAControllerObject.
/// The pad layout names no start button, so StartBtn is the left stick click (L3).
/// </summary>
public class InputManager
{
	static OUYAControllerObject pad;

	// No Moga pad is supported.
	public static bool Moga {
		get { return false; }
	}

	static OUYAControllerObject Pad() {
		if (!pad) pad = (OUYAControllerObject)UnityEngine.Object.FindObjectOfType(typeof(OUYAControllerObject));
		return pad;
	}

	public static bool GetButton(string action, OuyaPlayer player) {
		if (!Pad()) return false;
		switch (action) {
		case "Acceleration": return pad.GetButton(player, KeyEnum.BUTTON_A); // O
		case "Orbit": return pad.GetButton(player, KeyEnum.BUTTON_X); // U
		case "Option": return pad.GetButton(player, KeyEnum.BUTTON_Y); // Y
		case "Exit": return pad.GetButton(player, KeyEnum.BUTTON_B); // A
		case "DUp": return pad.GetButton(player, KeyEnum.BUTTON_DPAD_UP);
		case "DDown": return pad.GetButton(player, KeyEnum.BUTTON_DPAD_DOWN);
		case "DLeft": return pad.GetButton(player, KeyEnum.BUTTON_DPAD_LEFT);
		case "DRight": return pad.GetButton(player, KeyEnum.BUTTON_DPAD_RIGHT);
		case "SkipLeft": return pad.GetButton(player, KeyEnum.BUTTON_L1);
		case "SkipRight": return pad.GetButton(player, KeyEnum.BUTTON_R1);
		case "TurnLeft": return pad.GetButton(player, KeyEnum.BUTTON_L2);
		case "TurnRight": return pad.GetButton(player, KeyEnum.BUTTON_R2);
		case "StartBtn": return pad.GetButton(player, KeyEnum.BUTTON_L3);
		}
		return false;
	}

	public static float GetAxis(string axis, OuyaPlayer player) {
		if (!Pad()) return 0;
		switch (axis) {
		case "Vertical": return pad.GetAxis("LY", player); // positive is down
		case "Roll": return pad.GetAxis("LX", player);
		case "Yaw": return pad.GetAxis("RX", player);
		case "Pitch": return pad.GetAxis("RY", player);
		case "TurnLeft": return pad.GetAxis("LT", player);
		case "TurnRight": return pad.GetAxis("RT", player);
		}
		return 0;
	}
}
