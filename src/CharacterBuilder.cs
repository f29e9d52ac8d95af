using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//menu side of the paddler: helmet, hair and the painted character map of each player; named characters
[Serializable]
public class CharacterBuilder : MonoBehaviour {

	//the same lists, in the same order, as the river's StartScript, so the saved indexes match
	public GameObject[] HelmetArray;
	public GameObject[] LockedHelmets;
	public GameObject[] HairArray;
	public GameObject[] LockedHairs;

	//layers of the character map, painted in this order over the skin tone
	public Texture2D[] skinTones = new Texture2D[0];
	public Texture2D[] faces = new Texture2D[0];
	public Texture2D[] glasses = new Texture2D[0];
	public Texture2D[] features = new Texture2D[0];
	public Texture2D[] lifeJackets = new Texture2D[0];
	public Texture2D[] shirts = new Texture2D[0];
	public Texture2D[] shorts = new Texture2D[0];

	//the shown paddler: its material gets the map, the nodes hold its helmet and hair
	public Material charMat;
	public Transform hatNode;
	public Transform hairNode;
	public int nameLength = 12;

	[HideInInspector]
	public bool typingName = false;
	[HideInInspector]
	public GameObject visibleHelmet;
	[HideInInspector]
	public GameObject visibleHair;
	[HideInInspector]
	public Texture2D charMap;
	[HideInInspector]
	public List<GameObject> helmets = new List<GameObject>();
	[HideInInspector]
	public List<GameObject> hairs = new List<GameObject>();
	[HideInInspector]
	public int currentPlayer = 1;
	//choices per player (index 1 to 4): helmet, helmetColor, hair, hairColor, skin, face, glasses,
	//features, life jacket, shirt, shorts; a saved character keeps the same list
	[HideInInspector]
	public int[][] choices = new int[][] { new int[11], new int[11], new int[11], new int[11], new int[11] };

	GUI_Menu gui;

	public virtual void Start() {
		ShowCharacter(currentPlayer);
	}

	public virtual void Update() {
		if (!typingName || gui == null || gui.charName == null) return;
		string typed = gui.charName.text;
		foreach (char c in Input.inputString) {
			if (c == '\b') {
				if (typed.Length > 0) typed = typed.Substring(0, typed.Length - 1);
			} else if (c == '\n' || c == '\r') {
				typingName = false;
				break;
			} else if (c != ',' && !char.IsControl(c) && typed.Length < nameLength) typed += c;
		}
		gui.charName.text = typed;
	}

	public virtual void SwapHelmet(bool next, int player) {
		player = Player(player);
		StepItem(helmets, choices[player], 0, next);
		ShowCharacter(player);
	}

	public virtual void SwapHair(bool next, int player) {
		player = Player(player);
		StepItem(hairs, choices[player], 2, next);
		ShowCharacter(player);
	}

	public virtual void SwapSkin(bool next, int player) { SwapLayer(skinTones, 4, next, player); }
	public virtual void SwapEyes(bool next, int player) { SwapLayer(faces, 5, next, player); }
	public virtual void SwapGlasses(bool next, int player) { SwapLayer(glasses, 6, next, player); }
	public virtual void SwapFeatures(bool next, int player) { SwapLayer(features, 7, next, player); }
	public virtual void SwapLifeJacket(bool next, int player) { SwapLayer(lifeJackets, 8, next, player); }
	public virtual void SwapShirt(bool next, int player) { SwapLayer(shirts, 9, next, player); }
	public virtual void SwapShorts(bool next, int player) { SwapLayer(shorts, 10, next, player); }

	public virtual void InputName() {
		typingName = true;
		if (gui != null && gui.charName != null && gui.charName.text == "Name") gui.charName.text = "";
	}

	//keeps the shown player's choices under the name
	public virtual void SaveCharacter(string name) {
		typingName = false;
		//the name box's placeholder counts as no name
		if (name == null || name.Trim() == string.Empty || name == "Name") {
			StartCoroutine(gui.Error());
			return;
		}
		List<string> names = SavedNames();
		if (!names.Contains(name)) PlayerPrefs.SetString("SavedCharacters", PlayerPrefs.GetString("SavedCharacters") + name + ",");
		PlayerPrefs.SetString("Character_" + name, string.Join(",", choices[currentPlayer]));
		PlayerPrefs.Save();
		StartCoroutine(gui.OnCharacterSaved());
	}

	//steps through the saved characters from the one named in the label, and puts one on the shown player
	public virtual void LoadCharacter(bool next, int player) {
		typingName = false;
		List<string> names = SavedNames();
		if (names.Count == 0) {
			StartCoroutine(gui.Error());
			return;
		}
		int index = names.IndexOf(gui.charName.text);
		if (index < 0) index = next ? 0 : names.Count - 1;
		else index = Step(index, next, names.Count);
		string[] saved = PlayerPrefs.GetString("Character_" + names[index]).Split(',');
		int[] c = choices[currentPlayer];
		for (int i = 0; i < c.Length; i++) c[i] = (i < saved.Length && saved[i] != string.Empty) ? int.Parse(saved[i]) : 0;
		gui.charName.text = names[index];
		ShowCharacter(currentPlayer);
	}

	public virtual void DeleteCharacter(string name, int player) {
		typingName = false;
		List<string> names = SavedNames();
		if (!names.Contains(name)) {
			StartCoroutine(gui.Error());
			return;
		}
		names.Remove(name);
		string list = string.Empty;
		foreach (string n in names) list += n + ",";
		PlayerPrefs.SetString("SavedCharacters", list);
		PlayerPrefs.DeleteKey("Character_" + name);
		PlayerPrefs.Save();
		gui.charName.text = "Name";
		StartCoroutine(gui.OnCharacterDeleted());
	}

	//"playerSetupN" = "helmet,helmetColor,hair,hairColor", read by KayakerController in the river
	public virtual void SaveCharSelection(int player) {
		player = Player(player);
		int[] c = choices[player];
		PlayerPrefs.SetString("playerSetup" + player, c[0] + "," + c[1] + "," + c[2] + "," + c[3]);
		PlayerPrefs.Save();
	}

	//the player's character map as persistentDataPath/CharacterMaps/CharNN.png, loaded by StartScript
	public virtual void SaveCharMap(int player) {
		player = Player(player);
		PaintMap(player);
		string folder = Application.persistentDataPath + "/CharacterMaps";
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(folder + "/Char" + player.ToString("00") + ".png", charMap.EncodeToPNG());
	}

	//makes the player's choices the shown ones; a new player starts from the defaults
	public virtual IEnumerator ChangePlayer(int player) {
		typingName = false;
		currentPlayer = Player(player);
		if (gui != null && gui.charName != null) gui.charName.text = "Name";
		ShowCharacter(currentPlayer);
		yield break;
	}

	//puts the player's helmet and hair on the shown paddler and paints its map
	public virtual void ShowCharacter(int player) {
		UnlockItems();
		currentPlayer = player;
		int[] c = choices[player];
		if (c[0] >= helmets.Count || c[1] >= Colors(helmets, c[0])) { c[0] = 0; c[1] = 0; }
		if (c[2] >= hairs.Count || c[3] >= Colors(hairs, c[2])) { c[2] = 0; c[3] = 0; }
		if (visibleHelmet != null) Destroy(visibleHelmet);
		visibleHelmet = Wear(helmets, c[0], c[1], hatNode, player);
		if (visibleHair != null) Destroy(visibleHair);
		visibleHair = Wear(hairs, c[2], c[3], hairNode != null ? hairNode : hatNode, player);
		PaintMap(player);
	}

	//the skin tone with each chosen layer painted over it by its alpha, into charMap on charMat
	public virtual void PaintMap(int player) {
		int[] c = choices[player];
		Texture2D[][] layers = new Texture2D[][] { skinTones, faces, glasses, features, lifeJackets, shirts, shorts };
		Texture2D skin = Pick(skinTones, c[4]);
		int width = skin != null ? skin.width : 256;
		int height = skin != null ? skin.height : 256;
		Color[] pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
		for (int l = 0; l < layers.Length; l++) {
			Texture2D layer = Pick(layers[l], c[4 + l]);
			if (layer == null || layer.width < 1 || layer.height < 1) continue;
			Color[] from = layer.GetPixels();
			for (int y = 0; y < height; y++) for (int x = 0; x < width; x++) {
				Color top = from[(y * layer.height / height) * layer.width + x * layer.width / width];
				int i = y * width + x;
				pixels[i] = Color.Lerp(pixels[i], top, top.a);
				pixels[i].a = 1;
			}
		}
		if (charMap == null || charMap.width != width || charMap.height != height) charMap = new Texture2D(width, height);
		charMap.SetPixels(pixels);
		charMap.Apply();
		if (charMat != null) charMat.mainTexture = charMap;
	}

	//HelmetArray / HairArray with the ones listed in "unlockedHats" / "unlockedHairs" added, as StartScript does
	public virtual void UnlockItems() {
		Unlock(helmets, HelmetArray, LockedHelmets, "unlockedHats");
		Unlock(hairs, HairArray, LockedHairs, "unlockedHairs");
	}

	void Unlock(List<GameObject> list, GameObject[] open, GameObject[] locked, string key) {
		list.Clear();
		if (open != null) list.AddRange(open);
		foreach (string number in PlayerPrefs.GetString(key).Split(',')) if (number != string.Empty && locked != null && locked.Length - 1 >= int.Parse(number)) list.Add(locked[int.Parse(number)]);
	}

	void SwapLayer(Texture2D[] layer, int row, bool next, int player) {
		player = Player(player);
		choices[player][row] = Step(choices[player][row], next, layer.Length);
		ShowCharacter(player);
	}

	//a helmet or hair row goes through the item's colours, then on to the next item
	void StepItem(List<GameObject> items, int[] c, int row, bool next) {
		UnlockItems();
		if (items.Count == 0) return;
		if (next) {
			if (c[row + 1] + 1 < Colors(items, c[row])) c[row + 1]++;
			else { c[row] = Step(c[row], true, items.Count); c[row + 1] = 0; }
		} else {
			if (c[row + 1] > 0) c[row + 1]--;
			else { c[row] = Step(c[row], false, items.Count); c[row + 1] = Colors(items, c[row]) - 1; }
		}
	}

	//how many colours an item has (at least one)
	int Colors(List<GameObject> items, int item) {
		if (item >= items.Count) return 1;
		HatTypeScript hat = (HatTypeScript)items[item].GetComponent(typeof(HatTypeScript));
		return (hat == null || hat.MaterialArray == null || hat.MaterialArray.Length < 1) ? 1 : hat.MaterialArray.Length;
	}

	GameObject Wear(List<GameObject> items, int item, int color, Transform node, int player) {
		if (item >= items.Count || node == null) return null;
		GameObject worn = (GameObject)Instantiate(items[item], node.position, node.rotation);
		worn.transform.parent = node;
		HatTypeScript hat = (HatTypeScript)worn.GetComponent(typeof(HatTypeScript));
		if (hat != null) hat.SwapColor(color, player);
		return worn;
	}

	List<string> SavedNames() {
		List<string> names = new List<string>();
		foreach (string n in PlayerPrefs.GetString("SavedCharacters").Split(',')) if (n != string.Empty) names.Add(n);
		return names;
	}

	static Texture2D Pick(Texture2D[] list, int index) {
		return (list != null && index >= 0 && index < list.Length) ? list[index] : null;
	}

	//players are 1 to 4; anything else means the player now shown
	int Player(int player) {
		return (player < 1 || player > 4) ? currentPlayer : player;
	}

	static int Step(int index, bool next, int count) {
		if (count < 1) return 0;
		return next ? (index + 1) % count : (index - 1 + count) % count;
	}

	public virtual void Main() {
		gui = (GUI_Menu)GetComponent(typeof(GUI_Menu));
	}
}
