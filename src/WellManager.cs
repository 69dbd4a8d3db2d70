/*
 * Drives the cleaning scene. Each trigger casts a ray from the left-eye camera under VrCam. A hit
 * on a collider tagged "Clean_Section" spawns Bubbles there, raises cleanliness and spends one
 * bubble. The bubble count text is refreshed in Start and after each clean. processClick with
 * "Exit_Forest" fades the curtain and loads the forest scene one second later. findComponents must
 * run first, because every other method uses what it finds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Random=UnityEngine.Random;
using UnityScript;
using UnityScript.Lang;
using System;
using Boo;
using UnityEngine.SceneManagement;


[System.Serializable]
public class WellManager : MonoBehaviour {
	
	
	public GameObject gazeCam;
	public GameObject Bubbles;
	public DirtManager dirtManager;
	public Text bubblesTx;
	public GameObject horse;
	private PlayerData playerData;
	private GameObject vrCam;
	public AudioClip cleanSnd;
	private AudioSource audioSource;
	
	
	public virtual void Start() {
		findComponents();
		refresh();
		// StartCoroutine runs up to the first yield at once, so both refresh calls happen this
		// frame and the full text rebuild follows 0.1 seconds later.
		StartCoroutine(refreshAllText());
		refresh();
	}
	
	
	public virtual IEnumerator refreshAllText() {
		yield return new WaitForSeconds(0.1f);
		var txInScene = new List<Text>();
		foreach( Text tx in Resources.FindObjectsOfTypeAll(typeof(Text)) as Text[]) {
			txInScene.Add(tx);
		}
		for (var j = 0; j < txInScene.Count; j ++){
			var tx =  txInScene[j];
			tx.SetAllDirty();
		}
	}
	
	
	public virtual void refresh() {
		bubblesTx.text = "Bubbles x " + playerData.bubbles;
		bubblesTx.SetAllDirty();
	}
	
	
	public virtual void findComponents() {
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
		vrCam = GameObject.Find("VrCam");
		gazeCam = vrCam.transform.Find("Head/Main Camera/Main Camera Left").gameObject;
		audioSource = GetComponent<AudioSource>();
	}
	
	
	public virtual void Update() {
	}
	
	
	public virtual void onCardboardTriggered() {
		Debug.Log("DO CLEAN");
		var hit = checkObjectGazeHitData();
		// On a miss the returned RaycastHit has no collider, so the tag check is skipped.
		if (hit.collider) {
			var go = hit.collider.gameObject;
			var val = go.tag;
			if (val == "Clean_Section") {
				var cleanPoint = hit.point;
				cleanAt(cleanPoint);
				refresh();
			}
		}
	}
	
	
	public virtual void processClick(string val) {
		Debug.Log("process click " + val);
		if (val == "Exit_Forest") {
			StartCoroutine(gotoForest());
		}
	}

	public virtual RaycastHit checkObjectGazeHitData() {
		var playerCamTransform = gazeCam.transform;
		var camRay = new Ray(playerCamTransform.position, playerCamTransform.forward);
		RaycastHit camHit;
		// The bool result of Raycast is not used, so a miss is detected through the empty
		// collider. The range is 2000 units.
		Physics.Raycast(camRay, out camHit, 2000f);
		return camHit;
	}
	
	
	public virtual IEnumerator gotoForest() {
		vrCam.BroadcastMessage("fadeCurtainIn");
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene("1.forest");
	}
	
	
	public virtual void cleanAt(Vector3 point) {
		// With zero bubbles nothing is spawned and no sound plays. Each clean costs one bubble and
		// adds 0.5 through increaseClean.
		if (playerData.bubbles > 0) {
			var newB = Instantiate(Bubbles);
			newB.transform.position = point;
			playerData.increaseClean(0.5f);
			playerData.bubbles = playerData.bubbles - 1;
			audioSource.PlayOneShot(cleanSnd, 0.5f);
		}
	}
	
	
	public virtual void hideHorse() {
		var pos = horse.transform.position;
		// Each call lowers the horse one more unit, so repeated calls accumulate.
		pos.y -= 1f;
		horse.transform.position = pos;
	}

}
