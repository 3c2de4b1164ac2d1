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

	// A level's camera: its first frame starts the level.
	public static smoothFollow FollowCamera()
	{
		return Make("Main Camera").AddComponent<smoothFollow>();
	}
}
