// Does Unity's part of loading the game's scene: builds the objects, components, tags, children,
// prefabs and Inspector references that the scripts expect. The art and sounds are blank
// placeholders of plausible sizes for the 800x480 layout.
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Blank texture with only a name and a size; GUI.DrawTexture and the GUITexture lines print
	/// that name, so it identifies each placeholder in show output.
	/// </summary>
	static Texture2D Art(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	/// <summary>
	/// Mono, unstreamed clip at 44100 Hz, with seconds times the rate as its length in samples,
	/// truncated: 0.2 seconds gives 8820 samples.
	/// </summary>
	static AudioClip Sound(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	/// <summary>
	/// Returns the new component rather than its object, so the caller can set Inspector fields on
	/// it at once; the tag defaults to Untagged.
	/// </summary>
	static T Add<T>(string name, string tag = "Untagged") where T : Component
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	/// <summary>
	/// The parent is set before localPosition, so the offset is measured from the parent's origin,
	/// not the world's.
	/// </summary>
	static Transform Child(GameObject parent, string name, Vector3 localPosition)
	{
		Transform child = new GameObject(name).transform;
		child.parent = parent.transform;
		child.localPosition = localPosition;
		return child;
	}

	/// <summary>
	/// The Rigidbody matters for contacts: Engine.Physics skips a pair of colliders when neither
	/// has a Rigidbody on itself or a parent.
	/// </summary>
	static void Body(GameObject o, Vector3 size)
	{
		o.AddComponent<AudioSource>();
		o.AddComponent<BoxCollider>().size = size;
		o.AddComponent<Rigidbody>();
	}

	public static void Load()
	{
		// Whatever a previous Load built is destroyed first, so a second Load leaves one copy of
		// each object, not two.
		Engine.Clear();
		Add<GameData>("GameData");
		Game game = Add<Game>("Game");
		MainMenu menu = Add<MainMenu>("MainMenu");
		Player player = Add<Player>("Player");
		ClickButton click = Add<ClickButton>("ClickButton");
		click.gameObject.AddComponent<AudioSource>();
		click.clickButtonClip = Sound("click", 0.2f);
		Joystick joystick = Add<Joystick>("Joystick");
		Add<EnemyManager>("EnemyManager").game = game;
		// Ten EnemyPoint markers on a circle of radius 30 at height 0, 36 degrees apart: i = 0 is
		// at (0, 0, 30), and i = 5 is near (0, 0, -30).
		for (int i = 0; i < 10; i++)
		{
			float angle = i * (float)System.Math.PI / 5;
			new GameObject("EnemyPoint" + i) { tag = "EnemyPoint" }.transform.position = new Vector3(30 * (float)System.Math.Sin(angle), 0, 30 * (float)System.Math.Cos(angle));
		}

		// Engine.Prefab takes this empty object out of the scene, so it serves only as a template
		// for Instantiate.
		Transform explosion = new GameObject("Explosion").transform;
		Engine.Prefab(explosion.gameObject);
		Bullet shell = Add<Bullet>("Shell");
		shell.explosionPrefab = explosion;
		shell.gameObject.AddComponent<Rigidbody>();
		shell.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		// Prefab comes after every component is added, because it removes from the scene the
		// components the object holds at that moment.
		Engine.Prefab(shell.gameObject);

		// Engine.Prefab walks the whole child tree, so the FirePoint child made below leaves the
		// scene along with the tank.
		EnemyTank enemy = Add<EnemyTank>("EnemyTank", "EnemyTank");
		Body(enemy.gameObject, new Vector3(3, 2, 4));
		enemy.FirePoint = Child(enemy.gameObject, "FirePoint", new Vector3(0, 0.5f, 3));
		enemy.bullet = shell;
		enemy.fireClip = Sound("enemyFire", 0.5f);
		enemy.hitClip = Sound("enemyHit", 0.3f);
		enemy.explosionClip = Sound("enemyExplosion", 1f);
		Blood blood = enemy.gameObject.AddComponent<Blood>();
		blood.blood_red = Art("blood_red", 250, 40);
		blood.blood_black = Art("blood_black", 250, 40);
		blood.eyTank = enemy;
		Engine.Prefab(enemy.gameObject);
		game.enemyTank = game.barriersTank = game.rareTank = enemy;

		// The pickups get a collider but no Rigidbody, so Engine.Physics reports their contacts
		// only with colliders that have one.
		game.diamond = Add<Diamond>("Diamond", "FallProps");
		game.diamond.gameObject.AddComponent<BoxCollider>();
		Engine.Prefab(game.diamond.gameObject);
		game.armorBulletProp = Add<ArmorBulletProp>("ArmorBulletProp", "FallProps");
		game.armorBulletProp.gameObject.AddComponent<BoxCollider>();
		Engine.Prefab(game.armorBulletProp.gameObject);

		// The player tank stays in the scene; its FirePoint and explosePoint share one offset, 3
		// ahead and 0.5 up.
		GameObject tank = new GameObject("PlayerTank2") { tag = "Player" };
		Body(tank, new Vector3(3, 2, 4));
		PlayerTank driver = tank.AddComponent<PlayerTank>();
		driver.LeftJoystickScript = joystick;
		driver.travelClip = Sound("travel", 1f);
		driver.rotateClip = Sound("rotate", 1f);
		Fire fire = tank.AddComponent<Fire>();
		fire.FirePoint = Child(tank, "FirePoint", new Vector3(0, 0.5f, 3));
		fire.explosePoint = Child(tank, "explosePoint", new Vector3(0, 0.5f, 3));
		fire.bullet = fire.armorbullet = fire.fsbullet = fire.jsbullet = shell;
		fire.fireAudio = Sound("fire", 0.5f);
		fire.explosionPrefab = explosion;
		tank.AddComponent<PlayerHit>().hitClip = Sound("playerHit", 0.3f);

		FireButton fireButton = Add<FireButton>("FireButton");
		fireButton.gameObject.AddComponent<GUITexture>();
		// A GUITexture's position is in viewport units from 0 to 1, so (0.5, 0.5) is the screen
		// centre.
		fireButton.transform.position = new Vector3(0.5f, 0.5f, 0);
		fireButton.fireTexture = Art("fire", 110, 110);
		fireButton.nofireTexture = Art("nofire", 110, 110);

		// The MainCamera tag makes this object Camera.main; without it, Engine.Frame sends no
		// OnWillRenderObject.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>().target = tank.transform;
		camera.transform.position = new Vector3(0, 5, -10);

		game.playerJS = player;
		game.passFailRectTexture = Art("passFail", 530, 250);
		game.failIconTexture = Art("failIcon", 80, 80);
		game.successIconTexture = Art("successIcon", 80, 80);

		menu.player = player;
		// Only the texture of menu.graphic is set here, so that field must already hold an object
		// when Add returns.
		menu.graphic.texture = Art("menuBackground", 800, 480);
		menu.startTexture = Art("menuButton", 170, 50);
		menu.playerPropertiesTexture = Art("menuWindow", 560, 410);
		menu.aboutTexture = Art("aboutWindow", 560, 300);

		// The same Joystick component feeds both this Player and the tank's PlayerTank.
		player.joyStickJs = joystick;
		player.joystickBg = Art("joystickBg", 128, 128);
		player.backMainMenuTexture = Art("home", 36, 36);
		player.packageBgTexture = Art("packageWindow", 700, 420);
		player.normalBulletTexture = Art("normalBullet", 10, 40);
		player.cjBulletTexture = Art("armorBullet", 10, 40);
		player.fsBulletTexture = Art("corrosionBullet", 10, 40);
		player.jsBulletTexture = Art("slowDownBullet", 10, 40);
		player.playerPropertiesIconTexture = Art("propertiesIcon", 45, 42);
		player.packageIconTexture = Art("packageIcon", 45, 42);
		player.shopIconTexture = Art("shopIcon", 45, 42);
		player.pauseTexture = Art("pause", 80, 79);
		player.continueTexture = Art("continue", 80, 79);
		player.playerHPTexture = Art("hp", 238, 18);
		player.playerHPBGTexture = Art("hpBackground", 243, 27);
		player.diamondTexture = Art("diamond", 31, 27);
		player.levelTexture = Art("level", 22, 28);
		player.enemyCountTexture = Art("enemyCount", 47, 33);
		player.shopTexture = Art("shopWindow", 560, 340);
		player.labelNormal = Art("tab", 100, 36);
		player.labelSelected = Art("tabSelected", 100, 36);
		player.buyTexture = Art("buyWindow", 560, 280);
		player.playerPropertiesTexture = Art("propertiesWindow", 560, 410);
	}
}
