/*
 * Shows queued messages one at a time. newMessage appends to messageStack, and Update starts
 * showing the head of the list once. showMessage slides the bar in, waits, slides it out and
 * removes the head, so the next message starts on a later frame. Each message holds the bar for
 * about 8.5 seconds.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class InfoBar : MonoBehaviour
{
	private CanvasGroup cg;

	public Text tx;

	public List<MessageData> messageStack;

	public virtual void Start()
	{
		findComponents();
		setComponents();
		hideMe(true);
	}

	public virtual void findComponents()
	{
		cg = (CanvasGroup) this.gameObject.GetComponent(typeof(CanvasGroup));
		tx = (Text) transform.Find("Panel/Text").GetComponent(typeof(Text));
	}

	public virtual void setComponents()
	{
		messageStack = new List<MessageData>();
	}

	public virtual void Update()
	{
		processMessages();
	}

	public virtual void processMessages()
	{
		int count = messageStack.Count;
		if (count > 0)
		{
			MessageData m = messageStack[0];
			// The active flag keeps the head message from being restarted every frame while its
			// coroutine runs.
			if (!m.active)
			{
				m.active = true;
				StartCoroutine(showMessage(m));
			}
		}
	}

	public virtual void hideMe(bool snap)
	{
		if (snap)
		{
			cg.alpha = 0;
			Vector3 pos = transform.localPosition;
			// Snapping changes only y and alpha; the tweened path also sets x and z to 0.
			pos.y = -300;
			transform.localPosition = pos;
		}
		else
		{
			Go.to(cg, 1, new GoTweenConfig().floatProp("alpha", 0));
			Go.to(transform, 1, new GoTweenConfig().vector3Prop("localPosition", new Vector3(0, -300, 0)));
		}
	}

	public virtual void showMe(bool snap)
	{
		if (snap)
		{
			cg.alpha = 1;
			Vector3 pos = transform.localPosition;
			pos.y = 100;
			transform.localPosition = pos;
		}
		else
		{
			Go.to(cg, 1, new GoTweenConfig().floatProp("alpha", 1));
			Go.to(transform, 1, new GoTweenConfig().vector3Prop("localPosition", new Vector3(0, 100, 0)));
		}
	}

	public virtual void newMessage(string messageStr, string iconStr)
	{
		MessageData _newMsg = new MessageData();
		_newMsg.messageStr = messageStr;
		_newMsg.iconStr = iconStr;
		_newMsg.active = false;
		messageStack.Add(_newMsg);
	}

	public virtual IEnumerator showMessage(MessageData newMsg)
	{
		tx.text = newMsg.messageStr;
		showMe(false);
		yield return new WaitForSeconds(7);
		hideMe(false);
		yield return new WaitForSeconds(1.5f);
		// Index 0 is still this message because new messages are only appended.
		messageStack.RemoveAt(0);
	}
}
