/*
 * Static helpers for switching renderers, canvas groups and sprites on or off, parenting, clamping
 * and elapsed time, plus minute, hour and day lengths in seconds.
 */
using System;
using UnityEngine;
using System.Linq;
using Boo;
using UnityScript;
using UnityScript.Lang;

public static class Utils {
	
	[NonSerialized]
	public static int MINUTE = 60;
	
	[NonSerialized]
	public static int HOUR = 3600;
	
	[NonSerialized]
	public static int DAY = 86400;
	
	public static void hideAll(GameObject go) {
		// GetComponentsInChildren includes the object itself but skips inactive children.
		foreach(Renderer r in go.GetComponentsInChildren(typeof(Renderer))) { r.enabled = false; };
	}
	
	public static void showAll(GameObject go) {
		foreach(Renderer r in go.GetComponentsInChildren(typeof(Renderer))) { r.enabled = true; };
	}
	
	/// <summary>
	/// Returns true at the first enabled renderer, and false when there are none or all are
	/// disabled.
	/// </summary>
	public static bool isObjectVisible(GameObject go) {
		foreach(Renderer r in go.GetComponentsInChildren(typeof(Renderer))) {
			if (r.enabled) {
				return true;
			}
		};
		return false;
	}
	
	public static void addGameObjectToParent(GameObject child, GameObject parent) {
		child.transform.parent = parent.transform;
	}
	
	public static void hideCanvasGroup(CanvasGroup canvasGroup) {
		canvasGroup.alpha = 0;
	}
	
	public static void showCanvasGroup(CanvasGroup canvasGroup) {
		canvasGroup.alpha = 1;
	}
	
	public static void hideSprite(GameObject go) {
		// Does nothing when the object has no SpriteRenderer.
		SpriteRenderer renderer = (SpriteRenderer)go.GetComponent(typeof(SpriteRenderer));
		if (renderer != null) {
			renderer.enabled = false;
		}
	}
	
	public static void showSprite(GameObject go) {
		var renderer = (SpriteRenderer)go.GetComponent(typeof(SpriteRenderer));
		if (renderer != null) {
			renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Arguments are val, max, min in that order, and min is applied first, so min above max yields
	/// max. Examples: cap(-3, 10, 0) is 0, and cap(12, 10, 0) is 10.
	/// </summary>
	public static float cap(float val, float max, float min) {
		
		var result = Mathf.Max(val, min);
		result = Mathf.Min(result, max);
		return result;
	}
	
	public static int getTimeSince(DateTime time) {
		// The cast drops the fraction, so 59.9 seconds gives 59. A time in the future gives a
		// negative count.
		return (int)DateTime.Now.Subtract(time).TotalSeconds;
	}
}
