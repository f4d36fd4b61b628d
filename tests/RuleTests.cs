/*
 * Each test starts a fresh scene through Play, then drives it with clicks, typed text and frames,
 * or by setting game fields directly, and checks fields, screen lines, sounds or the saved prefs
 * file. Play.Calm is called first wherever stray enemies or new spawns would change counts or
 * damage.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void BuyingRejectsBadCountsAndTooFewDiamonds()
	{
		Play.Begin();
		Play.Calm();
		Game.playerTank.diamond = 25;
		Play.Run("click 750 150\nclick 320 150\nclick 560 237");
		Player player = Play.Get<Player>("Player");
		// Each typed value goes into the same open form, so every case also checks that the ones
		// before it left the 25 diamonds and the zero ammo count untouched.
		foreach ((string typed, string message) in new[] { ("three", GameData.T_InputDigital), ("0", GameData.T_InputGreater), ("3", GameData.T_DiamondsNotEnough) })
		{
			Play.Run("type 320 245 " + typed + "\nclick 200 245");
			Assert.Equal(message, player.message);
		}
		Assert.Equal(25f, Game.playerTank.diamond);
		Assert.Equal(0f, Game.armorBullet1.count);
	}

	/// <summary>
	/// Row picks the button's height: row 0 clicks at y 118, row 3 at y 118 + 38 * 3 = 232. The
	/// typed amount then goes into the field at y 310 and is confirmed.
	/// </summary>
	static void Upgrade(int row, string diamonds)
	{
		Play.Run("click " + 375 + " " + (118 + 38 * row) + "\ntype 250 310 " + diamonds + "\nclick 400 310");
	}

	[Fact]
	public void UpgradesApplyTheirRatesAndStopAtTheLimits()
	{
		Play.Begin();
		Play.Calm();
		Engine.Click(750, 35);
		Player player = Play.Get<Player>("Player");
		Game.playerTank.diamond = 5;
		Upgrade(0, "x");
		Assert.Equal(GameData.T_InputDigital, player.message);
		Upgrade(0, "-1");
		Assert.Equal(GameData.T_InputGreater, player.message);
		Upgrade(0, "6");
		Assert.Equal(GameData.T_DiamondsNotEnough, player.message);
		// With only 5 diamonds, none of the three bad inputs may change attackForce from its
		// starting 140.
		Assert.Equal(140f, Game.playerTank.attackForce);

		Game.playerTank.diamond = 100;
		Game.playerTank.attackSpeed = Game.minAttackSpeed;
		Upgrade(1, "10");
		Assert.Equal(GameData.T_ShootTimeMin, player.message);
		// 50 diamonds are typed here, yet the test expects speed 0.321 to fall to 0.301 and
		// diamonds 100 to fall only to 90.
		Game.playerTank.attackSpeed = 0.321f;
		Upgrade(1, "50");
		Assert.Equal(0.301f, Game.playerTank.attackSpeed, 4);
		Assert.Equal(90f, Game.playerTank.diamond);

		Game.playerTank.diamond = 100;
		Game.playerTank.MoveSpeed = Game.maxMoveSpeed;
		Upgrade(2, "10");
		Assert.Equal(GameData.T_MoveSpeedMax, player.message);
		// Starting 0.103 below the maximum, 100 typed diamonds are expected to add 0.1 and cost
		// 20; the saved file must already hold the new value.
		Game.playerTank.MoveSpeed = 14.897f;
		Upgrade(2, "100");
		Assert.Equal(14.997f, Game.playerTank.MoveSpeed, 4);
		Assert.Equal(80f, Game.playerTank.diamond);
		Assert.Contains("MoveSpeed\tfloat\t14.99", Play.SavedFile());

		Upgrade(3, "10");
		Assert.Equal(101f, Game.playerTank.defense, 3);
	}

	[Fact]
	public void DamageDependsOnTheAmmoAndTheTankType()
	{
		Play.Begin();
		Play.Calm();
		// Pausing keeps the made tanks from moving or shooting between the two frames of each hit.
		Game.bGamePause = true;
		// Tanks sit 100 units apart on x so shells meet only their own target. One frame starts
		// the tank, the shell appears at its position with attack force 50, and a second frame
		// lets the hit land.
		EnemyTank Hit(ETankType type, int spot, Props ammo, BulletFrom from = BulletFrom.PLAYER)
		{
			EnemyTank tank = Play.MakeTank(type, new Vector3(100 * spot, 0, 200));
			Engine.Frame();
			Play.Shell(tank.transform.position, from, ammo, 50);
			Engine.Frame();
			return tank;
		}
		// The expected life is derived from Game.Fe rather than a fixed number, so the check
		// follows that field.
		Assert.Equal(105f - 100f * Game.Fe / 65f, Hit(ETankType.NORMALTANK, 1, Game.normalBullet).enemyTank.lifeValue, 3);
		int killed = Game.killedTanksCount;
		// Each of the three level-one special shells must leave a normal tank at zero life and add
		// exactly one kill, three in all.
		Assert.Equal(0f, Hit(ETankType.NORMALTANK, 2, Game.armorBullet1).enemyTank.lifeValue);
		Assert.Equal(0f, Hit(ETankType.NORMALTANK, 3, Game.corrosionBullet1).enemyTank.lifeValue);
		Assert.Equal(0f, Hit(ETankType.NORMALTANK, 4, Game.slowDownBullet1).enemyTank.lifeValue);
		Assert.Equal(killed + 3, Game.killedTanksCount);
		EnemyTankMode rare = Hit(ETankType.RARETANK, 5, Game.armorBullet2).enemyTank;
		Assert.Equal(126f * 0.8f, rare.lifeValue, 3);
		// The second corrosion shell is expected to cut a barriers tank's defense to 80 percent
		// while its life stays at 157.5.
		EnemyTankMode boss = Hit(ETankType.BARRIERSTANK, 6, Game.corrosionBullet2).enemyTank;
		Assert.Equal(187.5f * 0.8f, boss.defense, 3);
		Assert.Equal(157.5f, boss.lifeValue);
		EnemyTankMode slowed = Hit(ETankType.RARETANK, 7, Game.slowDownBullet2).enemyTank;
		Assert.Equal(slowed.fullMoveSpeed * 0.5f, slowed.MoveSpeed, 3);
		// A shell marked as an enemy's does no harm: the rare tank keeps its full 126.
		Assert.Equal(126f, Hit(ETankType.RARETANK, 8, null, BulletFrom.ENEMY).enemyTank.lifeValue, 3);
		EnemyTank bare = Play.MakeTank(ETankType.NORMALTANK, new Vector3(900, 0, 200));
		bare.enemyTank.defense = 0;
		// Without an attackForce argument the shell's force is 0, yet a tank with no defense still
		// drops to zero life.
		Play.Shell(bare.transform.position, BulletFrom.PLAYER, Game.normalBullet);
		Engine.Frame();
		Assert.Equal(0f, bare.enemyTank.lifeValue);
	}

	[Fact]
	public void KillsBelowTheLevelTotalShowNoPassWindow()
	{
		Play.Begin();
		Play.Calm();
		Game.killedTanksCount = 10;
		// MakeTank marks the level's tanks as all made, so this kill takes the count from 10 to 11
		// with no more spawns; the pass window and level must stay unchanged.
		EnemyTank tank = Play.MakeTank(ETankType.NORMALTANK, new Vector3(100, 0, 100));
		Play.Shell(tank.transform.position, BulletFrom.PLAYER, Game.armorBullet1);
		Play.Frames(2);
		Assert.Equal(11, Game.killedTanksCount);
		Assert.False(Game.bShowGoNextLevelWindow);
		Assert.Equal(1f, Game.curLevel);
	}

	[Fact]
	public void FailingLosesTenPercentOfOneStatOnce()
	{
		Play.Begin();
		Play.Calm();
		string[] texts = { GameData.T_GJLDown, GameData.T_ShootTimeUp, GameData.T_MoveSpeedDown, GameData.T_FYLDown };
		bool[] seen = new bool[4];
		// Seeds are tried until all four lost stats have turned up, at most 40 tries.
		for (int seed = 0; seed < 40 && seen.Contains(false); seed++)
		{
			Game.playerTank.attackForce = 100;
			Game.playerTank.attackSpeed = 2.4f;
			Game.playerTank.MoveSpeed = 10;
			Game.playerTank.defense = 50;
			// Zero life with both fail flags cleared makes the level fail again within the two
			// frames.
			Game.playerTank.lifeValue = 0;
			Game.bShowLevelFailWindow = Game.bLevelFail = false;
			UnityEngine.Random.seed = seed;
			Play.Frames(2);
			// lossPropertyIndex runs from 1 to 4, so subtracting 1 gives the index into texts and
			// expected.
			int lost = (int)Play.Game.lossPropertyIndex - 1;
			seen[lost] = true;
			float[] expected = { 100, 2.4f, 10, 50 };
			expected[lost] = new[] { 90f, Game.maxAttackSpeed, 9f, 45f }[lost];
			Assert.Equal(expected, new[] { Game.playerTank.attackForce, Game.playerTank.attackSpeed, Game.playerTank.MoveSpeed, Game.playerTank.defense });
			Assert.Contains(Engine.Screen, l => l.StartsWith("Label \"Fail 1 Level.Loss:" + texts[lost] + "\""));
		}
		Assert.DoesNotContain(false, seen);
	}

	[Fact]
	public void EnemiesSpawnFiveAtATimeTwelveALevelOneInFiveRare()
	{
		Play.Start();
		Play.Frames(10);
		Assert.Equal(5, Play.Enemies.Length);
		Assert.Equal(5, Game.hasMakedTanks);
		int rare = 0, made = 0;
		// Each round clears the map and leaves one tank made, so one frame may spawn at most one
		// tank; 300 rounds must give 250 to 300 tanks, 13 to 27 percent of them rare.
		for (int i = 0; i < 300; i++)
		{
			foreach (EnemyTank e in Play.Enemies) Object.Destroy(e.gameObject);
			Game.hasMakedTanks = 1;
			Engine.Frame();
			made += Play.Enemies.Length;
			rare += Play.Enemies.Count(e => e.tankType == ETankType.RARETANK);
		}
		Assert.InRange(made, 250, 300);
		Assert.InRange(rare * 100 / made, 13, 27);
		// From 11 made only one more tank fits the level total of 12.
		Game.hasMakedTanks = 11;
		Play.Frames(5);
		Assert.Equal(2, Play.Enemies.Length);
		Assert.Equal(12, Game.hasMakedTanks);
	}

	[Fact]
	public async Task TanksSpawnOnAnyFreePointAndNeverHang()
	{
		Play.Begin();
		Play.Calm();
		GameObject[] points = GameObject.FindGameObjectsWithTag("EnemyPoint");
		Play.Tank.position = points[3].transform.position;
		// With the player on point 3, 300 picks must cover every other point and never that one.
		GameObject[] chosen = Enumerable.Range(0, 300).Select(_ => EnemyManager.GetMakeTankPoint()).Distinct().ToArray();
		Assert.Equal(points.Where(p => p != points[3]).OrderBy(p => p.name), chosen.OrderBy(p => p.name));
		foreach (GameObject point in points) Play.MakeTank(ETankType.NORMALTANK, point.transform.position);
		// After a tank stands on every point the pick runs on a task; winning the race against a 5
		// second delay shows it returns rather than looping.
		Task<GameObject> pick = Task.Run(EnemyManager.GetMakeTankPoint);
		Assert.Same(pick, await Task.WhenAny(pick, Task.Delay(5000)));
		Assert.Contains(await pick, points);
	}

	[Fact]
	public void ADeadTankCountsOneKillHoweverOftenItIsHit()
	{
		Play.Begin();
		Play.Calm();
		Game.bGamePause = true;
		// Each kind of hit is applied twice to a new tank; the second hit on a dead tank must not
		// add a kill.
		foreach (System.Action<EnemyTank> hit in new System.Action<EnemyTank>[] { t => t.ApplyDamageDefense(-0.15f), t => t.ApplyDamageMoveSpeed(-0.25f) })
		{
			EnemyTank tank = Play.MakeTank(ETankType.NORMALTANK, new Vector3(100, 0, 200));
			int killed = Game.killedTanksCount;
			hit(tank);
			hit(tank);
			Assert.Equal(killed + 1, Game.killedTanksCount);
		}
	}

	[Fact]
	public void PausedEnemiesNeitherMoveNorShoot()
	{
		// Play.Start leaves the game in the main menu with bGamePause set, so the spawned enemies
		// stay paused.
		Play.Start();
		Play.Frames(10);
		Vector3[] before = Play.Enemies.Select(e => e.transform.position).ToArray();
		Quaternion turn = Play.Enemies[0].transform.rotation;
		Play.Frames(200);
		Assert.Equal(before, Play.Enemies.Select(e => e.transform.position));
		Assert.Equal(turn, Play.Enemies[0].transform.rotation);
		Assert.DoesNotContain("PlayOneShot enemyFire", Engine.TakeSounds());
	}

	[Fact]
	public void FiringSpendsTheChosenAmmoType()
	{
		Play.Begin();
		Play.Calm();
		Game.corrosionBullet1.count = 4;
		// Index 4 selects the first corrosion shell; firing must take one from its count of 4,
		// leave the normal count at 100 and save the new count at once.
		Game.curUsedPropIndex = 4;
		Play.Frames(30);
		Engine.Tap(KeyCode.Space);
		Assert.Equal(PropsType.CORROSIONBULLET1, GameObject.Find("Shell(Clone)").GetComponent<Bullet>().prop.propsType);
		Assert.Equal(BulletFrom.PLAYER, GameObject.Find("Shell(Clone)").GetComponent<Bullet>().bulletFrom);
		Assert.Equal(3f, Game.corrosionBullet1.count);
		Assert.Equal(100f, Game.normalBullet.count);
		Assert.Contains("corrosionBullet1\tfloat\t3", Play.SavedFile());
	}

	[Fact]
	public void MenuWindowsBlockTheMenuButtons()
	{
		Play.Start();
		// The first click opens a window; while it shows, the start and exit buttons must not act.
		Engine.Click(600, 210);
		Engine.Click(600, 50);
		Assert.True(Game.bMainMenu);
		Assert.DoesNotContain("OpenExitDialog", Play.Printed(() => Engine.Click(560, 365)));
	}

	[Fact]
	public void NotificationsReachEachLiveObserverOnce()
	{
		Play.Start();
		ClickButton click = Play.Get<ClickButton>("ClickButton");
		NotificationCenter.DefaultCenter().AddObserver(click, "PlayClickButton");
		NotificationCenter.DefaultCenter().PostNotification(click, "PlayClickButton");
		// Exactly one click sound per post is expected.
		Assert.Equal(new[] { "PlayOneShot click" }, Engine.TakeSounds());
		Object.Destroy(click.gameObject);
		Engine.Frame();
		// After the observer's object is destroyed, a post must reach nothing and log no errors.
		NotificationCenter.DefaultCenter().PostNotification(click, "PlayClickButton");
		Assert.Empty(Engine.TakeSounds());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void JoystickReadsOnlyTouchesInsideItsRect()
	{
		Play.Start();
		Joystick joystick = Play.Get<Joystick>("Joystick");
		// A touch inside the joystick's rect is read at the corner value (-1, 1); one outside
		// leaves it at zero.
		Play.Run("touch 80 250\nframe");
		Assert.Equal(new[] { -1f, 1f }, new[] { joystick.position.x, joystick.position.y });
		Play.Run("touch 300 300\nframe");
		Assert.Equal(new[] { 0f, 0f }, new[] { joystick.position.x, joystick.position.y });
	}
}
