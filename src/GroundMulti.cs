/*
 * Holds following and speed settings for a ground object, with walkSpeed defaulting to 0.001.
 * Start and Update have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class GroundMulti : MonoBehaviour
{
	public  Transform characterToFollow;
	public float xOffset;
	public float yOffset;
	public float worldSpeed;
	public float walkSpeed;
	
	public GroundMulti(){ walkSpeed = 0.001f; }

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{		
	}

	public virtual void Update (){
	}
}
