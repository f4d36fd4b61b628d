/*
 * Shows the player tank's stat panel over an optional full-screen backdrop and keeps those stats
 * in PreviewLabs.PlayerPrefs. Awake loads saved values into playerTK, or seeds the store with
 * playerTK's current values. OnGUI then draws the stat labels, the life value, a button and a
 * small window on each GUI pass.
 */
using UnityEngine;
using System;
using PreviewLabs;

[System.Serializable]
public class DisplayText : MonoBehaviour
{
		// Two parallel arrays used to display fields and values
		public string[] fields = new string[]{"生命值:","防御力:","攻击力:","移动速度:","攻击速度:"};
		public GUIStyle textGuiStyle;
		/// <summary>
		/// This array and fields must each hold at least numFields entries, since OnGUI indexes
		/// both from 0 to numFields - 1.
		/// </summary>
		public Vector2[] fieldsPositions = new Vector2[]{new Vector2(20,0),new Vector2(20,40),new Vector2(20,80),new Vector2(20,120),new Vector2(20,160)};
		public int numFields = 5;
		public PlayerTankMode playerTK;
		public TextureGUI graphic = new TextureGUI ();
		public Color GUIColor;
		// 对坦克自身属性的引用 在开始游戏的时候获得相应的值
		public virtual void Awake ()
		{
				InitializePlayerTankKeys();
		}

		public virtual void Start ()
		{
		}

		public virtual void Update ()
		{
		}

		public virtual void OnGUI ()
		{
				// Setup the display format
				GUI.color = GUIColor;
				if (graphic.texture)
						GUI.DrawTexture (new Rect (graphic.offset.x, graphic.offset.y, Screen.width, Screen.height), graphic.texture, ScaleMode.StretchToFill, true);
				int i;
				for (i=0; i<numFields; i++) {
						GUI.Label (new Rect (fieldsPositions [i].x, fieldsPositions [i].y, 100, 40), fields [i], textGuiStyle);
				}
				// The life value sits on the first row, 120 pixels right of its label; the button
				// sits another 120 pixels further right.
				GUI.Label (new Rect (fieldsPositions [0].x+120, fieldsPositions [0].y, 100, 40), playerTK.lifeValue.ToString ());
				if (GUI.Button (new Rect (fieldsPositions [0].x+120+120, fieldsPositions [0].y, 100, 40), "升级")) {
					
				}
				Rect rect = new Rect(20, 20, 120, 50);
				// WindowContain draws the window's contents, and its coordinates are relative to
				// the window's own rectangle.
				rect=GUI.Window(0, rect, WindowContain, "测试视窗");
		}

		public virtual void WindowContain (int windowID)
		{
				if (GUI.Button (new Rect (10, 20, 100, 20), "Hello World"))
						print ("Got a click");

		}
		//初始化在持续升级中形成的各种数据 比如武器的攻击的级别 比如生命值 防御值 攻击值等
		//初始化基本的坦克参数
		public virtual void InitializePlayerTankKeys ()
		{       
				// Each key follows the same rule. If the key is absent, the inspector value is
				// saved as the default; if it is present, the saved value overwrites the inspector
				// value. So a first run with attackForce 10 saves 10, and later runs load whatever
				// was last saved.
				if (!PreviewLabs.PlayerPrefs.HasKey ("attackForce")) {      
						PreviewLabs.PlayerPrefs.SetFloat ("attackForce", playerTK.attackForce);
				}      else
						playerTK.attackForce = PreviewLabs.PlayerPrefs.GetFloat ("attackForce");
				if (!PreviewLabs.PlayerPrefs.HasKey ("attackSpeed")) {      
						PreviewLabs.PlayerPrefs.SetFloat ("attackSpeed", playerTK.attackSpeed);
				}      else
						playerTK.attackSpeed = PreviewLabs.PlayerPrefs.GetFloat ("attackSpeed");
				if (!PreviewLabs.PlayerPrefs.HasKey ("MoveSpeed")) {      
						PreviewLabs.PlayerPrefs.SetFloat ("MoveSpeed", playerTK.MoveSpeed);
				}      else
						playerTK.MoveSpeed = PreviewLabs.PlayerPrefs.GetFloat ("MoveSpeed");
				if (!PreviewLabs.PlayerPrefs.HasKey ("defense")) {      
						PreviewLabs.PlayerPrefs.SetFloat ("defense", playerTK.defense);
				}      else
						playerTK.defense = PreviewLabs.PlayerPrefs.GetFloat ("defense");
				if (!PreviewLabs.PlayerPrefs.HasKey ("lifeValue")) {      
						PreviewLabs.PlayerPrefs.SetFloat ("lifeValue", playerTK.lifeValue);
				}      else       
						playerTK.lifeValue = PreviewLabs.PlayerPrefs.GetFloat ("lifeValue");
				if (!PreviewLabs.PlayerPrefs.HasKey ("RotateSpeed")) {      
						PreviewLabs.PlayerPrefs.SetFloat ("RotateSpeed", playerTK.RotateSpeed);
				}      else
						playerTK.RotateSpeed = PreviewLabs.PlayerPrefs.GetFloat ("RotateSpeed");
				Debug.Log (("DisplayTank MoveSpeed:" + playerTK.MoveSpeed));
		}

		// Required by UnityScript converter
		public virtual void Main ()
		{
		}

}
