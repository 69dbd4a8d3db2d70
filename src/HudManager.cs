/*
 * Drives the heads-up display on VrCam: a heart meter fill and a rays overlay that fades in or out
 * through its CanvasGroup alpha.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class HudManager : MonoBehaviour
{
	public Image heartFill;

	public GameObject rays;

	public bool raysOn;

	private GameObject vrCam;

	public virtual void Start()
	{
		findComponents();
		StartCoroutine(hideRays());
	}

	public virtual void findComponents()
	{
		vrCam = GameObject.Find("VrCam");
		rays = vrCam.transform.Find("Head/HUD/Rays").gameObject;
		heartFill = (Image) vrCam.transform.Find("Head/HUD/HeartMeter/HeartFull").GetComponent(typeof(Image));
	}

	public virtual void updateAllStats(float foodAmount, float runAmount, float cleanAmount)
	{
		float _total = foodAmount + runAmount + cleanAmount;
		// Each stat is weighted at 33 percent. Values of 0.5, 1 and 1 sum to 2.5, giving 82.5
		// percent and a fillAmount of 0.825.
		float _percent = 33 * _total;
		heartFill.fillAmount = _percent / 100;
	}

	public virtual void updateHealth(float val)
	{
		heartFill.fillAmount = val;
	}

	public virtual IEnumerator showRays()
	{
		rays.SetActive(true);
		CanvasGroup cg = (CanvasGroup) rays.GetComponent(typeof(CanvasGroup));
		Go.to(cg, 0.75f, new GoTweenConfig().floatProp("alpha", 1));
		raysOn = true;
		yield return new WaitForSeconds(5);
		// Fades out after 5 seconds but leaves the rays active; only hideRays deactivates them.
		Go.to(cg, 1.5f, new GoTweenConfig().floatProp("alpha", 0));
	}

	public virtual IEnumerator hideRays()
	{
		CanvasGroup cg = (CanvasGroup) rays.GetComponent(typeof(CanvasGroup));
		Go.to(cg, 0.75f, new GoTweenConfig().floatProp("alpha", 0));
		raysOn = false;
		// Deactivates the rays only after the 0.75-second fade has finished.
		yield return new WaitForSeconds(1);
		rays.SetActive(false);
	}
}
