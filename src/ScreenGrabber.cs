using UnityEngine;

/// <summary>
/// Takes a photo on a screen touch or from CamTrigger, and shows CameraManager's saved message;
/// CameraManager disables it while that message shows.
/// </summary>
[System.Serializable]
public class ScreenGrabber : MonoBehaviour
{
	private CameraManager cameraManager;
	private bool canShoot;
	
	public ScreenGrabber(){ canShoot = true; }

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();
	}
	
/*Setup Functions*/ 
	public virtual void findComponents(){
		cameraManager = GameObject.Find("CameraManager").GetComponent(typeof(CameraManager)) as CameraManager;
	}
	
	public virtual void TakeHiResShot(){
		if(!canShoot) return;
		Application.CaptureScreenshot("Horse_" + System.DateTime.Now.Ticks + ".png");
		StartCoroutine(cameraManager.showSavedMessage());
	}
	
	public virtual void disable(){
		canShoot = false;
	}
	
	public virtual void enable(){
		canShoot = true;
	}
}
