/*
 * Holds the left-end, centre and right-end textures with their offsets, plus a timer fraction and
 * a target width.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class TimerGUI : TextureGUI
{
	public Texture textureLEnd;

	public Vector2 offsetLEnd;

	public Texture textureCenter;

	public Vector2 offsetCenter;

	public Texture textureREnd;

	public Vector2 offsetREnd;

	public float timerPerct;

	public float desiredWidth;

	public virtual void setTime(float newTime)
	{
		// Stores the value as given, with no clamping. The constructor starts it at 1 and the
		// width at 403.
		timerPerct = newTime;
	}

	public TimerGUI()
	{
		timerPerct = 1f;
		desiredWidth = 403f;
	}
}
