/*
 * Draws the in-game HUD and four pop-up panels (bullet package, shop, buy dialog, player
 * properties) with Unity's immediate-mode GUI, and applies purchases and upgrades to the shared
 * Game state. Layout values are written in an 800×480 design space, and Start multiplies them in
 * place by the screen-to-design ratio once. Each OnGUI pass draws the HUD, then calls the panel
 * methods whose show flags are set. The panels switch each other on and off through those flags.
 * BuyWindow and PlayerWindow share the message and bBuyButtonPressed fields to keep a result line
 * on screen.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class Player : MonoBehaviour {
	public Rect joystickBgRect;          // 摇杆的背景矩形区域
	
	public Texture joystickBg;          // 摇杆的背景和顶层贴图
	public Joystick joyStickJs;         // 世界摇杆Joystick（继承于MonoBehaviour）
	
	public GUISkin mySkin;              // GUI的皮肤控件
	public GUIStyle guiStyle;           // GUI的样式
	
	/// <summary>
	/// Show flags for the pop-up panels. OnGUI clears all of them when the main menu is up or a
	/// level-end window appears, so a panel never stays open across those states.
	/// </summary>
	public bool bShowPlayerWindow; 
	[NonSerialized]
	public static bool bShowShopWindow; 
	[NonSerialized]
	public static bool bShowPropsList; 
	public bool bShowDiamondList; 
	[NonSerialized]
	public static bool bShowBuyWindow; 
	public bool bShowPackageWindow;
	/// <summary>
	/// Index into Game.propsArray of the item the buy dialog is selling. ShopWindow sets it when a
	/// row's buy button is pressed, and BuyWindow reads it.
	/// </summary>
	public int indexOfPropsArray; 

	public Rect backMainMenu;
	
	public Texture backMainMenuTexture; 
	public Texture packageBgTexture; 
	
	/// <summary>
	/// Set in Start to the package texture's scaled size, centred on screen. It is also the group
	/// origin, so closeRect and the list rects are relative to its corner.
	/// </summary>
	public Rect packageBgRect; 
	
	/// <summary>
	/// Holds group-relative coordinates inside packageBgRect, not screen coordinates.
	/// </summary>
	public Rect closeRect;
	// 子弹列表
	public Rect bulletRect; 

	public Rect bulletNameRect; 
	public Rect bulletCountRect; 
	public Rect useButtonRect; 
	
	/// <summary>
	/// Vertical step between package rows. Row n's rects are their templates moved down by n times
	/// this value.
	/// </summary>
	public float listItemHeight; 
	public float listPackageX; 

	public float listPackageY;
	
	public float listPackageW;   
	public float listPackageH; 
	public Texture normalBulletTexture; 
	public Texture cjBulletTexture; 
	public Texture fsBulletTexture; 
	public Texture jsBulletTexture; 

	public float bulletTextureW;
	public float bulletTextureH;
	public Rect packageLabelRect; 
	public float playerPropertiesIconX; 
	public float playerPropertiesIconY; 
	public Texture playerPropertiesIconTexture; 
	public float packageIconX; 
	public float packageIconY; 
	public Texture packageIconTexture; 
	public float shopIconX; 
	public float shopIconY;
	public Texture shopIconTexture; 
	public float iconWidth;
	public float iconHeight;
	public float shadingX; 
	public float shadingY; 
	public float shadingWidth; 
	public float shadingHeight;
	public Texture shadingTexture; 
	public float shading2X; 
	public float shading2Y; 
	
	public float shading2Width; 
	public float shading2Height; 
	public Texture shading2Texture; 
	public float pauseX; 
	public float pauseY; 
	
	public float pauseWidth; 
	public float pauseHeight; 
	public Texture pauseTexture; 
	
	public Texture continueTexture; 
	public float playerHPX; 
	public float playerHPY; 
	public float playerHPWidth; 
	public float playerHPHeight; 
	public float playerHPBGX; 

	public float playerHPBGY; 
	public float playerHPBGWidth; 
	public float playerHPBGHeight; 
	public Texture playerHPTexture; 
	public Texture playerHPBGTexture; 
	public float diamondX; 
	public float diamondY; 
	public float diamondWidth; 
	public float diamondHeight; 
	public Texture diamondTexture; 
	public float scoreX; 
	public float scoreY; 
	public float scoreWidth;
	public float scoreHeight;
	/// <summary>
	/// Private, so Unity does not serialize it. Only the constructor value, scaled in Start,
	/// positions the current-bullet icon.
	/// </summary>
	private float bulletTypeUsingX; 
	
	private float bulletTypeUsingY; 
	public float levelX; 
	public float levelY; 
	public float levelW; 
	public float levelH; 
	public Texture levelTexture; 
	public float enemyCountX; 
	public float enemyCountY; 
	public float enemyCountW; 
	public float enemyCountH; 
	public Texture enemyCountTexture; 
	public Rect shopRect; 
	
	public Texture shopTexture; 
	public Rect listShopRect; 
	public float listShopItemHeight; 
	public Rect shopCloseRect; 
	public Rect shopDiamondRect; 
	public Rect shopDiamondCountRect; 
	/// <summary>
	/// Private and not serialized, so its design-space values come only from Main before Start
	/// scales them.
	/// </summary>
	private Rect shopBuyRect; 
	public Rect buyDiamondLabel; 
	public Rect buyPropsLabel; 
	public Rect shopBulletIconRect; 
	public Rect shopDiamondRemaining; 
	public Rect shopDiamondCount; 
	public Rect shopLabel; 

	public Texture labelNormal; 
	public Texture labelSelected; 
	public Rect buyRect; 
	public Texture buyTexture;
	public Rect buyCloseRect; 
	private Rect buyButtonRect; 
	public Rect buyTextFieldRect; 
	public Rect buyPropsNameLabel; 
	public Rect buyMessageLabel; 
	public Rect buyLabel; 
	public Rect buyTextArea; 
	public Rect buyDiamondRect; 
	public Rect buyDiamondRemandingLabel; 
	public Rect playerPropertiesRect;
	public Texture playerPropertiesTexture; 
	public Rect playerCloseRect;
	public Rect playerLabel; 
	public Rect playerDiamondRect; 
	public Rect playerDiamondRemandingLabel; 
	public Rect playerPropertiesListRect; 

	public Rect addPropertiesRect; 
	public Rect playerTextfieldRect; 
	public Rect playerUpgradeRect; 
	public Rect playerUpgradeMsgRect; 
	public Rect playerUpgradeResultMsgRect; 
	public GUIStyle mystyle; 
	public GUIStyle leftMiddleStyle; 
	public GUIStyle middleCenterStyleWhite; 
	public GUIStyle middleCenterStyleRed; 
	public GUIStyle middleCenterStyleGreen; 
	public GUIStyle leftMiddleStyleWhite; 
	public GUIStyle leftMiddleStyleRed; 
	public GUIStyle leftMiddleStyleGreen; 
	public GUIStyle leftUpperStyleWhite; 
	public GUIStyle leftUpperStyleRed; 
	public GUIStyle leftUpperStyleGreen; 
	public float fontSize;
	/// <summary>
	/// Screen width over 800 and height over 480, set in Start. For example, a 1280×720 screen
	/// gives 1.6 and 1.5.
	/// </summary>
	public float ScaleX;
	public float ScaleY; 
	// 购买输入个数
	public string count; 
	/// <summary>
	/// Set when a buy or upgrade button is pressed, and kept true while MessageAlert.Show keeps
	/// returning true. That keeps the result message drawn across frames.
	/// </summary>
	public bool bBuyButtonPressed; 
	/// <summary>
	/// Result text shown after a buy or upgrade attempt. It is written by BuyWindow and
	/// PlayerWindow and read the same frame by the MessageAlert call.
	/// </summary>
	public string message; 
	/// <summary>
	/// Shared by the package and shop scroll views. Opening the shop or switching shop tabs resets
	/// it to zero, but opening the package does not.
	/// </summary>
	public Vector2 scrollPosition; 
	/// <summary>
	/// Text typed in the upgrade field. It is parsed as the number of diamonds to spend and cleared
	/// after an amount within the balance is processed.
	/// </summary>
	public string diamondCount; 
	/// <summary>
	/// Which property the upgrade dialog targets: 0 attack, 1 shoot interval, 2 move speed, 3
	/// defense. It is stored as float and cast back to int in the switch.
	/// </summary>
	public float UpPropertyIndex; 
	public string UPPropertyMsg; 
	/// <summary>
	/// True after a "+" button is pressed. It shows the amount field, the description and the
	/// upgrade button, and the close button resets it.
	/// </summary>
	public bool bShowInputDialog; 
	
	/**
	初始化Player
	*/
	public void Awake() {
		// These are locals with the same names as the fields. The fields themselves are only set
		// in Start.
		float ScaleX = Screen.width / 800f;
		float ScaleY = Screen.height / 480f;
		
		// 设置摇杆的背景矩形区域（宽度和摇杆背景的高度相同，故为正方形）
		joystickBgRect.x = 80 * ScaleX;
		// At 1600×960 both factors are 2, so the joystick sits at (160, 500). With a
		// 100-pixel-tall texture it becomes a 200×200 square.
		joystickBgRect.y = 250 * ScaleY;
		joystickBgRect.height = joystickBg.height * ScaleY;
		joystickBgRect.width = joystickBgRect.height;
		
		// 设置JoyStick脚本的背景矩形区域
		joyStickJs.jsBgRect = joystickBgRect;
	}
	
	/// <summary>
	/// Runs once after Awake. Each multiply below is in place, so every design-space value must
	/// already be set and is scaled exactly once. Running this again would apply the factor twice.
	/// </summary>
	public void Start(){
		// Ad initialisation comes before any layout work. The HOME button and the shop's ad row
		// later call ShowAllAds.
		PreviewLabs.Unity3dAndroid.InitAd();
		
		
		
		// 获取缩放因子
		ScaleX = Screen.width / 800f;
		// Here the fields themselves are set, unlike in Awake. OnGUI does not read them, but every
		// scaled value below uses them. For example, fontSize 18 at 720 pixels high gives a font
		// size of 27.
		ScaleY = Screen.height / 480f;
		Debug.Log(Screen.width + " " + Screen.height);
		
		// 设置默认样式大小
		mystyle.fontSize = (int) (fontSize * ScaleY);
		
		// 初始化子弹Package窗体大小与位置
		packageBgRect.width = packageBgTexture.width * ScaleX;
		packageBgRect.height = packageBgTexture.height * ScaleY;
		// Centred horizontally and shifted down 24 design units. On an 800×480 screen, a 700×400
		// texture gives x = 50 and y = 40 + 24 = 64.
		packageBgRect.x = Screen.width / 2f - packageBgRect.width / 2;
		packageBgRect.y = Screen.height / 2f - packageBgRect.height / 2 + 24 * ScaleY;
		
		// 初始化关闭按钮
		closeRect.x = 664;
		// The design position is written first and then scaled, so whatever was stored in
		// closeRect is replaced.
		closeRect.y = 20;
		closeRect.x *= ScaleX;
		closeRect.y *= ScaleY;
		closeRect.width = 28 * ScaleX;
		closeRect.height = 28 * ScaleY;
		
		// 子弹列表
		bulletRect.x *= ScaleX;
		bulletRect.y *= ScaleY;
		bulletRect.width *= ScaleX;
		bulletRect.height *= ScaleY;
		
		bulletNameRect.x *= ScaleX;
		bulletNameRect.y *= ScaleY;
		bulletNameRect.width *= ScaleX;
		bulletNameRect.height *= ScaleY;
		
		bulletCountRect.x *= ScaleX;
		bulletCountRect.y *= ScaleY;
		bulletCountRect.width *= ScaleX;
		bulletCountRect.height *= ScaleY;
		
		useButtonRect.x *= ScaleX;
		useButtonRect.y *= ScaleY;
		useButtonRect.width *= ScaleX;
		useButtonRect.height *= ScaleY;
		// listItemHeight
		listItemHeight *= ScaleY;
		
		// 包裹列表信息矩形区域
		listPackageX *= ScaleX;
		listPackageY *= ScaleY;
		listPackageW *= ScaleX;
		listPackageH *= ScaleY;
		
		// 子弹贴图宽度高度
		bulletTextureW *= ScaleX;
		bulletTextureH *= ScaleY;
		
		// "子弹"标签
		packageLabelRect.x *= ScaleX;
		packageLabelRect.y *= ScaleY;
		packageLabelRect.width *= ScaleX;
		packageLabelRect.height *= ScaleY;
		
		// 包裹Icon位置
		packageIconX *= ScaleX;
		packageIconY *= ScaleY;
		
		// 个人属性Icon位置
		playerPropertiesIconX *= ScaleX;
		playerPropertiesIconY *= ScaleY;
		
		// 商店Icon的位置
		shopIconX *= ScaleX;
		shopIconY *= ScaleY;
		
		// 各个Icon图标的宽度和高度
		iconWidth *= ScaleX;
		iconHeight *= ScaleY;

		// 左上角activity贴图，显示各种分数
		shadingX *= ScaleX;
		shadingY *= ScaleY;
		shadingWidth *= ScaleX;
		shadingHeight *= ScaleY;
		
		shading2X *= ScaleX;
		shading2Y *= ScaleY;
		shading2Width *= ScaleX;
		shading2Height *= ScaleY;
		
		// 暂停与继续Icon的位置和宽度高度
		pauseX *= ScaleX;
		pauseY *= ScaleY;
		pauseWidth *= ScaleX;
		pauseHeight *= ScaleY;
		
		// 玩家生命值位置与宽度和高度
		playerHPX *= ScaleX;
		playerHPY *= ScaleY;
		playerHPWidth *= ScaleX;
		playerHPHeight *= ScaleY;
		
		// 玩家生命值底面背景位置，宽度和高度
		playerHPBGX *= ScaleX;
		playerHPBGY *= ScaleY;
		playerHPBGWidth *= ScaleX;
		playerHPBGHeight *= ScaleY;
		
		// 钻石的位置，宽度和高度
		diamondX *= ScaleX;
		diamondY *= ScaleY;
		diamondWidth *= ScaleX;
		diamondHeight *= ScaleY;
		
		// 玩家左上角游戏分数的位置
		scoreX *= ScaleX;
		scoreY *= ScaleY;
		
		// 当前玩家所使用的子弹类型图标的位置
		bulletTypeUsingX *= ScaleX;
		bulletTypeUsingY *= ScaleY;
		
		// 当前玩家关卡图标的位置，宽度和高度
		levelX *= ScaleX;
		levelY *= ScaleY;
		levelW *= ScaleX;
		levelH *= ScaleY;
		
		// 敌人坦克个数图标位置，宽度，高度
		enemyCountX *= ScaleX;
		enemyCountY *= ScaleY;
		enemyCountW *= ScaleX;
		enemyCountH *= ScaleY;
		
		// 商店的位置和大小
		shopRect.width = shopTexture.width * ScaleX;
		shopRect.height = shopTexture.height * ScaleY;
		shopRect.x = Screen.width / 2f - shopRect.width / 2;
		shopRect.y = Screen.height / 2f - shopRect.height / 2;
		
		// 商店列表
		listShopRect.x *= ScaleX;
		listShopRect.y *= ScaleY;
		listShopRect.width *= ScaleX;
		listShopRect.height *= ScaleY;
		
		listShopItemHeight *= ScaleY;
		
		// 商店关闭按钮
		shopCloseRect.x *= ScaleX;
		shopCloseRect.y *= ScaleY;
		shopCloseRect.width *= ScaleX;
		shopCloseRect.height *= ScaleY;
		
		// 购买钻石图标
		shopDiamondRect.x *= ScaleX;
		shopDiamondRect.y *= ScaleY;
		// Copies the icon size instead of multiplying it, because diamondWidth and diamondHeight
		// were already scaled above. Moving this block before the diamond block would leave these
		// sizes in design units.
		shopDiamondRect.width = diamondWidth;
		shopDiamondRect.height = diamondHeight;
		
		// 钻石数量文字区域
		shopDiamondCountRect.x *= ScaleX;
		shopDiamondCountRect.y *= ScaleY;
		shopDiamondCountRect.width *= ScaleX;
		shopDiamondCountRect.height *= ScaleY;
		
		// 购买按钮区域
		shopBuyRect.x *= ScaleX;
		shopBuyRect.y *= ScaleY;
		shopBuyRect.width *= ScaleX;
		shopBuyRect.height *= ScaleY;
		
		// 购买钻石Label
		buyDiamondLabel.x *= ScaleX;
		buyDiamondLabel.y *= ScaleY;
		// The tab size comes from the scaled labelNormal texture, so both shop tabs share one size
		// and only their x and y come from Main.
		buyDiamondLabel.width = labelNormal.width * ScaleX;
		buyDiamondLabel.height = labelNormal.height * ScaleY;
		
		// 购买子弹Label
		buyPropsLabel.x *= ScaleX;
		buyPropsLabel.y *= ScaleY;
		buyPropsLabel.width = labelNormal.width * ScaleX;
		buyPropsLabel.height = labelNormal.height * ScaleY;
		
		// 子弹Icon
		shopBulletIconRect.x *= ScaleX;
		shopBulletIconRect.y *= ScaleY;
		// bulletTextureW and bulletTextureH were scaled earlier in this method, so they are
		// assigned here rather than multiplied.
		shopBulletIconRect.width = bulletTextureW;
		shopBulletIconRect.height = bulletTextureH;
		
		// 剩余钻石
		shopDiamondRemaining.x *= ScaleX;
		shopDiamondRemaining.y *= ScaleY;
		shopDiamondRemaining.width = diamondWidth;
		shopDiamondRemaining.height = diamondHeight;
		
		// 剩余钻石数量
		shopDiamondCount.x *= ScaleX;
		shopDiamondCount.y *= ScaleY;
		shopDiamondCount.width *= ScaleX;
		shopDiamondCount.height *= ScaleY;
		
		// 商店Label
		shopLabel.x *= ScaleX;
		shopLabel.y *= ScaleY;
		shopLabel.width *= ScaleX;
		shopLabel.height *= ScaleY;
		
		// 购买窗体大小和位置
		buyRect.width = buyTexture.width * ScaleX;
		buyRect.height = buyTexture.height * ScaleY;
		buyRect.x = Screen.width / 2f - buyRect.width / 2;
		buyRect.y = Screen.height / 2f - buyRect.height / 2;
		
		// 购买窗体关闭按钮
		buyCloseRect.x *= ScaleX;
		buyCloseRect.y *= ScaleY;
		buyCloseRect.width *= ScaleX;
		buyCloseRect.height *= ScaleY;
		
		// 购买按钮
		buyButtonRect.x *= ScaleX;
		buyButtonRect.y *= ScaleY;
		buyButtonRect.width *= ScaleX;
		buyButtonRect.height *= ScaleY;
		
		// 购买TextField
		buyTextFieldRect.x *= ScaleX;
		buyTextFieldRect.y *= ScaleY;
		buyTextFieldRect.width *= ScaleX;
		buyTextFieldRect.height *= ScaleY;
		
		// 购买子弹名称Lable
		buyPropsNameLabel.x *= ScaleX;
		buyPropsNameLabel.y *= ScaleY;
		buyPropsNameLabel.width *= ScaleX;
		buyPropsNameLabel.height *= ScaleY;
		
		// 购买消息Message
		buyMessageLabel.x *= ScaleX;
		buyMessageLabel.y *= ScaleY;
		buyMessageLabel.width *= ScaleX;
		buyMessageLabel.height *= ScaleY;
		
		// 购买Label
		buyLabel.x *= ScaleX;
		buyLabel.y *= ScaleY;
		buyLabel.width *= ScaleX;
		buyLabel.height *= ScaleY;
		
		// 购买详细信息
		buyTextArea.x *= ScaleX;
		buyTextArea.y *= ScaleY;
		buyTextArea.width *= ScaleX;
		buyTextArea.height *= ScaleY;
		
		// 剩余钻石、钻石Label
		buyDiamondRect.x *= ScaleX;
		buyDiamondRect.y *= ScaleY;
		buyDiamondRect.width = diamondWidth;
		buyDiamondRect.height = diamondHeight;
		
		//剩余钻石数量文本区域
		buyDiamondRemandingLabel.x *= ScaleX;
		buyDiamondRemandingLabel.y *= ScaleY;
		buyDiamondRemandingLabel.width *= ScaleX;
		buyDiamondRemandingLabel.height *= ScaleY;
		
		/******PlayerWindow********/
		// 玩家属性窗体大小和位置
		playerPropertiesRect.width = playerPropertiesTexture.width * ScaleX;
		playerPropertiesRect.height = playerPropertiesTexture.height * ScaleY;
		playerPropertiesRect.x = Screen.width / 2f - playerPropertiesRect.width / 2;
		playerPropertiesRect.y = Screen.height / 2f - playerPropertiesRect.height / 2;
		
		// 关闭按钮
		playerCloseRect.x *= ScaleX;
		playerCloseRect.y *= ScaleY;
		playerCloseRect.width *= ScaleX;
		playerCloseRect.height *= ScaleY;
		
		// 玩家属性Label
		playerLabel.x *= ScaleX;
		playerLabel.y *= ScaleY;
		playerLabel.width *= ScaleX;
		playerLabel.height *= ScaleY;
		
		// 剩余钻石、钻石Label
		playerDiamondRect.x *= ScaleX;
		playerDiamondRect.y *= ScaleY;
		playerDiamondRect.width = diamondWidth;
		playerDiamondRect.height = diamondHeight;
		
		playerDiamondRemandingLabel.x *= ScaleX;
		playerDiamondRemandingLabel.y *= ScaleY;
		playerDiamondRemandingLabel.width *= ScaleX;
		playerDiamondRemandingLabel.height *= ScaleY;
		
		// 玩家属性列表
		playerPropertiesListRect.x *= ScaleX;
		playerPropertiesListRect.y *= ScaleY;
		playerPropertiesListRect.width *= ScaleX;
		playerPropertiesListRect.height *= ScaleY;
		
		// 升级按钮
		addPropertiesRect.x *= ScaleX;
		addPropertiesRect.y *= ScaleY;
		addPropertiesRect.width *= ScaleX;
		addPropertiesRect.height *= ScaleY;
		
		// 玩家升级属性TextFIeld
		playerTextfieldRect.x *= ScaleX;
		playerTextfieldRect.y *= ScaleY;
		playerTextfieldRect.width *= ScaleX;
		playerTextfieldRect.height *= ScaleY;
		
		// 玩家属性升级按钮
		playerUpgradeRect.x *= ScaleX;
		playerUpgradeRect.y *= ScaleY;
		playerUpgradeRect.width *= ScaleX;
		playerUpgradeRect.height *= ScaleY;
		
		// 玩家属性升级显示信息
		playerUpgradeMsgRect.x *= ScaleX;
		playerUpgradeMsgRect.y *= ScaleY;
		playerUpgradeMsgRect.width *= ScaleX;
		playerUpgradeMsgRect.height *= ScaleY;
		
		// 玩家升级完成显示信息
		playerUpgradeResultMsgRect.x *= ScaleX;
		playerUpgradeResultMsgRect.y *= ScaleY;
		playerUpgradeResultMsgRect.width *= ScaleX;
		playerUpgradeResultMsgRect.height *= ScaleY;
		
		backMainMenu.x *= ScaleX;
		backMainMenu.y *= ScaleY;
		// Only the position is scaled. The size comes from the HOME texture, so the button follows
		// the artwork's proportions.
		backMainMenu.width = backMainMenuTexture.width * ScaleX;
		backMainMenu.height = backMainMenuTexture.height * ScaleY;
	}
	
	/**
	每帧更新
	*/
	public void Update() {
	}
	
	/**
	绘制函数
	*/
	public void OnGUI() {
		// Everything drawn here is rebuilt on every GUI event. The health bar's drawn width is
		// playerHPWidth times lifeValue over 100, so a lifeValue of 50 with the default 238 design
		// width draws half of it (119 before scaling). Each icon texture is drawn first, and a
		// GUIStyle.none button on the same rect later makes it clickable.
		if (!Game.bMainMenu) {
			// 绘制摇杆背景
			GUI.DrawTexture(joystickBgRect, joystickBg);
			
			// 设置GUI的皮肤风格
			GUI.skin = mySkin;
			
			// 如果获取关卡或者关卡失败
			if (Game.bShowGoNextLevelWindow || Game.bShowLevelFailWindow) {
				// Closes every panel while a level-end window is up, so the result windows are not
				// covered by a leftover shop or dialog.
				bShowPlayerWindow = false;
				bShowShopWindow = false;
				bShowPropsList = false;
				bShowDiamondList = false;
				bShowBuyWindow = false;
				bShowPackageWindow = false;
			}
			
			// 绘制HOME按钮
			GUI.DrawTexture(backMainMenu, backMainMenuTexture);
			// The button call comes before the level-window checks, so a click is still consumed
			// while those windows show, but it does nothing then.
			if (GUI.Button(backMainMenu, "", GUIStyle.none) && !Game.bShowGoNextLevelWindow && !Game.bShowLevelFailWindow) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				
				// 设置游戏暂停和主菜单状态	
				Game.bMainMenu = true;
				// Pauses the game as well as raising the main menu. On the next pass the else
				// branch below closes all panels.
				Game.bGamePause = true;
				
				// Ads are requested when returning to the menu from play.
				PreviewLabs.Unity3dAndroid.ShowAllAds();			
			}
			
			// 绘制玩家生命值背景
			GUI.DrawTexture(new Rect(playerHPBGX, playerHPBGY, playerHPBGWidth, playerHPBGHeight), playerHPBGTexture);
			
			// 绘制生命值
			GUI.DrawTexture(new Rect(playerHPX, playerHPY, (playerHPWidth*Game.playerTank.lifeValue / 100), playerHPHeight), playerHPTexture);
			
			// Icon--Props
			GUI.DrawTexture(new Rect(packageIconX, packageIconY, iconWidth, iconHeight), packageIconTexture);
			
			// Icon--Shop
			GUI.DrawTexture(new Rect(shopIconX, shopIconY, iconWidth, iconHeight), shopIconTexture);
			
			// Icon--Player Properties
			GUI.DrawTexture(new Rect(playerPropertiesIconX, playerPropertiesIconY, iconWidth, iconHeight), playerPropertiesIconTexture);
			
			// 绘制钻石数量Icon
			GUI.DrawTexture(new Rect(diamondX, diamondY, diamondWidth, diamondHeight), diamondTexture);
			
			// 绘制游戏关卡位置
			GUI.DrawTexture(new Rect(levelX, levelY, levelW, levelH), levelTexture);
			
			// 绘制坦克个数位置
			GUI.DrawTexture(new Rect(enemyCountX, enemyCountY, enemyCountW, enemyCountH), enemyCountTexture);
			
			// Picks the icon for the bullet type in use. All three armor, all three corrosion and
			// both slowdown levels share one icon each, and a type not listed leaves it null.
			Texture curBullteTypeIcon = null;
			
			// 当前使用的子弹类型图标
			switch (Game.propsArray[(int)Game.curUsedPropIndex].propsType) {
				case PropsType.NORMALBULLET:
					curBullteTypeIcon = normalBulletTexture;
					break;
				case PropsType.ARMORBULLET1:
				case PropsType.ARMORBULLET2:
				case PropsType.ARMORBULLET3:
					curBullteTypeIcon = cjBulletTexture;
					break;
				case PropsType.CORROSIONBULLET1:
				case PropsType.CORROSIONBULLET2:
				case PropsType.CORROSIONBULLET3:
					curBullteTypeIcon = fsBulletTexture;
					break;
				case PropsType.SLOWDOWNBULLET1:
				case PropsType.SLOWDOWNBULLET2:
					curBullteTypeIcon = jsBulletTexture;
					break;
			}
			
			// 绘制当前使用的子弹类型图标的位置
			GUI.DrawTexture(new Rect(bulletTypeUsingX, bulletTypeUsingY, bulletTextureW, bulletTextureH), curBullteTypeIcon);
			
			// 绘制游戏关卡文本
			GUI.Label(new Rect(levelX + levelW + 2, levelY, scoreWidth, scoreHeight), (String.Empty+Game.curLevel), leftUpperStyleGreen);
			
			// 绘制当前玩家还有多少坦克没有消灭的数量
			GUI.Label(new Rect(enemyCountX + enemyCountW + 2, enemyCountY, scoreWidth, scoreHeight), (String.Empty+(Game.totalTanksOneLevel - Game.killedTanksCount)), leftUpperStyleGreen);
			
			// 绘制当前选中的子弹个数的文本
			GUI.Label(new Rect(bulletTypeUsingX + bulletTextureW + 2, bulletTypeUsingY, scoreWidth, scoreHeight), (String.Empty+Game.propsArray[(int)Game.curUsedPropIndex].count), leftUpperStyleGreen);	
			
			// 绘制钻石数量
			GUI.Label(new Rect(diamondX + diamondWidth + 2, scoreY, scoreWidth, scoreHeight), (String.Empty+Game.playerTank.diamond), leftUpperStyleGreen);
			
			
			// 绘制按钮区域--包裹按钮
			if (GUI.Button(new Rect(packageIconX, packageIconY, iconWidth, iconHeight), "", GUIStyle.none)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				// The package opens with whatever scroll offset the shop last left.
				bShowPackageWindow = true;
			}
			
			// 商店按钮
			if (GUI.Button(new Rect(shopIconX, shopIconY, iconWidth, iconHeight), "", GUIStyle.none)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				// The shop always opens on the diamond tab, scrolled to the top.
				bShowShopWindow = true;
				bShowDiamondList = true;
				scrollPosition = Vector2.zero;
			}
			
			// 玩家个人属性按钮
			if (GUI.Button(new Rect(playerPropertiesIconX, playerPropertiesIconY, iconWidth, iconHeight), "", GUIStyle.none)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				bShowPlayerWindow = true;
			}
			
			// 游戏暂停和继续按钮
			if (Game.bGamePause) {
				// The texture shows the current state: pauseTexture while paused, continueTexture
				// while running.
				GUI.DrawTexture(new Rect(pauseX, pauseY, pauseWidth, pauseHeight), pauseTexture);
			} else {
				GUI.DrawTexture(new Rect(pauseX, pauseY, pauseWidth, pauseHeight), continueTexture);
			}
			
			// 游戏暂停和继续按钮
			if (Game.bGamePause) {
				// Two separate branches test the flag, so one click flips it only once per pass.
				if (GUI.Button(new Rect(pauseX, pauseY, pauseWidth, pauseHeight), "", GUIStyle.none)) {
					// 播放按钮声音
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					
					// 设置游戏继续状态
					Game.bGamePause = false;
				}
			}
			else {
				if (GUI.Button(new Rect(pauseX, pauseY, pauseWidth, pauseHeight), "", GUIStyle.none)) {
					// 播放按钮声音
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					
					// 设置游戏暂停状态
					Game.bGamePause = true;
				}	
			}
			
			// 子弹包裹窗体内部分
			if (bShowPackageWindow) {
				// Panels are drawn in this order, so later ones paint over earlier ones.
				// ShopWindow and BuyWindow clear each other's flags, so those two do not show
				// together.
				PackageWindow();
			}
			
			// 个人属性窗体--首先检测
			if (bShowPlayerWindow) {
				PlayerWindow();
			}
			
			// 商店窗体
			if (bShowShopWindow) {
				ShopWindow();
			}
			
			// 购买窗体
			if (bShowBuyWindow) {
				BuyWindow();
			}
		} else {
			// In the main menu nothing is drawn here, and all panels are forced shut so they start
			// closed when play resumes.
			bShowPlayerWindow = false;
			bShowShopWindow = false;
			bShowPropsList = false;
			bShowDiamondList = false;
			bShowBuyWindow = false;
			bShowPackageWindow = false;
		}
	}
	
	// 绘制子弹包裹窗体
	public void PackageWindow() {
		// Opens a group at packageBgRect. Until EndGroup, every rect is relative to the panel's
		// top-left corner, and drawing is clipped to it.
		GUI.BeginGroup(packageBgRect);
		
		// 绘制窗体背景
		GUI.DrawTexture(new Rect(0, 0, packageBgRect.width, packageBgRect.height), packageBgTexture);
		
		// 关闭按钮
		if (GUI.Button(closeRect, "", GUIStyle.none)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
			// Closing only hides the panel. The scroll offset and selection are left as they are.
			bShowPackageWindow = false;
		}
		
		// Drawn with mystyle, whose text colour ShopWindow sets to white.
		GUI.Label(packageLabelRect, GameData.T_PackageLabel, mystyle);
		
		// The content area is fixed at ten rows tall and 30 units narrower than the viewport,
		// whatever the number of rows drawn.
		scrollPosition = GUI.BeginScrollView(new Rect(listPackageX, listPackageY, listPackageW, listPackageH), scrollPosition, new Rect(0, 0, listPackageW - 30, listItemHeight * 10));		
		
		Rect bulletRectTmp = new Rect();
		
		// index counts only the drawn rows, while i walks the whole array. With counts [5, 0, 3],
		// items 0 and 2 land in rows 0 and 1 with no gap.
		int index = 0;
		for (int i = 0; i < Game.propsArray.Length; i++) {
			// Items with no stock are left out of the package list.
			if (Game.propsArray[i].count <= 0) {
				continue;
			}
			
			// 子弹数量矩形区域
			bulletRectTmp = bulletRect;
			// Rect is a value type, so this works on a copy. The template keeps its y for the next
			// row.
			bulletRectTmp.y += index * listItemHeight;
			
			// 确定子弹类型图标
			Texture curBullteTypeIcon = null;
			switch (Game.propsArray[i].propsType) {
				case PropsType.NORMALBULLET:
					curBullteTypeIcon = normalBulletTexture;
					break;
				case PropsType.ARMORBULLET1:
				case PropsType.ARMORBULLET2:
				case PropsType.ARMORBULLET3:
					curBullteTypeIcon = cjBulletTexture;
					break;
				case PropsType.CORROSIONBULLET1:
				case PropsType.CORROSIONBULLET2:
				case PropsType.CORROSIONBULLET3:
					curBullteTypeIcon = fsBulletTexture;
					break;
				case PropsType.SLOWDOWNBULLET1:
				case PropsType.SLOWDOWNBULLET2:
					curBullteTypeIcon = jsBulletTexture;
					break;
			}
			
			// 绘制子弹类型图标
			GUI.DrawTexture(bulletRectTmp, curBullteTypeIcon);
			
			// 子弹名称矩形区域
			bulletRectTmp = bulletNameRect;
			bulletRectTmp.y += index * listItemHeight;
			
			// 绘制子弹名称
			GUI.Label(bulletRectTmp, Game.propsArray[i].name, mystyle);
			
			// 子弹数量矩形区域
			bulletRectTmp = bulletCountRect;
			bulletRectTmp.y += index * listItemHeight;
			GUI.Label(bulletRectTmp, (GameData.T_Count + Game.propsArray[i].count), middleCenterStyleRed);
			
			// 使用按钮矩形区域
			bulletRectTmp = useButtonRect;
			bulletRectTmp.y += index * listItemHeight;
			if (GUI.Button(bulletRectTmp, GameData.T_Use)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton"); 
				bShowPackageWindow = false;
				// Stores the array index i, not the row index, because the two differ whenever an
				// item was skipped.
				Game.curUsedPropIndex = i;
				Game.setCurUsedPropIndex(Game.curUsedPropIndex);
			}
			
			index++;
		}

		GUI.EndScrollView();
		
		GUI.EndGroup();
	}
	
	// 绘制购买窗体
	public void BuyWindow() {
		// Group-relative drawing inside buyRect. The item shown and bought is
		// Game.propsArray[indexOfPropsArray], set by ShopWindow.
		GUI.BeginGroup(buyRect);
		GUI.DrawTexture(new Rect(0, 0, buyRect.width, buyRect.height), buyTexture);
		
		// 购买窗体关闭按钮
		if (GUI.Button(buyCloseRect, "", GUIStyle.none)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton"); 
			
			// Closing returns to the shop on the props list, not to the HUD.
			bShowBuyWindow = false;
			bShowShopWindow = true;
			bShowPropsList = true;
		}
		
		// 购买数量输入文本框
		count = GUI.TextField(buyTextFieldRect, count, 25);
		
		// Label--Buy
		GUI.Label(buyLabel, GameData.T_Buy, mystyle);
			
		// Declared outside the try, but only read inside it after a successful parse.
		int number;
		
		// 子弹名称
		string buyMessage = Game.propsArray[indexOfPropsArray].name;
		
		// 价格
		buyMessage += (GameData.T_Price + Game.propsArray[indexOfPropsArray].price);
		
		// 显示购买子弹名称与价格
		GUI.Label(buyPropsNameLabel, buyMessage, leftMiddleStyle);
		
		// 购买按钮
		if (GUI.Button(buyButtonRect, GameData.T_Buy)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton"); 
			
			// The message starts as success and is replaced by the first failure found.
			message = GameData.T_BuySuccess;
			try {
				// A non-numeric, empty or out-of-range entry throws and shows the digits-only
				// message. So does an exception from any later line in this block.
				number = int.Parse(count);
				if (number > 0) {
					// With price 20, an entry of 3 and 100 diamonds, the cost of 60 fits: 40
					// diamonds remain and the item count rises by 3. An entry of 6 (cost 120) is
					// refused.
					if (Game.propsArray[indexOfPropsArray].price * number > Game.playerTank.diamond) {
						message = GameData.T_DiamondsNotEnough;
					} else {
						Game.playerTank.diamond -= Game.propsArray[indexOfPropsArray].price * number;
						Game.propsArray[indexOfPropsArray].count += number;
						
						message += (GameData.T_Consume + (Game.propsArray[indexOfPropsArray].price * number) + GameData.T_Diamond);
						
						// Both new values are passed to Game so the item count and the diamond
						// balance stay in step.
						Game.setBulletCount(Game.propsArray[indexOfPropsArray].count, indexOfPropsArray);
						Game.setDiamond(Game.playerTank.diamond);
					}
				} else {
					message = GameData.T_InputGreater;
				}
			} catch (Exception) {
				message = GameData.T_InputDigital;
			}
			
			bBuyButtonPressed = true;
		}
		
		// Keeps drawing the result message until MessageAlert.Show returns false, then clears the
		// flag. The flag is shared with the upgrade dialog.
		if (bBuyButtonPressed ==true && !MessageAlert.Show(buyMessageLabel, message, leftMiddleStyleRed)) {
			bBuyButtonPressed = false;
		}
					
		// 购买Props文本
		GUI.Label(buyTextArea, Game.propsArray[indexOfPropsArray].desc, leftMiddleStyleRed);	
		
		// 购买界面的钻石
		GUI.DrawTexture(buyDiamondRect, diamondTexture);
		GUI.Label(buyDiamondRemandingLabel, (String.Empty+Game.playerTank.diamond), leftMiddleStyleGreen);

		GUI.EndGroup();
	}
	
	// 绘制商店窗体
	public void ShopWindow() {
		// Group-relative drawing inside shopRect. One scroll view shows either the diamond rows or
		// the props rows, depending on bShowDiamondList.
		GUI.BeginGroup(shopRect);
		// 关闭按钮--关闭商店窗体
		if (GUI.Button(shopCloseRect, "", GUIStyle.none)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");  
			// The close button is checked before the background is drawn. It has no visuals, so
			// the order does not change what is seen.
			bShowShopWindow = false;
		}
		
		// 绘制背景和标签
		GUI.DrawTexture(new Rect(0, 0, shopRect.width, shopRect.height), shopTexture);
		GUI.Label(shopLabel, GameData.T_Shoping, mystyle);
		
		// 两个Label
		if (bShowDiamondList) {
			// The active tab gets labelSelected and the other labelNormal, following
			// bShowDiamondList.
			GUI.DrawTexture(buyDiamondLabel, labelSelected);
			GUI.DrawTexture(buyPropsLabel, labelNormal);
		} else {
			GUI.DrawTexture(buyDiamondLabel, labelNormal);
			GUI.DrawTexture(buyPropsLabel, labelSelected);
		}
		GUI.Label(buyDiamondLabel, GameData.T_BuyDiamonds, mystyle);
		GUI.Label(buyPropsLabel, GameData.T_Props, mystyle);
		
		// 按钮
		if (GUI.Button(buyDiamondLabel, "", GUIStyle.none)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
			
			bShowDiamondList = true;
			bShowPropsList = false;
			// Switching tabs scrolls the new list back to the top.
			scrollPosition = Vector2.zero;
		}
		if (GUI.Button(buyPropsLabel, "", GUIStyle.none)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
			
			bShowDiamondList = false;
			bShowPropsList = true;
			scrollPosition = Vector2.zero;
		}
		
		// 列表描述信息viewPort
		scrollPosition = GUI.BeginScrollView(listShopRect, scrollPosition, new Rect(0, 0, listShopRect.width - 30, listShopItemHeight * 10));
		
		// Reused for every row: each template is copied and moved down by the row number times
		// listShopItemHeight.
		Rect tmpRect;
		
		// 购买钻石
		if (bShowDiamondList) {
			// 以看广告获取钻石
			GUI.DrawTexture(shopDiamondRect, diamondTexture);
			GUI.Label(shopDiamondCountRect, GameData.T_GetDiamondsByAd);
			// Row 0 of the diamond tab. It shows ads and calls AddPointsByAD on the Game component
			// of the object named "Game", located by name on each click.
			if (GUI.Button(shopBuyRect, GameData.T_Ad)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				
				PreviewLabs.Unity3dAndroid.ShowAllAds();
				Game gameTmp = (Game)GameObject.Find("Game").GetComponent(typeof(Game));
				gameTmp.AddPointsByAD("33");
			}

			// Rows 1 to 5 repeat one pattern: icon, a fixed amount label and a button, each moved
			// down by k times listShopItemHeight for row k.
			tmpRect = shopDiamondRect;
			tmpRect.y += listShopItemHeight;
			GUI.DrawTexture(tmpRect, diamondTexture);
			
			tmpRect = shopDiamondCountRect;
			tmpRect.y += listShopItemHeight;
			GUI.Label(tmpRect, String.Empty+5000);
			
			tmpRect = shopBuyRect;
			tmpRect.y += listShopItemHeight;
			// These buttons only post the click sound and call openZFB. The diamond balance is not
			// changed here.
			if (GUI.Button(tmpRect, "3" + GameData.T_HB)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton"); 
				
				PreviewLabs.Unity3dAndroid.openZFB();
			}
			tmpRect = shopDiamondRect;
			tmpRect.y += listShopItemHeight * 2;
			GUI.DrawTexture(tmpRect, diamondTexture);
			
			tmpRect = shopDiamondCountRect;
			tmpRect.y += listShopItemHeight * 2;
			GUI.Label(tmpRect, String.Empty+12000);
			
			tmpRect = shopBuyRect;
			tmpRect.y += listShopItemHeight * 2;
			if (GUI.Button(tmpRect, "6" + GameData.T_HB)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				
				PreviewLabs.Unity3dAndroid.openZFB();
			}
			
			tmpRect = shopDiamondRect;
			tmpRect.y += listShopItemHeight * 3;
			GUI.DrawTexture(tmpRect, diamondTexture);
			
			tmpRect = shopDiamondCountRect;
			tmpRect.y += listShopItemHeight * 3;
			GUI.Label(tmpRect, String.Empty+26000);
			
			tmpRect = shopBuyRect;
			tmpRect.y += listShopItemHeight * 3;
			if (GUI.Button(tmpRect, "10" + GameData.T_HB)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				
				PreviewLabs.Unity3dAndroid.openZFB();
			}
			
			tmpRect = shopDiamondRect;
			tmpRect.y += listShopItemHeight * 4;
			GUI.DrawTexture(tmpRect, diamondTexture);
			
			tmpRect = shopDiamondCountRect;
			tmpRect.y += listShopItemHeight * 4;
			GUI.Label(tmpRect, String.Empty+60000);
			
			tmpRect = shopBuyRect;
			tmpRect.y += listShopItemHeight * 4;
			if (GUI.Button(tmpRect, "20" + GameData.T_HB)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");

				PreviewLabs.Unity3dAndroid.openZFB();
			}
			
			tmpRect = shopDiamondRect;
			tmpRect.y += listShopItemHeight * 5;
			GUI.DrawTexture(tmpRect, diamondTexture);
			
			tmpRect = shopDiamondCountRect;
			tmpRect.y += listShopItemHeight * 5;
			GUI.Label(tmpRect, String.Empty+150000);
			
			tmpRect = shopBuyRect;
			tmpRect.y += listShopItemHeight * 5;
			if (GUI.Button(tmpRect, "50" + GameData.T_HB)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");

				PreviewLabs.Unity3dAndroid.openZFB();
			}
		} else {	// 购买子弹和道具
			// Every item is listed, including those with a zero count, with row i matching array
			// index i. This makes the index passed to the buy dialog the row number.
			for (int i = 0; i < Game.propsArray.Length; i++) {
				// 道具类型图标区域
				tmpRect = shopBulletIconRect;
				tmpRect.y += i * listShopItemHeight;
				// The icon is drawn at 80% of its scaled height inside the row.
				tmpRect.height = tmpRect.height*0.8f;
				
				// 绘制道具类型图标
				Texture curBullteTypeIcon = null;
				switch (Game.propsArray[i].propsType) {
					case PropsType.NORMALBULLET:
						curBullteTypeIcon = normalBulletTexture;
						break;
					case PropsType.ARMORBULLET1:
					case PropsType.ARMORBULLET2:
					case PropsType.ARMORBULLET3:
						curBullteTypeIcon = cjBulletTexture;
						break;
					case PropsType.CORROSIONBULLET1:
					case PropsType.CORROSIONBULLET2:
					case PropsType.CORROSIONBULLET3:
						curBullteTypeIcon = fsBulletTexture;
						break;
					case PropsType.SLOWDOWNBULLET1:
					case PropsType.SLOWDOWNBULLET2:
						curBullteTypeIcon = jsBulletTexture;
						break;
				}
				GUI.DrawTexture(tmpRect, curBullteTypeIcon);
				
				// This mutates the shared mystyle, so every label drawn with mystyle afterwards,
				// in this pass and later ones, uses white text.
				mystyle.normal.textColor = Color.white;
				
				// 道具名称区域
				tmpRect = shopDiamondCountRect;
				tmpRect.y += i * listShopItemHeight;
				
				// 显示道具名称及价格
				string message = Game.propsArray[i].name;
				// Here message is a local built per row. The message field used by the dialogs is
				// not changed.
				message += (GameData.T_Price + Game.propsArray[i].price);
				GUI.Label(tmpRect, message, middleCenterStyleRed);
				
				// 道具购买按钮
				tmpRect = shopBuyRect;
				tmpRect.y += i * listShopItemHeight;
				if (GUI.Button(tmpRect, GameData.T_Buy)) {
					// 播放按钮声音
					NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
					// Opens the buy dialog for row i and closes the shop and both tabs.
					// BuyWindow's close button reopens the shop on the props tab.
					bShowBuyWindow = true;
					bShowPropsList = false;
					bShowDiamondList = false;
					bShowShopWindow = false;
					indexOfPropsArray = i;
				}
			}
		}
		
		// The remaining-diamond icon and count are drawn after the scroll view ends, so they stay
		// fixed while the list scrolls.
		GUI.EndScrollView();
		
		// 剩余钻石图标
		GUI.DrawTexture(shopDiamondRemaining, diamondTexture);

		GUI.Label(shopDiamondCount, String.Empty+Game.playerTank.diamond, leftMiddleStyleGreen);
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Window callback in the GUI.Window form: it takes the window id and draws the diamond balance
	/// in a fixed 50×30 area that Start does not scale.
	/// </summary>
	public void DoMyWindow5 (int windowID) {
		// 将钻石剩余个数写到文本上
		GUI.Label(new Rect(10,20,50,30), String.Empty+Game.playerTank.diamond);
	}
	
	/// <summary>
	/// Same callback form, showing the count of tanks killed.
	/// </summary>
	public void DoMyWindow4 (int windowID) {
		GUI.Label(new Rect(10,20,50,30), String.Empty+Game.killedTanksCount);	
	}
	
	/// <summary>
	/// Same callback form, showing the current level number.
	/// </summary>
	public void DoMyWindow3 (int windowID) {
		GUI.Label(new Rect(10,20,50,30), String.Empty + Game.curLevel);
	}
	
	/// <summary>
	/// Same callback form, showing the player tank's life value.
	/// </summary>
	public void DoMyWindow2 (int windowID) {
		// 坦克属性
		PlayerTankMode playerPropertiesTmp = Game.playerTank;
		
		// 生命值
		GUI.Label(new Rect(10,20,50,30), String.Empty+playerPropertiesTmp.lifeValue);
	}
	
	// 绘制玩家个人属性窗体
	public void PlayerWindow () {
		// Group-relative drawing inside playerPropertiesRect. It shows five stats, a "+" per
		// upgradable stat and, after a "+" is pressed, an amount field with an upgrade button.
		GUI.BeginGroup(playerPropertiesRect);
		
		// 绘制窗体背景
		GUI.DrawTexture(new Rect(0, 0, playerPropertiesRect.width, playerPropertiesRect.height), playerPropertiesTexture);

		// 关闭按钮
		if (GUI.Button(playerCloseRect, "", GUIStyle.none)) {
			// 播放按钮声音
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
			// Closing also hides the amount field, so reopening starts without a selected
			// property.
			bShowPlayerWindow = false;
			bShowInputDialog = false;
		}
		
		// 玩家属性Label
		GUI.Label(playerLabel, GameData.T_PlayProperty, mystyle);

		// 玩家属性列表
		PlayerTankMode playerTmp = Game.playerTank;
		
		// 攻击力
		GUI.Label(playerPropertiesListRect, GameData.T_Force+playerTmp.attackForce, leftUpperStyleWhite);
		
		// 发射时间间隔
		Rect playerPropertiesListRectTmp = playerPropertiesListRect;
		// Rows are stacked by the list rect's own height. With design values y = 68 and height 38,
		// the five stats sit at 68, 106, 144, 182 and 220.
		playerPropertiesListRectTmp.y += playerPropertiesListRect.height;
		GUI.Label(playerPropertiesListRectTmp, GameData.T_ShootTime+playerTmp.attackSpeed+" s", leftUpperStyleWhite);
		
		// 移动速度
		playerPropertiesListRectTmp.y += playerPropertiesListRect.height;
		GUI.Label(playerPropertiesListRectTmp, GameData.T_MoveSpeed+playerTmp.MoveSpeed+" m/s", leftUpperStyleWhite);
		
		// 防御力
		playerPropertiesListRectTmp.y += playerPropertiesListRect.height;
		GUI.Label(playerPropertiesListRectTmp, GameData.T_Defense+playerTmp.defense, leftUpperStyleWhite);
		
		// 生命值
		playerPropertiesListRectTmp.y += playerPropertiesListRect.height;
		GUI.Label(playerPropertiesListRectTmp, GameData.T_LifeValue+playerTmp.lifeValue, leftUpperStyleWhite);
	
		// 升级按钮
		Rect addPropertiesRectTmp = addPropertiesRect;
		// Only four "+" buttons, lined up with the first four stat rows. Life value has no button.
		for (int i = 0; i < 4; i++) {
			// 升级按钮
			if (GUI.Button(addPropertiesRectTmp, "+")) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				bShowInputDialog = true;
				// Records which stat the upgrade button applies to. Pressing another "+" switches
				// the target and its description.
				UpPropertyIndex = i;
				
				switch (i) {
					case 0:
						UPPropertyMsg = GameData.T_ForceDesc;
						break;
					case 1:
						UPPropertyMsg = GameData.T_ShootTimeDesc;
						break;
					case 2:
						UPPropertyMsg = GameData.T_MoveSpeedDesc;
						break;
					case 3:
						UPPropertyMsg = GameData.T_DefenseDesc;
						break;
				}
			}
			
			// 升级按钮矩形区域
			addPropertiesRectTmp.y += playerPropertiesListRect.height;
		}
		
		// Everything below runs only after a "+" was pressed.
		if (bShowInputDialog) {
			// 升级属性InputText
			diamondCount = GUI.TextField(playerTextfieldRect, diamondCount);
			
			// 升级描述信息
			GUI.Label(playerUpgradeMsgRect, UPPropertyMsg, leftUpperStyleRed);
			
			// 升级按钮
			if (GUI.Button(playerUpgradeRect, GameData.T_Update)) {
				// 播放按钮声音
				NotificationCenter.DefaultCenter().PostNotification(this, "PlayClickButton");
				
				// The message starts as success, and the branches below overwrite or extend it.
				message = GameData.T_UpdateSuccess;
				try{
					// Parsing has the same handling as the buy dialog: any exception in this block
					// shows the digits-only message.
					int consumedDiamondTmp = int.Parse(diamondCount);
					if (consumedDiamondTmp > 0) {
						// The entered amount must be positive and no larger than the balance
						// before any stat changes.
						if (consumedDiamondTmp <= Game.playerTank.diamond) {
							switch ((int) UpPropertyIndex) {
								// 更新攻击力
								case 0:
									// Attack force has no cap, so the whole entered amount is
									// spent.
									playerTmp.attackForce += (consumedDiamondTmp * Game.diamondPerAttackForce);
									Game.playerTank.diamond -= consumedDiamondTmp;
									
									message += (GameData.T_Consumed + consumedDiamondTmp + GameData.T_Diamond);
									Game.setAttackForce(playerTmp.attackForce);
									Game.setDiamond(Game.playerTank.diamond);
									break;
								// 更新发射时间
								case 1:
									// Attack speed is a shoot interval that falls as diamonds are
									// spent and stops at Game.minAttackSpeed.
									if (Game.minAttackSpeed >= playerTmp.attackSpeed) {
										message = GameData.T_ShootTimeMin;
									} else {
										if (playerTmp.attackSpeed - consumedDiamondTmp*Game.diamondPerAttackSpeed >= Game.minAttackSpeed) {
											// 钻石足够
										} else {
											// Caps the spend at the amount that reaches the
											// minimum. For an interval of 2, minimum 0.5, 0.25 per
											// diamond and an entry of 10, it spends (2 − 0.5) /
											// 0.25 = 6 and ends at 0.5.
											consumedDiamondTmp = (int)((playerTmp.attackSpeed - Game.minAttackSpeed) / Game.diamondPerAttackSpeed);
										}
										
										if (consumedDiamondTmp > 0) {
											playerTmp.attackSpeed -= consumedDiamondTmp * Game.diamondPerAttackSpeed;
											message += (GameData.T_Consumed + consumedDiamondTmp + GameData.T_Diamond);
											Game.playerTank.diamond -= consumedDiamondTmp;
											Game.setAttackSpeed(playerTmp.attackSpeed);
											Game.setDiamond(Game.playerTank.diamond);
										} else {
											message = GameData.T_ShootTimeMin;
										}
									}
									
									break;
								// 更新移动速度
								case 2:
									// Move speed rises with spending and stops at
									// Game.maxMoveSpeed.
									if (Game.maxMoveSpeed <= playerTmp.MoveSpeed) {
										message = GameData.T_MoveSpeedMax;
									} else {
										if (playerTmp.MoveSpeed + consumedDiamondTmp * Game.diamondPerMoveSpeed <= Game.maxMoveSpeed) {
											// 钻石足够消费
										} else {
											// For a speed of 5, maximum 8, 0.5 per diamond and an
											// entry of 10, the spend is cut to (8 − 5) / 0.5 = 6,
											// ending exactly at 8.
											consumedDiamondTmp = (int) ((Game.maxMoveSpeed - playerTmp.MoveSpeed)/Game.diamondPerMoveSpeed);
										}
										
										if (consumedDiamondTmp > 0) {
											playerTmp.MoveSpeed += consumedDiamondTmp * Game.diamondPerMoveSpeed;
											message += (GameData.T_Consumed + consumedDiamondTmp + GameData.T_Diamond);
											Game.playerTank.diamond -= consumedDiamondTmp;
											Game.setMoveSpeed(playerTmp.MoveSpeed);
											Game.setDiamond(Game.playerTank.diamond);
										} else {
											message = GameData.T_MoveSpeedMax;
										}
									}
									
									break;
								// 更新防御力
								case 3:
									// Defense, like attack, has no cap.
									playerTmp.defense += consumedDiamondTmp * Game.diamondPerDefense;
									Game.playerTank.diamond -= consumedDiamondTmp;
									message += (GameData.T_Consumed + consumedDiamondTmp + GameData.T_Diamond);
									Game.setDefense(playerTmp.defense);
									Game.setDiamond(Game.playerTank.diamond);
									break;
								// 更新生命值
								case 4:
									// Index 4 matches no "+" button, so this case is empty.
									break;
							}
							
							// Cleared after any attempt whose amount passed the checks, even when
							// a cap meant no diamonds were spent.
							diamondCount = string.Empty;
						} else {
							message = GameData.T_DiamondsNotEnough;
						}
						
					} else {
						message = GameData.T_InputGreater;
					}
				}catch (Exception) {
					message = GameData.T_InputDigital;
				}
				
				bBuyButtonPressed = true;
			}
			
			// Shares bBuyButtonPressed with BuyWindow and shows the same message field, here in a
			// different rect and style.
			if (bBuyButtonPressed ==true && !MessageAlert.Show(playerUpgradeResultMsgRect, message, leftMiddleStyle)) {
				bBuyButtonPressed = false;
			}
		}

		// The balance is redrawn every pass, so it shows a deduction on the same pass the upgrade
		// is applied.
		GUI.DrawTexture(playerDiamondRect, diamondTexture);
		GUI.Label(playerDiamondRemandingLabel, String.Empty+Game.playerTank.diamond, leftMiddleStyle);
		
		GUI.EndGroup();
	}
	
	
	/**
	========初始化变量========
	*/
	public Player () {
		// Field defaults in 800×480 design units, which Start scales. Unity's serialized inspector
		// values for public fields replace these after construction, but private fields keep them.
		listItemHeight = 56;
		listPackageX = 36;
		listPackageY = 56;
		listPackageW = 633;
		listPackageH = 350;
		bulletTextureW = 10;
		bulletTextureH = 40;
		playerPropertiesIconX = 730;
		playerPropertiesIconY = 16;
		packageIconX = 730;
		packageIconY = 74;
		shopIconX = 730;
		shopIconY = 132;
		iconWidth = 45;
		iconHeight = 42;
		shadingX = 320;
		shadingY = 16;
		shadingWidth = 337;
		shadingHeight = 39;
		shading2X = 68;
		shading2Y = 43;
		shading2Width = 253;
		shading2Height = 32;
		pauseX = 4;
		pauseY = 4;
		pauseWidth = 80;
		pauseHeight = 79;
		playerHPX = 70;
		playerHPY = 20;
		playerHPWidth = 238;
		playerHPHeight = 18;
		playerHPBGX = 68;
		playerHPBGY = 16;
		playerHPBGWidth = 243;
		playerHPBGHeight = 27;
		diamondX = 86;
		diamondY = 47;
		diamondWidth = 31;
		diamondHeight = 27;
		scoreX = 204;
		scoreY = 50;
		scoreWidth = 100;
		scoreHeight = 60;
		// Because this field is private, the constructor is the only source of the current-bullet
		// icon position.
		bulletTypeUsingX = 350;
		bulletTypeUsingY = 12;
		levelX = 445;
		levelY = 14;
		levelW = 22;
		levelH = 28;
		enemyCountX = 535;
		enemyCountY = 14;
		enemyCountW = 47;
		enemyCountH = 33;
		listShopItemHeight = 42;
		fontSize = 18;
		// The lists start scrolled to the top.
		scrollPosition = Vector2.zero;
	}
	
	/**
	========初始化方法=========
	*/
	public void Main () {
		// Home Button
		backMainMenu.x = 760;
		// Main assigns the design-space positions and sizes of the rects that Start scales in
		// place. These must be set before Start runs to land where intended. The HOME button's
		// design position is given here, and its size comes from its texture in Start.
		backMainMenu.y = 440;
		
		// 子弹列表及按钮矩形区域
		bulletRect.x = 32;
		// Package row templates for row 0. PackageWindow adds the row offset to y.
		bulletRect.y = 0;
		bulletRect.width = 10;
		bulletRect.height = 40;
		bulletNameRect.x = 80;
		bulletNameRect.y = 0;
		bulletNameRect.width = 152;
		bulletNameRect.height = 56;
		bulletCountRect.x = 268;
		bulletCountRect.y = 0;
		bulletCountRect.width = 132;
		bulletCountRect.height = 56;
		useButtonRect.x = 520;
		// The use button is 10 units lower than the row top so it sits inside the 56-unit row.
		useButtonRect.y = 10;
		useButtonRect.width = 60;
		useButtonRect.height = 30;
		
		// "子弹"标签
		packageLabelRect.x = 302;
		packageLabelRect.y = 0;
		packageLabelRect.width = 107;
		packageLabelRect.height = 26;
		
		/***** 商店窗口  ******/
		// 列表描述信息矩形区域
		listShopRect.x = 37;
		listShopRect.y = 101;
		listShopRect.width = 478;
		listShopRect.height = 183;
		
		// 关闭按钮
		shopCloseRect.x = 503;
		shopCloseRect.y = 25;
		shopCloseRect.width = 28;
		shopCloseRect.height = 26;
		
		// 购买钻石图标
		shopDiamondRect.x = 20;
		// Only the position is set here, because Start copies the width and height from the scaled
		// diamond icon size.
		shopDiamondRect.y = 14;
		
		// 钻石数量文字区域
		shopDiamondCountRect.x = 60;
		shopDiamondCountRect.y = 10;
		shopDiamondCountRect.width = 280;
		shopDiamondCountRect.height = 30;
		
		// 购买按钮区域
		shopBuyRect.x = 365;
		shopBuyRect.y = 10;
		shopBuyRect.width = 90;
		shopBuyRect.height = 30;
		
		// 购买钻石Label
		buyDiamondLabel.x = 50;
		// Tab sizes come from the labelNormal texture in Start, so only positions are given.
		buyDiamondLabel.y = 64;
		
		// 购买子弹Label
		buyPropsLabel.x = 154;
		buyPropsLabel.y = 64;
		
		// 子弹Icon
		shopBulletIconRect.x = 20;
		shopBulletIconRect.y = 6;
		
		// 剩余钻石
		shopDiamondRemaining.x = 48;
		shopDiamondRemaining.y = 296;
		
		// 剩余钻石数量
		shopDiamondCount.x = 80;
		shopDiamondCount.y = 292;
		shopDiamondCount.width = 200;
		shopDiamondCount.height = 30;
		
		// 商店Label
		shopLabel.x = 223;
		shopLabel.y = 7;
		shopLabel.width = 109;
		shopLabel.height = 23;
		
		// 购买窗体关闭按钮
		buyCloseRect.x = 504;
		buyCloseRect.y = 25;
		buyCloseRect.width = 28;
		buyCloseRect.height = 26;
		
		// 购买按钮
		buyButtonRect.x = 47;
		buyButtonRect.y = 130;
		buyButtonRect.width = 90;
		buyButtonRect.height = 30;
		
		// 购买TextField
		buyTextFieldRect.x = 150;
		buyTextFieldRect.y = 126;
		buyTextFieldRect.width = 120;
		buyTextFieldRect.height = 38;
		
		// 购买子弹名称Lable
		buyPropsNameLabel.x = 290;
		buyPropsNameLabel.y = 130;
		buyPropsNameLabel.width = 228;
		buyPropsNameLabel.height = 30;
		
		// 购买消息Message
		buyMessageLabel.x = 75;
		buyMessageLabel.y = 170;
		buyMessageLabel.width = 400;
		buyMessageLabel.height = 30;
		
		// 购买Label
		buyLabel.x = 225;
		buyLabel.y = 7;
		buyLabel.width = 107;
		buyLabel.height = 23;
		
		// 购买详细信息
		buyTextArea.x = 75;
		buyTextArea.y = 60;
		buyTextArea.width = 400;
		buyTextArea.height = 54;
		
		// 剩余钻石、钻石Label
		buyDiamondRect.x = 45;
		buyDiamondRect.y = 224;
		
		//剩余钻石数量文本区域
		buyDiamondRemandingLabel.x = 80;
		buyDiamondRemandingLabel.y = 220;
		buyDiamondRemandingLabel.width = 400;
		buyDiamondRemandingLabel.height = 38;
		
		/******PlayerWindow********/
		// 关闭按钮
		playerCloseRect.x = 504;
		playerCloseRect.y = 25;
		playerCloseRect.width = 28;
		playerCloseRect.height = 26;
		
		// 玩家属性Label
		playerLabel.x = 225;
		playerLabel.y = 7;
		playerLabel.width = 107;
		playerLabel.height = 23;
		
		// 剩余钻石、钻石Label
		playerDiamondRect.x = 45;
		playerDiamondRect.y = 366;
		
		playerDiamondRemandingLabel.x = 80;
		playerDiamondRemandingLabel.y = 360;
		playerDiamondRemandingLabel.width = 400;
		playerDiamondRemandingLabel.height = 38;
		
		// 玩家属性列表
		playerPropertiesListRect.x = 56;
		// The height 38 sets both the stat label size and the spacing between stat rows and "+"
		// buttons.
		playerPropertiesListRect.y = 68;
		playerPropertiesListRect.width = 180;
		playerPropertiesListRect.height = 38;
		
		// 升级按钮
		addPropertiesRect.x = 236;
		// Starts at the same y as the first stat row and steps down by the list rect's height, not
		// its own.
		addPropertiesRect.y = 68;
		addPropertiesRect.width = 40;
		addPropertiesRect.height = 30;
		
		// 玩家升级属性TextFIeld
		playerTextfieldRect.x = 56;
		// The amount field and upgrade button share a row below the four stat rows.
		playerTextfieldRect.y = 258;
		playerTextfieldRect.width = 150;
		playerTextfieldRect.height = 38;
		
		// 玩家属性升级按钮
		playerUpgradeRect.x = 236;
		playerUpgradeRect.y = 258;
		playerUpgradeRect.width = 90;
		playerUpgradeRect.height = 38;
		
		// 玩家属性升级显示信息
		playerUpgradeMsgRect.x = 56;
		playerUpgradeMsgRect.y = 296;
		playerUpgradeMsgRect.width = 400;
		playerUpgradeMsgRect.height = 60;
		
		// 玩家升级完成显示信息
		playerUpgradeResultMsgRect.x = 330;
		playerUpgradeResultMsgRect.y = 106;
		playerUpgradeResultMsgRect.width = 180;
		playerUpgradeResultMsgRect.height = 120;
	}
}
