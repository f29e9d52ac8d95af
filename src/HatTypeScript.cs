/*
 * Recolours a hat per player: SwapColor writes a texture from MaterialArray into that player's
 * material and gives it to the first child's renderer.
 */
using UnityEngine;

public class HatTypeScript : MonoBehaviour {

	public int currentColor=0; 
	public Texture2D[] MaterialArray;
	public Material MainMatP01;
	public Material MainMatP02;
	public Material MainMatP03;
	public Material MainMatP04;
	
	public Transform hatObj;
	public void SwapColor(int color,int player) {
	
		// hatObj must already be assigned to pass this check, even though it is replaced by child
		// 0 below.
		if(MainMatP01!=null && MainMatP02!=null && MainMatP03!=null && MainMatP04!=null && hatObj!=null && color < MaterialArray.Length)
		{
				hatObj = this.gameObject.transform.GetChild(0);
				// Player numbers outside 1 to 4 fall to the default case and change nothing.
				switch(player) {
				case 1:
					MainMatP01.SetTexture("_MainTex",MaterialArray[color]);
					hatObj.renderer.material=MainMatP01;
					break;
				case 2:
					MainMatP02.SetTexture("_MainTex",MaterialArray[color]);
					hatObj.renderer.material=MainMatP02;
					break;
				case 3:
					MainMatP03.SetTexture("_MainTex",MaterialArray[color]);
					hatObj.renderer.material=MainMatP03;
					break;
				case 4:
					MainMatP04.SetTexture("_MainTex",MaterialArray[color]);
					hatObj.renderer.material=MainMatP04;
					break;
				default:
					break;
					
				}
		}
		else Debug.Log ("MISSING MATRERIALS FOR "+gameObject.name);
		
	}
	
	
	void Main()
	{

		
	}
	
}
