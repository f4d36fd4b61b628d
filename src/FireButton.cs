/*
 * Posts "FireOneShot" on a touch, a mouse click or the Space key, and all three share
 * startFireTime as the cooldown clock against Game.playerTank.attackSpeed. Start places the button
 * from an 800x480 reference layout, and Update swaps the texture while the cooldown runs. No input
 * is read while the level has failed or the game is paused.
 */
using UnityEngine;

public class FireButton : MonoBehaviour
{
	public Texture fireTexture;
	public Texture nofireTexture;
	private GUITexture gui;
	public float startFireTime;
	
	private Rect defaultRect;
	// Use this for initialization
	void Start ()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		
		// On a 1600x960 screen both factors are 2, giving x 1200, y 800 and a side of 220 pixels.
		float scaleWidth = Screen.width / 800.0f;
		float scaleHeight = Screen.height / 480.0f;
		
		defaultRect.x = 600 * scaleWidth ;
		defaultRect.y = 400 * scaleHeight ;
		
		defaultRect.height = 110 * scaleHeight;
		defaultRect.width = defaultRect.height;
		
		// 转换坐标 
		defaultRect.x = defaultRect.x - Screen.width / 2;
		// 由于GUI中的y的方向是自顶向下，所以需要转换原始矩形以确保它和自底向上的方向一致。
		defaultRect.y = defaultRect.y - Screen.height / 2;
		defaultRect.y = - defaultRect.y;
		
		gui.pixelInset = defaultRect;
		gui.texture = fireTexture;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Game.bLevelFail || Game.bGamePause)
			return;
		
		for(int i = 0; i < Input.touchCount; ++i)
		{
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began && guiTexture.HitTest(t.position))
			{
				// A shot needs strictly more than attackSpeed seconds since the last one, so with
				// a last shot at 10.0 and attackSpeed 0.5, firing stays blocked until after 10.5.
				if(Time.time <= startFireTime + Game.playerTank.attackSpeed)
					continue;
				startFireTime = Time.time;
				NotificationCenter.DefaultCenter().PostNotification(this, "FireOneShot");
			}
		}
		
		if(Input.GetMouseButtonDown(0)  && guiTexture.HitTest(Input.mousePosition))
		{
			if(!(Time.time <= startFireTime + Game.playerTank.attackSpeed))
			{
				startFireTime = Time.time;
				NotificationCenter.DefaultCenter().PostNotification(this, "FireOneShot");
			}
		}
		
		if(Time.time <= startFireTime + Game.playerTank.attackSpeed)
			gui.texture = nofireTexture;
		else
			gui.texture = fireTexture;
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			if(Time.time <= startFireTime + Game.playerTank.attackSpeed)
				return;
			startFireTime = Time.time;
			NotificationCenter.DefaultCenter().PostNotification(this, "FireOneShot");
		}
	}
}
