/*
 * Fades a CanvasGroup splash in or out over two seconds and labels it with the next level from
 * PlayerData. It starts fully transparent.
 */
using UnityEngine;

public class LevelUpSplash : MonoBehaviour {

    private CanvasGroup cg;
    private PlayerData playerData;

    public UnityEngine.UI.Text levelTx;

    public void Awake()
	{
        findComponents();
        setComponents();
	}

    public void findComponents()
    {
        cg = (CanvasGroup)gameObject.GetComponent(typeof(CanvasGroup));
        playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
    }
    public void setComponents()
    {
        cg.alpha = 0;
    }

	public void Update () {
    }

    public void fadeIn()
    {
        // Resetting to zero makes each fade-in start from invisible, even if an earlier fade left
        // it showing.
        cg.alpha = 0;

        // Shows the level after the current rank, so rank 0 displays "Dream Level 1".
        int num = playerData.rank + 1;


        levelTx.text = "Dream Level " + num.ToString();

        Go.to(cg, 2, new GoTweenConfig().floatProp("alpha", 1, false));

    }

    public void fadeOut()
    {
        Go.to(cg, 2, new GoTweenConfig().floatProp("alpha", 0, false));
    }
}
