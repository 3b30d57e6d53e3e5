using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the engine would load: every script of src/ on an object or a
/// prefab. An inactive object is a prefab.
/// </summary>
public static class Scene
{
	public static GameObject player, cam, fuelGauge, oxygenGauge, title, kinectTest;	// What the screen shows

	public static void Build ()
	{
		Engine.Clear();

		// First, so that it shows the state's objects before the others start
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.speed = 50;
		game.playerDepth = 15;
		game.playerExplosion = Prefab("PlayerExplosion");
		game.playerExplosion.AddComponent<PlayerExplosion>();

		// The drone, low over the mountains
		GameObject bullet = Prefab("Bullet", "Bullet", 0.5f);
		Bullet b = bullet.AddComponent<Bullet>();
		b.speedDiff = 200;
		b.destroySeconds = 2;
		player = Solid("Player", "Untagged", 2);
		player.transform.position = new Vector3(0, 20, 0);
		player.AddComponent<AudioSource>();
		PlayerController pc = player.AddComponent<PlayerController>();
		pc.boundsWidth = 40;
		pc.boundsHeight = 10000;
		pc.speed = 100;
		pc.tilt = 0.2f;
		pc.zDepthMin = 15;
		pc.zDepthMax = 25;
		pc.bullet = bullet;
		pc.fireX = 1.5f;
		pc.fireY = 0.5f;
		pc.fireZ = 2;
		pc.fireRate = 0.1f;
		pc.audioExplosion = new AudioClip { name = "explosion" };
		pc.audioBullet = new AudioClip { name = "bullet" };

		// Camera behind the drone
		cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(0, 5, 0);
		cam.AddComponent<Camera>();
		CameraSwing swing = cam.AddComponent<CameraSwing>();
		swing.player = player;
		swing.distance = -15;
		SkyColor sky = cam.AddComponent<SkyColor>();
		sky.hue = 0.877f;
		sky.brightness = 0.388f;
		sky.alpha = 1;
		sky.playerMaxHeight = 9500;

		// Kinect: metres to scene units, and the object that follows the left hand
		new GameObject("BodySourceView").AddComponent<BodySourceView>().scale = 10;
		kinectTest = new GameObject("KinectTest");
		kinectTest.AddComponent<KinectTest>().multi = 1;

		// Asteroid belt inside the firing zone, around the drone's line
		GameObject asteroid = Prefab("LargeAsteroid", "Untagged", 1);
		LargeAsteroid la = asteroid.AddComponent<LargeAsteroid>();
		la.maxSize = 60;
		la.explosionExt = Explosion("ExplosionExt");
		la.explosionCore = Explosion("ExplosionCore");
		GameObject belt = Spawner("LargeAsteroidSpawn", 4000, 300);
		LargeAsteroidSpawn las = belt.AddComponent<LargeAsteroidSpawn>();
		las.player = player;
		las.asteroid = new[] { asteroid };
		las.maxSpawnTime = 1;
		las.maxSpawnWidth = 20;
		las.maxSpawnHeight = 50;

		// Mountains, tall enough to hit a drone flying low
		GameObject mountain = Prefab("Mountain", "Danger", 1);
		mountain.AddComponent<MountainMover>().maxSize = 40;
		GameObject range = Spawner("MountainSpawn", 0, 300);
		MountainSpawn ms = range.AddComponent<MountainSpawn>();
		ms.player = player;
		ms.asteroid = new[] { mountain };
		ms.maxSpawnTime = 2;
		ms.maxSpawnWidth = 5;
		GameObject hills = Spawner("SpawnMountains", 0, 300);
		SpawnMountains sm = hills.AddComponent<SpawnMountains>();
		sm.danger = new[] { mountain };
		sm.spawnWidth = 40;
		sm.fireRate = 3;

		// Pickups that fly through the drone's start
		GameObject pickups = Spawner("SpawnObjects", 20, 100);
		SpawnObjects so = pickups.AddComponent<SpawnObjects>();
		so.danger = new[] { Pickup("FUEL"), Pickup("OXYGEN"), Pickup("POINTS") };
		so.fireRate = 1;

		// Screens: texts, gauges and title
		game.mainMenuObjects = new[] { Text("MainMenu_Text_HighScore"), Text("Text_PressStart") };
		fuelGauge = Gauge<FuelGauge>("FuelGauge");
		oxygenGauge = Gauge<OxygenGauge>("OxygenGauge");
		game.gamePlayObjects = new[] { Text("GamePlay_Text_Score_Time1"), Text("Text_ReadyPlay"), Text("Text_Fuel", true),
			Text("Text_Oxygen", true), fuelGauge, oxygenGauge, belt, range, hills, pickups };
		game.gameOverObjects = new[] { Text("Text_PlayAgain"), Text("GameOver_Text_Score_Time1"), Text("GameOver_Text_Score_Time2"),
			Text("GameOver_Text_Score_Time3"), Text("GameOver_Text_Score_Time4"), Text("GameOver_Text_Score_Time5"),
			Text("GameOver_Text_Score_Time6") };
		Text("Text_PlayerDetected");
		title = new GameObject("TitleImage");
		title.AddComponent<Image>();
		title.AddComponent<TitleImage>();

		// A pickup label that faces the drone, and a marker under it
		GameObject tag = new GameObject("PickupTextTag");
		tag.transform.position = new Vector3(0, 25, 50);
		tag.AddComponent<PickupTextTag>();
		new GameObject("FollowPlayer").AddComponent<FollowPlayer>().player = player;
	}

	// An object that moves and touches others
	static GameObject Solid (string name, string tag, float size)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.localScale = new Vector3(size, size, size);
		go.AddComponent<Rigidbody>();
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Prefab (string name, string tag = "Untagged", float size = 1)
	{
		GameObject go = Solid(name, tag, size);
		go.SetActive(false);
		return go;
	}

	static GameObject Explosion (string name)
	{
		GameObject go = Prefab(name);
		go.AddComponent<Explosion>().destroySeconds = 1;
		return go;
	}

	static GameObject Pickup (string tag)
	{
		GameObject go = Prefab(tag, tag, 2);
		go.AddComponent<AudioSource>();
		BonusItem bonus = go.AddComponent<BonusItem>();
		bonus.destroySeconds = 5;
		bonus.player = new AudioClip { name = "pickup" };
		bonus.volume = 0.5f;
		return go;
	}

	static GameObject Spawner (string name, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(0, y, z);
		return go;
	}

	static GameObject Text (string name, bool gauge = false)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.AddComponent<Text>();
		if (gauge)
			go.AddComponent<GaugeText>();
		else
			go.AddComponent<ScoreTextController>();
		return go;
	}

	static GameObject Gauge<T> (string name) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.AddComponent<T>();
		return go;
	}
}
