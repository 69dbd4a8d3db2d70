/*
 * Waits eight seconds after starting, then asks its own game object by message to take a
 * high-resolution shot.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CamTrigger : MonoBehaviour
{
    
    public CamTrigger(){}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		StartCoroutine(setTrigger());
		
	}
	
	public virtual void Update (){}
	
/*Setup Functions*/ 
	public virtual IEnumerator setTrigger(){
		
		yield return new WaitForSeconds (8);
		gameObject.SendMessage("TakeHiResShot");
		
	}
}
