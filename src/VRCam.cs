/*
 * Start runs setComponents and then setDummy. setDummy and the level-load callback both test the
 * dummy flag, and neither branch has statements.
 */
using UnityEngine;
using Boo;

[System.Serializable]
public class VRCam : MonoBehaviour {
	
	
	public bool dummy = true;
	
	
	public virtual void Start() {
		setComponents();
	}
	
	
	public virtual void setComponents() {
		setDummy();
	}
	
	
	public virtual void setDummy() {
		if (!dummy) {
		}
	}
	
	
	public virtual void OnLevelWasLoaded(int level) {
		if (dummy) {
		}
	}

}
