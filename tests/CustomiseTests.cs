using System.IO;
using UnityEngine;
using Xunit;

// The customisation screen: kayak and paddler. Rows from the top: Character (load),
// Helmet, Skin, Hair, Face, Glasses, Features, Life jacket, Shirt, Shorts, Kayak, Colour, Design, Decal, Name box.
public class CustomiseTests
{
	// pad 1 claims, Campaign opens the customisation screen with the Character row selected
	static Play Customise()
	{
		return new Play("pads 1", "press 1 O", "wait 1.5", "press 1 O", "wait 2.5");
	}

	// each button pressed once by pad 1, with the pause the menu needs between presses
	static void Press(Play p, params string[] buttons)
	{
		foreach (string b in buttons) p.Do("press 1 " + b, "wait 0.3");
	}

	static GUI_Menu Gui() { return Object.FindObjectOfType<GUI_Menu>(); }
	static CharacterBuilder Chars() { return Object.FindObjectOfType<CharacterBuilder>(); }
	static Texture Skin(string slot) { return Object.FindObjectOfType<KayakBuilder>().visibleKayak.renderer.material.GetTexture(slot); }
	static Color[] Map() { return ((Texture2D)Chars().charMat.mainTexture).GetPixels(); }

	[Fact]
	public void KayakRowsChangeNameBarsAndSkinsAndContinueSavesThem()
	{
		Play p = Customise();
		Press(p, "UP", "UP", "UP", "UP");
		Assert.Contains("text: River Runner", p.Do("screen"));
		float speed = Gui().SpeedBar.value, acceleration = Gui().AccelerationBar.value;
		// LEFT from the first kayak wraps to the last, RIGHT from the last back to the first
		Press(p, "LEFT");
		Assert.Contains("text: Playboat", p.Do("screen"));
		Press(p, "RIGHT", "RIGHT");
		Assert.Contains("text: Creeker", p.Do("screen"));
		Assert.DoesNotContain("River Runner", p.Do("screen"));
		Assert.NotEqual(speed, Gui().SpeedBar.value);
		Assert.NotEqual(acceleration, Gui().AccelerationBar.value);
		KayakScript shown = Object.FindObjectOfType<KayakBuilder>().visibleKayak.GetComponent<KayakScript>();
		string[] slots = { "_MainTex", "_DesignTex", "_DecalTex" };
		Texture2D[][] lists = { shown.colorTextures, shown.designTextures, shown.decalTextures };
		for (int row = 0; row < 3; row++)
		{
			Press(p, "DOWN");
			Assert.Same(lists[row][0], Skin(slots[row]));
			Press(p, "RIGHT");
			Assert.Same(lists[row][1], Skin(slots[row]));
		}
		Press(p, "RIGHT");
		Assert.Same(lists[2][0], Skin("_DecalTex"));
		Press(p, "R1");
		Assert.Contains("kayakSetup1 = \"1,1,1,0\"", p.Do("prefs"));
	}

	[Fact]
	public void CharacterRowsChangePaddlerAndContinueSavesItForTheRiver()
	{
		// Helmet_Classic has 3 colours, Helmet_Full 2; Hair_Short and Hair_Long 3 each
		Play p = Customise();
		Press(p, "DOWN", "LEFT");
		Assert.StartsWith("Helmet_Full", Chars().visibleHelmet.name);
		// from the last colour of the last helmet on to the first, through its 3 colours, then the next
		for (int i = 0; i < 4; i++)
		{
			Press(p, "RIGHT");
			Assert.StartsWith(i < 3 ? "Helmet_Classic" : "Helmet_Full", Chars().visibleHelmet.name);
		}
		Color[] before = Map();
		Press(p, "DOWN", "RIGHT");
		Assert.NotEqual(before, Map());
		Press(p, "DOWN", "LEFT");
		Assert.StartsWith("Hair_Long", Chars().visibleHair.name);
		// face, glasses, features, life jacket, shirt, shorts: each paints the map
		for (int row = 0; row < 6; row++)
		{
			before = Map();
			Press(p, "DOWN", "RIGHT");
			Assert.NotEqual(before, Map());
		}
		Color[] shown = Map();
		Press(p, "R1");
		Assert.Contains("playerSetup1 = \"1,0,1,2\"", p.Do("prefs"));
		Texture2D saved = new Texture2D(1, 1);
		Assert.True(saved.LoadImage(File.ReadAllBytes(Path.Combine(p.data, "CharacterMaps", "Char01.png"))));
		Color[] read = saved.GetPixels();
		Assert.Equal(shown.Length, read.Length);
		for (int i = 0; i < shown.Length; i++) Assert.True(Mathf.Abs(shown[i].r - read[i].r) + Mathf.Abs(shown[i].g - read[i].g) + Mathf.Abs(shown[i].b - read[i].b) < 0.02f);

		// river select: start the river; the kayaker wears that helmet and hair
		p.Do("wait 2.5", "press 1 DOWN", "wait 1.5", "press 1 O", "wait 5");
		foreach (string worn in new string[] { "Helmet_Full(Clone)", "Hair_Long(Clone)" })
			Assert.NotNull(GameObject.Find(worn).transform.root.GetComponent<KayakerController>());
	}

	[Fact]
	public void NamedCharacterSavesLoadsAndDeletes()
	{
		Play p = Customise();
		// the name box's placeholder is no name: refused with the error banner
		Assert.Contains("text: Name", p.Do("screen"));
		Press(p, "U");
		Assert.Contains("errorDisplay.png", p.Do("screen"));
		Assert.DoesNotContain("SavedCharacters", p.Do("prefs"));
		p.Do("wait 3");
		Press(p, "DOWN", "LEFT", "UP", "UP", "DOWN", "O");
		// an empty name is refused too
		Press(p, "U");
		Assert.Contains("errorDisplay.png", p.Do("screen"));
		Assert.DoesNotContain("Character_", p.Do("prefs"));

		Press(p, "O");
		p.Do("type Ann");
		Assert.Contains("text: Ann", p.Do("screen"));
		p.Do("press 1 U");
		Assert.Contains("CharacterSavedIcon.png", p.Do("screen"));
		Assert.Contains("Character_Ann = ", p.Do("prefs"));

		// rename in the label and change the helmet; loading puts both back
		p.Do("wait 3", "press 1 O", "wait 0.3", "type XY\\b");
		Assert.Contains("text: AnnX\n", p.Do("screen") + "\n");
		Press(p, "DOWN", "DOWN", "RIGHT", "UP");
		Assert.StartsWith("Helmet_Classic", Chars().visibleHelmet.name);
		Press(p, "RIGHT");
		Assert.Contains("text: Ann\n", p.Do("screen") + "\n");
		Assert.StartsWith("Helmet_Full", Chars().visibleHelmet.name);

		p.Do("press 1 Y");
		string screen = p.Do("screen");
		Assert.Contains("CharacterDeletedIcon.png", screen);
		Assert.DoesNotContain("text: Ann", screen);
		Assert.DoesNotContain("Ann", p.Do("prefs"));
		// nothing left to load: the label stays empty of it
		Press(p, "RIGHT");
		Assert.DoesNotContain("text: Ann", p.Do("screen"));
	}
}
