/*
 * Lets an object be picked up through HomeManager. The first OnPickUp makes it the held item;
 * another while it is held calls useHoldItem.
 */
using UnityEngine;

public class PickUpItem : MonoBehaviour {
	private HomeManager homeManager;
    private Vector3 resetPos;
    private Quaternion resetRot;

	// Use this for initialization
	public void Start ()
	{
        findComponents();
	}

	public void findComponents()
	{
		homeManager = (HomeManager)GameObject.Find("HomeManager").GetComponent(typeof(HomeManager));
        // Stores the starting pose for resetPosition. The position is local, but the rotation is
        // in world space.
        resetPos = transform.localPosition;
        resetRot = transform.rotation;
	}
	
    public void Update(){  }

    public void resetPosition()
    {
        transform.localPosition = resetPos;
        transform.rotation = resetRot;
    }

    public void OnPickUp()
    {
        if (homeManager.itemToHold != this.gameObject)
        {
            homeManager.itemToHold = this.gameObject;
        }
        else
            homeManager.useHoldItem();

    }
}
