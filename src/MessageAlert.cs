/*
 * Draws a timed label for showTime seconds, measured from the first call in a shared static
 * window.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class MessageAlert : MonoBehaviour
{
	[NonSerialized]
	public static float showTime = 2f;

	[NonSerialized]
	private static float startTime;

	public virtual void Start()
	{
	}

	/// <summary>
	/// Returns true and draws while within the window. The first call after expiry returns false
	/// and clears startTime, so the next call opens a fresh two-second window. All callers share
	/// that one timer.
	/// </summary>
	public static bool Show(Rect rect, string str, GUIStyle guiStyle)
	{
		if (startTime == 0f)
		{
			startTime = Time.time;
		}
		bool result;
		if (Time.time <= startTime + showTime)
		{
			GUI.Label(rect, str, guiStyle);
			result = true;
		}
		else
		{
			startTime = 0f;
			result = false;
		}
		return result;
	}

	public MessageAlert()
	{
	}
}
