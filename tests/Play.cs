using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts each test from a fresh scene and first-run prefs, behind the package check.
static class Play
{
	static readonly string[] Keys = { "attackForce", "attackSpeed", "MoveSpeed", "defense", "lifeValue", "diamond", "RotateSpeed", "curLevel", "normalBullet", "armorBullet1", "armorBullet2", "armorBullet3", "corrosionBullet1", "corrosionBullet2", "corrosionBullet3", "slowDownBullet1", "slowDownBullet2", "curUsedPropIndex", "jihuo" };

	public static void ResetPrefs()
	{
		foreach (string key in Keys) PreviewLabs.PlayerPrefs.DeleteKey(key);
		PreviewLabs.PlayerPrefs.Flush();
	}

	// Loads the scene as the start does (addToScene builds more before the first frame), runs its
	// first frame, then begins behind the licence check.
	public static void Start(bool behindCheck = true, Action addToScene = null, bool keepPrefs = false)
	{
		if (!keepPrefs) ResetPrefs();
		UnityEngine.Random.seed = 7;
		Game.bMainMenu = Game.bGamePause = true;
		Game.bLevelFail = Game.bShowGoNextLevelWindow = Game.bShowLevelFailWindow = MainMenu.bShowJihuo = false;
		Game.killedTanksCount = Game.hasMakedTanks = 0;
		Player.bShowShopWindow = Player.bShowBuyWindow = Player.bShowPropsList = false;
		Engine.Errors.Clear();
		Scene.Load();
		if (addToScene != null) addToScene();
		Engine.Frame();
		if (behindCheck) Get<MainMenu>("MainMenu").bInvalidPackage = false;
		Engine.Frame();
		Engine.TakeSounds();
	}

	// Starts and clicks the menu's Start button: the game runs.
	public static void Begin()
	{
		Start();
		Engine.Click(600, 50);
		Engine.TakeSounds();
	}

	// No more enemies: those on the map go and the level's count is used up.
	public static void Calm()
	{
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyTank")) UnityEngine.Object.Destroy(enemy);
		Game.hasMakedTanks = Game.totalTanksOneLevel;
		Engine.Frame();
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static Game Game { get { return Get<Game>("Game"); } }
	public static Transform Tank { get { return GameObject.Find("PlayerTank2").transform; } }

	public static EnemyTank[] Enemies
	{
		get { return GameObject.FindGameObjectsWithTag("EnemyTank").Select(o => o.GetComponent<EnemyTank>()).ToArray(); }
	}

	public static string Run(string commands)
	{
		StringWriter output = new StringWriter();
		Program.Run(new StringReader(commands), output);
		return output.ToString();
	}

	// What the scripts printed while the action ran.
	public static string Printed(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(before); }
		return printed.ToString();
	}

	public static bool Shows(string line) { return Engine.Screen.Any(l => l.StartsWith(line)); }

	public static string SavedFile() { return File.ReadAllText(PreviewLabs.PlayerPrefs.FilePath); }

	public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }

	// A shell from the scene's prefab, at a point, as Fire or an enemy tank would make it.
	public static Bullet Shell(Vector3 at, BulletFrom from, Props prop = null, float attackForce = 0)
	{
		Bullet shell = (Bullet)UnityEngine.Object.Instantiate(Get<Fire>("PlayerTank2").bullet, at, Quaternion.identity);
		shell.bulletFrom = from;
		shell.prop = prop;
		shell.attackForce = attackForce;
		return shell;
	}

	// Shells a tank makes when its ShootOne runs every frame, as it does while the tank stays aimed.
	public static int Shots(Action shootOne, int frames)
	{
		GameObject shell;
		while ((shell = GameObject.Find("Shell(Clone)")) != null) shell.name = "old shell";
		int shots = 0;
		for (int i = 0; i < frames; i++)
		{
			shootOne();
			if ((shell = GameObject.Find("Shell(Clone)")) != null) { shots++; shell.name = "counted shell"; }
			Engine.Frame();
		}
		return shots;
	}

	public static EnemyTank MakeTank(ETankType type, Vector3 at)
	{
		GameObject spot = new GameObject("spot");
		spot.transform.position = at;
		Game.hasMakedTanks = Game.totalTanksOneLevel;
		if (type == ETankType.NORMALTANK) return Game.MakeEnemyTank(spot);
		return type == ETankType.RARETANK ? Game.MakeRareTank(spot) : Game.MakeBarriersTank(spot);
	}
}
