/*
 * Handles the horse customisation screen. Each option button carries a rank lock and an option id.
 * Pressing one either applies a skin, hair or horn change through the matching customiser, or,
 * when the player's rank is too low, shows a locked message that fades over three seconds. On
 * awake it fetches the shared player data and redraws all text after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class EditManager : MonoBehaviour
{
	public GameObject gazeCam;
	public Horse	  horse;
	private PlayerData playerData;
	private GameObject  vrCam;
	public GameObject  recticle;
	public HorseCustomiser horseCustomiser;
	public HairCustomiser  hairCustomiser;
	public SpecialCustomiser specialCustomiser;
	public Text 		lockedTx;
	public CanvasGroup 	lockedCg;
	private bool 		doFade;
	private GoTween		fadeTween;
	
	public EditManager(){ doFade = true; }
	
/*Monobehaviour Functions*/

 	public virtual void Awake ()
	{
		findComponents();	
		setComponents();	
		StartCoroutine(refreshAllText());
	}
	
	public virtual void Update (){
	}
	
	
	/// <summary>
	/// After 0.1 seconds, every Text found, inactive ones included, is marked dirty so that it is
	/// rebuilt.
	/// </summary>
	public virtual IEnumerator refreshAllText(){
		yield return new WaitForSeconds(0.1f);
		var txInScene  = new System.Collections.Generic.List<Text>();
		foreach(Text tx in UnityEngine.Resources.FindObjectsOfTypeAll(typeof(Text)) as Text[]){
			txInScene.Add(tx);
		}
		for(var i=0;i<txInScene.Count;i++){
			Text tx = txInScene[i];
			tx.SetAllDirty();
		}
	}	
	
/*Setup Functions*/ 
	public virtual void findComponents(){
		playerData = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;

	}

	public virtual void setComponents(){ }
	
	public virtual void gotoForest(){
		Application.LoadLevel("1.forest");
	}
	
	public virtual void setNewSkinTextureFromBtn(GameObject btn){
		var lockLvl = (btn.GetComponent(typeof(LevelLockButton)) as LevelLockButton).rankLock;
		var id = (btn.GetComponent(typeof(CustomiserOption)) as CustomiserOption).id;
		
		// Destroying any running fade first stops an old tween from working against the alpha set
		// below.
		if(fadeTween != null)fadeTween.destroy();
		
		// The option is unlocked when rank is equal to or above rankLock, so rank 3 opens locks 0
		// to 3.
		if(playerData.rank >= lockLvl){
			//UNLOCKED
			lockedCg.alpha = 0;
			horseCustomiser.setSkinTexture(id);
			doFade = false;
		}else{
			//LOCKED
			lockLvl = lockLvl + 1;
			lockedTx.text = "Locked until Level "+lockLvl;
			lockedCg.alpha = 1;
			fadeTween = Go.to (lockedCg, 3,new GoTweenConfig().floatProp ("alpha", 0));
		}
	}
	
	public virtual void setNewHairTextureFromBtn(GameObject btn){
		var lockLvl = (btn.GetComponent(typeof(LevelLockButton)) as LevelLockButton).rankLock;
		var id = (btn.GetComponent(typeof(CustomiserOption)) as CustomiserOption).id;
		
		// Same lock check and fade handling as setNewSkinTextureFromBtn, but it applies the hair
		// texture.
		if(fadeTween != null)fadeTween.destroy();
			
		if(playerData.rank >= lockLvl){
			//UNLOCKED
			lockedCg.alpha = 0;
			hairCustomiser.setHairTexture(id);
			doFade = false;
		}else{
			//LOCKED
			lockLvl = lockLvl + 1;
			lockedTx.text = "Locked until Level "+lockLvl;
			lockedCg.alpha = 1;
			fadeTween = Go.to (lockedCg, 3,new GoTweenConfig().floatProp ("alpha", 0));
		}		
	}
	
	public virtual void setNewSpecialTextureFromBtn(GameObject btn){
		var lockLvl = (btn.GetComponent(typeof(LevelLockButton)) as LevelLockButton).rankLock;
		var id = (btn.GetComponent(typeof(CustomiserOption)) as CustomiserOption).id;
		
		if(fadeTween != null)fadeTween.destroy();

		// Here an unlocked press toggles the horn state instead of applying an id.
		if(playerData.rank >= lockLvl){
			//UNLOCKED
			lockedCg.alpha = 0;
			specialCustomiser.switchHornState();
			doFade = false;
		}else{
			//LOCKED
			lockLvl = lockLvl + 1;
			lockedTx.text = "Locked until Level "+lockLvl;
			lockedCg.alpha = 1;
			fadeTween = Go.to (lockedCg, 3,new GoTweenConfig().floatProp ("alpha", 0));
		}		
	}
}
