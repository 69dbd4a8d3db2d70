/*
 * Runs the home scene for a head-gazed VR view. Each frame it keeps a held item in front of the
 * head, grows or shrinks the reticle as the gaze ray finds or loses a collider, and checks whether
 * the player has reached the level cap. Gaze triggers and clicks are routed by the tag of the hit
 * object: the horse tag points the horse at the player, and exit tags fade the view and load
 * another scene after a short delay. Start runs findComponents before setComponents because
 * setComponents and every later method use the PlayerData, InventoryManager and camera objects
 * looked up by name.
 */
using System.Collections;

using UnityEngine;

using System.Collections.Generic;

using UnityEngine.UI;

[System.Serializable]
public class HomeManager : MonoBehaviour
{
	/// <summary>
	/// Records which reticle scale was last tweened to, so Update starts a tween only when the gaze
	/// moves on or off a collider, not on every frame.
	/// </summary>
	private bool recticleOnTarget;

	private PlayerData playerData;

	private GameObject vrCam;

	public GameObject levelUpSplashHolder;

	/// <summary>
	/// Set on the first level-up and not cleared in this class, so checkForLevelUp levels up at
	/// most once while this component exists.
	/// </summary>
	private bool doneLevelUp;

	public GameObject head;

	/// <summary>
	/// While set, Update moves this object to 2 units along the head's forward direction every
	/// frame; useHoldItem clears it.
	/// </summary>
	public GameObject itemToHold;

	/// <summary>
	/// Carrots left to pick up; attemptPickUpItem ignores carrot pickups once this reaches 0.
	/// </summary>
	public int numOfCarrots = 2;

	public GameObject gazeCam;

	public Horse horse;

	public Transform playerTarget;

	public GameObject recticle;

	public Sprite recticleOffImage;

	public Sprite recticleOnImage;

	public NewbiePanel newbiePanel;

	private InventoryManager inventoryManager;

	public virtual void Start()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		findComponents();
		setComponents();
	}

	public virtual void findComponents()
	{
		playerData = (PlayerData) GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
		inventoryManager = (InventoryManager) GameObject.Find("InventoryManager").GetComponent(typeof(InventoryManager));
		vrCam = GameObject.Find("VrCam");
		// These child paths are relative to VrCam; if a child is renamed, Find returns null and
		// the .gameObject access throws.
		gazeCam = vrCam.transform.Find("Head/Main Camera/Main Camera Left").gameObject;
		recticle = vrCam.transform.Find("Head/Recticle").gameObject;
	}

	public virtual void leaveHome()
	{
		vrCam.BroadcastMessage("fadeCurtainIn");
	}

	public virtual void setComponents()
	{
		if (!playerData.inWorld)
		{
			playerData.inWorld = true;
		}
		StartCoroutine(refreshAllText());
	}

	public virtual IEnumerator refreshAllText()
	{
		yield return new WaitForSeconds(0.1f);
		List<Text> txInScene = new List<Text>();
		// Resources.FindObjectsOfTypeAll also returns inactive objects, so hidden Text elements
		// are marked dirty as well.
		foreach (Text tx in (Text[]) Resources.FindObjectsOfTypeAll(typeof(Text)))
		{
			txInScene.Add(tx);
		}
		for (int i = 0; i < txInScene.Count; i++)
		{
			Text tx = txInScene[i];
			tx.SetAllDirty();
		}
	}

	public virtual void showLevelUpSplash()
	{
		levelUpSplashHolder.SendMessage("fadeIn");
	}

	public virtual void fadeLevelUpSplashOut()
	{
		levelUpSplashHolder.SendMessage("fadeOut");
	}

	public virtual void Update()
	{
		if (itemToHold)
		{
			// For example, a head at the origin facing +z puts the item at (0, 0, 2).
			itemToHold.transform.position = head.transform.position + (head.transform.forward * 2);
		}
		// A miss leaves the hit's collider null, which both branches below test.
		RaycastHit hit = checkObjectGazeHit();
		if (hit.collider && !recticleOnTarget)
		{
			// On target the reticle tweens to scale 0.35 over 0.25 seconds; off target it tweens
			// back to 0.2.
			Go.to(recticle.transform, 0.25f, new GoTweenConfig().vector3Prop("localScale", new Vector3(0.35f, 0.35f, 0.35f)));
			recticleOnTarget = true;
		}
		else if (!hit.collider && recticleOnTarget)
		{
			Go.to(recticle.transform, 0.25f, new GoTweenConfig().vector3Prop("localScale", new Vector3(0.2f, 0.2f, 0.2f)));
			recticleOnTarget = false;
		}
		// A new coroutine starts every frame; while the condition is false it ends at once without
		// yielding.
		StartCoroutine(checkForLevelUp());
	}

	public virtual IEnumerator checkForLevelUp()
	{
		if (playerData.health >= playerData.levelCap && !doneLevelUp)
		{
			// The flag is set before the first yield, so coroutines started on later frames fail
			// the test while the splash is showing.
			doneLevelUp = true;
			playerData.levelUp();
			playerData.saveLocalData();
			showLevelUpSplash();
			// The splash stays up for 2 seconds before fading out.
			yield return new WaitForSeconds(2);
			fadeLevelUpSplashOut();
		}
	}

	public virtual void useHoldItem()
	{
		// The item resets its position before the reference is dropped, and Update then stops
		// moving it.
		itemToHold.SendMessage("resetPosition");
		itemToHold = null;
	}

	public virtual void hideAllItems(string itemTag)
	{
		GameObject[] _sceneItems = GameObject.FindGameObjectsWithTag(itemTag);
		int i = 0;
		while (i < _sceneItems.Length)
		{
			GameObject _item = _sceneItems[i];
			Utils.hideAll(_item);
			i++;
		}
	}

	public virtual void showNumItems(int amount, string itemTag)
	{
		GameObject[] _sceneItems = GameObject.FindGameObjectsWithTag(itemTag);
		int i = 0;
		while (i < _sceneItems.Length)
		{
			GameObject _item = _sceneItems[i];
			// Only the first amount objects in the array are shown; the rest are left as they are,
			// not hidden. With amount 2 and 5 tagged objects, only indices 0 and 1 are shown.
			if (i < amount)
			{
				Utils.showAll(_item);
			}
			i++;
		}
	}

	public virtual bool hideOneActiveItem(string itemTag)
	{
		GameObject[] _sceneItems = GameObject.FindGameObjectsWithTag(itemTag);
		int i = 0;
		while (i < _sceneItems.Length)
		{
			GameObject _item = _sceneItems[i];
			// Stops at the first visible object, so each call hides at most one; false means no
			// tagged object was visible.
			if (Utils.isObjectVisible(_item))
			{
				Utils.hideAll(_item);
				return true;
			}
			i++;
		}
		return false;
	}

	public virtual bool showOneInActiveItem(string itemTag)
	{
		GameObject[] _sceneItems = GameObject.FindGameObjectsWithTag(itemTag);
		int i = 0;
		while (i < _sceneItems.Length)
		{
			GameObject _item = _sceneItems[i];
			// Shows at most one hidden object per call; false means none was hidden.
			if (!Utils.isObjectVisible(_item))
			{
				Utils.showAll(_item);
				return true;
			}
			i++;
		}
		return false;
	}

	public virtual void showHandItem(Item_Type itemType)
	{
	}

	public virtual RaycastHit checkObjectGazeHit()
	{
		Transform t = gazeCam.transform;
		Ray ray = new Ray(t.position, t.forward);
		RaycastHit _hit;
		// The bool result is ignored. On a miss within the 2000-unit range, _hit keeps its default
		// with a null collider, which callers check.
		Physics.Raycast(ray, out _hit, 2000);
		return _hit;
	}

	public virtual IEnumerator gotoGarden()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("4.garden");
	}

	public virtual IEnumerator gotoCleaning()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("2.cleaning");
	}

	public virtual IEnumerator gotoGallop()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("3.gallop");
	}

	public virtual IEnumerator gotoTrek()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("5.trek");
	}

	public virtual IEnumerator gotoCamera()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("camera");
	}

	/// <summary>
	/// Only the horse tag and the garden, cleaning, gallop, trek and camera exits respond; other
	/// tags and empty gazes do nothing.
	/// </summary>
	public virtual void onCardboardTriggered()
	{
		RaycastHit rayHit = checkObjectGazeHit();
		if (rayHit.collider)
		{
			string objectTag = rayHit.collider.gameObject.tag;
			if (objectTag == "horse")
			{
				// The horse steers toward the player target instead of its random wander target.
				horse.currentTarget = playerTarget;
			}
			else if (objectTag == "Exit_Garden")
			{
				// leaveHome starts the curtain fade, and the coroutine loads the scene 1 second
				// later.
				leaveHome();
				StartCoroutine(gotoGarden());
			}
			else if (objectTag == "Exit_Clean")
			{
				leaveHome();
				StartCoroutine(gotoCleaning());
			}
			else if (objectTag == "Exit_Gallop")
			{
				leaveHome();
				StartCoroutine(gotoGallop());
			}
			else if (objectTag == "Exit_Trek")
			{
				leaveHome();
				StartCoroutine(gotoTrek());
			}
			else if (objectTag == "Exit_Camera")
			{
				leaveHome();
				StartCoroutine(gotoCamera());
			}
		}
	}

	/// <summary>
	/// Handles clicks by tag, with extra edit and stats exits and the help-panel commands but no
	/// horse case.
	/// </summary>
	public virtual void processClick(string objectTag)
	{
		if (objectTag == "Exit_Garden")
		{
			leaveHome();
			StartCoroutine(gotoGarden());
		}
		else if (objectTag == "Exit_Clean")
		{
			leaveHome();
			StartCoroutine(gotoCleaning());
		}
		else if (objectTag == "Exit_Gallop")
		{
			leaveHome();
			StartCoroutine(gotoGallop());
		}
		else if (objectTag == "Exit_Trek")
		{
			leaveHome();
			StartCoroutine(gotoTrek());
		}
		else if (objectTag == "Exit_Edit")
		{
			leaveHome();
			// The edit and stats scenes load after 3 seconds instead of 1.
			StartCoroutine(gotoEdit());
		}
		else if (objectTag == "Exit_Stats")
		{
			leaveHome();
			StartCoroutine(gotoStats());
		}
		else if (objectTag == "Exit_Camera")
		{
			leaveHome();
			StartCoroutine(gotoCamera());
		}
		else if (objectTag == "Help_Panel")
		{
			StartCoroutine(newbiePanel.showNewbiePanel());
		}
		else if (objectTag == "Hide_Help_Panel" && !newbiePanel.locked)
		{
			StartCoroutine(newbiePanel.hideNewbiePanel());
		}
	}

	public virtual IEnumerator gotoEdit()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("7.edit");
	}

	public virtual IEnumerator gotoStats()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("8.stats");
	}

	public virtual void attemptPickUpItem(Item_Type itemType)
	{
		// With numOfCarrots at 2, two pickups each show the hand carrot and leave 0, and a third
		// call does nothing; other item types are ignored.
		if (itemType == Item_Type.Carrot && numOfCarrots > 0)
		{
			hideOneActiveItem("Carrot");
			inventoryManager.showHandItem(itemType);
			numOfCarrots--;
		}
	}
}
