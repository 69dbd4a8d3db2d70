/*
 * Runs the garden feeding scene. Choosing a food that is in stock shows its model in hand, hides
 * the reticle and takes one from the player's amount. A Cardboard trigger then throws it along the
 * gaze. eatFood credits the food's value to the player, spawns its particles at the mouth marker
 * and plays a sound. An Exit_Garden click fades the curtain in and loads the forest.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class GardenManager : MonoBehaviour
{
	public  GameObject 		gazeCam;
	public  GameObject[] 	availableFood;
	public  GameObject 		Sparkles;
	public  GardenHorse	   	horse;
	public 	GameObject 	   	mouthMarker;
	private PlayerData     	playerData;
	private GameObject     	vrCam;
	private GameObject	    recticle;
	public  GameObject		food1;
	public  GameObject		food2;
	public  GameObject		food3;
	public  GameObject		food4;
	public	bool			foodInHand;
	private GameObject		activeFood;
	public 	AudioClip 		eatSnd;
	private AudioSource audioSource;
	
	public GardenManager(){}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();	
		setComponents();	
		StartCoroutine(refreshAllText());
	}
	
	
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
	public virtual void setComponents(){ 
		hideAllFood();
	}
	
	public virtual void findComponents(){
		playerData = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;
		vrCam 	   = GameObject.Find("VrCam");
		// The gaze camera is looked up under the VR camera, which replaces any gazeCam assigned in
		// the inspector.
		gazeCam    = vrCam.transform.Find("Head/Main Camera/Main Camera Left").gameObject;
		recticle   = GameObject.Find("Recticle");
		audioSource = GetComponent<AudioSource>();
	}
	
	public virtual void onCardboardTriggered(){
		if(foodInHand) StartCoroutine(throwActiveFood());
	}
	
	public virtual void processClick(string tag){
		if(tag == "Exit_Garden"){
			StartCoroutine(gotoForest());
		}
	}
	
	/// <summary>
	/// Casts a ray up to 2000 units from the gaze camera. It returns the hit object, or this
	/// manager's own object when nothing is hit, so callers don't receive null.
	/// </summary>
	public virtual GameObject checkObjectGazeHit(){
		
		var camTr 	 = gazeCam.transform;
		var camRay 	 = new Ray(camTr.position, camTr.forward);
	    RaycastHit hit;
		if(Physics.Raycast(camRay, out hit, 2000)){
			GameObject hitObj = hit.collider.gameObject;
			if(hitObj)
			return hitObj;
		}
		return gameObject;
	}
	
	public virtual void explodeCrate(GameObject crate){}
	
	public virtual GameObject getRandomFoodType(){
		var numOfFood = availableFood.Length;
		// The int Range max is exclusive, so the index stays below Length.
		var rand = Random.Range(0, numOfFood);
		return availableFood[rand];
	}
	
	public virtual GameObject getFoodType(int typeId){
	return availableFood[typeId];
	}
	
	public virtual IEnumerator gotoForest(){
		vrCam.BroadcastMessage("fadeCurtainIn");			
		yield return new WaitForSeconds(3);
		Application.LoadLevel("1.forest");
	}
	
	public virtual void eatFood(int foodId){
		playerData.increaseFood(playerData.foodStuffs[foodId].value);

		GameObject foodParticles = Instantiate(playerData.foodStuffs[foodId].particles);
		foodParticles.transform.position = mouthMarker.transform.position;
		
		playEatSound();
	}

	public virtual void hideAllFood(){
		food1.SendMessage("hide");
		food2.SendMessage("hide");
		food3.SendMessage("hide");
		food4.SendMessage("hide");
	}
	
	public virtual void selectFood(int foodId){
		hideAllFood();
		if(playerData.foodStuffs[foodId].amount > 0){
			// Ids 0 to 3 map to food1 to food4. Any other id that is in stock still hides the
			// reticle and takes one away, but leaves activeFood unchanged.
			if(foodId == 0){
				food1.SendMessage("show");
				activeFood = food1;
			}else if(foodId == 1){
				food2.SendMessage("show");
				activeFood = food2;
			}else if(foodId == 2){
				food3.SendMessage("show");
				activeFood = food3;
			}else if(foodId == 3){
				food4.SendMessage("show");
				activeFood = food4;
			}
			
			hideRecticle();
			foodInHand = true;
			
			// The amount only drops when it was above zero, so it can't go negative here.
			playerData.foodStuffs[foodId].amount = playerData.foodStuffs[foodId].amount - 1;
		}
	}
	
	public virtual IEnumerator throwActiveFood(){
		
		var rb = activeFood.GetComponent(typeof(Rigidbody)) as Rigidbody;
		// For a level gaze along +z the force is (0, 100, 400), which adds lift to the throw.
		var throwDir = gazeCam.transform.forward * 400 + new Vector3(0,100,0); 
		
		// Turning isKinematic off lets the force act; Food.reset turns it back on.
		rb.isKinematic = false;
		rb.AddForce(throwDir);
		// foodInHand is cleared at once, so another trigger before the reticle returns does not
		// throw again.
		foodInHand = false;
		
		yield return new WaitForSeconds(1);
		showRecticle();
	}
	
	public virtual void hideRecticle(){
		(recticle.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).enabled = false;
	}
	
	public virtual void showRecticle(){
		(recticle.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).enabled = true;
	}
	
	/* SOUNDS */
	public virtual void playEatSound(){
		audioSource.PlayOneShot(eatSnd,0.1f);
	}
}
