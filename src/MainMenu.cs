/*
 * Draws the main or pause menu with Unity's immediate-mode GUI, using a fixed 800x480 design
 * layout that Start rescales to the real screen. Update opens the menu on Escape by setting Game's
 * static menu and pause flags. While Game.bMainMenu is true, OnGUI draws a column of five texture
 * buttons stepped left and down from startRect, then any open overlay panels. The bShow flags
 * drive the overlays, and InvalidButton reads them so the column ignores clicks while a panel is
 * open. Clicks post "PlayClickButton" through NotificationCenter.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
	public Player player;

	public GUISkin mySkin;

	public GUIStyle middleCenterStyleBlack;

	public GUIStyle upperLeftStyleWhite;

	public GUIStyle middleCenterStyleWhite;

	public GUIStyle buttonGUIStyle;

	public TextureGUI graphic = new TextureGUI();

	/// <summary>
	/// Screen width divided by the 800-pixel design width; on a 1600x960 screen both ScaleX and
	/// ScaleY are 2.
	/// </summary>
	public float ScaleX;

	public float ScaleY;

	public Rect startRect;

	public Texture startTexture;

	/// <summary>
	/// Vertical gap between stacked menu buttons, in design pixels; Start multiplies it by ScaleY.
	/// </summary>
	public float V = 28f;

	/// <summary>
	/// Leftward step of each successive menu button; Start multiplies it by ScaleX.
	/// </summary>
	public float L = 22f;

	public Rect playerPropertiesRect;

	public Texture playerPropertiesTexture;

	public Rect playerCloseRect;

	public Rect gameDescTextListRect;

	public Rect playerLabel;

	public bool bShowGameDesc;

	public Rect AdRemoveButtonRect;

	public Rect ZfbRemoveButtonRect;

	public Rect aboutRect;

	public Texture aboutTexture;

	public Rect aboutCloseRect;

	public Rect aboutLabel;

	public Rect aboutContentRect;

	public bool bShowAbout;

	public bool bInvalidPackage;

	public bool bShowRemoveAd;

	[NonSerialized]
	public static bool bShowJihuo;

	public Vector2 scrollPosition = Vector2.zero;

	public virtual void Start()
	{
		// When this call returns false the flag is set, and OnGUI then draws nothing for the life
		// of the component.
		if (!PreviewLabs.Unity3dAndroid.isInvalidPackage())
		{
			this.bInvalidPackage = true;
		}
		// Start scales the rects in place, so a second run would scale them again; for example,
		// startRect.x 574 becomes 1148 at ScaleX 2.
		this.ScaleX = Screen.width / 800f;
		this.ScaleY = Screen.height / 480f;
		this.startRect.x = this.startRect.x * this.ScaleX;
		this.startRect.y = this.startRect.y * this.ScaleY;
		// The button size comes from its texture, not from serialized values, and OnGUI reuses
		// this size for all five column buttons.
		this.startRect.width = this.startTexture.width * this.ScaleX;
		this.startRect.height = this.startTexture.height * this.ScaleY;
		this.V *= this.ScaleY;
		this.L *= this.ScaleX;
		this.playerPropertiesRect.width = this.playerPropertiesTexture.width * this.ScaleX;
		this.playerPropertiesRect.height = this.playerPropertiesTexture.height * this.ScaleY;
		// The panel is centred on the real screen rather than scaled from a design position; the
		// close, label and text rects below are relative to it because OnGUI draws them inside a
		// group.
		this.playerPropertiesRect.x = Screen.width / 2f - this.playerPropertiesRect.width / 2f;
		this.playerPropertiesRect.y = Screen.height / 2f - this.playerPropertiesRect.height / 2f;
		this.playerCloseRect.x = this.playerCloseRect.x * this.ScaleX;
		this.playerCloseRect.y = this.playerCloseRect.y * this.ScaleY;
		this.playerCloseRect.width = this.playerCloseRect.width * this.ScaleX;
		this.playerCloseRect.height = this.playerCloseRect.height * this.ScaleY;
		this.gameDescTextListRect.x = this.gameDescTextListRect.x * this.ScaleX;
		this.gameDescTextListRect.y = this.gameDescTextListRect.y * this.ScaleY;
		this.gameDescTextListRect.width = this.gameDescTextListRect.width * this.ScaleX;
		this.gameDescTextListRect.height = this.gameDescTextListRect.height * this.ScaleY;
		this.playerLabel.x = this.playerLabel.x * this.ScaleX;
		this.playerLabel.y = this.playerLabel.y * this.ScaleY;
		this.playerLabel.width = this.playerLabel.width * this.ScaleX;
		this.playerLabel.height = this.playerLabel.height * this.ScaleY;
		this.aboutRect.width = this.aboutTexture.width * this.ScaleX;
		this.aboutRect.height = this.aboutTexture.height * this.ScaleY;
		this.aboutRect.x = Screen.width / 2f - this.aboutRect.width / 2f;
		this.aboutRect.y = Screen.height / 2f - this.aboutRect.height / 2f;
		this.aboutCloseRect.x = this.aboutCloseRect.x * this.ScaleX;
		this.aboutCloseRect.y = this.aboutCloseRect.y * this.ScaleY;
		this.aboutCloseRect.width = this.aboutCloseRect.width * this.ScaleX;
		this.aboutCloseRect.height = this.aboutCloseRect.height * this.ScaleY;
		this.aboutLabel.x = this.aboutLabel.x * this.ScaleX;
		this.aboutLabel.y = this.aboutLabel.y * this.ScaleY;
		this.aboutLabel.width = this.aboutLabel.width * this.ScaleX;
		this.aboutLabel.height = this.aboutLabel.height * this.ScaleY;
		this.aboutContentRect.x = this.aboutContentRect.x * this.ScaleX;
		this.aboutContentRect.y = this.aboutContentRect.y * this.ScaleY;
		this.aboutContentRect.width = this.aboutContentRect.width * this.ScaleX;
		this.aboutContentRect.height = this.aboutContentRect.height * this.ScaleY;
		this.AdRemoveButtonRect.x = this.AdRemoveButtonRect.x * this.ScaleX;
		this.AdRemoveButtonRect.y = this.AdRemoveButtonRect.y * this.ScaleY;
		this.AdRemoveButtonRect.width = this.AdRemoveButtonRect.width * this.ScaleX;
		this.AdRemoveButtonRect.height = this.AdRemoveButtonRect.height * this.ScaleY;
		this.ZfbRemoveButtonRect.x = this.ZfbRemoveButtonRect.x * this.ScaleX;
		this.ZfbRemoveButtonRect.y = this.ZfbRemoveButtonRect.y * this.ScaleY;
		this.ZfbRemoveButtonRect.width = this.ZfbRemoveButtonRect.width * this.ScaleX;
		this.ZfbRemoveButtonRect.height = this.ZfbRemoveButtonRect.height * this.ScaleY;
	}

	public virtual void Update()
	{
		// GetKey stays true on every frame the key is held, but the bMainMenu check makes this
		// block run once until the menu is closed again.
		if (Input.GetKey(KeyCode.Escape) && !Game.bMainMenu)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
			Game.bMainMenu = true;
			Game.bGamePause = true;
			PreviewLabs.Unity3dAndroid.ShowAllAds();
		}
	}

	public virtual void OnGUI()
	{
		if (this.bInvalidPackage)
		{
			return;
		}
		if (Game.bMainMenu)
		{
			GUI.skin = this.mySkin;
			// The background is optional; it is stretched to the full screen and shifted by
			// graphic.offset.
			if (this.graphic.texture)
			{
				GUI.DrawTexture(new Rect(this.graphic.offset.x, this.graphic.offset.y, Screen.width, Screen.height), this.graphic.texture, ScaleMode.StretchToFill, true);
			}
			GUI.DrawTexture(this.startRect, this.startTexture);
			GUI.Label(this.startRect, GameData.T_Start, this.middleCenterStyleBlack);
			// InvalidButton is checked first, so the button is not created while an overlay is
			// open and clicks cannot pass through the panel.
			if (this.InvalidButton() && GUI.Button(this.startRect, string.Empty, GUIStyle.none))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				// On a zhCN build that is neither the first play nor activated, Start opens the
				// activation overlay instead, and the return skips the rest of this GUI pass, so
				// no other button or panel is drawn in that pass.
				if (!Game.bFirstPlay && Game.bzhCN && !Game.bjihuo)
				{
					MainMenu.bShowJihuo = true;
					return;
				}
				Game.bMainMenu = false;
				Game.bGamePause = false;
			}
			// Each following button shifts left by L and down by its height plus V; at scale 1
			// with a 50-pixel texture, the buttons sit at x 574, 552, 530, 508, 486 and y 28, 106,
			// 184, 262, 340.
			Rect rect = this.startRect;
			rect.x = rect.x - this.L;
			rect.y = rect.y + (this.V + rect.height);
			GUI.DrawTexture(rect, this.startTexture);
			GUI.Label(rect, GameData.T_RemoveAdLabel, this.middleCenterStyleBlack);
			if (this.InvalidButton() && GUI.Button(rect, string.Empty, GUIStyle.none))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				this.bShowRemoveAd = true;
			}
			rect.x = rect.x - this.L;
			rect.y = rect.y + (this.V + rect.height);
			GUI.DrawTexture(rect, this.startTexture);
			GUI.Label(rect, GameData.T_DescLabel, this.middleCenterStyleBlack);
			if (this.InvalidButton() && GUI.Button(rect, string.Empty, GUIStyle.none))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				this.bShowGameDesc = true;
			}
			rect.x = rect.x - this.L;
			rect.y = rect.y + (this.V + rect.height);
			GUI.DrawTexture(rect, this.startTexture);
			GUI.Label(rect, GameData.T_AboutLabel, this.middleCenterStyleBlack);
			if (this.InvalidButton() && GUI.Button(rect, string.Empty, GUIStyle.none))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				PreviewLabs.Unity3dAndroid.OpenMoreGames();
			}
			rect.x = rect.x - this.L;
			rect.y = rect.y + (this.V + rect.height);
			GUI.DrawTexture(rect, this.startTexture);
			GUI.Label(rect, GameData.T_Exit, this.middleCenterStyleBlack);
			if (this.InvalidButton() && GUI.Button(rect, string.Empty, GUIStyle.none))
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				PreviewLabs.Unity3dAndroid.OpenExitDialog();
			}
			if (this.bShowGameDesc)
			{
				GUI.BeginGroup(this.playerPropertiesRect);
				GUI.DrawTexture(new Rect(0f, 0f, this.playerPropertiesRect.width, this.playerPropertiesRect.height), this.playerPropertiesTexture);
				GUI.Label(this.playerLabel, GameData.T_DescLabel, this.middleCenterStyleWhite);
				if (GUI.Button(this.playerCloseRect, string.Empty, GUIStyle.none))
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					this.bShowGameDesc = false;
				}
				// The content area is twice the viewport height, so the text scrolls vertically,
				// and it is 30 unscaled pixels narrower than the viewport; scrollPosition keeps
				// the offset between frames.
				this.scrollPosition = GUI.BeginScrollView(this.gameDescTextListRect, this.scrollPosition, new Rect(0f, 0f, this.gameDescTextListRect.width - 30f, this.gameDescTextListRect.height * 2f));
				GUI.Label(new Rect(0f, 0f, this.gameDescTextListRect.width - 30f, this.gameDescTextListRect.height * 2f), GameData.T_Desc, this.upperLeftStyleWhite);
				GUI.EndScrollView();
				GUI.EndGroup();
			}
			if (this.bShowAbout)
			{
				GUI.BeginGroup(this.aboutRect);
				GUI.DrawTexture(new Rect(0f, 0f, this.aboutRect.width, this.aboutRect.height), this.aboutTexture);
				GUI.Label(this.aboutLabel, GameData.T_AboutLabel, this.middleCenterStyleWhite);
				if (GUI.Button(this.aboutCloseRect, string.Empty, GUIStyle.none))
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					this.bShowAbout = false;
				}
				GUI.Label(this.aboutContentRect, GameData.T_About, this.middleCenterStyleWhite);
				GUI.EndGroup();
			}
			// Player draws the shop and buy windows from its own static flags, after the menu
			// panels, so they appear above them.
			if (Player.bShowShopWindow)
			{
				this.player.ShopWindow();
			}
			if (Player.bShowBuyWindow)
			{
				this.player.BuyWindow();
			}
			if (this.bShowRemoveAd)
			{
				GUI.BeginGroup(this.playerPropertiesRect);
				GUI.DrawTexture(new Rect(0f, 0f, this.playerPropertiesRect.width, this.playerPropertiesRect.height), this.playerPropertiesTexture);
				GUI.Label(this.playerLabel, GameData.T_RemoveAdLabel, this.middleCenterStyleWhite);
				// Unlike the description panel's invisible close button, this one uses
				// buttonGUIStyle with blank text.
				if (GUI.Button(this.playerCloseRect, "   ", this.buttonGUIStyle))
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					this.bShowRemoveAd = false;
				}
				// The message uses the text-area size but starts at the group's top-left corner.
				GUI.Label(new Rect(0f, 0f, this.gameDescTextListRect.width, this.gameDescTextListRect.height), GameData.T_RemoveAd, this.middleCenterStyleWhite);
				if (GUI.Button(this.ZfbRemoveButtonRect, GameData.BYZFB))
				{
					PreviewLabs.Unity3dAndroid.openZFB();
				}
				if (GUI.Button(this.AdRemoveButtonRect, GameData.BYAD))
				{
					PreviewLabs.Unity3dAndroid.ShowAllAds();
					// Looks up the scene object named Game on each click and passes the string
					// "33" to AddPointsByAD.
					Game game = (Game)GameObject.Find("Game").GetComponent(typeof(Game));
					game.AddPointsByAD("33");
				}
				GUI.EndGroup();
			}
			// Needs bzhCN as well, so the static flag alone does not open the panel; the panel
			// reuses playerPropertiesRect and its inner rects.
			if (MainMenu.bShowJihuo && Game.bzhCN)
			{
				GUI.BeginGroup(this.playerPropertiesRect);
				GUI.DrawTexture(new Rect(0f, 0f, this.playerPropertiesRect.width, this.playerPropertiesRect.height), this.playerPropertiesTexture);
				GUI.Label(this.playerLabel, "激活", this.middleCenterStyleWhite);
				if (GUI.Button(this.playerCloseRect, "   ", this.buttonGUIStyle))
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					MainMenu.bShowJihuo = false;
				}
				// Fixed message text, not taken from GameData as the other panels' text is.
				GUI.Label(new Rect(0f, 0f, this.gameDescTextListRect.width, this.gameDescTextListRect.height), "您的游戏还未激活\r\n方式一:请下载广告获得40积分激活游戏\r\n并可获得相应钻石\r\n\r\n方式二:或者通过支付宝支付3元激活游戏，\r\n并可获得5000钻石,激活后可去除广告", this.middleCenterStyleWhite);
				if (GUI.Button(this.ZfbRemoveButtonRect, GameData.BYZFB))
				{
					PreviewLabs.Unity3dAndroid.openZFB();
				}
				if (GUI.Button(this.AdRemoveButtonRect, GameData.BYAD))
				{
					// Here the ad button calls showOffer, while the remove-ad panel's button shows
					// ads and adds points.
					PreviewLabs.Unity3dAndroid.showOffer();
				}
				GUI.EndGroup();
			}
		}
	}

	/// <summary>
	/// Returns true only when none of the four overlay flags is set; the menu column uses it to
	/// gate its buttons, while overlay buttons are never gated.
	/// </summary>
	public virtual bool InvalidButton()
	{
		bool result = false;
		if (!this.bShowRemoveAd && !this.bShowAbout && !this.bShowGameDesc && !MainMenu.bShowJihuo)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Sets the base layout in 800x480 design pixels, which Start multiplies by ScaleX and ScaleY,
	/// so they reach the screen scaled only if set before Start runs. startRect gets only a
	/// position here; its size comes from startTexture.
	/// </summary>
	public virtual void Main()
	{
		this.startRect.x = 574f;
		this.startRect.y = 28f;
		this.playerCloseRect.x = 504f;
		this.playerCloseRect.y = 25f;
		this.playerCloseRect.width = 28f;
		this.playerCloseRect.height = 26f;
		this.gameDescTextListRect.x = 42f;
		this.gameDescTextListRect.y = 64f;
		this.gameDescTextListRect.width = 468f;
		this.gameDescTextListRect.height = 286f;
		this.playerLabel.x = 225f;
		this.playerLabel.y = 7f;
		this.playerLabel.width = 107f;
		this.playerLabel.height = 23f;
		// The ad button and the second payment button share the row at y 270 inside the panel
		// group, 214 design pixels apart.
		this.AdRemoveButtonRect.x = 86f;
		this.AdRemoveButtonRect.y = 270f;
		this.AdRemoveButtonRect.width = 100f;
		this.AdRemoveButtonRect.height = 30f;
		this.ZfbRemoveButtonRect.x = 300f;
		this.ZfbRemoveButtonRect.y = 270f;
		this.ZfbRemoveButtonRect.width = 100f;
		this.ZfbRemoveButtonRect.height = 30f;
		this.aboutCloseRect.x = 504f;
		this.aboutCloseRect.y = 25f;
		this.aboutCloseRect.width = 28f;
		this.aboutCloseRect.height = 26f;
		this.aboutLabel.x = 225f;
		this.aboutLabel.y = 7f;
		this.aboutLabel.width = 107f;
		this.aboutLabel.height = 23f;
		// The about content reuses the description text area's origin but is 2 pixels wider and
		// about half as tall.
		this.aboutContentRect.x = 42f;
		this.aboutContentRect.y = 64f;
		this.aboutContentRect.width = 470f;
		this.aboutContentRect.height = 146f;
	}
}
