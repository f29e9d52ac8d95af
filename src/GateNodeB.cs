using UnityEngine;

public class GateNodeB : MonoBehaviour 
{
	// Gate node script just learns what player just hit it and passes that information to the scripts
	
	//the objects are instantiated at load with false on this bool. Need to set this in the instance
	//structure of the level not in the pre-appearing script
	[HideInInspector]
	public bool inTrig;
	[HideInInspector]
	public bool outTrig = true;
	public PlayerGateCounter collisionTracker; //this keeps track of what the player did and manages the gate snapping
	
	

	void Main()
	{
	}

	/// <summary>
	/// Exit node of a gate pair. It uses the same staged in/out values as GateNodeA.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		//for now im just checking for players
	if(collider.GetComponent<KayakerController>() == null)
			return ;
		
		//tell the gate's counter which player passed

		collisionTracker.SetPlayer(collider.GetComponent<KayakerController>().isPlayer);
		
		//determine whether the hit on this node was a valid collision, or need to do more to make a collision happen
		if(inTrig) //in trig true means the player collided with this object
		{
			
			// The hit counts as complete when the other node has already been hit; otherwise it
			// waits for that node.
			if(collisionTracker.hitOut==0)
			{
				//this hits first vould be a miss if outtrig not hit
				collisionTracker.hitIn=1; //1 means step 1 in and out with waiting for opposing objects
			}
			else
			{
				collisionTracker.hitIn=2; //2 means step 1 and 2 of trigger occured, run collision test
				collisionTracker.TestCollides();	//this tests collisions	
				
			}
		}
		else if(outTrig)
		{
			// State values are 0 for not hit, 1 for waiting on the other node, and 2 for both hit.
			if(collisionTracker.hitIn==0)
			{
				//this hit would be a miss if intrig not hit
				collisionTracker.hitOut=1; //1 means out has been hit, move to test 
			}
			else
			{
				
				collisionTracker.hitOut=2; //2 means both in and out hit, run collision test
				collisionTracker.TestCollides();	//this tests collisions	
				
			}
			
		}
		
	}
}
