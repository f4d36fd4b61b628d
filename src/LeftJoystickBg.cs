/*
 * Scales the joystick background to the screen, passes that rectangle to Joystick, and draws it
 * outside the main menu.
 */
using UnityEngine;
using System;

[Serializable()]
public class LeftJoystickBg : MonoBehaviour {
	private Rect joystickBgRect;
	public Texture  joystickBg;
    public Joystick joyStickJs;

	public virtual void  Awake()
	{
		float w;
		float h;
		w=Screen.width/800f;
		// Factors from an 800x480 layout: on a 1600x960 screen both are 2, giving x=160 and y=200.
		h=Screen.height/480f;
	
		joystickBgRect.x=80*w;
		joystickBgRect.y=100*h;
		joystickBgRect.height=joystickBg.height*h;
		// Width copies the scaled height, so the background stays square.
		joystickBgRect.width=joystickBgRect.height;

        joyStickJs.jsBgRect=joystickBgRect;
	}
	public virtual void  Start()
	{
	
	}
	public virtual void  Update()
	{
	}
	public virtual void  OnGUI()
	{
		//绘制触摸移动区域
	
		if(Game.bMainMenu==false)
		{
			 GUI.DrawTexture(joystickBgRect,joystickBg);
		}

	}
}
