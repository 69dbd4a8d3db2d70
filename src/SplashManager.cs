/*
 * Runs a two-step splash screen driven by trigger input. The first onCardboardTriggered call fades
 * the logo out and the info panel in. The second fades the info out and, after half a second,
 * loads sceneToLoad. splashState records the step (0 logo, 1 info, 2 leaving). PlayerData is
 * looked up in Start and must exist before the first trigger, since fadeInfoIn reads the horse
 * name from it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Boo;
using UnityEngine.SceneManagement;


[System.Serializable]
public class SplashManager : MonoBehaviour {
	
	
	public string sceneToLoad;
	public  int splashState;
	public  GameObject logoHolder;
	public  GameObject infoHolder;
	private PlayerData playerData;
	public Text nameTx;
	
	
	public virtual void Start() {
		findComponents();
		setComponents();
	}
	
	
	public virtual void findComponents() {
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
	}
	
	
	public virtual void setComponents() {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	
	/// <summary>
	/// The body runs only as the returned iterator is advanced, as StartCoroutine does. splashState
	/// is set to 2 before the wait, so triggers during the half-second delay match neither branch
	/// and cannot load the scene twice.
	/// </summary>
	public virtual IEnumerator onCardboardTriggered() {
		if (splashState == 0) {
			splashState = 1;
			fadeOutLogo();
			fadeInfoIn();
		} else {
			if (splashState == 1) {
				splashState = 2;
				fadeInfoOut();
				yield return new WaitForSeconds(0.5f);
				loadHome();
			}
		}
	}
	
	
	public virtual void fadeOutLogo() {
		Go.to(logoHolder.GetComponent<CanvasGroup>(), 1f, new GoTweenConfig().floatProp("alpha", 0f, false));
	}
	
	
	public virtual void fadeInfoIn() {
		nameTx.text = "Your Dream Horse's name is " + playerData.horseName;
		Go.to(infoHolder.GetComponent<CanvasGroup>(), 1f, new GoTweenConfig().floatProp("alpha", 1f, false));
	}
	
	
	public virtual void fadeInfoOut() {
		Go.to(infoHolder.GetComponent<CanvasGroup>(), 1f, new GoTweenConfig().floatProp("alpha", 0f, false));
	}

	public virtual void loadHome() {
		SceneManager.LoadScene(sceneToLoad);
	}

}
