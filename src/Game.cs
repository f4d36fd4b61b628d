/*
 * Runs level flow and holds shared static state: player stats, current level, enemy tuning limits
 * and the nine bullet prop types. Start loads or seeds saved values through
 * InitializePlayerTankKeys, subscribes to notifications, scales the pass/fail and message
 * rectangles from an 800x480 layout to the screen, then posts ResetPlayerPosition. Update watches
 * the player's life and, on death, applies one random stat penalty and raises the fail window.
 * OnGUI draws that window, the pass window and a short message. Their buttons call Replay or
 * GoNextLevel, which clear dropped props and spawn one barriers tank.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Game : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned by MakeEnemyTank; barriersTank and rareTank below are cloned the same way by
	/// their own factory methods.
	/// </summary>
	public EnemyTank enemyTank;
	
	public EnemyTank barriersTank;
	
	public EnemyTank rareTank;
	
	public ArmorBulletProp armorBulletProp;
	
	public Diamond diamond;
	
	/// <summary>
	/// The static fields below are shared by every instance and by other classes, and are not
	/// serialized, so their values come from these initializers, Main and InitializePlayerTankKeys.
	/// </summary>
	[NonSerialized]
	public static bool bzhCN = true;
	
	/// <summary>
	/// Stored as a float and saved with setCurLevel; the enemy stat formulas scale linearly with
	/// it.
	/// </summary>
	[NonSerialized]
	public static float curLevel;
	
	/// <summary>
	/// Reset to 0 and then to 1 by Replay and GoNextLevel, because each spawns one barriers tank
	/// right away.
	/// </summary>
	[NonSerialized]
	public static int hasMakedTanks = 0;
	
	[NonSerialized]
	public static int maxTanksOnMap = 5;
	
	[NonSerialized]
	public static int killedTanksCount = 0;
	
	[NonSerialized]
	public static int totalTanksOneLevel = 12;
	
	[NonSerialized]
	public static PlayerTankMode playerTank = new PlayerTankMode();
	
	[NonSerialized]
	public static float maxMoveSpeed = 15f;
	
	[NonSerialized]
	public static float minMoveSpeed = 5f;
	
	[NonSerialized]
	public static float maxAttackSpeed = 2.5f;
	
	[NonSerialized]
	public static float minAttackSpeed = 0.3f;
	
	[NonSerialized]
	public static float diamondPerAttackForce = 0.3f;
	
	[NonSerialized]
	public static float diamondPerAttackSpeed = 0.002f;
	
	[NonSerialized]
	public static float diamondPerMoveSpeed = 0.005f;
	
	[NonSerialized]
	public static float diamondPerDefense = 0.1f;
	
	[NonSerialized]
	public static float Fe = 35f;
	
	[NonSerialized]
	public static float Fp = 25f;
	
	[NonSerialized]
	public static bool bGamePause = true;
	
	[NonSerialized]
	public static bool bMainMenu = true;
	
	[NonSerialized]
	public static Props normalBullet = new Props();
	
	[NonSerialized]
	public static Props armorBullet1 = new Props();
	
	[NonSerialized]
	public static Props armorBullet2 = new Props();
	
	[NonSerialized]
	public static Props armorBullet3 = new Props();
	
	[NonSerialized]
	public static Props corrosionBullet1 = new Props();
	
	[NonSerialized]
	public static Props corrosionBullet2 = new Props();
	
	[NonSerialized]
	public static Props corrosionBullet3 = new Props();
	
	[NonSerialized]
	public static Props slowDownBullet1 = new Props();
	
	[NonSerialized]
	public static Props slowDownBullet2 = new Props();
	
	/// <summary>
	/// Static initializers run in textual order, so the nine fields above already hold their
	/// objects here; the array keeps those same references, so changes made through the named
	/// fields show through it. Its order matches the index used by setBulletCount, 0 for
	/// normalBullet through 8 for slowDownBullet2.
	/// </summary>
	[NonSerialized]
	public static Props[] propsArray = new[] { normalBullet, armorBullet1, armorBullet2, armorBullet3, corrosionBullet1, corrosionBullet2, corrosionBullet3, slowDownBullet1, slowDownBullet2 };
	
	[NonSerialized]
	public static bool bFirstPlay = true;
	
	[NonSerialized]
	public static bool bLevelFail = false;
	
	[NonSerialized]
	public static bool bjihuo;
	
	[NonSerialized]
	public static bool bShowGoNextLevelWindow = false;
	
	[NonSerialized]
	public static bool bShowLevelFailWindow = false;
	
	/// <summary>
	/// Pass/fail rectangles start in 800x480 layout units (see Main) and are converted to screen
	/// pixels once in Start.
	/// </summary>
	public Rect passFailRect;
	
	public Texture passFailRectTexture;
	
	public Rect failIconRect;
	
	public Texture failIconTexture;
	
	public Texture successIconTexture;
	
	public Rect passFailMsgRect;
	
	public Rect passFailButtonRect;
	
	public Player playerJS;
	
	public float ScaleX;
	
	public float ScaleY;
	
	/// <summary>
	/// Chosen in Update when the player dies and read by PassFail to pick which stat loss message
	/// to add.
	/// </summary>
	public float lossPropertyIndex;
	
	public Rect msgRect;
	
	public bool bShowMsg = false;
	
	public GUIStyle middleCenterStyleWhite;
	
	public string msgStr;
	
	[NonSerialized]
	public static float curUsedPropIndex = 0f;
	
	public virtual void Start()
	{
		InitializePlayerTankKeys();
		NotificationCenter.DefaultCenter().AddObserver(this, "GoNextLevel");
		NotificationCenter.DefaultCenter().AddObserver(this, "MakeArmorBulletProp");
		NotificationCenter.DefaultCenter().AddObserver(this, "MakeDiamond");
		NotificationCenter.DefaultCenter().AddObserver(this, "AddDimand");
		NotificationCenter.DefaultCenter().AddObserver(this, "AddArmorBullet");
		NotificationCenter.DefaultCenter().AddObserver(this, "ShowGoNextLevelWindow");
		NotificationCenter.DefaultCenter().AddObserver(this, "ShowMsg");
		// Reference layout is 800x480; on a 1600x960 screen both factors are 2, so every rect
		// below doubles.
		ScaleX = Screen.width / 800f;
		ScaleY = Screen.height / 480f;
		// The panel takes its size from the texture and is centered, so its x and y stored before
		// Start are discarded.
		passFailRect.width = passFailRectTexture.width * ScaleX;
		passFailRect.height = passFailRectTexture.height * ScaleY;
		passFailRect.x = Screen.width / 2f - passFailRect.width / 2f;
		passFailRect.y = Screen.height / 2f - passFailRect.height / 2f;
		passFailMsgRect.x = passFailMsgRect.x * ScaleX;
		passFailMsgRect.y = passFailMsgRect.y * ScaleY;
		passFailMsgRect.width = passFailMsgRect.width * ScaleX;
		passFailMsgRect.height = passFailMsgRect.height * ScaleY;
		passFailButtonRect.x = passFailButtonRect.x * ScaleX;
		passFailButtonRect.y = passFailButtonRect.y * ScaleY;
		passFailButtonRect.width = passFailButtonRect.width * ScaleX;
		passFailButtonRect.height = passFailButtonRect.height * ScaleY;
		msgRect.width = msgRect.width * ScaleX;
		msgRect.height = msgRect.height * ScaleY;
		// msgRect is centered on screen after scaling; its own x and y are likewise ignored.
		msgRect.x = (Screen.width - msgRect.width) / 2;
		msgRect.y = (Screen.height - msgRect.height) / 2;
		failIconRect.x = failIconRect.x * ScaleX;
		failIconRect.y = failIconRect.y * ScaleY;
		// The icon's size comes from its texture rather than from any width or height set earlier;
		// only its position is scaled.
		failIconRect.width = failIconTexture.width * ScaleX;
		failIconRect.height = failIconTexture.height * ScaleY;
		NotificationCenter.DefaultCenter().PostNotification(this, "ResetPlayerPosition");
	}
	
	public virtual void Update()
	{
		// Once life is 0 or less this block runs every frame, but the penalty runs only on the
		// first frame because bShowLevelFailWindow is set true below and stays true until the
		// Replay button clears it.
		if (!(playerTank.lifeValue > 0))
		{
			if (!bShowLevelFailWindow)
			{
				// The int overload of Random.Range excludes its maximum, so this yields 1, 2, 3 or
				// 4, one for each branch below.
				lossPropertyIndex = UnityEngine.Random.Range(1, 5);
				if (lossPropertyIndex == 1f)
				{
					// Each branch takes 10% from one stat; for example attackForce 140 becomes
					// 126. The change is made to playerTank in memory only.
					playerTank.attackForce = playerTank.attackForce - playerTank.attackForce * 0.1f;
					if (!(playerTank.attackForce >= 0f))
					{
						playerTank.attackForce = 0f;
					}
				}
				else if (lossPropertyIndex == 2f)
				{
					// This branch raises attackSpeed by 10% instead of lowering it, then clamps it
					// to 0.3..2.5; for example 0.5 becomes 0.55.
					playerTank.attackSpeed = playerTank.attackSpeed + playerTank.attackSpeed * 0.1f;
					if (!(playerTank.attackSpeed <= maxAttackSpeed))
					{
						playerTank.attackSpeed = maxAttackSpeed;
					}
					if (!(playerTank.attackSpeed >= minAttackSpeed))
					{
						playerTank.attackSpeed = minAttackSpeed;
					}
				}
				else if (lossPropertyIndex == 3f)
				{
					playerTank.MoveSpeed = playerTank.MoveSpeed - playerTank.MoveSpeed * 0.1f;
					if (!(playerTank.MoveSpeed <= maxMoveSpeed))
					{
						playerTank.MoveSpeed = maxMoveSpeed;
					}
					if (!(playerTank.MoveSpeed >= minMoveSpeed))
					{
						playerTank.MoveSpeed = minMoveSpeed;
					}
				}
				else if (lossPropertyIndex == 4f)
				{
					playerTank.defense = playerTank.defense - playerTank.defense * 0.1f;
					if (!(playerTank.defense >= 0f))
					{
						playerTank.defense = 0f;
					}
				}
			}
			bShowLevelFailWindow = true;
			bLevelFail = true;
			// Forcing life to exactly 0 keeps the check true until Replay restores it to 100.
			playerTank.lifeValue = 0;
		}
	}
	
	/// <summary>
	/// Clones the prefab at the spawn point and sets its stats from curLevel. At level 3: attack
	/// 120, life 115, defense 115, move 5.6, attackSpeed 2.2. Move speed stays within 5..15 and
	/// attackSpeed within 0.3..2.5.
	/// </summary>
	public virtual EnemyTank MakeEnemyTank(GameObject enemyPoint)
	{
		EnemyTank result = (EnemyTank)MonoBehaviour.Instantiate(enemyTank, enemyPoint.transform.position, Quaternion.identity);
		result.enemyTank.attackForce = 60f + 20f * curLevel;
		result.enemyTank.lifeValue = 100f + 5f * curLevel;
		result.enemyTank.defense = 40f + 25f * curLevel;
		result.enemyTank.MoveSpeed = Mathf.Clamp(minMoveSpeed + 0.2f * curLevel, minMoveSpeed, maxMoveSpeed);
		result.enemyTank.attackSpeed = Mathf.Clamp(maxAttackSpeed - 0.1f * curLevel, minAttackSpeed, maxAttackSpeed);
		result.tankType = ETankType.NORMALTANK;
		// fullLifeValue records the starting life, set after lifeValue so the two agree.
		result.enemyTank.fullLifeValue = result.enemyTank.lifeValue;
		return result;
	}
	
	/// <summary>
	/// Same pattern as MakeEnemyTank with a 100 defense base, steeper level terms and a 1.5
	/// multiplier. At level 3: attack 180, life 172.5, defense 262.5, move 6.5, attackSpeed 1.9.
	/// attackSpeed reaches its 0.3 floor at level 11 and move speed its 15 cap at level 20. It also
	/// stores full defense and move speed.
	/// </summary>
	public virtual EnemyTank MakeBarriersTank(GameObject enemyPoint)
	{
		EnemyTank result = (EnemyTank)MonoBehaviour.Instantiate(barriersTank, enemyPoint.transform.position, Quaternion.identity);
		result.enemyTank.attackForce = (60f + 20f * curLevel) * 1.5f;
		result.enemyTank.lifeValue = (100f + 5f * curLevel) * 1.5f;
		result.enemyTank.defense = (100f + 25f * curLevel) * 1.5f;
		result.enemyTank.MoveSpeed = Mathf.Clamp(minMoveSpeed + 0.5f * curLevel, minMoveSpeed, maxMoveSpeed);
		result.enemyTank.attackSpeed = Mathf.Clamp(maxAttackSpeed - 0.2f * curLevel, minAttackSpeed, maxAttackSpeed);
		result.enemyTank.fullLifeValue = result.enemyTank.lifeValue;
		result.enemyTank.fullDefense = result.enemyTank.defense;
		result.enemyTank.fullMoveSpeed = result.enemyTank.MoveSpeed;
		result.tankType = ETankType.BARRIERSTANK;
		return result;
	}
	
	/// <summary>
	/// At level 3: attack (60+90)*1.2 = 180, life 138, defense 210, move 5.9, attackSpeed 2.05.
	/// </summary>
	public virtual EnemyTank MakeRareTank(GameObject enemyPoint)
	{
		EnemyTank result = (EnemyTank)MonoBehaviour.Instantiate(rareTank, enemyPoint.transform.position, Quaternion.identity);
		result.enemyTank.attackForce = (60f + 30f * curLevel) * 1.2f;
		result.enemyTank.lifeValue = (100f + 5f * curLevel) * 1.2f;
		result.enemyTank.defense = (100f + 25f * curLevel) * 1.2f;
		result.enemyTank.MoveSpeed = Mathf.Clamp(minMoveSpeed + 0.2f * curLevel * 1.5f, minMoveSpeed, maxMoveSpeed);
		result.enemyTank.attackSpeed = Mathf.Clamp(maxAttackSpeed - 0.1f * curLevel * 1.5f, minAttackSpeed, maxAttackSpeed);
		result.enemyTank.fullLifeValue = result.enemyTank.lifeValue;
		result.enemyTank.fullDefense = result.enemyTank.defense;
		result.enemyTank.fullMoveSpeed = result.enemyTank.MoveSpeed;
		result.tankType = ETankType.RARETANK;
		return result;
	}
	
	public virtual void OnGUI()
	{
		// The skin is set every OnGUI pass before any control is drawn, so all windows below use
		// the player's skin.
		GUI.skin = playerJS.mySkin;
		// The message draws while bShowMsg is set; once MessageAlert.Show returns false the flag
		// is cleared and drawing stops.
		if (bShowMsg && !MessageAlert.Show(msgRect, msgStr, middleCenterStyleWhite))
		{
			bShowMsg = false;
		}
		if (bShowGoNextLevelWindow)
		{
			PassSuccess();
		}
		if (bShowLevelFailWindow)
		{
			PassFail();
		}
	}
	
	public virtual void DoMyWindow(int windowID)
	{
		if (GUI.Button(new Rect(10f, 20f, 50f, 30f), GameData.T_NextLevel))
		{
			GoNextLevel();
			bShowGoNextLevelWindow = false;
		}
	}
	
	public virtual void PassSuccess()
	{
		GUI.BeginGroup(passFailRect);
		GUI.DrawTexture(new Rect(0f, 0f, passFailRect.width, passFailRect.height), passFailRectTexture);
		GUI.DrawTexture(failIconRect, successIconTexture);
		// ShowGoNextLevelWindow has already incremented curLevel, so subtracting 1 names the level
		// just finished; finishing level 3 leaves curLevel at 4 and the message shows 3.
		string text = GameData.T_SuccessMsg1 + (curLevel - 1f) + GameData.T_SuccessMsg2;
		GUI.Label(passFailMsgRect, text, playerJS.mystyle);
		if (GUI.Button(passFailButtonRect, GameData.T_NextLevel))
		{
			// When bzhCN is false, pressing the button shows ads and grants diamonds through
			// AddPointsByAD; "33" becomes 99 diamonds.
			if (!bzhCN)
			{
				PreviewLabs.Unity3dAndroid.ShowAllAds();
				AddPointsByAD("33");
			}
			gotojihuo();
			GoNextLevel();
			bShowGoNextLevelWindow = false;
		}
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Advances and saves curLevel before the window appears, so the new level is stored even if
	/// the button is never pressed.
	/// </summary>
	public virtual void ShowGoNextLevelWindow()
	{
		curLevel = curLevel + 1f;
		bShowGoNextLevelWindow = true;
		setCurLevel(curLevel);
	}
	
	public virtual void PassFail()
	{
		GUI.BeginGroup(passFailRect);
		GUI.DrawTexture(new Rect(0f, 0f, passFailRect.width, passFailRect.height), passFailRectTexture);
		GUI.DrawTexture(failIconRect, failIconTexture);
		// The button is drawn before the message label; pressing it clears bShowLevelFailWindow,
		// so the window is gone from the next OnGUI pass.
		if (GUI.Button(passFailButtonRect, GameData.T_Replay))
		{
			if (!bzhCN)
			{
				PreviewLabs.Unity3dAndroid.ShowAllAds();
				AddPointsByAD("33");
			}
			gotojihuo();
			bShowLevelFailWindow = false;
			Replay();
		}
		// The message combines the current level with the line for the stat lost in Update; an
		// index outside 1..4 adds no stat line.
		string text = GameData.T_Fail1 + curLevel + GameData.T_Fail2;
		if (lossPropertyIndex == 1f)
		{
			text = text + GameData.T_GJLDown;
		}
		else if (lossPropertyIndex == 2f)
		{
			text = text + GameData.T_ShootTimeUp;
		}
		else if (lossPropertyIndex == 3f)
		{
			text = text + GameData.T_MoveSpeedDown;
		}
		else if (lossPropertyIndex == 4f)
		{
			text = text + GameData.T_FYLDown;
		}
		GUI.Label(passFailMsgRect, text, playerJS.mystyle);
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Restores life to 100 but leaves curLevel unchanged, so the same level is replayed. Unlike
	/// GoNextLevel it also destroys every object tagged EnemyTank.
	/// </summary>
	public virtual void Replay()
	{
		playerTank.lifeValue = 100;
		bLevelFail = false;
		hasMakedTanks = 0;
		killedTanksCount = 0;
		GameObject[] array = GameObject.FindGameObjectsWithTag("FallProps");
		for (int i = 0; i < array.Length; i++)
		{
			MonoBehaviour.Destroy(array[i]);
		}
		array = GameObject.FindGameObjectsWithTag("EnemyTank");
		for (int i = 0; i < array.Length; i++)
		{
			MonoBehaviour.Destroy(array[i]);
		}
		// One barriers tank is spawned at once and counted, so hasMakedTanks starts at 1 rather
		// than 0.
		MakeBarriersTank(EnemyManager.GetMakeTankPoint());
		hasMakedTanks++;
		NotificationCenter.DefaultCenter().PostNotification(this, "ResetPlayerPosition");
	}
	
	/// <summary>
	/// Clears counters and dropped props but leaves existing EnemyTank objects in place. curLevel
	/// was already raised by ShowGoNextLevelWindow, so the barriers tank spawned here uses the new
	/// level's stats.
	/// </summary>
	public virtual void GoNextLevel()
	{
		hasMakedTanks = 0;
		killedTanksCount = 0;
		GameObject[] array = GameObject.FindGameObjectsWithTag("FallProps");
		for (int i = 0; i < array.Length; i++)
		{
			MonoBehaviour.Destroy(array[i]);
		}
		MakeBarriersTank(EnemyManager.GetMakeTankPoint());
		hasMakedTanks++;
		NotificationCenter.DefaultCenter().PostNotification(this, "ResetPlayerPosition");
	}
	
	public virtual void MakeArmorBulletProp(Notification notification)
	{
		// The sender must be a Component; any other sender makes this cast throw
		// InvalidCastException. The prop appears at the sender's position.
		Component component = (Component)notification.sender;
		MonoBehaviour.Instantiate(armorBulletProp, component.transform.position, Quaternion.identity);
	}
	
	public virtual void MakeDiamond(Notification notification)
	{
		Component component = (Component)notification.sender;
		Diamond diamond = (Diamond)MonoBehaviour.Instantiate(this.diamond, component.transform.position, Quaternion.identity);
		// The notification data must hold a boxed int; it sets how many diamonds the dropped
		// pickup carries.
		diamond.count = RuntimeServices.UnboxInt32(notification.data);
	}
	
	public virtual void AddDimand(Notification notification)
	{
		// Here the data is read as a float, so senders of AddDimand must box a single-precision
		// value.
		float count = RuntimeServices.UnboxSingle(notification.data);
		playerTank.diamond = playerTank.diamond + count;
		bShowMsg = true;
		msgStr = GameData.T_GetDiamonds1 + count + GameData.T_GetDiamonds2;
		// The new total is saved and flushed at once, so picked-up diamonds persist.
		PreviewLabs.PlayerPrefs.SetFloat("diamond", playerTank.diamond);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public virtual void AddArmorBullet(Notification notification)
	{
		float count = RuntimeServices.UnboxSingle(notification.data);
		// Only armorBullet2's count grows, and it is not saved here.
		armorBullet2.count = armorBullet2.count + count;
	}
	
	/// <summary>
	/// int.Parse throws FormatException on non-numeric text. Points are tripled: "33" gives 99
	/// diamonds added to the total, saved and announced.
	/// </summary>
	public virtual void AddPointsByAD(string points)
	{
		setJihuo();
		int pointCount = int.Parse(points);
		playerTank.diamond = playerTank.diamond + pointCount * 3;
		setDiamond(playerTank.diamond);
		bShowMsg = true;
		msgStr = GameData.T_GetDiamonds3 + (pointCount * 3) + GameData.T_GetDiamonds2;
	}
	
	public virtual void ShowMsg()
	{
		bShowMsg = true;
		msgStr = GameData.T_PaodaoEmpty;
	}
	
	/// <summary>
	/// Maps index 0..4 to 5000, 12000, 26000, 60000 or 150000 diamonds; for example "2" adds 26000.
	/// Any other number adds 0 but still shows the message and saves. int.Parse throws on
	/// non-numeric text.
	/// </summary>
	public virtual void AddDimandsByZFB(string indexStr)
	{
		setJihuo();
		int index = int.Parse(indexStr);
		int diamonds = 0;
		if (index == 0)
		{
			diamonds = 5000;
		}
		else if (index == 1)
		{
			diamonds = 12000;
		}
		else if (index == 2)
		{
			diamonds = 26000;
		}
		else if (index == 3)
		{
			diamonds = 60000;
		}
		else if (index == 4)
		{
			diamonds = 150000;
		}
		playerTank.diamond = playerTank.diamond + diamonds;
		bShowMsg = true;
		msgStr = "获得" + diamonds + "颗钻石";
		setDiamond(playerTank.diamond);
	}
	
	/// <summary>
	/// Each setter below writes one key and flushes immediately, so every call is a separate save.
	/// </summary>
	public static void setAttackForce(float attackForce)
	{
		PreviewLabs.PlayerPrefs.SetFloat("attackForce", attackForce);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setAttackSpeed(float attackSpeed)
	{
		PreviewLabs.PlayerPrefs.SetFloat("attackSpeed", attackSpeed);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setMoveSpeed(float MoveSpeed)
	{
		PreviewLabs.PlayerPrefs.SetFloat("MoveSpeed", MoveSpeed);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setDefense(float defense)
	{
		PreviewLabs.PlayerPrefs.SetFloat("defense", defense);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setLifeValue(float lifeValue)
	{
		PreviewLabs.PlayerPrefs.SetFloat("lifeValue", lifeValue);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setDiamond(float diamond)
	{
		PreviewLabs.PlayerPrefs.SetFloat("diamond", diamond);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setCurLevel(float curLevel)
	{
		PreviewLabs.PlayerPrefs.SetFloat("curLevel", curLevel);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setNormalBullet(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("normalBullet", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setArmorBullet1(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("armorBullet1", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setArmorBullet2(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("armorBullet2", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setArmorBullet3(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("armorBullet3", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setCorrosionBullet1(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("corrosionBullet1", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setCorrosionBullet2(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("corrosionBullet2", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setCorrosionBullet3(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("corrosionBullet3", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setSlowDownBullet1(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("slowDownBullet1", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setSlowDownBullet2(float count)
	{
		PreviewLabs.PlayerPrefs.SetFloat("slowDownBullet2", count);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void setCurUsedPropIndex(float curUsedPropIndex)
	{
		PreviewLabs.PlayerPrefs.SetFloat("curUsedPropIndex", curUsedPropIndex);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// index uses the propsArray order; for example 3 saves armorBullet3. Values outside 0..8, or
	/// fractional ones, save nothing.
	/// </summary>
	public static void setBulletCount(float count, float index)
	{
		if (index == 0f)
		{
			setNormalBullet(count);
		}
		else if (index == 1f)
		{
			setArmorBullet1(count);
		}
		else if (index == 2f)
		{
			setArmorBullet2(count);
		}
		else if (index == 3f)
		{
			setArmorBullet3(count);
		}
		else if (index == 4f)
		{
			setCorrosionBullet1(count);
		}
		else if (index == 5f)
		{
			setCorrosionBullet2(count);
		}
		else if (index == 6f)
		{
			setCorrosionBullet3(count);
		}
		else if (index == 7f)
		{
			setSlowDownBullet1(count);
		}
		else if (index == 8f)
		{
			setSlowDownBullet2(count);
		}
	}
	
	/// <summary>
	/// Acts only once, while bjihuo is false and bzhCN is true: it hides the MainMenu prompt and
	/// persists the flag.
	/// </summary>
	public static void setJihuo()
	{
		if (!bjihuo && bzhCN)
		{
			MainMenu.bShowJihuo = false;
			bjihuo = true;
			PreviewLabs.PlayerPrefs.SetBool("jihuo", bjihuo);
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	
	/// <summary>
	/// When bzhCN is true and bjihuo is false, sends the player back to a paused main menu with its
	/// prompt shown. InitializePlayerTankKeys sets bjihuo to true, so this branch runs only if
	/// bjihuo is set false after Start.
	/// </summary>
	public static void gotojihuo()
	{
		if (bzhCN && !bjihuo)
		{
			bFirstPlay = false;
			MainMenu.bShowJihuo = true;
			bMainMenu = true;
			bGamePause = true;
		}
	}
	
	/// <summary>
	/// Each key is loaded if present, otherwise seeded with a default and written back; one Flush
	/// at the end saves all seeded keys together. Defaults: attack 140, attackSpeed 0.5, move 5,
	/// defense 100, life 100, diamonds 0, level 1, 100 normal bullets and 0 of every other kind.
	/// </summary>
	public virtual void InitializePlayerTankKeys()
	{
		bFirstPlay = false;
		bjihuo = true;
		if (!PreviewLabs.PlayerPrefs.HasKey("attackForce"))
		{
			playerTank.attackForce = 140f;
			PreviewLabs.PlayerPrefs.SetFloat("attackForce", playerTank.attackForce);
		}
		else
		{
			playerTank.attackForce = PreviewLabs.PlayerPrefs.GetFloat("attackForce");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("attackSpeed"))
		{
			playerTank.attackSpeed = 0.5f;
			PreviewLabs.PlayerPrefs.SetFloat("attackSpeed", playerTank.attackSpeed);
		}
		else
		{
			playerTank.attackSpeed = PreviewLabs.PlayerPrefs.GetFloat("attackSpeed");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("MoveSpeed"))
		{
			playerTank.MoveSpeed = 5f;
			PreviewLabs.PlayerPrefs.SetFloat("MoveSpeed", playerTank.MoveSpeed);
		}
		else
		{
			playerTank.MoveSpeed = PreviewLabs.PlayerPrefs.GetFloat("MoveSpeed");
			Debug.Log("MoveSpeed:" + playerTank.MoveSpeed);
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("defense"))
		{
			playerTank.defense = 100f;
			PreviewLabs.PlayerPrefs.SetFloat("defense", playerTank.defense);
		}
		else
		{
			playerTank.defense = PreviewLabs.PlayerPrefs.GetFloat("defense");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("lifeValue"))
		{
			playerTank.lifeValue = 100;
			PreviewLabs.PlayerPrefs.SetFloat("lifeValue", playerTank.lifeValue);
		}
		else
		{
			// A stored lifeValue of 0 or less makes the next Update treat the level as failed.
			playerTank.lifeValue = PreviewLabs.PlayerPrefs.GetFloat("lifeValue");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("diamond"))
		{
			playerTank.diamond = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("diamond", playerTank.diamond);
		}
		else
		{
			playerTank.diamond = PreviewLabs.PlayerPrefs.GetFloat("diamond");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("curLevel"))
		{
			curLevel = 1f;
			PreviewLabs.PlayerPrefs.SetFloat("curLevel", curLevel);
		}
		else
		{
			curLevel = PreviewLabs.PlayerPrefs.GetFloat("curLevel");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("normalBullet"))
		{
			// These counts replace whatever count a prop held before this method ran, including
			// the 60 set in Main.
			normalBullet.count = 100f;
			PreviewLabs.PlayerPrefs.SetFloat("normalBullet", normalBullet.count);
		}
		else
		{
			normalBullet.count = PreviewLabs.PlayerPrefs.GetFloat("normalBullet");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("armorBullet1"))
		{
			armorBullet1.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("armorBullet1", armorBullet1.count);
		}
		else
		{
			armorBullet1.count = PreviewLabs.PlayerPrefs.GetFloat("armorBullet1");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("armorBullet2"))
		{
			armorBullet2.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("armorBullet2", armorBullet2.count);
		}
		else
		{
			armorBullet2.count = PreviewLabs.PlayerPrefs.GetFloat("armorBullet2");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("armorBullet3"))
		{
			armorBullet3.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("armorBullet3", armorBullet3.count);
		}
		else
		{
			armorBullet3.count = PreviewLabs.PlayerPrefs.GetFloat("armorBullet3");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("corrosionBullet1"))
		{
			corrosionBullet1.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("corrosionBullet1", corrosionBullet1.count);
		}
		else
		{
			corrosionBullet1.count = PreviewLabs.PlayerPrefs.GetFloat("corrosionBullet1");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("corrosionBullet2"))
		{
			corrosionBullet2.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("corrosionBullet2", corrosionBullet2.count);
		}
		else
		{
			corrosionBullet2.count = PreviewLabs.PlayerPrefs.GetFloat("corrosionBullet2");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("corrosionBullet3"))
		{
			corrosionBullet3.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("corrosionBullet3", corrosionBullet3.count);
		}
		else
		{
			corrosionBullet3.count = PreviewLabs.PlayerPrefs.GetFloat("corrosionBullet3");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("slowDownBullet1"))
		{
			slowDownBullet1.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("slowDownBullet1", slowDownBullet1.count);
		}
		else
		{
			slowDownBullet1.count = PreviewLabs.PlayerPrefs.GetFloat("slowDownBullet1");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("slowDownBullet2"))
		{
			slowDownBullet2.count = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("slowDownBullet2", slowDownBullet2.count);
		}
		else
		{
			slowDownBullet2.count = PreviewLabs.PlayerPrefs.GetFloat("slowDownBullet2");
		}
		if (!PreviewLabs.PlayerPrefs.HasKey("curUsedPropIndex"))
		{
			curUsedPropIndex = 0f;
			PreviewLabs.PlayerPrefs.SetFloat("curUsedPropIndex", curUsedPropIndex);
		}
		else
		{
			curUsedPropIndex = PreviewLabs.PlayerPrefs.GetFloat("curUsedPropIndex");
		}
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Bounds are inclusive on all four edges: with rect (10,10,100,50), pos (110,60) returns true
	/// and (111,60) false. Only x and y are compared, and every call writes a log line.
	/// </summary>
	public static bool hitTest(Rect rect, Vector3 pos)
	{
		Debug.Log("pos.x, pos.y:" + pos.x + ", " + pos.y);
		return !(pos.x < rect.x || pos.x > rect.x + rect.width || pos.y < rect.y || pos.y > rect.y + rect.height);
	}
	
	public virtual void Main()
	{
		// Positions and sizes here are in 800x480 layout units; Start multiplies them by ScaleX
		// and ScaleY, except the fail icon's size, which comes from its texture.
		failIconRect.x = 40f;
		failIconRect.y = 100f;
		passFailMsgRect.x = 60f;
		passFailMsgRect.y = 38f;
		passFailMsgRect.width = 470f;
		passFailMsgRect.height = 134f;
		passFailButtonRect.x = 215f;
		passFailButtonRect.y = 190f;
		passFailButtonRect.width = 90f;
		passFailButtonRect.height = 46f;
		normalBullet.name = GameData.T_Paodan;
		normalBullet.price = 1;
		normalBullet.attackForce = 100f;
		normalBullet.count = 100f;
		normalBullet.desc = GameData.T_PaodanDesc;
		normalBullet.propsType = PropsType.NORMALBULLET;
		armorBullet1.name = GameData.T_CJDI;
		armorBullet1.price = 10;
		// For every special bullet attackForce is a negative fraction, unlike the flat 100 of the
		// normal bullet.
		armorBullet1.attackForce = -0.15f;
		armorBullet1.count = 60f;
		armorBullet1.desc = GameData.T_CJDIDesc;
		armorBullet1.propsType = PropsType.ARMORBULLET1;
		armorBullet2.name = GameData.T_CJDII;
		armorBullet2.price = 15;
		armorBullet2.attackForce = -0.2f;
		armorBullet2.count = 60f;
		armorBullet2.desc = GameData.T_CJDIIDesc;
		armorBullet2.propsType = PropsType.ARMORBULLET2;
		armorBullet3.name = GameData.T_CJDIII;
		armorBullet3.price = 20;
		armorBullet3.attackForce = -0.25f;
		armorBullet3.count = 60f;
		armorBullet3.desc = GameData.T_CJDIIIDesc;
		armorBullet3.propsType = PropsType.ARMORBULLET3;
		corrosionBullet1.name = GameData.T_FSDI;
		corrosionBullet1.price = 10;
		corrosionBullet1.attackForce = -0.15f;
		corrosionBullet1.count = 60f;
		corrosionBullet1.desc = GameData.T_FSDIDesc;
		corrosionBullet1.propsType = PropsType.CORROSIONBULLET1;
		corrosionBullet2.name = GameData.T_FSDII;
		corrosionBullet2.price = 15;
		corrosionBullet2.attackForce = -0.2f;
		corrosionBullet2.count = 60f;
		corrosionBullet2.desc = GameData.T_FSDIIDesc;
		corrosionBullet2.propsType = PropsType.CORROSIONBULLET2;
		corrosionBullet3.name = GameData.T_FSDIII;
		corrosionBullet3.price = 20;
		corrosionBullet3.attackForce = -0.25f;
		corrosionBullet3.count = 60f;
		corrosionBullet3.desc = GameData.T_FSDIIIDesc;
		corrosionBullet3.propsType = PropsType.CORROSIONBULLET3;
		slowDownBullet1.name = GameData.T_JSDI;
		slowDownBullet1.price = 10;
		slowDownBullet1.attackForce = -0.25f;
		slowDownBullet1.count = 60f;
		slowDownBullet1.desc = GameData.T_JSDIDesc;
		slowDownBullet1.propsType = PropsType.SLOWDOWNBULLET1;
		slowDownBullet2.name = GameData.T_JSDII;
		slowDownBullet2.price = 15;
		slowDownBullet2.attackForce = -0.5f;
		slowDownBullet2.count = 60f;
		slowDownBullet2.desc = GameData.T_JSDIIDesc;
		slowDownBullet2.propsType = PropsType.SLOWDOWNBULLET2;
		// Only the message box size is set; Start scales it and then centers it.
		msgRect.width = 300f;
		msgRect.height = 100f;
		playerTank.RotateSpeed = 20f;
	}
}
