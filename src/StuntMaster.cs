using UnityEngine;

/// <summary>
/// Spawns a stunt zone at each transform in stuntArray and shows the HUD stunt counters.
/// </summary>
public class StuntMaster : MonoBehaviour 
{

	//the stunt zone to spawn (tagged "Stunts", a trigger with StuntZone), and the empty positions it spawns at
	public GameObject stuntGameObject;

	public Transform[] stuntArray;
	
	[HideInInspector]
	public StartScript startScript;
	[HideInInspector]
	public GUI_HUD gui;

	void Main()
	{
		startScript = FindObjectOfType(typeof(StartScript)) as StartScript;
		gui = FindObjectOfType(typeof(GUI_HUD)) as GUI_HUD;
	}
	
	// Like GateMaster.BuildScene: returns true once the zones are in place.
	public bool BuildScene() {

		for(int i=0,x=stuntArray.Length;i<x;i++)
		{
			GameObject stuntInstance;
			stuntInstance = Instantiate(stuntGameObject,stuntArray[i].position,stuntArray[i].rotation)as GameObject;
			stuntInstance.transform.parent = stuntArray[i].transform;
		}

		startScript.stuntsArePresent=true;
		gui.Stunts.hidden = false;
		gui.StuntSprite.hidden = false;

		// The second player's stunt counters are shown only in PVP multiplayer.
		if(startScript.multiplayerPVP){
			gui.StuntsP2.hidden = false;
			gui.StuntSpriteP2.hidden = false;
		}

		return true;
	}
}
