/*
 * Each frame copies attachTo's x and z but keeps this object's height. It then sets the vertical
 * part of this object's forward to the negated vertical part of attachTo's forward, mirroring its
 * pitch.
 */
using UnityEngine;
using Boo;

[System.Serializable]
public class attachToTransform : MonoBehaviour {
	
	
	public Transform attachTo;
	
	
	public virtual void Start() {
	}
	
	
	public virtual void Update() {
		var pos = transform.position;
		pos.x = attachTo.position.x;
		pos.z = attachTo.position.z;
		transform.position = pos;
		var fwd = transform.forward;
		fwd.y = attachTo.forward.y * -1;
		transform.forward = fwd;
	}

}
