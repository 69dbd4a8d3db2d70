/*
 * Runs the camera scene. On start it finds the shared player data, the VR camera and its own audio
 * source, shows the horse's name, and redraws all text after a short delay. A click named Exit
 * fades the curtain in and loads the forest level. showSavedMessage fades out a saved notice,
 * plays the shutter sound and blocks screen touches for five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class CameraManager : MonoBehaviour
{
	private PlayerData 	playerData;	
	private GameObject  vrCam;
	public 	CanvasGroup savedCg;
	public  Text		horseNameTx;
	public  GameObject  screenGrabber;
	public 	AudioClip 	camSnd;
	private AudioSource audioSource;
	
	
	public CameraManager(){}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		// findComponents has to run first, because setComponents reads playerData.
		findComponents();	
		setComponents();	
		StartCoroutine(refreshAllText());
	}
	
	/// <summary>
	/// After a tenth of a second, every Text found by FindObjectsOfTypeAll, including inactive
	/// ones, is marked dirty so that it is rebuilt.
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
		vrCam 	   = GameObject.Find("VrCam");
		audioSource = GetComponent<AudioSource>();
	}
	
	public virtual void setComponents(){ 
		horseNameTx.text = playerData.horseName;
	}

	public virtual void Update (){
	}
	
	public virtual IEnumerator gotoForest(){
		vrCam.BroadcastMessage("fadeCurtainIn");			
		yield return new WaitForSeconds(1);
		Application.LoadLevel("1.forest");
	}
	
	public virtual void processClick(string val){
		if(val ==  "Exit"){
			StartCoroutine(gotoForest());
		}
	}
	
	public virtual IEnumerator showSavedMessage(){
		
		savedCg.alpha = 1.0f;	
		Go.to (savedCg, 3,new GoTweenConfig().floatProp ("alpha", 0));
		
		//DISSABLE SCREEN TOUCH
		screenGrabber.SendMessage("disable");
		
		audioSource.PlayOneShot(camSnd,0.5f);
		
		yield return new WaitForSeconds(5);
		
		//ENABLE SCREEN TOUCH
		screenGrabber.SendMessage("enable");
	}
}
