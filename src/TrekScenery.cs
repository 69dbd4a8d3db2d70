using UnityEngine;
using Boo;

[System.Serializable]
public class TrekScenery : MonoBehaviour {
	
	
	public Transform characterToFollow;
	public float walkSpeed = 1;
	
	
	public virtual void Start() {
	}
	
	
	/// <summary>
	/// Moves this object along the followed character's forward at walkSpeed units per second.
	/// </summary>
	public virtual void Update() {
		var dir = characterToFollow.forward;
		var dirX = dir.x;
		var dirZ = dir.z;
		transform.Translate((dir * walkSpeed) * Time.deltaTime);
		
		float x;
		float z;
		var pos = transform.position;
		float x1;
		// Past ±100 while still heading outward, the position jumps by 200 to the opposite side.
		// Example: x 101 moving +x becomes -99. Moving inward never wraps.
		if (transform.position.x > 100 && dirX > 0) {
			x = transform.position.x - 200;
			var pos1 = transform.position;
			x1 = x;
			pos1.x = x1;
			transform.position = pos1;
		} else {
			if (transform.position.x < -100 && dirX < 0) {
				x = transform.position.x + 200;
				pos = transform.position;
				x1 = x;
				pos.x = x1;
				transform.position = pos;
			}
		}
		var pos2 = transform.position;
		float z1;
		if (transform.position.z > 100 && dirZ > 0) {
			z = transform.position.z - 200;
			var pos3 = transform.position;
			z1 = z;
			pos3.z = z1;
			transform.position = pos3;
		} else {
			if (transform.position.z < -100 && dirZ < 0) {
				z = transform.position.z + 200;
				pos2 = transform.position;
				z1 = z;
				pos2.z = z1;
				transform.position = pos2;
			}
		}
	}

}
