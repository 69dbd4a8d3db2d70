/*
 * Destroys its own GameObject timeToWait seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class KillAfterTime : MonoBehaviour {

    public float timeToWait = 1;

    public void Start ()
	{
        StartCoroutine(setKill());
	}
    public IEnumerator setKill()
    {
        // The wait is counted in scaled game time.
        yield return new WaitForSeconds(timeToWait);
        Destroy(this.gameObject);
    }
}
