using System;
using UnityEngine;

//the data of one kayak prefab: its name, the stats the kayaker copies and the skins it can wear
[Serializable]
public class KayakScript : MonoBehaviour {

	public string kayakName = "Kayak";

	//copied by KayakerController when the river starts
	public float Strength;
	public float TStrength;
	public float liftForce;
	public float upRiverTracking;
	public float dragOffset;
	public float angDragOffset;
	public float MaxSpeed;
	public float ContinuousDrag;
	public Vector3 kayakColliderPOS;
	public Vector3 kayakColliderSize;

	//the skins: "kayakSetupN" = "kayak,color,design,decal" indexes these lists
	public Texture2D[] colorTextures = new Texture2D[0];
	public Texture2D[] designTextures = new Texture2D[0];
	public Texture2D[] decalTextures = new Texture2D[0];

	//color goes in _MainTex, design in _DesignTex, decal in _DecalTex; an index past its list is skipped
	public virtual void SetSkin(int color, int design, int decal) {
		Renderer r = renderer;
		if (r == null) return;
		if (color >= 0 && color < colorTextures.Length) r.material.SetTexture("_MainTex", colorTextures[color]);
		if (design >= 0 && design < designTextures.Length) r.material.SetTexture("_DesignTex", designTextures[design]);
		if (decal >= 0 && decal < decalTextures.Length) r.material.SetTexture("_DecalTex", decalTextures[decal]);
	}
}
