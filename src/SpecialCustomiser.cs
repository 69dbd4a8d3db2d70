/*
 * Shows this renderer only while its special is active in PlayerData; for specialId 0 that is the
 * horn flag. It starts hidden and re-checks on refresh, which PlayerData.refreshHorse broadcasts.
 * switchHornState flips the horn and then re-checks.
 */
using UnityEngine;

public class SpecialCustomiser : MonoBehaviour {

    private PlayerData playerData;

    public int specialId;

    private Renderer rend;

	// Use this for initialization
	public void Start ()
	{
	    findComponents();
	    refresh();
	}

	public void findComponents()
	{
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
        rend = GetComponent<Renderer>();

        rend.enabled = false;
	}
	
    public void refresh()
    {
        checkIfActive();
    }

    public void checkIfActive()
    {
        // Other specialId values leave the renderer hidden, as findComponents set it.
        if (specialId == 0)
        {// HORN
            if (playerData.horn)
                rend.enabled = true;
            else
                rend.enabled = false;
                
        }
    }

    public void switchHornState()
    {
        playerData.horn = !playerData.horn;

        refresh();
    }
}
