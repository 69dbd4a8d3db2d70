/*
 * Labels a food button with the food's name and the player's remaining amount for its foodId, and
 * disables the button when none are left.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FoodIconBtn : MonoBehaviour
{
	private PlayerData	  playerData;
	public  int				foodId;
	public  string			foodName;
	private Text			tx;
	public  int 			foodAmount;
	private Button			btn;
		
	public FoodIconBtn(){}

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();
		refresh();
	}

/*Setup Functions*/ 
	public virtual void findComponents(){
		playerData = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;
		tx 			  = (transform.Find("BottomBar/Text").gameObject.GetComponent(typeof(Text)) as Text);
		btn			  = (gameObject.GetComponent(typeof(Button)) as Button);
		// The name is cached once here, while the amount is read again on each refresh.
		foodName	  = playerData.foodStuffs[foodId].name;
	}

	public virtual void refresh(){
		
		Debug.Log(foodName+" x"+playerData.foodStuffs[foodId].amount);
		tx.text = foodName+" x"+playerData.foodStuffs[foodId].amount;
		tx.SetAllDirty();
		
		// An amount of zero or less makes the button non-interactable.
		if(playerData.foodStuffs[foodId].amount <= 0) btn.interactable = false; else btn.interactable = true;
		
	}
}
