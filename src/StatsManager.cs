/*
 * Fills a stats panel from PlayerData: heart fill, name, age, and percentage text for food, fit,
 * clean and love. Update calls updateStats on the first frame and then once every 500 frames.
 * Start also launches refreshAllText, which waits 0.1 seconds and then marks every Text found as
 * dirty so each one rebuilds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Boo;
using UnityScript;
using UnityScript.Lang;
using System;


[System.Serializable]
public class StatsManager : MonoBehaviour {
	
	
	public  Image heartFill;
	public  Text nameTx;
	public  Text ageTx;
	public  Text foodTx;
	public  Text fitTx;
	public  Text cleanTx;
	public  Text loveTx;
	private PlayerData playerData;
	private int tick;
	
	
	public virtual void Start() {
		findComponents();
		StartCoroutine(refreshAllText());
	}
	
	
	public virtual void findComponents() {
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
	}
	
	
	public virtual IEnumerator refreshAllText() {
		yield return new WaitForSeconds(0.1f);
		var txInScene = new List<Text>();
		// FindObjectsOfTypeAll also returns inactive objects, so texts on hidden panels are
		// rebuilt too.
		foreach( Text tx in Resources.FindObjectsOfTypeAll(typeof(Text)) as Text[]) {
			txInScene.Add(tx);
		}
		for (var j = 0; j < txInScene.Count; j ++){
			var tx =  txInScene[j];
			tx.SetAllDirty();
		}
	}
	
	public virtual void Update() {
		// Trace: the update frame sets tick to 1, the following frames raise it to 499, and the
		// next wraps 500 to 0, so the 500th frame after an update updates again.
		if (tick == 0) {
			updateStats();
			tick++;
		} else {
			tick++;
			tick %= 500;
		}
	}

	public virtual void updateStats() {
		var lvCap = playerData.levelCap;
		heartFill.fillAmount = playerData.health / playerData.levelCap;
		heartFill.SetAllDirty();
		nameTx.text = playerData.horseName;
		nameTx.SetAllDirty();
		var dt = DateTime.Now;
		var ts = dt - playerData.bornTime;
		var timePassedInSecs = (float)ts.TotalSeconds;
		// Seconds since bornTime are divided by Utils.MINUTE (60) and then by 1440 to give real
		// days. The whole part plus one is shown as months, so 30 hours gives 1.25, then 1, then
		// "2 months".
		var timePassedInMins = timePassedInSecs / Utils.MINUTE;
		var timePassedInDays = timePassedInMins / 1440;
		var days = UnityBuiltins.parseInt(timePassedInDays);
		days++;
		ageTx.text = days.ToString() + " months";
		
		var foodCap = (lvCap / 100f) * playerData.foodCap;
		// Same scaled cap as the stats bar, turned into a percentage and limited to 100. Example:
		// levelCap 50, fitCap 200 and fit 150 give 150, which shows as "100%".
		var foodVal = 100f / foodCap * playerData.food;
		foodVal = Mathf.Min(foodVal, 100f);
		var foodValStr = UnityBuiltins.parseInt(foodVal);
		foodTx.text = foodValStr.ToString() + "%";
		var fitCap = (lvCap / 100f) * playerData.fitCap;
		var fitVal = 100f / fitCap * playerData.fit;
		fitVal = Mathf.Min(fitVal, 100f);
		var fitValStr = UnityBuiltins.parseInt(fitVal);
		fitTx.text = fitValStr.ToString() + "%";
		var cleanCap = (lvCap / 100f) * playerData.cleanCap;
		var cleanVal = 100f / cleanCap * playerData.clean;
		cleanVal = Mathf.Min(cleanVal, 100f);
		var cleanValStr = UnityBuiltins.parseInt(cleanVal);
		cleanTx.text = cleanValStr.ToString() + "%";
		var loveCap = (lvCap / 100f) * playerData.loveCap;
		var loveVal = 100f / loveCap * playerData.love;
		loveVal = Mathf.Min(loveVal, 100f);
		var loveValStr = UnityBuiltins.parseInt(loveVal);
		loveTx.text = loveValStr.ToString() + "%";
		
		foodTx.SetAllDirty();
		ageTx.SetAllDirty();
		fitTx.SetAllDirty();
		cleanTx.SetAllDirty();
		loveTx.SetAllDirty();
	}

}
