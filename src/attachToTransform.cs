using UnityEngine;
using Boo;

[System.Serializable]
public class attachToTransform : MonoBehaviour {
	
	
	public Transform attachTo;
	
	
	public virtual void Start() {
	}
	
	
	/// <summary>
	/// Copies the target's x and z but keeps its own height. Forward keeps its horizontal direction
	/// but takes the negated vertical part of the target's forward.
	/// </summary>
	public virtual void Update() {
		float x;
		var pos = transform.position;
		float x1;
		x = attachTo.position.x;
		x1 = x;
		pos.x = x1;
		transform.position = pos;
		float z;
		var pos1 = transform.position;
		float z1;
		z = attachTo.position.z;
		z1 = z;
		pos1.z = z1;
		transform.position = pos1;
		float y;
		var fwd = transform.forward;
		float y1;
		y = (attachTo.forward.y * -1);
		y1 = y;
		fwd.y = y1;
		transform.forward = fwd;
	}

}
