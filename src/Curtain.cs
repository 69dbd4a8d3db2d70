/*
 * Fades a canvas group. It is set fully opaque on start and then fades out over 1.5 seconds.
 * fadeCurtainIn, the name that other managers broadcast through the VR camera, fades it back to
 * opaque.
 */
using UnityEngine;

[System.Serializable]
public class Curtain : MonoBehaviour
{
	private GameObject		vrCam;
	private CanvasGroup 	cg;
	private bool			dummy;
	
	public Curtain(){}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();
		setComponents();
	}
	
	
/*Setup Functions*/ 
	public virtual void findComponents(){
		vrCam  = GameObject.Find("VrCam");
		cg = gameObject.GetComponent(typeof(CanvasGroup)) as CanvasGroup;
	}
	
	public virtual void setComponents(){
		cg.alpha = 1;
		fadeCurtainOut();
	}
	
	public virtual void fadeCurtainOut(){
		Go.to(cg,1.5f,new GoTweenConfig().floatProp("alpha",0));
	}

	public virtual void fadeCurtainIn(){
		Go.to(cg,1.5f,new GoTweenConfig().floatProp("alpha",1));
	}
}
