/*
 * When a collider enters this trigger, passes its food id to GardenManager.eatFood and sends it a
 * "hide" message.
 */
using UnityEngine;

public class MouthMarker : MonoBehaviour {
    private GardenManager gardenManager;
    
    public void Start ()
	{
        findComponents();
	}

	public void findComponents()
	{
        gardenManager = (GardenManager)GameObject.Find("GardenManager").GetComponent(typeof(GardenManager));
	}

    public void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        // Every object that enters this trigger is expected to carry a Food component.
        int foodId = ((Food)other.gameObject.GetComponent(typeof(Food))).foodId;

        gardenManager.eatFood(foodId);

        other.gameObject.SendMessage("hide");
    }
}
