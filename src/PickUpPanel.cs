/*
 * Shows or hides a pickup panel through its CanvasGroup alpha: at once when snap is true,
 * otherwise with a one-second Go tween. It starts hidden.
 */
using UnityEngine;

public class PickUpPanel : MonoBehaviour {

	private CanvasGroup cg;

    // Use this for initialization
    public void Start ()
	{
	    findComponents();
        // findComponents must run first, because hide uses cg.
        hide(true);
	}

	public void findComponents()
	{
		cg = (CanvasGroup) gameObject.GetComponent(typeof(CanvasGroup));
	}


    public void hide(bool snap)
    {
        if (snap)
            cg.alpha = 0;
        else
            Go.to(cg, 1, new GoTweenConfig().floatProp("alpha", 0, false));
    }

    public void show(bool snap)
    {
        if (snap)
            cg.alpha = 1;
        else
           Go.to(cg, 1, new GoTweenConfig().floatProp("alpha", 1, false));

    }
}
