using UnityEngine;

// Builds the game's objects as its scenes hold them, fields set as the editor would.
public static class Scenes
{
	public static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	public static GameObject Prefab(GameObject go)
	{
		Engine.Prefab(go);
		return go;
	}

	// The menu's "DataKeeper": Data and lvlCount on one object that survives loads.
	public static Data DataKeeper()
	{
		GameObject go = Make("DataKeeper");
		go.AddComponent<lvlCount>();
		return go.AddComponent<Data>();
	}

	// The objects the scripts send to that this project does not hold.
	public static void Outside()
	{
		Make("PlayerGUI");
		Make("OuyaGameObject");
	}

	// The menu's character chooser, with its two sprites and the two character prefabs.
	public static CharacterSpawn Chooser()
	{
		var chooser = Make("CharacterSpawn").AddComponent<CharacterSpawn>();
		chooser.girlSprite = Make("GirlSprite", "Untagged", chooser.transform);
		chooser.guySprite = Make("GuySprite", "Untagged", chooser.transform);
		chooser.g_prefab = Prefab(Make("Girl", "Player"));
		chooser.b_prefab = Prefab(Make("Boy", "Player"));
		return chooser;
	}

	// The menu's intro: its two cameras, the high score's label, its animation and music.
	public static Intro IntroPlayer(float length)
	{
		var intro = Make("Intro").AddComponent<Intro>();
		intro.mainCam = Make("Main Camera").AddComponent<Camera>();
		intro.IntroCam = Make("Intro Camera").AddComponent<Camera>();
		intro.HighScore = Make("HighScore").AddComponent<GUIText>();
		intro.animation.length = length;
		intro.gameObject.AddComponent<AudioSource>();
		return intro;
	}

	// A level's camera: its first frame starts the level.
	public static smoothFollow FollowCamera()
	{
		return Make("Main Camera").AddComponent<smoothFollow>();
	}

	// The zombie prefab: enemy with its kill zone on the root, a sprite child that animates and flips.
	public static GameObject Zombie()
	{
		var zombie = Make("Zombie").AddComponent<enemy>();
		zombie.gameObject.AddComponent<AudioSource>();
		zombie.gameObject.AddComponent<Rigidbody>();
		zombie.sprite = Make("ZombieSprite", "Untagged", zombie.transform);
		zombie.sprite.AddComponent<AnimatedEnemyTexture>();
		zombie.sprite.AddComponent<FlipTex>();
		zombie.sprite.AddComponent<AudioSource>();
		zombie.killZone = KillZone();
		return Prefab(zombie.gameObject);
	}

	// The kill zone prefab, with its explosion sprite.
	public static GameObject KillZone()
	{
		var zone = Make("KillZone").AddComponent<killyou>();
		zone.explosion = Make("Explosion");
		zone.explosion.AddComponent<AnimatedEnemyTexture>().isExplo = true;
		Prefab(zone.explosion);
		return Prefab(zone.gameObject);
	}

	// A level's named spawner, which spawns at any level.
	public static enemySpawn Spawner(GameObject zombie)
	{
		var spawner = Make("EnemySpawner").AddComponent<enemySpawn>();
		spawner.prefab = spawner.prefab2 = spawner.prefab3 = zombie;
		return spawner;
	}
}
