/*
 * Runs a timed trek. Start sets endTime trekTime seconds ahead, tweens timeCircle's fill to zero
 * over the same span, and switches on a random subset of lootDropStack. Each frame it places
 * targetMarker 20 units along the head's gaze as the horse's target, checks the timer, and updates
 * the fps text. When time runs out, leaveTrek fades the curtain through VrCam and loads the forest
 * scene one second later. collectLoot adds a random Loot type to the player's stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;
using Random=UnityEngine.Random;
using Object=UnityEngine.Object;


/// <summary>
/// One kind of pickup. typeId picks the PlayerData store that processLoot adds amount to, and name
/// picks the prefab "UI/&lt;name&gt;Notification".
/// </summary>
[System.Serializable]
public class Loot {
	
	
	public string name;
	public int typeId;
	public int amount;
	
}


[System.Serializable]
public class TrekManager : MonoBehaviour {
	
	
	public CanvasGroup curtain;
	public Transform head;
	public HorseTrek horse;
	public GameObject targetMarker;
	public GameObject pickUpPanel;
	public GameObject[] lootDropStack;
	/// <summary>
	/// Must be at most lootDropStack.Length, since chooseRandomLootDrops activates that many
	/// entries by index.
	/// </summary>
	public int numOfLootDrops = 1;
	public int trekTime = 60;
	public Loot[] availableLootTypes;
	private float endTime;
	public Transform horseHolder;
	private PlayerData playerData;
	private GameObject vrCam;
	public InfoBar infoBar;
	public GameObject hud;
	public Image timeCircle;
	public bool complete;

	public Text fpsTx;
	public int frameCount;
	public float dt;
	public float fps;
	public float updateRate = 4.0f;
	
	
	public virtual void Start() {
		findComponents();
		setComponents();
		// Gives the horse a target during Start, before the first Update.
		checkView();
	}
	
	
	public virtual void startTimer() {
	}
	
	
	public virtual void findComponents() {
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
		vrCam = GameObject.Find("VrCam");
		head = vrCam.transform.Find("Head");
	}
	
	
	public virtual void setComponents() {
		endTime = Time.time + trekTime;
		setTimeCircle();
		chooseRandomLootDrops();
	}
	
	
	public virtual void setTimeCircle() {
		Go.to(timeCircle, trekTime, new GoTweenConfig().floatProp("fillAmount", 0f, false));
	}
	
	
	public virtual void chooseRandomLootDrops() {
		
		for (var i = 0; i < lootDropStack.Length; i ++) {
			var loot = lootDropStack[i];
			loot.SetActive(false);
		}
		// Every drop is switched off first, then the array is shuffled in place and its first
		// numOfLootDrops entries are switched on. The GameObject[] is passed as object[] through
		// array covariance, and the swaps write back only GameObjects.
		RandomizeBuiltinArray(lootDropStack);
		
		for (var i = 0; i < numOfLootDrops; i ++) {
			lootDropStack[i].SetActive(true);
		}
		
	}
	
	
	/// <summary>
	/// r is drawn from 0..i, so each element is swapped with itself or one before it. Arrays of
	/// length 0 or 1 are left unchanged.
	/// </summary>
	public static void RandomizeBuiltinArray( object[] arr ) {
		// Example for length 3: i=2 swaps index 2 with a draw from 0..2, then i=1 swaps index 1
		// with a draw from 0..1.
		for (int i = arr.Length - 1; i > 0; i--)
		{
			//NOTE: Random.Range is max-EXCLUSIVE for int and max-INCLUSIVE for float
			int r = UnityEngine.Random.Range(0, i + 1);
			object tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}
	
	
	public virtual Loot getRandomLoot() {
		
		var lootsLen = availableLootTypes.Length;
		// Integer Range excludes its maximum, so lootVal is always a valid index when
		// availableLootTypes is non-empty.
		var lootVal = UnityEngine.Random.Range(0, lootsLen);
		return availableLootTypes[lootVal];
	}
	
	
	public virtual void Update() {
		checkTimer();
		checkView();
		getFps();
	}

	public virtual void checkTimer() {
		// complete makes leaveTrek start once, even though Update keeps calling this during the
		// one-second fade.
		if (Time.time > endTime && !complete) {
			complete = true;
			StartCoroutine(leaveTrek());
		}
	}
	
	public virtual IEnumerator leaveTrek() {
		vrCam.BroadcastMessage("fadeCurtainIn");
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene("1.forest");
	}
	
	
	public virtual void checkView() {
		var ray = new Ray(head.position, head.forward);
		// Only x and z are taken from the point 20 units along the gaze, so the marker keeps its
		// own height.
		var dir = ray.GetPoint(20);
		var pos = targetMarker.transform.position;
		pos.x = dir.x;
		pos.z = dir.z;
		targetMarker.transform.position = pos;
		horse.setNewTarget(targetMarker.transform);
	}
	
	
	public virtual void onCardboardTriggered() {
	}
	
	
	public virtual void collectLoot() {
		var loot = getRandomLoot();
		processLoot(loot);
	}
	
	
	public virtual void processLoot(Loot loot) {
		var lootName = loot.name;
		addNotification(lootName);
		Debug.Log(">>>>>>> Collected " + lootName);
		// typeIds 0 to 3 add to foodStuffs at the same index, and 4 and 5 both add to bubbles. Any
		// other id is only notified and logged.
		if (loot.typeId == 0) {
			playerData.foodStuffs[0].amount = playerData.foodStuffs[0].amount + loot.amount;
		} else if (loot.typeId == 1) {
			playerData.foodStuffs[1].amount = playerData.foodStuffs[1].amount + loot.amount;
		} else if (loot.typeId == 2) {
			playerData.foodStuffs[2].amount = playerData.foodStuffs[2].amount + loot.amount;
		} else if (loot.typeId == 3) {
			playerData.foodStuffs[3].amount = playerData.foodStuffs[3].amount + loot.amount;
		} else if (loot.typeId == 4) {
			playerData.bubbles = playerData.bubbles + loot.amount;
		} else if (loot.typeId == 5) {
			playerData.bubbles = playerData.bubbles + loot.amount;
		}
	}
	
	
	public virtual void addNotification(string lootName) {
		var sp = (GameObject)Instantiate(Resources.Load("UI/" + lootName + "Notification"));
		// The parent is set first, so the local resets that follow place the notification at the
		// HUD's origin with the HUD's rotation and unit scale.
		sp.transform.parent = hud.transform;
		sp.transform.localRotation = Quaternion.identity;
		sp.transform.localScale = new Vector3(1, 1, 1);
		sp.transform.localPosition = new Vector3(0, 0, 0);
	}

	public virtual void getFps() {
		++frameCount;
		dt += Time.deltaTime;
		// fps is frames divided by elapsed time, recomputed about updateRate times a second. One
		// period is subtracted rather than zeroing dt, so leftover time carries over. Example: 15
		// frames in 0.26 s give about 57.7 fps, and dt keeps 0.01.
		if (dt > 1f / updateRate) {
			fps = frameCount / dt;
			frameCount = 0;
			dt -= 1f / updateRate;
		}
		var fpsStr = UnityBuiltins.parseInt(fps);
		fpsTx.text = fpsStr.ToString() + "fps";
	}

}
