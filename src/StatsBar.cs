/*
 * Every frame, sets the fill of the food, fit, clean, love and happiness icons from PlayerData and
 * shows the rank. Each of food, fit, clean and love is measured against its own cap scaled by
 * levelCap/100.
 */
using UnityEngine;
using UnityEngine.UI;
using Boo;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class StatsBar : MonoBehaviour {
	
	
	public  Image happinessIcon;
	public  Image foodIcon;
	public  Image fitIcon;
	public  Image cleanIcon;
	public  Image loveIcon;
	public Text rankTx;
	private PlayerData playerData;
	
	
	public virtual void Start() {
		findComponents();
		setComponents();
	}
	
	
	public virtual void findComponents() {
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
	}
	
	
	public virtual void setComponents() {
	}
	
	
	public virtual void Update() {
		updateIcons();
	}
	
	public virtual void updateIcons() {
		
		var lvCap = playerData.levelCap;
		// Example: levelCap 50 and foodCap 200 give a scaled cap of 100, so food 25 fills a
		// quarter of the icon. Image keeps fillAmount within 0..1.
		var foodCap = (lvCap / 100f) * playerData.foodCap;
		var foodFill = 1f / foodCap * playerData.food;
		foodIcon.fillAmount = foodFill;
		var fitCap = (lvCap / 100f) * playerData.fitCap;
		var fitFill = 1f / fitCap * playerData.fit;
		fitIcon.fillAmount = fitFill;
		var cleanCap = (lvCap / 100f) * playerData.cleanCap;
		var cleanFill = 1f / cleanCap * playerData.clean;
		cleanIcon.fillAmount = cleanFill;
		var loveCap = (lvCap / 100f) * playerData.loveCap;
		var loveFill = 1f / loveCap * playerData.love;
		loveIcon.fillAmount = loveFill;
		
		
		happinessIcon.fillAmount = playerData.health / playerData.levelCap;
		// Rank is held from zero and shown from one, so rank 0 displays "1".
		var rank = playerData.rank + 1;
		var rankStr = rank.ToString();
		rankTx.text = rankStr;
	}

}
