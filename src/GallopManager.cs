/*
 * Runs the gallop level. A Cardboard trigger makes the horse jump. perfectJump and failJump reveal
 * a heart or a cross marker for the current obstacle, and a perfect jump also adds fitness and
 * heart particles. Once numOfObstacles reaches zero, Update starts one leave sequence that fades
 * the curtain in and loads the forest after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class GallopManager : MonoBehaviour
{
	public 	HorseGallop horse;
	public  GameObject 	perfectStar;
	public 	int			numOfObstacles;
	private bool		levelComplete;
	private PlayerData	playerData;
	private GameObject	vrCam;
	public 	GameObject	heartParticlesPF;
	public 	Image[]		heartMarkers;
	public 	Image[]		crossMarkers;
	public  AudioClip 	smashSnd;
	private AudioSource audioSource;
	
	/// <summary>
	/// The marker index 5 - numOfObstacles relies on the count starting at five.
	/// </summary>
	public GallopManager (){ numOfObstacles = 5;}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();	
		setComponents();	
	}

	
/*Setup Functions*/ 
	public virtual void findComponents(){
		playerData = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;
		vrCam 	   = GameObject.Find("VrCam");
		audioSource = GetComponent<AudioSource>();
	}
	
	public virtual void setComponents(){ 
		showTut();
		hideAllHearts();
	}
	
	public virtual void hideAllHearts(){
		// The loop runs over heartMarkers, so crossMarkers has to be at least as long.
		for(var i=0;i<heartMarkers.Length;i++){
			Image heart = heartMarkers[i];
			heart.enabled = false;
			Image cross = crossMarkers[i];
			cross.enabled = false;
		}
	}
	
	public virtual void showTut(){ 
	}
	
	public virtual void Update (){
		if(numOfObstacles <= 0 && !levelComplete){
			StartCoroutine(leaveGallop());
			// levelComplete stops the leave coroutine from being started again on every frame.
			levelComplete = true;
		}
	}
	
	public virtual void onCardboardTriggered(){
		horse.doJump();
	}
	
	public virtual IEnumerator leaveGallop(){
		Debug.Log("LEAVE GALLOP");
		vrCam.BroadcastMessage("fadeCurtainIn");
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel("1.forest");
	}
	
	public virtual void perfectJump(){
		addNewHeartParticles();
		playerData.increaseFit(1);
		// With 5 obstacles left the first heart (index 0) is shown; with 1 left, index 4 is shown.
		Image heart = heartMarkers[5 - numOfObstacles];
		heart.enabled = true;
	}
	
	public virtual void failJump(){
		Image cross = crossMarkers[5 - numOfObstacles];
		cross.enabled = true;
		audioSource.PlayOneShot(smashSnd,0.5f);
	}
	
	public virtual void addNewHeartParticles(){
		GameObject heartObject = Instantiate(heartParticlesPF);
		heartObject.transform.parent = horse.gameObject.transform;
		heartObject.transform.localPosition = new Vector3(0,1,-1);	
	}
}
