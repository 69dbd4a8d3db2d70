/*
 * Scores one pass of an obstacle past the horse. A trigger hit counts as a failed jump and sends
 * Explode. Passing behind the horse's z without a hit counts as a perfect jump. Either outcome
 * lowers GallopManager.numOfObstacles by one. reset clears both flags so the next pass can be
 * scored.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
    private HorseGallop horse;
    private GallopManager gallopManager;
    private bool hitPlayer;
    private bool awarded;

    public bool collisionEnabled;

	public void Start ()
	{
        findComponents();
        setComponents();
	}

	public void findComponents()
	{
        horse = (HorseGallop)GameObject.Find("Horse").GetComponent(typeof(HorseGallop));
        gallopManager = (GallopManager)GameObject.Find("GallopManager").GetComponent(typeof(GallopManager));	    
    }

    public void setComponents()
    {
        collisionEnabled = true;
    }

    public void OnTriggerEnter(Collider other)
    {
        // awarded stops a late trigger from counting a failure after a success; hitPlayer stops
        // repeated triggers in one pass from counting more than once.
        if (collisionEnabled && !awarded && !hitPlayer)
        {
            Debug.Log(">>>>>> SMASHY!");

            hitPlayer = true;
            SendMessage("Explode");

            gallopManager.failJump();
            gallopManager.numOfObstacles -= 1;
        }
    }

	public void Update () {

        // Once the obstacle's z is below the horse's, it has been passed; hitPlayer excludes
        // passes already counted as failures.
        if (this.transform.position.z < horse.transform.position.z && !hitPlayer)
        {
            // A disarmed obstacle (collisionEnabled false) earns nothing when passed.
            if (!awarded && collisionEnabled)
            {
                Debug.Log(">>>>> JUMPYYY!!!");

                awarded = true;
                gallopManager.perfectJump();

                gallopManager.numOfObstacles -= 1;
            }
        }
	}

    public void reset()
    {
        awarded = false;
        hitPlayer = false;
    }
}
