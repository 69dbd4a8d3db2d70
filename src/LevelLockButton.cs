/*
 * Shows the child named "Lock" until the PlayerData object's rank reaches rankLock, and hides it
 * from then on; the check runs in Awake.
 */
using UnityEngine;

public class LevelLockButton : MonoBehaviour {

    private PlayerData playerData;

    public int rankLock;
	private GameObject lockSprite;

	public void Awake ()
	{
        findComponents();
        setComponents();
	}

    public void findComponents()
    {
        playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
        lockSprite = transform.Find("Lock").gameObject;
    }
    public void setComponents()
    {
        checkLevel();
    }


    public void checkLevel()
    {
        // A rank equal to rankLock unlocks. For example, with rankLock 2 the lock is hidden at
        // rank 2 and shown at rank 1.
        if (playerData.rank >= rankLock)
        {
            lockSprite.SetActive(false);
        }
        else
        {
            lockSprite.SetActive(true);
        }
    }

    public void Update()
    {
    }
}
