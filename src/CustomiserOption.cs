/*
 * Holds the option id that EditManager reads from a pressed button to pick a texture.
 */
using UnityEngine;

[System.Serializable]
public class CustomiserOption : MonoBehaviour
{
	public int id;
	
	public CustomiserOption(){}
}
