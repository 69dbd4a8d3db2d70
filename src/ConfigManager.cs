/*
 * Each frame until the game starts, checks whether the screen is in landscape-left orientation and
 * then loads the log-in level. It can also show a clear-data panel and wipe the saved player data.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ConfigManager : MonoBehaviour
{
	private PlayerData playerData;
	public  Text	   messageTx;
	public 	CanvasGroup clearCg;
	public GameObject startBtn;
	private bool	   checking;

	
	/// <summary>
	/// checking starts as true, so Update polls the orientation from the first frame.
	/// </summary>
	public ConfigManager(){	checking = true; }

/*Monobehaviour Functions*/

 	public virtual void Start ()
	{
		findComponents();	
	}
	
/*Setup Functions*/ 
	public virtual void findComponents(){
		playerData    = GameObject.Find("PlayerData").GetComponent(typeof(PlayerData)) as PlayerData;
	}

	public virtual void Update (){	
		if(checking)checkRotate();
	}
	
	public virtual void checkRotate(){
	
		if(Screen.orientation == ScreenOrientation.LandscapeLeft){
			startGame();
		}
		
	}
	
	public virtual void showClearData(){
		clearCg.alpha = 1;
	}
	
	public virtual void clearData(){
		playerData.clearSaveData();
		messageTx.text = "All player data cleared";
	}
	
	
	public virtual void startGame(){
		
		// Clearing checking stops Update from calling startGame again on later frames while the
		// level loads.
		checking = false;
		(startBtn.GetComponent(typeof(Button)) as Button).interactable = false;
		
		Application.LoadLevel("0.LogIn");
	}
}
