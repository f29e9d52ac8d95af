/*
 * Animates the customization, river-select and multiplayer-choice screens of the menu on and off
 * screen by tweening UIToolkit sprites with `positionTo` and toggling their `hidden` flags. The
 * coroutines slide elements first and change visibility only after a `WaitForSeconds` that roughly
 * matches the tween length, so elements stay visible while they move. `HideCustomizationMenu`
 * waits 1 second, and `ShowRiverSelectMenu` also waits 1 second before bringing its elements in,
 * so the two can be started together for a hand-off. Every target is computed as the element's
 * current `localPosition` plus a fraction of `Screen.width` or `Screen.height`, which makes each
 * slide relative and resolution-scaled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIToolkitNameSpace;

public partial class GUI_Menu : MonoBehaviour {
  /// <summary>
  /// Slides the customization widgets off screen, waits one second, then sets their final
  /// visibility. Each offset is a share of the screen, so on a 1920-pixel-wide display the stat bar
  /// backgrounds move 0.6 × 1920 = 1152 pixels right and the category buttons move 0.29 × 1920 =
  /// 556.8 pixels left. Because every offset is added to the position at call time, starting this
  /// while an earlier tween is still running moves elements from their mid-flight spot.
  /// </summary>
  public virtual IEnumerator HideCustomizationMenu()
  {
    // The stat bars are hidden at once rather than slid; only their backgrounds are tweened below.
    SpeedBar.hidden = true;
    AccelerationBar.hidden = true;
    ManeuverBar.hidden = true;
    TrackingBar.hidden = true;
    DragBar.hidden = true;
    SpeedBarBG.positionTo(1.0f, SpeedBarBG.localPosition + new Vector3(Screen.width * 0.6f, 0, 0), Easing.Quartic.easeInOut);
    AccelerationBarBG.positionTo(1.0f, AccelerationBarBG.localPosition + new Vector3(Screen.width * 0.6f, 0, 0), Easing.Quartic.easeInOut);
    TrackingBarBG.positionTo(1.0f, TrackingBarBG.localPosition + new Vector3(Screen.width * 0.6f, 0, 0), Easing.Quartic.easeInOut);
    DragBarBG.positionTo(1.0f, DragBarBG.localPosition + new Vector3(Screen.width * 0.6f, 0, 0), Easing.Quartic.easeInOut);
    ManeuverBarBG.positionTo(1.0f, ManeuverBarBG.localPosition + new Vector3(Screen.width * 0.6f, 0, 0), Easing.Quartic.easeInOut);
    GlassesBtn.positionTo(1.0f, GlassesBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    GlassesBtnSelected.positionTo(1.0f, GlassesBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    ShirtBtn.positionTo(1.0f, ShirtBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    ShirtBtnSelected.positionTo(1.0f, ShirtBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    FeaturesBtn.positionTo(1.0f, FeaturesBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    FeaturesBtnSelected.positionTo(1.0f, FeaturesBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);    
    // The character, kayak-name and name-box elements move vertically, up or down depending on the
    // sign of the screen-height fraction, instead of sideways like the buttons.
    CharacterBtn.positionTo(1.0f, CharacterBtn.localPosition + new Vector3(0, Screen.height * 0.225f, 0), Easing.Quartic.easeInOut);
    CharacterBtnSelected.positionTo(1.0f, CharacterBtnSelected.localPosition + new Vector3(0, Screen.height * 0.225f, 0), Easing.Quartic.easeInOut);
    KayakNameBox.positionTo(1.0f, KayakNameBox.localPosition + new Vector3(0, Screen.height * 0.225f, 0), Easing.Quartic.easeInOut);
    KayakBtn.positionTo(1.0f, KayakBtn.localPosition + new Vector3(Screen.width * -0.415f, 0, 0), Easing.Quartic.easeInOut);
    KayakBtnSelected.positionTo(1.0f, KayakBtnSelected.localPosition + new Vector3(Screen.width * -0.415f, 0, 0), Easing.Quartic.easeInOut);
    
    // Continue and Return use the same 0.215 screen-width magnitude in opposite directions, and
    // Delete and Save use 0.455 in opposite directions.
    ContinueBtn.positionTo(1.0f, ContinueBtnSelected.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);
    ContinueBtnSelected.positionTo(1.0f, ContinueBtnSelected.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);

    FaceBtn.positionTo(1.0f, FaceBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    FaceBtnSelected.positionTo(1.0f, FaceBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    HairBtn.positionTo(1.0f, HairBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    HairBtnSelected.positionTo(1.0f, HairBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    HelmetBtn.positionTo(1.0f, HelmetBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    HelmetBtnSelected.positionTo(1.0f, HelmetBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    LifeJacketBtn.positionTo(1.0f, LifeJacketBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    LifeJacketBtnSelected.positionTo(1.0f, LifeJacketBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    
    NameBox.positionTo(1.0f, NameBox.localPosition + new Vector3(0, Screen.height * 0.1775f, 0), Easing.Quartic.easeInOut);
    NameBoxSelected.positionTo(1.0f, NameBox.localPosition + new Vector3(0, Screen.height * 0.1775f, 0), Easing.Quartic.easeInOut);
    charName.positionTo(1.0f, NameBox.localPosition + new Vector3(0, Screen.height * 0.1875f, 0), Easing.Quartic.easeInOut);

    kayakNameText.positionTo(1.0f, kayakNameText.localPosition + new Vector3(0, Screen.height * 0.1875f, 0), Easing.Quartic.easeInOut);
    ReturnBtn.positionTo(1.0f, ReturnBtn.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
    ReturnBtnSelected.positionTo(1.0f, ReturnBtnSelected.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
    ShortsBtn.positionTo(1.0f, ShortsBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    ShortsBtnSelected.positionTo(1.0f, ShortsBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    ColorBtn.positionTo(1.0f, ColorBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    ColorBtnSelected.positionTo(1.0f, ColorBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    DecalBtn.positionTo(1.0f, DecalBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    DecalBtnSelected.positionTo(1.0f, DecalBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    DesignBtn.positionTo(1.0f, DesignBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    DesignBtnSelected.positionTo(1.0f, DesignBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    SkinToneBtn.positionTo(1.0f, SkinToneBtn.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    SkinToneBtnSelected.positionTo(1.0f, SkinToneBtnSelected.localPosition + new Vector3(Screen.width * -0.29f, 0, 0), Easing.Quartic.easeInOut);
    DeleteBtn.positionTo(1.0f, DeleteBtn.localPosition + new Vector3(Screen.width * 0.455f, 0, 0), Easing.Quartic.easeInOut);
    DeleteBtnSelected.positionTo(1.0f, DeleteBtnSelected.localPosition + new Vector3(Screen.width * 0.455f, 0, 0), Easing.Quartic.easeInOut);
    SaveBtn.positionTo(1.0f, SaveBtn.localPosition + new Vector3(Screen.width * -0.455f, 0, 0), Easing.Quartic.easeInOut);
    SaveBtnSelected.positionTo(1.0f, SaveBtnSelected.localPosition + new Vector3(Screen.width * -0.455f, 0, 0), Easing.Quartic.easeInOut);
    // A negative height fraction moves the player-number text down by 40% of the screen height.
    playerNumberTxt.positionTo(1.0f, playerNumberTxt.localPosition + new Vector3(0, Screen.height * -0.4f, 0), Easing.Quartic.easeInOut);
    
    // Waits for the 1.0-second tweens to finish before changing visibility, so elements are still
    // drawn while they slide.
    yield return new WaitForSeconds(1);
    KayakNameBox.hidden = true;
    kayakNameText.hidden = true;
    // The Glasses, Shirt and Features buttons end with their normal sprite visible and the
    // selected sprite hidden. Every other element in this list ends hidden.
    GlassesBtn.hidden = false;
    GlassesBtnSelected.hidden = true;
    ShirtBtn.hidden = false;
    ShirtBtnSelected.hidden = true;
    FeaturesBtn.hidden = false;
    FeaturesBtnSelected.hidden = true;
    SaveBtn.hidden = true;
    SaveBtnSelected.hidden =true;
    DeleteBtn.hidden = true;
    DeleteBtnSelected.hidden = true;
    SkinToneBtn.hidden = true;
    SkinToneBtnSelected.hidden = true;
    ShortsBtn.hidden = true;
    ShortsBtnSelected.hidden = true;
    ColorBtn.hidden = true;
    ColorBtnSelected.hidden = true;
    DecalBtn.hidden = true;
    DecalBtnSelected.hidden = true;
    DesignBtn.hidden = true;
    DesignBtnSelected.hidden = true;
    ReturnBtn.hidden = true;
    ReturnBtnSelected.hidden = true;
    
    NameBox.hidden = true;
    NameBoxSelected.hidden = true;
    charName.hidden = true;
    LifeJacketBtn.hidden = true;
    LifeJacketBtnSelected.hidden = true;
    HelmetBtn.hidden = true;
    HelmetBtnSelected.hidden = true;
    HairBtn.hidden = true;
    HairBtnSelected.hidden = true;
    FaceBtn.hidden = true;
    FaceBtnSelected.hidden = true;
    
    ContinueBtn.hidden = true;
    ContinueBtnSelected.hidden = true;
    KayakBtn.hidden = true;
    KayakBtnSelected.hidden = true;
    CharacterBtn.hidden = true;
    CharacterBtnSelected.hidden = true;
    playerNumberTxt.hidden = true;
  }
  /// <summary>
  /// Waits one second before showing anything, matching the hide delay in `HideCustomizationMenu`
  /// so the old screen has cleared before the river selector arrives.
  /// </summary>
  public virtual IEnumerator ShowRiverSelectMenu()
  {
    yield return new WaitForSeconds(1);
    RiverSwapVertical.hidden = false;
    // Return, Start Game and Night Mode are first snapped to spots just past their screen corners
    // with a negative second argument. They are then tweened inward by 0.215 of the screen width,
    // so each slides in from its own edge.
    ReturnBtn.positionFromBottomLeft(0.025f, -0.175f);
    // Starts the river panel's own show coroutine on the `RiverSetupItem` component of the entry
    // at `currentRiver`. This requires `riverSetups[currentRiver]` to exist and carry that
    // component.
    StartCoroutine(((RiverSetupItem)riverSetups[currentRiver].GetComponent(typeof(RiverSetupItem))).ShowRiverMenu());
    RiverSwapVertical.positionTo(1.0f, RiverSwapVertical.localPosition + new Vector3(Screen.width * 0.45f, 0, 0), Easing.Quartic.easeInOut);
    StartGameBtn.positionFromBottomRight(0.025f, -0.175f);
    NightModeBtn.positionFromTopRight(0.025f, -0.175f);
    ReturnBtn.hidden = false;
    StartGameBtn.hidden = false;
    ReturnBtn.positionTo(1.0f, ReturnBtn.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);
    StartGameBtn.positionTo(1.0f, StartGameBtn.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
    // Night mode is offered only when the saved coin count is at least 5000. `PlayerPrefs.GetInt`
    // returns 0 for a missing key, so a player with no saved count never sees the button. Below
    // the threshold the button is positioned but left in its previous visibility state.
    if(PlayerPrefs.GetInt("MoonCoinCount") >= 5000)
    {
    	NightModeBtn.hidden = false;
    	NightModeBtn.positionTo(1.0f, NightModeBtn.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
    }
    
  }
  /// <summary>
  /// Reverses `ShowRiverSelectMenu` by sliding each element back the same distance it came in. The
  /// river panel's hide coroutine runs in parallel and is not awaited here.
  /// </summary>
  public virtual IEnumerator HideRiverSelectMenu()
  {
    RiverSwapVertical.positionTo(1.0f, RiverSwapVertical.localPosition + new Vector3(Screen.width * -0.45f, 0, 0), Easing.Quartic.easeInOut);
    StartCoroutine(((RiverSetupItem)riverSetups[currentRiver].GetComponent(typeof(RiverSetupItem))).HideRiverMenu());
    ReturnBtn.positionTo(1.0f, ReturnBtn.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
    StartGameBtn.positionTo(1.0f, StartGameBtn.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);
    
    // The night-mode button is tweened back only if it is showing. Otherwise it would be shifted
    // further right on every hide and drift from the position the show path expects.
    if(!NightModeBtn.hidden)
    	NightModeBtn.positionTo(1.0f, NightModeBtn.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);
    
    
    // Visibility is switched off 0.8 seconds after the tweens start.
    yield return new WaitForSeconds(0.8f);
    
    RiverSwapVertical.hidden = true;
    StartGameBtn.hidden = true;
    ReturnBtn.hidden = true;
    ReturnBtnSelected.hidden = true;
    // Night mode is hidden unconditionally, so the next `ShowRiverSelectMenu` decides again from
    // the coin count.
    NightModeBtn.hidden = true;
    
  }
  /// <summary>
  /// Runs synchronously with no wait: it snaps both mode buttons to their start positions and
  /// launches the slide-in tweens in one frame. Co-op begins as the highlighted choice, with its
  /// selected sprite visible and the Pvp selected sprite hidden.
  /// </summary>
  public virtual void ShowMultiChoice()
  {
    CoOpBtn.hidden = true;
    CoOpBtnSelected.hidden = false;
    PvpBtn.hidden = false;
    PvpBtnSelected.hidden = true;
    // Each normal/selected pair gets identical start positions so swapping their `hidden` flags
    // later shows the highlight in the same place. The two pairs start with mirrored second
    // arguments (-0.7 and 0.7).
    CoOpBtn.positionFromCenter(-0.1f, -0.7f);
    PvpBtn.positionFromCenter(0, 0.7f);
    CoOpBtnSelected.positionFromCenter(-0.1f,-0.7f);
    PvpBtnSelected.positionFromCenter(0, 0.7f);

    // The pairs move toward each other by 0.65 of the screen width: Co-op to the right, Pvp to the
    // left. On a 1280-pixel-wide screen that is 832 pixels each over the 1.0-second tween.
    CoOpBtn.positionTo(1.0f, CoOpBtn.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
    CoOpBtnSelected.positionTo(1.0f, CoOpBtnSelected.localPosition + new Vector3(Screen.width * 0.65f, 0, 0), Easing.Quartic.easeInOut);
    PvpBtn.positionTo(1.0f, PvpBtn.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
    PvpBtnSelected.positionTo(1.0f, PvpBtnSelected.localPosition + new Vector3(Screen.width * -0.65f, 0, 0), Easing.Quartic.easeInOut);
  }
}
