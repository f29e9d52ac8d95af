using UnityEngine;

/// <summary>
/// Spawns a gate trigger at each transform in gateArray and shows the HUD flag counters.
/// </summary>
public class GateMaster : MonoBehaviour 
{

	//this script spawns the other gatenode objects in

	//gateGameObject is the object to spawn, gateArray are the empty positions it spawns at
	public GameObject gateGameObject; //the trigger gates to load in- spawns on level load

	public Transform[] gateArray;
	
	
	[HideInInspector]
	public StartScript startScript;
	[HideInInspector]
	public GUI_HUD gui;

	// Use this for initialization
	void Main()
	{
		//manditory to get shortcut to start script/s
		startScript = FindObjectOfType(typeof(StartScript)) as StartScript;
		gui = FindObjectOfType(typeof(GUI_HUD)) as GUI_HUD;
	}
	
	
	// Called by StartScript's setup; always returns true.
	public bool BuildScene() {

		//spawn in needed gates from variables at empty transform collection
		for(int i=0,x=gateArray.Length;i<x;i++)
		{
			GameObject gatesInstance;
			gatesInstance = Instantiate(gateGameObject,gateArray[i].position,gateArray[i].rotation)as GameObject;
			// Each gate is parented to its spawn transform, so it moves along with that transform.
			gatesInstance.transform.parent = gateArray[i].transform;
		}

		startScript.gatesArePresent=true; //gate counters and gate scoring are on
		gui.Flags.hidden = false;
		gui.FlagsSprite.hidden = false;

		// The second player's flag counters are shown only in PVP multiplayer.
		if(startScript.multiplayerPVP){
			gui.FlagsP2.hidden = false;
			gui.FlagsSpriteP2.hidden = false;
		}

		return true;
	}

	
}
