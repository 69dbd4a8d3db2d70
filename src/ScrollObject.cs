/*
 * After delay seconds, moves the object toward negative local z by Ground.worldSpeed every frame
 * and recycles it ahead once it falls behind. On each recycle, an Obstacle on the same object is,
 * with even odds, either shown and armed or hidden and disarmed. It is then sent reset so its
 * scoring flags clear.
 */
using UnityEngine;
using System.Collections;

public class ScrollObject : MonoBehaviour {

    public float scrollSpeed;

    private Ground ground;

    private float z;

    private bool isObstacle;

    private bool triggered;

    public int delay;

    private Obstacle obstacle;

    public ScrollObject()
    {
        scrollSpeed = 0.5f;
    }

    // Use this for initialization
    public void Start()
    {
        findComponents();

        StartCoroutine (setTrigger());
        z = transform.localPosition.z;
    }

    public void findComponents()
    {
        ground = (Ground)GameObject.Find("Ground").GetComponent(typeof(Ground));
        obstacle = (Obstacle)GetComponent(typeof(Obstacle));
        // The obstacle handling below applies only when an Obstacle sits on this object.
        if (obstacle)
            isObstacle = true;
        else
            isObstacle = false;
    }

    public IEnumerator setTrigger()
    {
        yield return new WaitForSeconds(delay);
        triggered = true;
    }


    public void Update()
    {    	
        if (triggered)
        {
            int rand;

            // Moves worldSpeed units each frame; the step is not scaled by frame time.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - ground.worldSpeed);

            // Past z = -10 the object jumps to z 65 to 74, since integer Random.Range excludes 10.
            if (transform.localPosition.z < -10)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 65 + UnityEngine.Random.Range(0, 10));
                // rand is 0 or 1: 1 hides and disarms the obstacle, 0 shows and arms it.
                rand = UnityEngine.Random.Range(0, 2);

                Debug.Log("flop : " + rand);

                if (rand == 1)
                {
                    if (isObstacle)
                    {
                        GetComponent<Renderer>().enabled = false;
                        obstacle.collisionEnabled = false;
                    }
                }
                else if (rand == 0)
                {
                    if(isObstacle)
                    {
                        GetComponent<Renderer>().enabled = true;
                        obstacle.collisionEnabled = true;
                    }
                }

                // reset clears awarded and hitPlayer so the recycled obstacle can score again.
                if (isObstacle)
                    SendMessage("reset");

            }
        }
    }
}
