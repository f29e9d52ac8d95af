using UnityEngine;

/// <summary>
/// Gives the river its time limit and shows the HUD timer.
/// </summary>
public class TimeMaster : MonoBehaviour 
{

	//seconds the river should be completed in
	public float timeToCompleteIn = 60;
	
	[HideInInspector]
	public StartScript startScript;
	[HideInInspector]
	public GUI_HUD gui;

	void Main()
	{
		startScript = FindObjectOfType(typeof(StartScript)) as StartScript;
		gui = FindObjectOfType(typeof(GUI_HUD)) as GUI_HUD;
	}
	
	// Like GateMaster.BuildScene: returns true once the limit is set.
	public bool BuildScene() {
		startScript.TimeToCompleteIn = timeToCompleteIn;
		gui.Timer.hidden = false;
		return true;
	}
}
