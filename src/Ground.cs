/*
 * Scrolls the main texture vertically with game time and derives a worldSpeed from how much the
 * offset changes.
 */
using UnityEngine;

[System.Serializable]
public class Ground : MonoBehaviour
{
	public float scrollSpeed;
	public Renderer rend;
	public float offset = 0;
	public float worldSpeed;
	
	public Ground(){ scrollSpeed = 0.5f; }

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{		
		rend = GetComponent<Renderer>();
	}

	public virtual void Update (){

		offset = Time.time * scrollSpeed;
		
		// This value is read before the new offset is set, so it holds last frame's offset, and
		// the difference is negative for a positive scrollSpeed.
		float matOffsetY = rend.material.mainTextureOffset.y;
		var multiply = 20; 
		worldSpeed = multiply * (matOffsetY - offset);
		rend.material.SetTextureOffset ("_MainTex", new Vector2(0,offset));
	}
}
