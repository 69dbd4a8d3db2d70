/*
 * Moves the scenery along characterToFollow's forward at walkSpeed and wraps it by 200 units once
 * it passes ±100 on x or z while still moving outward, so one tile repeats endlessly.
 */
using UnityEngine;
using Boo;

[System.Serializable]
public class TrekScenery : MonoBehaviour {
	
	
	public Transform characterToFollow;
	public float walkSpeed = 1;
	
	
	public virtual void Start() {
	}
	
	
	public virtual void Update() {
		var dir = characterToFollow.forward;
		var dirX = dir.x;
		var dirZ = dir.z;
		// Translate with no Space argument uses this object's own axes, so the followed forward
		// vector is applied relative to the scenery's rotation.
		transform.Translate((dir * walkSpeed) * Time.deltaTime);
		
		var pos = transform.position;
		// Example: x 101 while dirX is positive becomes -99.
		if (pos.x > 100 && dirX > 0) {
			pos.x -= 200;
			transform.position = pos;
		} else {
			if (pos.x < -100 && dirX < 0) {
				pos.x += 200;
				transform.position = pos;
			}
		}
		pos = transform.position;
		if (pos.z > 100 && dirZ > 0) {
			pos.z -= 200;
			transform.position = pos;
		} else {
			if (pos.z < -100 && dirZ < 0) {
				pos.z += 200;
				transform.position = pos;
			}
		}
	}

}
