/*
 * Lays out the customization screen and slides it into view as a coroutine, so it only works when
 * started with StartCoroutine on this menu. After one second every widget is anchored, mostly just
 * beyond a screen edge. Each button and its Selected twin go to the same spot. After a further 0.2
 * seconds it sets which of each pair is visible and tweens both by the same offset over one
 * second. It then waits 1.1 seconds, reveals the stat fill bars, reads the visible kayak's name
 * into kayakNameText, re-anchors that text and shifts it by half its width.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIToolkitNameSpace;

public partial class GUI_Menu : MonoBehaviour {

    public IEnumerator ShowCustomizationMenu() {
        yield return new WaitForSeconds(1f);

        // Position button positions.

        CharacterBtn.positionFromTopLeft(-0.18f, 0.045f);
        // Each button and its Selected twin must share an anchor and offset. Showing or hiding one
        // of them then swaps the look in place, and the later tweens, which add the same offset to
        // both, keep them together.
        CharacterBtnSelected.positionFromTopLeft(-0.18f, 0.045f);

        // The kayak button starts 0.37 of the width past the left edge and is later moved right by
        // 0.415, so it ends 0.045 of the width inside.
        KayakBtn.positionFromTopLeft(0.6f, -0.37f);
        KayakBtnSelected.positionFromTopLeft(0.6f, -0.37f);

        ContinueBtn.positionFromBottomRight(0.025f, -0.175f);
        ContinueBtnSelected.positionFromBottomRight(0.025f, -0.175f);

        SaveBtn.positionFromBottomLeft(0.018f, -0.205f);
        SaveBtnSelected.positionFromBottomLeft(0.018f, -0.205f);

        DeleteBtn.positionFromBottomRight(0.018f, -0.205f);
        DeleteBtnSelected.positionFromBottomRight(0.018f, -0.205f);

        // The Return button's -0.175 start plus its later 0.215 move leaves it 0.04 of the width
        // from the bottom-left corner, mirroring Continue on the right.
        ReturnBtn.positionFromBottomLeft(0.025f, -0.175f);
        ReturnBtnSelected.positionFromBottomLeft(0.025f, -0.175f);

        // The character buttons form a column stepping 0.05 of the height, from 0.15 to 0.55. All
        // start at -0.2 from the left and each is moved right by 0.29, so they settle 0.09 of the
        // width in.
        HelmetBtn.positionFromTopLeft(0.15f, -0.2f);
        HelmetBtnSelected.positionFromTopLeft(0.15f, -0.2f);

        SkinToneBtn.positionFromTopLeft(0.2f, -0.2f);
        SkinToneBtnSelected.positionFromTopLeft(0.2f, -0.2f);

        HairBtn.positionFromTopLeft(0.25f, -0.2f);
        HairBtnSelected.positionFromTopLeft(0.25f, -0.2f);

        FaceBtn.positionFromTopLeft(0.3f, -0.2f);
        FaceBtnSelected.positionFromTopLeft(0.3f, -0.2f);

        GlassesBtn.positionFromTopLeft(0.35f, -0.2f);
        GlassesBtnSelected.positionFromTopLeft(0.35f, -0.2f);

        FeaturesBtn.positionFromTopLeft(0.4f, -0.2f);
        FeaturesBtnSelected.positionFromTopLeft(0.4f, -0.2f);

        LifeJacketBtn.positionFromTopLeft(0.45f, -0.2f);
        LifeJacketBtnSelected.positionFromTopLeft(0.45f, -0.2f);

        ShirtBtn.positionFromTopLeft(0.5f, -0.2f);
        ShirtBtnSelected.positionFromTopLeft(0.5f, -0.2f);

        ShortsBtn.positionFromTopLeft(0.55f, -0.2f);
        ShortsBtnSelected.positionFromTopLeft(0.55f, -0.2f);        

        // NameBox is anchored from the center rather than a corner, so its later 0.1775-height
        // drop is relative to mid-screen.
        NameBox.positionFromCenter(-0.585f, 0);
        NameBoxSelected.positionFromCenter(-0.585f, 0);

        ColorBtn.positionFromTopLeft(0.7f, -0.2f);
        ColorBtnSelected.positionFromTopLeft(0.7f, -0.2f);

        DesignBtn.positionFromTopLeft(0.75f, -0.2f);
        DesignBtnSelected.positionFromTopLeft(0.75f, -0.2f);

        DecalBtn.positionFromTopLeft(0.8f, -0.2f);
        DecalBtnSelected.positionFromTopLeft(0.8f, -0.2f);

        //--------------------------------KAYAK MENU SETUP-------------------------------

        KayakNameBox.positionFromTopRight(-0.175f, 0.045f);
        // The stat backgrounds start 0.55 of the width past the right edge; the later 0.6-width
        // move to the left leaves them 0.05 inside.
        SpeedBarBG.positionFromTopRight(0.15f, -0.55f);
        AccelerationBarBG.positionFromTopRight(0.22f, -0.55f);
        TrackingBarBG.positionFromTopRight(0.31f, -0.55f);
        ManeuverBarBG.positionFromTopRight(0.38f, -0.55f);
        DragBarBG.positionFromTopRight(0.45f, -0.55f);

        // This start spot matters only for the slide-in; the text is re-anchored after the tweens
        // finish.
        kayakNameText.positionFromTopRight(-0.15f, 0.1f);

        //--------------------------------ANIMATION--------------------------------------
        yield return new WaitForSeconds(0.2f);

        // Move
        CharacterBtn.hidden = true;
        CharacterBtnSelected.hidden = false;
        // CharacterBtn starts as the chosen tab, so only its Selected twin is visible. Its target
        // is read from localPosition now, so it depends on the layout above: -0.18 of the height
        // plus a 0.225 move ends 0.045 below the top.
        CharacterBtn.positionTo(1f, CharacterBtn.localPosition+new Vector3(0, Screen.height*-0.225f, 0), Easing.Quartic.easeInOut);
        CharacterBtnSelected.positionTo(1f, CharacterBtnSelected.localPosition+new Vector3(0, Screen.height*-0.225f, 0), Easing.Quartic.easeInOut);

        KayakBtn.hidden = false;
        KayakBtnSelected.hidden = true;
        KayakBtn.positionTo(1f, KayakBtn.localPosition + new Vector3(Screen.width * 0.415f, 0, 0), Easing.Quartic.easeInOut);
        KayakBtnSelected.positionTo(1f, KayakBtnSelected.localPosition + new Vector3(Screen.width * 0.415f, 0, 0), Easing.Quartic.easeInOut);

        ContinueBtn.hidden = false;
        ContinueBtnSelected.hidden = true;
        // Both Continue targets come from ContinueBtnSelected's position, which gives the same
        // result only while both keep the identical anchor set earlier.
        ContinueBtn.positionTo(1f, ContinueBtnSelected.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);
        ContinueBtnSelected.positionTo(1f, ContinueBtnSelected.localPosition + new Vector3(Screen.width * -0.215f, 0, 0), Easing.Quartic.easeInOut);

        FaceBtn.hidden = false;
        FaceBtnSelected.hidden = true;
        FaceBtn.positionTo(1f, FaceBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        FaceBtnSelected.positionTo(1f, FaceBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        GlassesBtn.hidden = false;
        GlassesBtnSelected.hidden = true;
        GlassesBtn.positionTo(1f, GlassesBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        GlassesBtnSelected.positionTo(1f, GlassesBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        ShirtBtn.hidden = false;
        ShirtBtnSelected.hidden = true;
        ShirtBtn.positionTo(1f, ShirtBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        ShirtBtnSelected.positionTo(1f, ShirtBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        FeaturesBtn.hidden = false;
        FeaturesBtnSelected.hidden = true;
        FeaturesBtn.positionTo(1f, FeaturesBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        FeaturesBtnSelected.positionTo(1f, FeaturesBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        HairBtn.hidden = false;
        HairBtnSelected.hidden = true;
        HairBtn.positionTo(1f, HairBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        HairBtnSelected.positionTo(1f, HairBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        HelmetBtn.hidden = false;
        HelmetBtnSelected.hidden = true;
        HelmetBtn.positionTo(1f, HelmetBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        HelmetBtnSelected.positionTo(1f, HelmetBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        LifeJacketBtn.hidden = false;
        LifeJacketBtnSelected.hidden = true;
        LifeJacketBtn.positionTo(1f, LifeJacketBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        LifeJacketBtnSelected.positionTo(1f, LifeJacketBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        NameBox.hidden = false;
        NameBoxSelected.hidden = true;
        charName.hidden = false;
        kayakNameText.hidden = false;
        KayakNameBox.hidden = false;
        SpeedBarBG.hidden = false;
        AccelerationBarBG.hidden = false;
        TrackingBarBG.hidden = false;
        DragBarBG.hidden = false;
        ManeuverBarBG.hidden = false;
        // The stat backgrounds all move by the same -0.6 of the width, so their relative rows from
        // the layout are preserved.
        SpeedBarBG.positionTo(1f, SpeedBarBG.localPosition + new Vector3(Screen.width * -0.6f, 0, 0), Easing.Quartic.easeInOut);
        AccelerationBarBG.positionTo(1f, AccelerationBarBG.localPosition + new Vector3(Screen.width * -0.6f, 0, 0), Easing.Quartic.easeInOut);
        TrackingBarBG.positionTo(1f, TrackingBarBG.localPosition + new Vector3(Screen.width * -0.6f, 0, 0), Easing.Quartic.easeInOut);
        DragBarBG.positionTo(1f, DragBarBG.localPosition + new Vector3(Screen.width * -0.6f, 0, 0), Easing.Quartic.easeInOut);
        ManeuverBarBG.positionTo(1f, ManeuverBarBG.localPosition + new Vector3(Screen.width * -0.6f, 0, 0), Easing.Quartic.easeInOut);
        NameBox.positionTo(1f, NameBox.localPosition + new Vector3(0, Screen.height * (-0.1775f), 1), Easing.Quartic.easeInOut);
        // NameBoxSelected's target is computed from NameBox, relying on the two sharing a start
        // position.
        NameBoxSelected.positionTo(1f, NameBox.localPosition + new Vector3(0, Screen.height * (-0.1775f), 0), Easing.Quartic.easeInOut);
        // charName's target is built from NameBox's position too: a spot just below NameBox's
        // start, offset by 0.1875 of the height.
        charName.positionTo(1f, NameBox.localPosition + new Vector3(0, Screen.height * (-0.1875f), 0), Easing.Quartic.easeInOut);
        // The name text drops 0.12 of the height while its box drops 0.225, so their vertical
        // spacing changes during the slide.
        kayakNameText.positionTo(1f, kayakNameText.localPosition + new Vector3(0, Screen.height * (-0.12f), 0), Easing.Quartic.easeInOut);
        KayakNameBox.positionTo(1f, KayakNameBox.localPosition + new Vector3(0, Screen.height * (-0.225f), 0), Easing.Quartic.easeInOut);

        ReturnBtn.hidden = false;
        ReturnBtnSelected.hidden = true;
        ReturnBtn.positionTo(1f, ReturnBtn.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);
        ReturnBtnSelected.positionTo(1f, ReturnBtnSelected.localPosition + new Vector3(Screen.width * 0.215f, 0, 0), Easing.Quartic.easeInOut);

        ShortsBtn.hidden = false;
        ShortsBtnSelected.hidden = true;
        ShortsBtn.positionTo(1f, ShortsBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        ShortsBtnSelected.positionTo(1f, ShortsBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        ColorBtn.hidden = false;
        ColorBtnSelected.hidden = true;
        ColorBtn.positionTo(1f, ColorBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        ColorBtnSelected.positionTo(1f, ColorBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        DecalBtn.hidden = false;
        DecalBtnSelected.hidden = true;
        DecalBtn.positionTo(1f, DecalBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        DecalBtnSelected.positionTo(1f, DecalBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        DesignBtn.hidden = false;
        DesignBtnSelected.hidden = true;
        DesignBtn.positionTo(1f, DesignBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        DesignBtnSelected.positionTo(1f, DesignBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        SkinToneBtn.hidden = false;
        SkinToneBtnSelected.hidden = true;
        SkinToneBtn.positionTo(1f, SkinToneBtn.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);
        SkinToneBtnSelected.positionTo(1f, SkinToneBtnSelected.localPosition + new Vector3(Screen.width * 0.29f, 0, 0), Easing.Quartic.easeInOut);

        DeleteBtn.hidden = false;
        DeleteBtnSelected.hidden = true;
        // Delete starts 0.205 of the width past the bottom-right and moves 0.455 left, ending 0.25
        // inside. Save, below, is its mirror image.
        DeleteBtn.positionTo(1f, DeleteBtn.localPosition + new Vector3(Screen.width * -0.455f, 0, 0), Easing.Quartic.easeInOut);
        DeleteBtnSelected.positionTo(1f, DeleteBtnSelected.localPosition + new Vector3(Screen.width * -0.455f, 0, 0), Easing.Quartic.easeInOut);

        SaveBtn.hidden = false;
        SaveBtnSelected.hidden = true;
        SaveBtn.positionTo(1f, SaveBtn.localPosition + new Vector3(Screen.width * 0.455f, 0, 0), Easing.Quartic.easeInOut);
        SaveBtnSelected.positionTo(1f, SaveBtnSelected.localPosition + new Vector3(Screen.width * 0.455f, 0, 0), Easing.Quartic.easeInOut);

        playerNumberTxt.hidden = false;
        // playerNumberTxt is not positioned in this method, so where it lands depends on the
        // position it already has before this coroutine runs.
        playerNumberTxt.positionTo(1f, playerNumberTxt.localPosition + new Vector3(0, Screen.height * 0.4f, 0), Easing.Quartic.easeInOut);

        // Reveal
        yield return new WaitForSeconds(1.1f);

        // Show stat bars
        SpeedBar.hidden = false;
        // The 1.1-second pause outlasts the one-second tweens, so the fill bars appear only after
        // their backgrounds have arrived. The fill bars are not moved here.
        AccelerationBar.hidden = false;
        ManeuverBar.hidden = false;
        TrackingBar.hidden = false;
        DragBar.hidden = false;

        // The visible kayak must carry a KayakScript. Otherwise the component lookup yields null
        // and reading kayakName throws.
        kayakNameText.text = ((KayakScript)kayakBuilder.visibleKayak.transform.GetComponent(typeof(KayakScript))).kayakName;
        // The text is re-anchored after the tween has ended, discarding the tween's end point.
        // Setting the text first lets the width used below match the new name.
        kayakNameText.positionFromTopRight(0.06f, 0.15f);
        // Align names

        var xMax = (kayakNameText.position.x + kayakNameText.width/2);
        // position.x is moved to position.x plus half the width, so the shift grows with the
        // name's length. For example, x 600 with width 200 gives xMax 700, and the text moves to x
        // 700.
        var namePosition = kayakNameText.position;
        namePosition.x = xMax;
        kayakNameText.position = namePosition;
    }
}
