/*
 * place puts this object 4 units ahead of attachTo along its forward and 1.5 units higher. No
 * method in this component calls place.
 */
using UnityEngine;
using Boo;

[System.Serializable]
public class attachToCamera : MonoBehaviour {
	
	
	public GameObject attachTo;
	
	
	public virtual void Awake() {
		findComponents();
	}
	
	
	public virtual void Start() {
	}
	
	
	public virtual void Update() {
	}
	
	
	public virtual void findComponents() {
	}
	
	
	public virtual void place() {
		transform.position = attachTo.transform.position + (attachTo.transform.forward * 4);
		var pos = transform.position;
		pos.y += 1.5f;
		transform.position = pos;
	}

}
