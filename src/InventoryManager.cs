/*
 * Tracks which item the player holds and shows the matching hand model; only carrots have a model.
 */
using UnityEngine;

[System.Serializable]
public class InventoryManager : MonoBehaviour
{
	public GameObject handCarrot;

	public Item_Type holdingItem;

	public virtual void Start()
	{
		hideAllHandItems();
	}

	public virtual void Update()
	{
	}

	public virtual void showHandItem(Item_Type itemType)
	{
		if (itemType == Item_Type.Carrot)
		{
			Utils.showAll(handCarrot);
		}
		holdingItem = itemType;
	}

	public virtual void hideAllHandItems()
	{
		Debug.Log("HIDE CARROT");
		Utils.hideAll(handCarrot);
	}

	public virtual void dropCurrentHandItem()
	{
		// hideAllHandItems hides the carrot without clearing holdingItem; this method also resets
		// it to None.
		Utils.hideAll(handCarrot);
		holdingItem = Item_Type.None;
	}
}
