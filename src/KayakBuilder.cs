using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//menu side of the kayak: which kayak, colour, design and decal each player rides, shown on the menu
[Serializable]
public class KayakBuilder : MonoBehaviour {

	//the same lists, in the same order, as the river's StartScript, so the saved indexes match
	public GameObject[] kayakArray;
	public GameObject[] lockedKayaks;

	//where the shown kayak sits
	public Transform kayakNode;
	public GameObject visibleKayak;

	[HideInInspector]
	public List<GameObject> kayaks = new List<GameObject>();
	[HideInInspector]
	public int currentPlayer = 1;
	//choices per player (index 1 to 4)
	[HideInInspector]
	public int[] kayak = new int[5];
	[HideInInspector]
	public int[] color = new int[5];
	[HideInInspector]
	public int[] design = new int[5];
	[HideInInspector]
	public int[] decal = new int[5];

	GUI_Menu gui;

	public virtual IEnumerator Start() {
		ShowKayak(currentPlayer);
		//the menu makes its name label and bars a little later
		if (gui == null) yield break;
		while (gui.kayakNameText == null || gui.DragBar == null) yield return 0;
		ShowStats(Shown());
	}

	public virtual void SwapKayak(bool next, int player) {
		player = Player(player);
		UnlockKayaks();
		kayak[player] = Step(kayak[player], next, kayaks.Count);
		ShowKayak(player);
	}

	public virtual void SwapColor(bool next, int player) {
		player = Player(player);
		KayakScript k = Shown();
		if (k == null) return;
		color[player] = Step(color[player], next, k.colorTextures.Length);
		k.SetSkin(color[player], design[player], decal[player]);
	}

	public virtual void SwapDesign(bool next, int player) {
		player = Player(player);
		KayakScript k = Shown();
		if (k == null) return;
		design[player] = Step(design[player], next, k.designTextures.Length);
		k.SetSkin(color[player], design[player], decal[player]);
	}

	public virtual void SwapDecal(bool next, int player) {
		player = Player(player);
		KayakScript k = Shown();
		if (k == null) return;
		decal[player] = Step(decal[player], next, k.decalTextures.Length);
		k.SetSkin(color[player], design[player], decal[player]);
	}

	//writes "kayakSetupN" = "kayak,color,design,decal"; the next player's choice is shown when more follow
	public virtual void SaveKayak(int player, bool morePlayersFollow) {
		player = Player(player);
		PlayerPrefs.SetString("kayakSetup" + player, kayak[player] + "," + color[player] + "," + design[player] + "," + decal[player]);
		PlayerPrefs.Save();
		if (morePlayersFollow && player < 4) {
			currentPlayer = player + 1;
			ShowKayak(currentPlayer);
		}
	}

	//puts the player's kayak on the node, skins it, and sets its name and the stat bars
	public virtual void ShowKayak(int player) {
		UnlockKayaks();
		if (kayaks.Count == 0) return;
		currentPlayer = player;
		if (kayak[player] >= kayaks.Count) kayak[player] = 0;
		if (visibleKayak != null) Destroy(visibleKayak);
		GameObject prefab = kayaks[kayak[player]];
		if (kayakNode != null) {
			visibleKayak = (GameObject)Instantiate(prefab, kayakNode.position, kayakNode.rotation);
			visibleKayak.transform.parent = kayakNode;
		} else visibleKayak = (GameObject)Instantiate(prefab);

		KayakScript k = Shown();
		if (k == null) return;
		//a kayak with fewer skins than the last one starts from its first
		if (color[player] >= k.colorTextures.Length) color[player] = 0;
		if (design[player] >= k.designTextures.Length) design[player] = 0;
		if (decal[player] >= k.decalTextures.Length) decal[player] = 0;
		k.SetSkin(color[player], design[player], decal[player]);
		ShowStats(k);
	}

	//the kayak's name into the label, its stats into the bars
	public virtual void ShowStats(KayakScript k) {
		if (gui == null || k == null) return;
		if (gui.kayakNameText != null) gui.kayakNameText.text = k.kayakName;
		if (gui.DragBar == null) return;
		//each bar is a share of the largest of that stat in the list
		float speed = 0, acceleration = 0, tracking = 0, maneuver = 0, drag = 0;
		foreach (GameObject boat in kayaks) {
			KayakScript s = (KayakScript)boat.GetComponent(typeof(KayakScript));
			if (s == null) continue;
			speed = Mathf.Max(speed, s.MaxSpeed);
			acceleration = Mathf.Max(acceleration, s.Strength);
			tracking = Mathf.Max(tracking, s.upRiverTracking);
			maneuver = Mathf.Max(maneuver, s.TStrength);
			drag = Mathf.Max(drag, s.ContinuousDrag);
		}
		gui.SpeedBar.value = Share(k.MaxSpeed, speed);
		gui.AccelerationBar.value = Share(k.Strength, acceleration);
		gui.TrackingBar.value = Share(k.upRiverTracking, tracking);
		gui.ManeuverBar.value = Share(k.TStrength, maneuver);
		gui.DragBar.value = Share(k.ContinuousDrag, drag);
	}

	//kayakArray with the kayaks listed in "unlockedKayaks" added, as StartScript.UnlockKayaks does
	public virtual void UnlockKayaks() {
		kayaks.Clear();
		if (kayakArray != null) kayaks.AddRange(kayakArray);
		string[] boatNumbers = PlayerPrefs.GetString("unlockedKayaks").Split(',');
		foreach (string boatNumber in boatNumbers) if (boatNumber != string.Empty && lockedKayaks != null && lockedKayaks.Length - 1 >= int.Parse(boatNumber)) kayaks.Add(lockedKayaks[int.Parse(boatNumber)]);
	}

	KayakScript Shown() {
		if (visibleKayak == null) return null;
		return (KayakScript)visibleKayak.GetComponent(typeof(KayakScript));
	}

	//players are 1 to 4; anything else means the player now shown
	int Player(int player) {
		return (player < 1 || player > 4) ? currentPlayer : player;
	}

	static int Step(int index, bool next, int count) {
		if (count < 1) return 0;
		return next ? (index + 1) % count : (index - 1 + count) % count;
	}

	static float Share(float value, float largest) {
		return largest > 0 ? value / largest : 0;
	}

	public virtual void Main() {
		gui = (GUI_Menu)GetComponent(typeof(GUI_Menu));
	}
}
