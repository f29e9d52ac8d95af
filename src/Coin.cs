using System;
using UnityEngine;

/// <summary>
/// A coin pickup (a trigger): a kayaker entering it adds it to the gold or moon meter and it is gone.
/// </summary>
[Serializable]
public class Coin : MonoBehaviour
{
	//true for a gold coin, false for a moon coin
	public bool goldCoin = true;

	StartScript startScript;

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.GetComponent<KayakerController>() == null)
			return;
		startScript.CoinGrab(goldCoin);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
		startScript = (StartScript)FindObjectOfType(typeof(StartScript));
	}
}
