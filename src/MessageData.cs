/*
 * One queued info-bar message: its text, icon name and whether display has started.
 */
using UnityEngine;

[System.Serializable]
public class MessageData
{
	public string messageStr;

	public string iconStr;

	public bool active;
}
