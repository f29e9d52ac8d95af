/*
 * Reads controller axes and buttons through Unity's Input class for a player given as an
 * OuyaSDK.OuyaPlayer value, keeping no state between calls. Axes turn a mapping name into an Input
 * Manager axis name such as "Joy1 Axis 4" and read it with Input.GetAxis. Buttons go from a
 * KeyEnum to a button number, then through GetKeyCode to a name such as "Joystick1Button3". That
 * name is parsed into OuyaKeyCode and cast to KeyCode for Input.GetKey.
 */
using System;
using UnityEngine;

public class OUYAControllerObject : MonoBehaviour
{
    /// <summary>
    /// The lifecycle hooks are empty virtual methods, so a subclass can override them without
    /// calling base.
    /// </summary>
    public virtual void Start() {}

    public virtual void Awake()
    {
    }

    public virtual void OnDestroy()
    {
    }

    /// <summary>
    /// Pause and resume do nothing here and keep no input state to reset.
    /// </summary>
    public virtual void OuyaOnPause(){
    }

    public virtual void OuyaOnResume(){
    }

    public virtual float GetAxis(string ouyaMapping, OuyaSDK.OuyaPlayer player){
        float rtn;
        string strMapping = String.Empty;
        // The player's enum value is used as the joystick number unchanged, as in GetKeyCode.
        // Each built name, such as "Joy2 Axis 5" for RY at value 2, must be defined in the
        // Input Manager or Input.GetAxis throws.
        int p = (int)player;
        switch(ouyaMapping)
        {
            case "LX":
                strMapping = String.Format("Joy{0} Axis 1",p);
                break;
            case "LY":
                strMapping = String.Format("Joy{0} Axis 2",p);
                break;
            case "RX":
                strMapping = String.Format("Joy{0} Axis 4",p);
                break;
            case "RY":
                strMapping = String.Format("Joy{0} Axis 5",p);
                break;
            case "LT":
                strMapping = String.Format("Joy{0} Axis 9",p);
                break;
            case "RT":
                strMapping = String.Format("Joy{0} Axis 10",p);
                break;
            case "DP_X":
                strMapping = String.Format("Joy{0} Axis 6",p);
                break;
            case "DP_Y":
                strMapping = String.Format("Joy{0} Axis 7",p);
                break;
            default:
                // An unrecognized mapping name returns 0 without calling Input, so a typo reads as
                // a centred stick rather than an error.
                return 0;
        }
        rtn = Input.GetAxis(strMapping);
        return rtn;
    }

    //KeyCodes based on OuyaPlayer
    //Joystick{0} + KeyCodes where {0} is playerNum, the pad the menu claimed
    public virtual string GetKeyCode(OuyaSDK.OuyaPlayer player, int buttonNum){
        
        int playerNum = (int)player;
        
        switch(player)
        {
            case OuyaSDK.OuyaPlayer.player1:
            case OuyaSDK.OuyaPlayer.player2:
            case OuyaSDK.OuyaPlayer.player3:
            case OuyaSDK.OuyaPlayer.player4:
            case OuyaSDK.OuyaPlayer.player5:
            case OuyaSDK.OuyaPlayer.player6:
            case OuyaSDK.OuyaPlayer.player7:
            case OuyaSDK.OuyaPlayer.player8:
                // Enum value 3 with button 5 gives "Joystick3Button5".
                return String.Format("Joystick{0}Button{1}",playerNum,buttonNum);
            default:
                // Any player value outside player1 to player8 gives an empty string, which the
                // private GetButton reports as not pressed.
                return String.Empty;
        }
    }
    
    private bool GetButton(OuyaSDK.OuyaPlayer player, int buttonNum)
    {
        string keyCode = GetKeyCode(player, buttonNum);
        
        if (String.IsNullOrEmpty(keyCode))
            return false;
        
        // Enum.Parse throws if OuyaKeyCode has no member with this exact name, and the cast to
        // KeyCode carries over only the numeric value, so the two enums' numbers must match.
        int rtn = (int)System.Enum.Parse(typeof(OuyaKeyCode),keyCode);
        return Input.GetKey((KeyCode)rtn);
    }
    
    /// <summary>
    /// The two trigger buttons are also read as buttons here: L2 is button 12 and R2 is 13, beside
    /// the axes 9 and 10 used in GetAxis. Any KeyEnum value not listed falls through to false.
    /// </summary>
    public virtual bool GetButton (OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode) {
        switch (keyCode) {
        case OuyaSDK.KeyEnum.BUTTON_A:
            return GetButton(player, 0);
        case OuyaSDK.KeyEnum.BUTTON_B:
            return GetButton(player, 3);
        case OuyaSDK.KeyEnum.BUTTON_X:
            return GetButton(player, 1);
        case OuyaSDK.KeyEnum.BUTTON_Y:
            return GetButton(player, 2);
        case OuyaSDK.KeyEnum.BUTTON_L1:
            return GetButton(player, 4);
        case OuyaSDK.KeyEnum.BUTTON_L2:
            return GetButton(player, 12);
        case OuyaSDK.KeyEnum.BUTTON_R1:
            return GetButton(player, 5);
        case OuyaSDK.KeyEnum.BUTTON_R2:
            return GetButton(player, 13);
        case OuyaSDK.KeyEnum.BUTTON_DPAD_UP:
            return GetButton(player, 8);
        case OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN:
            return GetButton(player, 9);
        case OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT:
            return GetButton(player, 10);
        case OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT:
            return GetButton(player, 11);
        case OuyaSDK.KeyEnum.BUTTON_L3:
            return GetButton(player, 6);
        case OuyaSDK.KeyEnum.BUTTON_R3:
            return GetButton(player, 7);
        }
        return false;
    }
}
