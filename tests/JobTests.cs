/*
 * Exercises the game end to end on the stub engine, one test per job. Most tests first build the
 * scene with Play.Start or Play.Begin, then drive it with Engine clicks, taps and frames, or with
 * Play.Run scripts of newline-separated commands such as "hold W", "frame 50" and "click 600 50".
 * Results are read back from the static Game state, from Engine.Screen lines like Label "text" x,y
 * WxH or Texture name x,y WxH, from sounds taken with Engine.TakeSounds, from console text caught
 * by Play.Printed, and from tab-separated lines in Play.SavedFile. Clicks use the same pixel space
 * as the drawn rectangles, so 600,50 lands in the 574,28 170x50 Start box. The stub's deltaTime is
 * a fixed 0.02 s, so 50 frames count as one second.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job of shared/jobs.md, through the scene the start builds.
public class JobTests
{
	[Fact]
	public void Start_TheCommandLoopPlaysTheGame()
	{
		Play.Start();
		string menu = Play.Run("show");
		// Each menu label is 170x50 and sits 22 pixels left of and 78 pixels below the one above,
		// from 574,28 down to 486,340; the clicks in J03 to J06 aim inside these boxes.
		foreach (string label in new[] { "Start\" 574,28", "Shopping\" 552,106", "Introduction\" 530,184", "More Games\" 508,262", "Exit\" 486,340" })
			Assert.Contains("Label \"" + label + " 170x50", menu);
		Assert.Contains("Texture menuButton 486,340 170x50", menu);
		// The click at 600,50 falls in the Start box and brings up the HUD, where the hp bar is
		// 238 pixels wide at full life; J08 expects 119 at half life.
		Assert.Contains("Texture hp 70,20 238x18", Play.Run("click 600 50\nshow"));
		Vector3 start = Play.Tank.position;
		// 50 frames of 0.02 s make one second; J13 expects about 5 units in that time, the default
		// MoveSpeed that J01 checks, so more than 4 leaves some room.
		Play.Run("hold W\nframe 50\nrelease W");
		Assert.True(Vector3.Distance(start, Play.Tank.position) > 4);
		// The 30 frames give 0.6 s before the shot, longer than the 0.5 attackSpeed that J01
		// checks; J14 shows that a tap straight after a shot fires nothing.
		Assert.Contains("sound PlayOneShot fire", Play.Run("frame 30\ntap Space\nshow"));
		// 1000 frames are 20 s, enough for an enemy to fire; the five enemies are those spawned in
		// the first frames (J16).
		Assert.Contains("sound PlayOneShot enemyFire", Play.Run("frame 1000\nshow"));
		Assert.Equal(5, Play.Enemies.Length);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J01_StartPicksTheLanguageAndLoadsDefaults()
	{
		// CurrentUICulture belongs to the thread, so finally restores it even when an assert
		// fails. The second Start, under en-US, sets the state that the asserts after the block
		// check.
		CultureInfo before = CultureInfo.CurrentUICulture;
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
			Play.Start();
			Assert.True(Game.bzhCN);
			Assert.Equal("开    始", GameData.T_Start);
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			Play.Start();
		}
		finally { CultureInfo.CurrentUICulture = before; }
		Assert.False(Game.bzhCN);
		Assert.Equal("Start", GameData.T_Start);
		// The order is attackForce, attackSpeed, MoveSpeed, defense, lifeValue, diamond; these
		// defaults are where J12's 140 to 143 upgrade and J19's loss ratios start.
		Assert.Equal(new[] { 140f, 0.5f, 5f, 100f, 100f, 0f }, new[] { Game.playerTank.attackForce, Game.playerTank.attackSpeed, Game.playerTank.MoveSpeed, Game.playerTank.defense, Game.playerTank.lifeValue, Game.playerTank.diamond });
		Assert.Equal(1f, Game.curLevel);
		// Nine props, and only the first, Shells, starts in stock, with the 100 that the HUD shows
		// in J08.
		Assert.Equal(new[] { 100f, 0, 0, 0, 0, 0, 0, 0, 0 }, Game.propsArray.Select(p => p.count));
		Assert.Equal(new[] { "Shells", "Penetrators I" }, Game.propsArray.Take(2).Select(p => p.name));
		Assert.Equal(PropsType.CORROSIONBULLET3, Game.propsArray[6].propsType);
		// Each saved line holds a name, a type and a value separated by tabs, as every SavedFile
		// check below expects.
		Assert.Contains("normalBullet\tfloat\t100", Play.SavedFile());
	}

	[Fact]
	public void J02_PackageCheckRefusesAndTheMenuStaysHidden()
	{
		// With behindCheck false the check refuses, and a click on the Start box does nothing: the
		// menu flag stays set and no label or button is drawn.
		string printed = Play.Printed(() => Play.Start(behindCheck: false));
		Assert.Contains("package check refused", printed);
		Assert.True(Play.Get<MainMenu>("MainMenu").bInvalidPackage);
		Engine.Click(600, 50);
		Assert.True(Game.bMainMenu);
		Assert.DoesNotContain(Engine.Screen, l => l.StartsWith("Label") || l.StartsWith("Button"));
	}

	[Fact]
	public void J03_StartButtonClosesTheMenu()
	{
		Play.Start();
		// The button has an empty caption; its text is the separate label drawn in the same box.
		Assert.True(Play.Shows("Button \"\" 574,28 170x50"));
		Play.Run("click 600 50");
		Assert.False(Game.bMainMenu);
		Assert.False(Game.bGamePause);
		Assert.Contains("PlayOneShot click", Engine.TakeSounds());
	}

	[Fact]
	public void J04_ShoppingWindowAdsAndUnpaidAlipay()
	{
		Play.Start();
		// 600,130 lies in the Shopping box at 552,106 170x50. In the window, 250,320 is the ads
		// button worth 99 diamonds, which are saved at once, and 460,320 the Alipay button, which
		// pays nothing while unpaid.
		Engine.Click(600, 130);
		Assert.True(Play.Shows("Label \"\\nClick ads to get diamonds(99 diamonds per click ).\""));
		Assert.Contains("ShowAllAds", Play.Printed(() => Engine.Click(250, 320)));
		Assert.Equal(99f, Game.playerTank.diamond);
		Assert.Equal("Get 99 Diamonds", Play.Game.msgStr);
		Assert.Contains("diamond\tfloat\t99", Play.SavedFile());
		Assert.Contains("openZFB: unpaid", Play.Printed(() => Engine.Click(460, 320)));
		Assert.Equal(99f, Game.playerTank.diamond);
		Engine.Click(630, 65);
		Engine.Frame();
		Assert.False(Play.Shows("Label \"\\nClick ads"));
	}

	[Fact]
	public void J05_IntroductionWindow()
	{
		Play.Start();
		// 600,210 lies in the Introduction box at 530,184 170x50; 630,65 closes the window, as in
		// J04.
		Engine.Click(600, 210);
		Assert.True(Play.Shows("Label \"Raytheon"));
		Engine.Click(630, 65);
		Engine.Frame();
		Assert.False(Play.Shows("Label \"Raytheon"));
	}

	[Fact]
	public void J06_MoreGamesAndExitCallTheStandIns()
	{
		Play.Start();
		// 580,285 falls in More Games at 508,262 and 560,365 in Exit at 486,340, both 170x50; each
		// of them only prints a line.
		Assert.Contains("OpenMoreGames", Play.Printed(() => Engine.Click(580, 285)));
		Assert.Contains("OpenExitDialog", Play.Printed(() => Engine.Click(560, 365)));
	}

	[Fact]
	public void J07_EscapeOrHomeGoesBackToTheMenu()
	{
		Play.Begin();
		// During play, both Escape and the button at 775,455 near the bottom-right corner show ads
		// and return to the menu paused; 600,50 resumes.
		Assert.Contains("ShowAllAds", Play.Printed(() => Engine.Tap(KeyCode.Escape)));
		Assert.True(Game.bMainMenu && Game.bGamePause);
		Engine.Click(600, 50);
		Assert.False(Game.bMainMenu);
		Assert.Contains("ShowAllAds", Play.Printed(() => Engine.Click(775, 455)));
		Assert.True(Game.bMainMenu && Game.bGamePause);
	}

	[Fact]
	public void J08_HudShowsLifeLevelEnemiesAmmoDiamondsAndPauses()
	{
		Play.Begin();
		Play.Calm();
		// The values are set by hand after Calm, and a frame draws them: 50 of 100 life gives 119
		// of 238 pixels, 3 of the 12 kills a level needs (J17) leaves 9, and 100 is the shell
		// stock.
		Game.playerTank.lifeValue = 50;
		Game.killedTanksCount = 3;
		Game.playerTank.diamond = 7;
		Engine.Frame();
		Assert.True(Play.Shows("Texture hp 70,20 119x18"));
		Assert.True(Play.Shows("Label \"1\" 469,14"));
		Assert.True(Play.Shows("Label \"9\" 584,14"));
		Assert.True(Play.Shows("Label \"100\" 362,12"));
		Assert.True(Play.Shows("Label \"7\" 119,50"));
		// 40,40 toggles pause: the first click pauses and draws the pause texture at 4,4, and the
		// second resumes.
		Engine.Click(40, 40);
		Assert.True(Game.bGamePause);
		Engine.Frame();
		Assert.True(Play.Shows("Texture pause 4,4"));
		Engine.Click(40, 40);
		Assert.False(Game.bGamePause);
	}

	[Fact]
	public void J09_PackageListsAmmoInStockAndUsePicksIt()
	{
		Play.Begin();
		Play.Calm();
		Game.armorBullet2.count = 2;
		Engine.Click(750, 95);
		Engine.Frame();
		Assert.True(Play.Shows("Label \"Shells\""));
		Assert.True(Play.Shows("Label \"Penetrators II\""));
		Assert.False(Play.Shows("Label \"Penetrators I\""));
		Engine.Click(630, 135 + 56);
		Assert.Equal(2f, Game.curUsedPropIndex);
		Assert.Contains("curUsedPropIndex\tfloat\t2", Play.SavedFile());
	}

	[Fact]
	public void J10_ShopTabsAndTheirRows()
	{
		Play.Begin();
		Play.Calm();
		// 750,150 opens the shop on its ads and payment tab, where 560,195 is the ads row and
		// 560,237 an rmb row that pays nothing while unpaid.
		Engine.Click(750, 150);
		Engine.Frame();
		Assert.True(Play.Shows("Label \"Click ads(99 diamonds per click )\""));
		foreach (string price in new[] { "3", "6", "10", "20", "50" }) Assert.True(Play.Shows("Button \"" + price + " rmb\""));
		Assert.Contains("ShowAllAds", Play.Printed(() => Engine.Click(560, 195)));
		Assert.Equal(99f, Game.playerTank.diamond);
		Assert.Contains("openZFB: unpaid", Play.Printed(() => Engine.Click(560, 237)));
		Assert.Equal(99f, Game.playerTank.diamond);
		// 320,150 switches to the props tab, which lists each prop with its price; 560,237 there
		// opens the buy window for index 1, Penetrators I.
		Engine.Click(320, 150);
		Engine.Frame();
		foreach (Props props in Game.propsArray) Assert.True(Play.Shows("Label \"" + props.name + " Price:" + props.price + "\""));
		Engine.Click(560, 237);
		Assert.True(Player.bShowBuyWindow);
		Assert.Equal(1, Play.Get<Player>("Player").indexOfPropsArray);
		// The script closes the buy window at 635,135, scrolls by 300 at 400,250, and clicks a row
		// that is now index 8, the last prop, Deceleration bomb II at 15.
		Play.Run("click 635 135\nscroll 400 250 300\nclick 567 295\nframe");
		Assert.True(Play.Shows("Label \"Deceleration bomb II Price:15\" 410,230"));
		Assert.Equal(8, Play.Get<Player>("Player").indexOfPropsArray);
	}

	[Fact]
	public void J11_BuyingAmmo()
	{
		Play.Begin();
		Play.Calm();
		Game.playerTank.diamond = 100;
		Play.Run("click 750 150\nclick 320 150\nclick 560 237\ntype 320 245 3\nclick 200 245");
		Assert.Equal("Successfully purchased,Consumed 30 Diamonds", Play.Get<Player>("Player").message);
		Assert.Equal(70f, Game.playerTank.diamond);
		Assert.Equal(3f, Game.armorBullet1.count);
		Assert.Contains("armorBullet1\tfloat\t3", Play.SavedFile());
		Assert.Contains("diamond\tfloat\t70", Play.SavedFile());
		Engine.Click(635, 135);
		Engine.Frame();
		Assert.False(Player.bShowBuyWindow);
		Assert.True(Play.Shows("Label \"Shells Price:1\""));
	}

	[Fact]
	public void J12_UpgradingTheAttack()
	{
		Play.Begin();
		Play.Calm();
		Game.playerTank.diamond = 100;
		// 750,35 opens the upgrade window and 375,118 picks attack; spending 10 diamonds there
		// raises attack from 140 to 143 and leaves 90 diamonds.
		Engine.Click(750, 35);
		Engine.Frame();
		Assert.True(Play.Shows("Label \"Attack Power：140\""));
		Engine.Click(375, 118);
		Assert.Equal(GameData.T_ForceDesc, Play.Get<Player>("Player").UPPropertyMsg);
		Play.Run("type 250 310 10\nclick 400 310");
		Assert.Equal(143f, Game.playerTank.attackForce, 3);
		Assert.Equal(90f, Game.playerTank.diamond);
		Assert.Equal("Successfully UpgradeConsumed 10 Diamonds", Play.Get<Player>("Player").message);
		Assert.Contains("attackForce\tfloat\t143", Play.SavedFile());
	}

	[Fact]
	public void J13_DrivingByKeysAndJoystick()
	{
		Play.Begin();
		Play.Calm();
		Transform tank = Play.Tank;
		Vector3 start = tank.position;
		// One second of W moves about 5 units and one second of D turns 20 degrees; the joystick
		// touches at 144,260 and 200,314 repeat the move and the turn, which brings the yaw to 40.
		Play.Run("hold W\nframe 50\nrelease W");
		Assert.Equal(5f, Vector3.Distance(start, tank.position), 1);
		Assert.Contains("Play travel", Engine.TakeSounds());
		Play.Run("hold D\nframe 50\nrelease D");
		Assert.Equal(20f, tank.eulerAngles.y, 0);
		Assert.Contains("Play rotate", Engine.TakeSounds());
		start = tank.position;
		Play.Run("touch 144 260\nframe 50\nuntouch");
		Assert.Equal(5f, Vector3.Distance(start, tank.position), 1);
		Assert.Contains("Play travel", Engine.TakeSounds());
		Play.Run("touch 200 314\nframe 50\nuntouch\nframe");
		Assert.Equal(40f, tank.eulerAngles.y, 0);
		Assert.Contains("Play rotate", Engine.TakeSounds());
		// While the game is paused, holding W moves nothing.
		Game.bGamePause = true;
		start = tank.position;
		Play.Run("hold W\nframe 20\nrelease W");
		Assert.Equal(start, tank.position);
	}

	[Fact]
	public void J14_FiringByKeyClickAndTouchWithCooldown()
	{
		Play.Begin();
		Play.Calm();
		// Each shot is preceded by 30 frames, 0.6 s. The tap straight after the first shot leaves
		// the count at 99, while the click and the touch at 650,340 each fire once more.
		Play.Frames(30);
		Engine.Tap(KeyCode.Space);
		Assert.NotNull(GameObject.Find("Shell(Clone)"));
		Assert.Contains("PlayOneShot fire", Engine.TakeSounds());
		Assert.Equal(99f, Game.normalBullet.count);
		Assert.Contains("normalBullet\tfloat\t99", Play.SavedFile());
		Engine.Tap(KeyCode.Space);
		Assert.Equal(99f, Game.normalBullet.count);
		Play.Frames(30);
		Engine.Click(650, 340);
		Assert.Equal(98f, Game.normalBullet.count);
		Play.Frames(30);
		Play.Run("touch 650 340\nframe\nuntouch");
		Assert.Equal(97f, Game.normalBullet.count);
		// With no shells left, a shot opens the shop and shows the empty-barrel message instead.
		Game.normalBullet.count = 0;
		Play.Frames(30);
		Engine.Tap(KeyCode.Space);
		Assert.True(Player.bShowShopWindow);
		Assert.Equal(GameData.T_PaodaoEmpty, Play.Game.msgStr);
	}

	[Fact]
	public void J15_ANormalShellHitsAnEnemy()
	{
		Play.Begin();
		Play.Frames(30);
		EnemyTank boss = Play.Enemies[0];
		// The boss is placed 6 units ahead so the shell reaches it within 5 frames; from its 157.5
		// life and 187.5 defense (J16) it should drop to 157.5 - 100 × Fe / 187.5.
		boss.transform.position = Play.Tank.position + Play.Tank.forward * 6;
		Engine.Tap(KeyCode.Space);
		Play.Frames(5);
		EnemyTankMode mode = boss.enemyTank;
		Assert.Equal(157.5f - 100f * Game.Fe / 187.5f, mode.lifeValue, 2);
		Assert.Contains("PlayOneShot enemyHit", Engine.TakeSounds());
		// Moved farther ahead and up, the boss draws a health bar 50 pixels wide at full life,
		// scaled by the life left and cut to whole pixels, so 25 at half life.
		boss.transform.position = Play.Tank.position + Play.Tank.forward * 20 + new Vector3(0, 3, 0);
		Engine.Frame();
		Assert.Contains(Engine.Screen, l => l.StartsWith("Texture blood_red") && l.EndsWith(" " + (int)(50 * mode.lifeValue / mode.fullLifeValue) + "x10"));
	}

	[Fact]
	public void J16_EnemiesSpawnGrowAndFight()
	{
		Play.Start();
		// Level 1 opens with one barriers tank as enemy 0, with stats 120, 157.5 and 187.5; ten
		// frames later there are five enemies.
		Assert.Single(Play.Enemies, e => e.tankType == ETankType.BARRIERSTANK);
		Assert.Equal(ETankType.BARRIERSTANK, Play.Enemies[0].tankType);
		Assert.Equal(new[] { 120f, 157.5f, 187.5f }, new[] { Play.Enemies[0].enemyTank.attackForce, Play.Enemies[0].enemyTank.lifeValue, Play.Enemies[0].enemyTank.defense });
		Play.Frames(10);
		Assert.Equal(5, Play.Enemies.Length);
		Vector3[] spawned = Play.Enemies.Select(e => e.transform.position).ToArray();
		Engine.Click(600, 50);
		// After Start is clicked, 400 frames (8 s) let some enemy leave its spawn point and fire.
		Play.Frames(400);
		Assert.Contains(Play.Enemies.Select(e => e.transform.position), p => !spawned.Contains(p));
		Assert.Contains("PlayOneShot enemyFire", Engine.TakeSounds());
		Assert.Empty(Engine.Errors);
		// At level 3 a normal tank gets 120 attack, 115 life and 115 defense; the game is paused
		// before its shots are counted.
		Game.curLevel = 3;
		EnemyTank enemy = Play.MakeTank(ETankType.NORMALTANK, new Vector3(50, 0, 50));
		Assert.Equal(new[] { 120f, 115f, 115f }, new[] { enemy.enemyTank.attackForce, enemy.enemyTank.lifeValue, enemy.enemyTank.defense });
		Game.bGamePause = true;
		Assert.Equal(3, Play.Shots(enemy.ShootOne, 105));
	}

	[Fact]
	public void J17_KillsDropDiamondsAndTheTwelfthPassesTheLevel()
	{
		Play.Begin();
		EnemyTank rare = Play.MakeTank(ETankType.RARETANK, new Vector3(60, 0, 60));
		Engine.Frame();
		// With 1 life left and 11 kills so far, the rare tank dies to the shells, drops a diamond
		// of count 5 and makes the twelfth kill, which passes level 1 and saves level 2.
		rare.enemyTank.lifeValue = 1;
		Game.killedTanksCount = 11;
		Play.Shell(rare.transform.position, BulletFrom.PLAYER, Game.normalBullet);
		Play.Shell(rare.transform.position, BulletFrom.PLAYER, Game.normalBullet);
		Engine.Frame();
		Engine.Frame();
		Assert.False(rare);
		Assert.Equal(5, GameObject.Find("Diamond(Clone)").GetComponent<Diamond>().count);
		Assert.Equal(12, Game.killedTanksCount);
		Assert.Equal(2f, Game.curLevel);
		Assert.Contains("curLevel\tfloat\t2", Play.SavedFile());
		Assert.True(Play.Shows("Label \"Success,Pass 1 Level,Congratulations!\""));
		// After the enemies are cleared, the dialog button at 395,325 removes the diamond, leaves
		// only a new barriers tank, sets kills to 0 and puts the player on an EnemyPoint.
		foreach (EnemyTank e in Play.Enemies) Object.Destroy(e.gameObject);
		Engine.Click(395, 325);
		Assert.Null(GameObject.Find("Diamond(Clone)"));
		Assert.Equal(ETankType.BARRIERSTANK, Play.Enemies.Single().tankType);
		Assert.Equal(0, Game.killedTanksCount);
		Assert.Contains(GameObject.FindGameObjectsWithTag("EnemyPoint"), p => Vector3.Distance(p.transform.position, Play.Tank.position) < 0.01f);
	}

	[Fact]
	public void J18_PickingUpDiamondsAndPenetrators()
	{
		Play.Begin();
		Play.Calm();
		Component tank = Play.Tank.GetComponent<PlayerTank>();
		// MakeDiamond with 3 adds 3 diamonds and a message, and MakeArmorBulletProp adds 2
		// Penetrators II; one more frame leaves no FallProps object.
		NotificationCenter.DefaultCenter().PostNotification(tank, "MakeDiamond", 3);
		Engine.Frame();
		Assert.Equal(3f, Game.playerTank.diamond);
		Assert.Equal("Picked up 3 Diamonds", Play.Game.msgStr);
		Assert.Contains("diamond\tfloat\t3", Play.SavedFile());
		NotificationCenter.DefaultCenter().PostNotification(tank, "MakeArmorBulletProp");
		Engine.Frame();
		Assert.Equal(2f, Game.armorBullet2.count);
		Engine.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("FallProps"));
	}

	[Fact]
	public void J19_BeingHitFailingAndReplaying()
	{
		Play.Begin();
		Play.Calm();
		// An enemy shell of attack 40 costs 10 of the 100 life at the default 100 defense; at 5
		// life the next shell fails the level.
		Play.Shell(Play.Tank.position, BulletFrom.ENEMY, attackForce: 40);
		Engine.Frame();
		Assert.Equal(90f, Game.playerTank.lifeValue);
		Assert.Contains("PlayOneShot playerHit", Engine.TakeSounds());
		Game.playerTank.lifeValue = 5;
		Play.Shell(Play.Tank.position, BulletFrom.ENEMY, attackForce: 40);
		Play.Frames(2);
		Assert.True(Game.bLevelFail);
		// Each ratio is 1 at J01's defaults, with attackSpeed inverted, so a ratio below 1 marks a
		// stat lost on failing; exactly one is lost.
		float[] stats = { Game.playerTank.attackForce / 140f, 0.5f / Game.playerTank.attackSpeed, Game.playerTank.MoveSpeed / 5f, Game.playerTank.defense / 100f };
		Assert.Single(stats, s => s < 1);
		Assert.Contains(Engine.Screen, l => l.StartsWith("Label \"Fail 1 Level.Loss:"));
		Play.Frames(10);
		// Replay at 395,325 restores 100 life, clears the fail flag, respawns only the barriers
		// tank and leaves no dropped props.
		Engine.Click(395, 325);
		Assert.Equal(100f, Game.playerTank.lifeValue);
		Assert.False(Game.bLevelFail);
		Assert.Equal(ETankType.BARRIERSTANK, Play.Enemies.Single().tankType);
		Assert.Empty(GameObject.FindGameObjectsWithTag("FallProps"));
	}

	[Fact]
	public void J20_ProgressIsSavedAndComesBack()
	{
		Play.Begin();
		Game.setDiamond(50);
		Game.setCurLevel(3);
		Game.setBulletCount(7, 4);
		Game.setCurUsedPropIndex(4);
		Game.setAttackForce(150);
		// Nulls the private static values field of PreviewLabs.PlayerPrefs, so the five values set
		// above cannot come from what that field held; Start with keepPrefs must still bring all
		// five back.
		typeof(PreviewLabs.PlayerPrefs).GetField("values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Play.Start(keepPrefs: true);
		Assert.Equal(new[] { 50f, 3f, 7f, 4f, 150f }, new[] { Game.playerTank.diamond, Game.curLevel, Game.corrosionBullet1.count, Game.curUsedPropIndex, Game.playerTank.attackForce });
		// DeleteKeys removes the stat and diamond keys but keeps curLevel.
		Play.Tank.GetComponent<PlayerTank>().DeleteKeys();
		Assert.False(PreviewLabs.PlayerPrefs.HasKey("attackForce"));
		Assert.False(PreviewLabs.PlayerPrefs.HasKey("diamond"));
		Assert.True(PreviewLabs.PlayerPrefs.HasKey("curLevel"));
	}

	[Fact]
	public void J21_CameraFollowsBehindAndAbove()
	{
		Play.Begin();
		Play.Calm();
		// Turning for 100 frames, driving for 100 and idling for 300 leave the camera 10 units
		// behind the tank on x and z, 5 units above it, and aimed within 1 degree of it.
		Play.Run("hold D\nframe 100\nrelease D\nhold W\nframe 100\nrelease W\nframe 300");
		Transform camera = Camera.main.transform, tank = Play.Tank;
		Vector3 behind = tank.position - tank.forward * 10;
		Assert.Equal(behind.x, camera.position.x, 0);
		Assert.Equal(behind.z, camera.position.z, 0);
		Assert.Equal(tank.position.y + 5, camera.position.y, 1);
		Assert.True(Vector3.Angle(camera.forward, tank.position - camera.position) < 1);
	}

	[Fact]
	public void J22_AlipayCallbackAddsDiamonds()
	{
		Play.Begin();
		// Code "2" gives 26000 diamonds, which are saved, and code "4" adds 150000 more, 176000 in
		// all.
		Play.Game.AddDimandsByZFB("2");
		Assert.Equal(26000f, Game.playerTank.diamond);
		Assert.Equal("获得26000颗钻石", Play.Game.msgStr);
		Assert.Contains("diamond\tfloat\t26000", Play.SavedFile());
		Play.Game.AddDimandsByZFB("4");
		Assert.Equal(176000f, Game.playerTank.diamond);
	}

	/// <summary>
	/// Builds an enemy by hand: tagged EnemyTank, with a FirePoint child 3 units ahead (parented
	/// first so the local offset follows the tank), a 3x2x4 box collider and a rigidbody. It sets
	/// the public FirePoint and bullet fields by reflection, reuses PlayerTank2's shell, and gives
	/// the tank 100 life, 50 defense, speed 5 and attack 10.
	/// </summary>
	static T EnemyComponent<T>(Vector3 at) where T : MonoBehaviour
	{
		GameObject o = new GameObject(typeof(T).Name) { tag = "EnemyTank" };
		o.transform.position = at;
		Transform firePoint = new GameObject("FirePoint").transform;
		firePoint.parent = o.transform;
		firePoint.localPosition = new Vector3(0, 0, 3);
		o.AddComponent<BoxCollider>().size = new Vector3(3, 2, 4);
		o.AddComponent<Rigidbody>();
		T tank = o.AddComponent<T>();
		typeof(T).GetField("FirePoint").SetValue(tank, firePoint);
		typeof(T).GetField("bullet").SetValue(tank, Play.Get<Fire>("PlayerTank2").bullet);
		EnemyTankMode mode = (EnemyTankMode)typeof(T).GetField("enemyTank").GetValue(tank);
		mode.lifeValue = 100;
		mode.defense = 50;
		mode.MoveSpeed = 5;
		mode.attackForce = 10;
		return tank;
	}

	[Fact]
	public void J23_BarriersAndRareTankComponentsRoamShootAndCountKills()
	{
		Play.Begin();
		Play.Calm();
		// The game is paused, yet over 300 frames (6 s) both components must move and fire, shown
		// by a shell or by lost player life.
		Game.bGamePause = true;
		RareTank rare = EnemyComponent<RareTank>(Play.Tank.position + new Vector3(20, 0, 0));
		BarriersTank barriers = EnemyComponent<BarriersTank>(Play.Tank.position + new Vector3(-20, 0, 20));
		Vector3 rareStart = rare.transform.position, barriersStart = barriers.transform.position;
		Play.Frames(300);
		Assert.NotEqual(rareStart, rare.transform.position);
		Assert.NotEqual(barriersStart, barriers.transform.position);
		Assert.True(GameObject.Find("Shell(Clone)") != null || Game.playerTank.lifeValue < 100);
		rare.fireRate = 1;
		Assert.Equal(3, Play.Shots(rare.ShootOne, 105));
		Assert.InRange(Play.Shots(barriers.ShootOne, 105), 2, 3);
		// ApplyDamage(10) costs 5 life at 50 defense, and a negative damage leaves life unchanged.
		rare.enemyTank.lifeValue = 100;
		rare.ApplyDamage(10);
		Assert.Equal(95f, rare.enemyTank.lifeValue);
		rare.ApplyDamage(-1);
		Assert.Equal(95f, rare.enemyTank.lifeValue);
		// A tank at 0 life counts one kill, however many hits follow: two hits take the count from
		// 10 to 11. The rare tank's kill then makes 12, and the count reads 0 afterwards.
		barriers.enemyTank.lifeValue = 0;
		Game.killedTanksCount = 10;
		barriers.ApplyDamage(5);
		barriers.ApplyDamage(5);
		Assert.Equal(11, Game.killedTanksCount);
		rare.ApplyDamage(1000);
		rare.ApplyDamage(1000);
		Assert.Equal(0, Game.killedTanksCount);
		// One frame carries out the destroys, and a barriers tank is among the enemies again.
		Engine.Frame();
		Assert.False(rare);
		Assert.False(barriers);
		Assert.Contains(Play.Enemies, e => e.tankType == ETankType.BARRIERSTANK);
	}

	[Fact]
	public void J24_ArmorBulletExplodesAndChecksTheTarget()
	{
		Play.Begin();
		Play.Calm();
		RareTank rare = EnemyComponent<RareTank>(Play.Tank.position + new Vector3(40, 0, 0));
		// The armor shell starts inside a tank at 0 life; one frame makes it explode, destroy both
		// objects, add one kill and spawn Explosion(Clone).
		rare.enemyTank.lifeValue = 0;
		GameObject shell = new GameObject("ArmorShell");
		shell.AddComponent<Rigidbody>();
		shell.AddComponent<BoxCollider>();
		shell.AddComponent<ArmorBullet>().explosionPrefab = Play.Get<Fire>("PlayerTank2").explosionPrefab;
		shell.transform.position = rare.transform.position;
		int killed = Game.killedTanksCount;
		Engine.Frame();
		Assert.False(shell);
		Assert.False(rare);
		Assert.Equal(killed + 1, Game.killedTanksCount);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void J25_JoystickBackgroundTravelAudioAndDisplayText()
	{
		LeftJoystickBg background = null;
		// addToScene builds the joystick background during Start; the background stays hidden
		// while the menu is up and is drawn in the joystick's 80,100 128x128 rect once Start is
		// clicked.
		Play.Start(addToScene: () =>
		{
			background = new GameObject("LeftJoystickBg").AddComponent<LeftJoystickBg>();
			background.joystickBg = new Texture2D(128, 128) { name = "leftBg" };
			background.joyStickJs = Play.Get<Joystick>("Joystick");
		});
		Rect rect = Play.Get<Joystick>("Joystick").jsBgRect;
		Assert.Equal(new[] { 80f, 100f, 128f, 128f }, new[] { rect.x, rect.y, rect.width, rect.height });
		Assert.False(Play.Shows("Texture leftBg"));
		GameObject travelObject = new GameObject("TravelAudio");
		travelObject.AddComponent<AudioSource>();
		TravelAudio travel = travelObject.AddComponent<TravelAudio>();
		// The clip is 22050 samples at 44100 Hz, so 0.5 s long, and 60 frames (1.2 s) of moving
		// fit three plays of it; once the tank stops, the clip is cleared.
		travel.travelClip = AudioClip.Create("travelLoop", 22050, 1, 44100, false);
		PlayerTank.moveWSAD = MOVEWSAD.MOVEW;
		Play.Frames(60);
		Assert.Equal(3, Engine.TakeSounds().Count(s => s == "Play travelLoop"));
		PlayerTank.moveWSAD = MOVEWSAD.MOVENONE;
		Play.Frames(30);
		Assert.Null(travel.audio.clip);
		// DisplayText reads the player's 140 attack and draws 100 at 140,0, a window, and a button
		// at 40,45 that prints a line.
		DisplayText display = new GameObject("DisplayText").AddComponent<DisplayText>();
		Assert.Equal(140f, display.playerTK.attackForce);
		Engine.Frame();
		Assert.True(Play.Shows("Label \"100\" 140,0"));
		Assert.True(Play.Shows("Window \"测试视窗\""));
		Assert.Contains("Got a click", Play.Printed(() => Engine.Click(40, 45)));
		Engine.Click(600, 50);
		Engine.Frame();
		Assert.True(Play.Shows("Texture leftBg 80,100 128x128"));
	}

	[Fact]
	public void J26_AnchorTimerAndMessageAlert()
	{
		// The anchor offsets follow the stub's 800x480 screen: bottom-right gives 800,480 and
		// center gives 400,240.
		TextureAnchor anchor = new TextureAnchor { anchorPoint = TextureAnchor.Point.BottomRight };
		anchor.update();
		Assert.Equal(new[] { 800f, 480f }, new[] { anchor.offset.x, anchor.offset.y });
		anchor.anchorPoint = TextureAnchor.Point.Center;
		anchor.update();
		Assert.Equal(new[] { 400f, 240f }, new[] { anchor.offset.x, anchor.offset.y });
		TimerGUI timer = new TimerGUI();
		timer.setTime(0.25f);
		Assert.Equal(0.25f, timer.timerPerct);
		Play.Start();
		GUIStyle style = new GUIStyle();
		// Accepts true from either of two back-to-back calls, then expects the text drawn as a
		// label in the given rect; after 101 more frames one call gives false and the next gives
		// true.
		Assert.True(MessageAlert.Show(new Rect(1, 2, 3, 4), "hello", style) || MessageAlert.Show(new Rect(1, 2, 3, 4), "hello", style));
		Assert.Contains("Label \"hello\" 1,2 3x4", Engine.Screen);
		Play.Frames(101);
		Assert.False(MessageAlert.Show(new Rect(1, 2, 3, 4), "hello", style));
		Assert.True(MessageAlert.Show(new Rect(1, 2, 3, 4), "hello", style));
	}
}
