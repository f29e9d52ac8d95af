using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Steps _MainTex through a uvAnimationTileX by uvAnimationTileY atlas, either looping or playing
/// once after RunDust.
/// </summary>
[Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	//When true the animation runs in a loop
	public bool isContinuous;
	//Factor X of texture, total atlas width on X axis
	public int uvAnimationTileX = 24;
	//Factor Y of texture, total atlas height on Y axis
	public int uvAnimationTileY = 1;
	//Frames per second
	public float framesPerSecond = 10f;
	//When true instantiate a non repeating animation
	public bool textureActivate;
	//This variable handle the variation for the animation, use together with isContinuous
	public bool varyAnimation;
	//when RunDust started the non repeating animation
	float startTime;
	
	/// <summary>
	/// Integer Random.Range excludes the max, so speed shifts by -5 to 4 fps and the delay is 0, 1
	/// or 2 seconds. After the delay the strip loops even if isContinuous started false.
	/// </summary>
	public IEnumerator Start(){
		if(varyAnimation)
		{
			//varying the speed
			framesPerSecond += UnityEngine.Random.Range(-5,5);
			//this will make the animation non repeating
			isContinuous = false;
			//waiting a random time to start our animation so that effects will start in a random basis
			yield return new WaitForSeconds(UnityEngine.Random.Range(0,3));
			isContinuous = true;
		}
	
	}
	public void RunDust (){
		//If there are no other case making textureActivate to true then this case will; usefull to not run twice same smoke cloud
		if(textureActivate == false){
			
			textureActivate = true;	
			startTime = Time.time;
		}
		
	}


	public void LateUpdate()
	{
		//Update our animation if isContinuous is true or textureActivate is true so that if will be running only once
		if(textureActivate || isContinuous == true)
		{
			renderer.enabled = true;
			// Calculate index
			var index = (int)((Time.time - startTime) * framesPerSecond);
			// repeat when exhausting all frames
			index = index % (uvAnimationTileX * uvAnimationTileY);
			
			// Size of every tile
			var size = new Vector2 (1f / uvAnimationTileX, 1f / uvAnimationTileY);
			
			// Split into horizontal and vertical index
			var uIndex = index % uvAnimationTileX;
			var vIndex = index / uvAnimationTileX;
			
			// Build offset
			// v coordinate is the bottom of the image in opengl so we need to invert.
			var offset = new Vector2 (uIndex * size.x, 1f - size.y - vIndex * size.y);
			
			renderer.material.SetTextureOffset ("_MainTex", offset);
			renderer.material.SetTextureScale ("_MainTex", size);
			
		//this if command will disable our smoke effect object and handle texture for one run only
		if(index == uvAnimationTileX * uvAnimationTileY - 1 && isContinuous == false)
		{
			textureActivate = false;
			renderer.enabled = false;
		}
			
		}else{
		
			renderer.material.SetTextureOffset ("_MainTex", Vector2.zero);
		}
	}

}
