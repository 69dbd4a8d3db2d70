/*
 * Shows or hides a heart element by setting its CanvasGroup alpha, either at once or through a
 * one-second Go tween. It starts hidden.
 */
using UnityEngine;

public class HeartMeter : MonoBehaviour {

    private CanvasGroup cg;

    // Use this for initialization
    public void Start()
    {
        findComponents();
        // findComponents must run first, because hideHeart reads cg.
        hideHeart(true);
    }

    public void findComponents()
    {
        cg = (CanvasGroup)gameObject.GetComponent(typeof(CanvasGroup));
    }


    public void hideHeart(bool snap)
    {
        if (snap)
            cg.alpha = 0;
        else
            Go.to(cg, 1, new GoTweenConfig().floatProp("alpha", 0, false));
    }

    public void showHeart(bool snap)
    {
        if (snap)
            cg.alpha = 1;
        else
            Go.to(cg, 1, new GoTweenConfig().floatProp("alpha", 1, false));

    }
}
