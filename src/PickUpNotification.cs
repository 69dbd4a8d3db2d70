/*
 * Plays a one-shot pickup notification. It is made invisible in Awake; on Start it fades in over
 * half a second while moving to local (0, 200, 0), then holds, fades out and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class PickUpNotification : MonoBehaviour {

    private CanvasGroup cg;

    public void Awake()
    {
        findComponents();
        // Alpha is zeroed in Awake, so the object is invisible before the Start fade begins.
        setComponents();
    }

    public void findComponents()
    {
        cg = (CanvasGroup)gameObject.GetComponent(typeof(CanvasGroup));
    }
    public void setComponents()
    {
        cg.alpha = 0;
    }

    // Use this for initialization
    public void Start () {
        StartCoroutine(showNotification());
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    public IEnumerator showNotification()
    {
        Go.to(cg, 0.5f, new GoTweenConfig().floatProp("alpha", 1, false));
        Go.to(transform, 1.0f, new GoTweenConfig().vector3Prop("localPosition", new Vector3(0, 200, 0), false));

        // Timeline: movement ends at 1 s, the fade-out starts at 2 s and the object is destroyed
        // at 3 s.
        yield return new WaitForSeconds(2);

        Go.to(cg, 1f, new GoTweenConfig().floatProp("alpha", 0, false));
        yield return new WaitForSeconds(1);

        Destroy(this.gameObject);
    }
}
