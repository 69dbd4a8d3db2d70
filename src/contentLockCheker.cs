/*
 * At Start, tints the "Button" child with colorToUse when colorThumb is set. It then shows the
 * "Lock" child and disables the button unless PlayerData reports owning item contentId of type
 * unlockType. Both children must exist, because transform.Find returns null and reading
 * .gameObject from it throws.
 */
using UnityEngine;
using UnityEngine.UI;
using Boo;

[System.Serializable]
public class contentLockCheker : MonoBehaviour {
	
	
	private GameObject padlock;
	private GameObject button;
	public UNLOCK_TYPE unlockType;
	public int contentId;
	private PlayerData playerData;
	public bool colorThumb = true;
	public Color colorToUse;
	
	
	public virtual void Start() {
		findComponents();
		setComponents();
		refreshLock();
	}
	
	
	public virtual void refreshLock() {
		// Becomes true only when the matching has-check on PlayerData returns true, and true leads
		// to unlockButton. Any unlockType other than SKIN, HAIR or SPECIAL leaves it false, so the
		// button stays locked.
		bool hasLock = false;
		if (unlockType == UNLOCK_TYPE.SKIN) {
			hasLock = playerData.hasSkin(contentId);
		} else if (unlockType == UNLOCK_TYPE.HAIR) {
			hasLock = playerData.hasHair(contentId);
		} else if (unlockType == UNLOCK_TYPE.SPECIAL) {
			hasLock = playerData.hasSpecial(contentId);
		}
		if (hasLock) {
			unlockButton();
		} else {
			lockButton();
		}
	}
	
	
	public virtual void findComponents() {
		padlock = transform.Find("Lock").gameObject;
		button = transform.Find("Button").gameObject;
		playerData = (PlayerData)GameObject.Find("PlayerData").GetComponent(typeof(PlayerData));
	}
	
	
	public virtual void setComponents() {
		if (colorThumb) {
			var img = (Image)transform.Find("Button").GetComponent(typeof(Image));
			img.color = colorToUse;
		}
	}
	
	
	public virtual void lockButton() {
		// The padlock and button interactability are always set together, so they cannot disagree.
		padlock.SetActive(true);
		((Button)button.GetComponent(typeof(Button))).interactable = false;
	}
	
	
	public virtual void unlockButton() {
		padlock.SetActive(false);
		((Button)button.GetComponent(typeof(Button))).interactable = true;
	}
	
	
	public virtual void Main() {
	}

}
