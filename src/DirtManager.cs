/*
 * Each frame, derives a dirt level from the player's clean value measured against a cap scaled by
 * the level cap. The level is written to the material's _Crossfade property only when it changes.
 */
using UnityEngine;

[System.Serializable]
public class DirtManager : MonoBehaviour
{
	public float dirtLevel;
	public float minDirtLevel;
	private float maxDirtLevel;
	private float oldDirtLevel;
	private PlayerData playerData;
	
	public DirtManager(){ dirtLevel = 1.0f; maxDirtLevel = 1.0f; }

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();
		setComponents();
	}
	
/*Setup Functions*/ 
	public virtual void findComponents(){
		playerData = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;
	}
	
	public virtual void setComponents(){
		// Starting at -1 makes the first Update write the material, unless the derived level is
		// itself -1.
		oldDirtLevel = -1;
	}

	public virtual void Update (){
		updateDirtLayer();
	}
	
	public virtual void increaseDirt(float val){
		dirtLevel += val;
	}
	
	public virtual void decreaseDirt(float val){
		dirtLevel -= val;
		if(dirtLevel < 0) dirtLevel = 0;
	}
	
	public virtual void updateDirtLayer(){
	
		float lvCap 		= playerData.levelCap;
		float cpCap		= (lvCap/100f) * playerData.cleanCap;
		// Example: levelCap 50 and cleanCap 200 give cpCap 100, so clean 25 gives cleanPercent
		// 0.25 and dirtLevel 0.75.
		float cleanPercent = (1.0f/cpCap) * playerData.clean;
		
		// This overwrites any value set by increaseDirt or decreaseDirt on every frame.
		dirtLevel = 1.0f - cleanPercent;
		
		if(dirtLevel != oldDirtLevel){
			var dirt = maxDirtLevel * dirtLevel;
			GetComponent<Renderer>().material.SetFloat("_Crossfade",dirt);
			oldDirtLevel = dirtLevel;
		}
		
	}
}
