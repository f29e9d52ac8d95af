using System;
using UnityEngine;

/// <summary>
/// A stunt zone (the prefab StuntMaster spawns, tagged "Stunts", a trigger). A kayaker inside it is
/// in stunt mode and reports its stunts here; each player can score the zone once.
/// </summary>
[Serializable]
public class StuntZone : MonoBehaviour
{
	//the hint shown while inside: LoopTut, HailMaryTut, HailMaryRTut, EskimoTut, BowStallTut or SternStallTut
	public string stuntHint = "BowStallTut";
	public int stuntPoints = 25;
	[HideInInspector]
	public int player1;
	[HideInInspector]
	public int player2;

	StartScript startScript;
	GUI_HUD gui;

	public virtual void OnTriggerEnter(Collider collider)
	{
		KayakerController kayaker = collider.GetComponent<KayakerController>();
		if (kayaker == null)
			return;
		kayaker.StuntMode = true;
		kayaker.stuntScript = this;
		StartCoroutine(gui.TutorialHelp(stuntHint, false));
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		KayakerController kayaker = collider.GetComponent<KayakerController>();
		if (kayaker == null)
			return;
		kayaker.StuntMode = false;
		kayaker.stuntScript = null;
		StartCoroutine(gui.TutorialHelp(stuntHint, true));
	}

	/// <summary>
	/// Called by KayakerController with the stunt's name, which is also the name of GUI_HUD's banner.
	/// A stall held on is reported again each time its timer fills; only the first report of each player counts.
	/// </summary>
	public virtual void CompletedStunt(string stunt, int player)
	{
		if (player == 1 && player1 == 0)
		{
			player1 = 1;
			startScript.stuntScore = startScript.stuntScore + 1;
			gui.ShowPoints(stuntPoints);
		}
		else if (player == 2 && player2 == 0)
		{
			player2 = 1;
			startScript.stuntScoreP2 = startScript.stuntScoreP2 + 1;
		}
		else
			return;
		switch (stunt)
		{
			case "Loop": StartCoroutine(gui.Loop()); break;
			case "HailMary": StartCoroutine(gui.HailMary()); break;
			case "HailMaryReversed": StartCoroutine(gui.HailMaryReversed()); break;
			case "EskimoRoll": StartCoroutine(gui.EskimoRoll()); break;
			case "BowStall": StartCoroutine(gui.BowStall()); break;
			case "SternStall": StartCoroutine(gui.SternStall()); break;
		}
	}

	public virtual void Main()
	{
		startScript = (StartScript)FindObjectOfType(typeof(StartScript));
		gui = (GUI_HUD)FindObjectOfType(typeof(GUI_HUD));
	}
}
