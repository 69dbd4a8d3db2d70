/*
 * Holds movement settings and a target for a garden horse. It fires the Walk animation trigger on
 * start, and setNewTarget replaces the target.
 */
using UnityEngine;

[System.Serializable]
public class GardenHorse : MonoBehaviour
{
	public Transform	currentTarget;
	private Animator    animController;
	public float 		speed;
	public float		minDist;
	public float 		distToTarget;
	public float RotationSpeed;
	private Quaternion  _lookRotation;
	private Vector3     _direction;
	
	public GardenHorse(){ speed = 1; minDist = 5; }

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();
		// findComponents has to run first so that animController is set before the trigger.
		animController.SetTrigger("Walk");
	}
	
	public virtual void findComponents(){
		animController = GetComponent<Animator>();
	}
	
	public virtual void Update (){
	}
	
	public virtual void updateMove(){
	}
	
	public virtual void setNewTarget(Transform newTarget){
		currentTarget = newTarget;
		
	}
}
