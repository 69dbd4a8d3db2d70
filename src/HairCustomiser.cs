/*
 * Applies the player's chosen hair texture to this renderer on start. setHairTexture stores a new
 * id in the player data and then applies the texture again.
 */
using UnityEngine;

[System.Serializable]
public class HairCustomiser : MonoBehaviour
{
		public Material hairMaterial;
		private PlayerData playerData;
		private Renderer rend;
	
		public HairCustomiser(){}
	
		/*Monobehaviour Functions*/
	
		public virtual void Start ()
		{
			findComponents();	
			refresh();		
		}


		/*Setup Functions*/ 
		public virtual void findComponents(){
			playerData = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;
			rend  = GetComponent<Renderer>();
		}
		
		public virtual void setHairTexture(int id){
			playerData.setNewHairId(id);
			refresh();
		}
		
		public virtual void refresh(){
			
			// The texture comes from PlayerData, so refresh shows whichever hair id was stored
			// there last.
			var newMaterial = playerData.getHairTexture();
			rend.material.mainTexture = newMaterial;
		}
	
}
