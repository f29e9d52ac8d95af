using System;
using UnityEngine;

/// <summary>
/// Trigger at the finish line: the first kayaker to enter it ends the run.
/// </summary>
[Serializable]
public class FinishLine : MonoBehaviour
{
	//bonus for the first kayaker across the line in PVP
	public int finishBonus = 5;

	StartScript startScript;

	public virtual void OnTriggerEnter(Collider collider)
	{
		KayakerController kayaker = collider.GetComponent<KayakerController>();
		if (kayaker == null || startScript.levelCompleted)
			return;
		if (kayaker.isPlayer == 2)
			startScript.bonusWinP2 = finishBonus;
		else
			startScript.bonusWin = finishBonus;
		startScript.StartCoroutine(startScript.CourseComplete());
	}

	public virtual void Main()
	{
		startScript = (StartScript)FindObjectOfType(typeof(StartScript));
	}
}
