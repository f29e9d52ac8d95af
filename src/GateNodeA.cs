using UnityEngine;

public class GateNodeA : MonoBehaviour {
	
	// Gate node script just learns what player just hit it and passes that information to the scripts
	
	//the objects are instantiated at load with false on this bool. Need to set this in the instance
	//structure of the level not in the pre-appearing script
	[HideInInspector]
	public bool inTrig = true;
	[HideInInspector]
	public bool outTrig;
	public PlayerGateCounter collisionTracker; //this keeps track of what the player did and manages the gate snapping
	
	
	void Main()
	{
	}
	
	
	/// <summary>
	/// Entry node of a gate pair. A pass counts only when both nodes share one PlayerGateCounter.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		//for now Im just checking for players
		if(collider.GetComponent<KayakerController>() == null)
		{
			return;
		}
		
		//determine whether the hit on this Node was a valid collision, or need to do more to make a collision happen
		if(inTrig) //in trig true means the player collided with this object
		{
			
			// If the out node has not been hit yet, this hit only marks step 1. Otherwise both are
			// done and the counter runs TestCollides.
			if(collisionTracker.hitOut==0)
			{
				//this hits first vould be a miss if outTrig not hit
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
			// The out branch mirrors the in branch, so either node can be hit first.
			if(collisionTracker.hitIn==0)
			{
				//this hit would be a miss if in trig not hit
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
