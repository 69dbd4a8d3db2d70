/*
 * Stores the object's starting local position and rotation on awake. hide makes the child renderer
 * invisible and puts the food back there with physics frozen, and show makes it visible again.
 */
using UnityEngine;

[System.Serializable]
public class Food : MonoBehaviour
{
	private Vector3 	resetPos;
	private Quaternion  resetRot;
	public int 			foodId;
	public Renderer	childRenderer;

	
	public Food(){}

/*Monobehaviour Functions*/

 	public virtual void Awake ()
	{
		setComponents();
	}

/*Setup Functions*/ 
	public virtual void setComponents(){
		resetPos = transform.localPosition;
		resetRot = transform.rotation;
	}

	public virtual void Update (){}
	
	public virtual void reset(){
		transform.localPosition = resetPos;
		transform.rotation 		= resetRot;
		
		// Setting isKinematic keeps gravity and forces from moving the food after the reset. The
		// check allows for food with no Rigidbody.
		var rb = gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
		if(rb) 
		rb.isKinematic = true;
	}
	
	public virtual void hide(){
		childRenderer.enabled = false;
		reset();
	}
	
	public virtual void show(){
		childRenderer.enabled = true;
	}
}
