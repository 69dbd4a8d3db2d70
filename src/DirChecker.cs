/*
 * Logs the x component of this object's forward direction every frame.
 */
using UnityEngine;

[System.Serializable]
public class DirChecker : MonoBehaviour
{
	
	public DirChecker(){}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
			
	}
	
	public virtual void Update (){
		Debug.Log(transform.forward.x);
	}
}
