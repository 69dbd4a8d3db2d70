/*
 * Holds a skin id that setSkinId overwrites.
 */
using UnityEngine;

[System.Serializable]
public class HorseStats : MonoBehaviour
{
	public int skinId;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void setSkinId(int skinIdToUse)
	{
		skinId = skinIdToUse;
	}
}
