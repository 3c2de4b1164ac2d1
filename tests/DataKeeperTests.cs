/*
 * Tests the persistent data object (Data with lvlCount), driven only by messages and frames
 * through the stub engine. The GameTest base clears the engine and the stored prefs before each
 * test. It also supplies helpers that step frames, send messages, place a player, deliver trigger
 * events and make receivers that record the messages sent to them. The tests cover character
 * choice and level start, kill counting, high scores on death and win, the level counters, Reset
 * and the note and mother flags.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene and no stored scores.
public abstract class GameTest
{
	/// <summary>
	/// The engine and PlayerPrefs are static, so tests run one at a time and each test starts by
	/// clearing both.
	/// </summary>
	protected GameTest()
	{
		Engine.Reset();
		// Clears only the prefs held in memory. The file on disk changes only if Save is called.
		PlayerPrefs.DeleteAll();
	}

	protected static void Step() { Engine.Frame(1f / 60); }

	protected static void Send(Component c, string message) { c.SendMessage(message, SendMessageOptions.DontRequireReceiver); }

	protected static T Get<T>(GameObject go) where T : Component { return (T)go.GetComponent(typeof(T)); }

	protected static GameObject Player(float x = 0, float y = 0, float z = 0)
	{
		GameObject player = Scenes.Make("Girl", "Player");
		player.transform.position = new Vector3(x, y, z);
		return player;
	}

	// The host delivers physics events as the engine does: a message with the other's collider.
	protected static void Touch(Component target, GameObject other, string message = "OnTriggerEnter")
	{
		// Reading other.collider adds a Collider in the stub when other has none, so any object
		// can be the one touched.
		target.SendMessage(message, other.collider, SendMessageOptions.DontRequireReceiver);
	}

	protected static int Level(Data data)
	{
		return Get<lvlCount>(data.gameObject).level;
	}

	protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	protected static Inbox Receiver(string name)
	{
		// Reuses an active object of that name or makes one, then adds an Inbox whose got list the
		// tests compare with the messages expected.
		return (GameObject.Find(name) ?? Scenes.Make(name)).AddComponent<Inbox>();
	}
}

public class DataKeeperTests : GameTest
{
	[Fact]
	public void LevelStartSpawnsTheChosenCharacterOnceAndCountsTheLevel()
	{
		Data data = Scenes.DataKeeper();
		CharacterSpawn chooser = Scenes.Chooser();
		chooser.transform.position = new Vector3(3, 0, 4);
		Step();
		chooser.RightSel();
		chooser.LoadLev();
		Step();
		Scenes.Outside();
		Inbox ouya = Receiver("OuyaGameObject");
		Scenes.FollowCamera();
		// The camera's first frame starts the level. It spawns the chosen boy prefab at the
		// chooser's position (3, 0, 4), counts level 1, removes the chooser and sends Audio1.
		Step();

		GameObject boy = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal("Boy", boy.name);
		Assert.Equal(new Vector3(3, 0, 4), boy.transform.position);
		Assert.Equal("boy", data.character);
		Assert.Equal(1, data.levelCount);
		Assert.Equal(1, Level(data));
		Assert.True(chooser == null);
		Assert.Equal(new[] { "Audio1" }, ouya.got);

		GameObject bus = Scenes.Make("bus");
		Scenes.FollowCamera();
		// A second camera start with a bus present removes the bus and sends Audio2, but the level
		// count stays at 1.
		Step();
		Assert.True(bus == null);
		Assert.Equal(1, data.levelCount);
		Assert.Equal(new[] { "Audio1", "Audio2" }, ouya.got);
	}

	[Fact]
	public void DieStoresABeatenHighScoreRemovesThePlayerAndLoadsScene4()
	{
		PlayerPrefs.SetInt("HighScore", 2);
		Data data = Scenes.DataKeeper();
		Scenes.Outside();
		GameObject player = Player();
		Step();
		// Four kills beat the stored high score of 2.
		for (int i = 0; i < 4; i++) Send(data, "zombieKill");
		Assert.Equal(4, data.zombieCount);
		Assert.InRange(data.audio.pitch, 1, 2);
		// The pitch stays between 1 and 2 and is a whole number.
		Assert.Equal((float)(int)data.audio.pitch, data.audio.pitch);
		Assert.True(data.audio.isPlaying);

		Send(data, "Die");
		Step();
		Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
		Assert.True(player == null);
		Assert.Null(GameObject.Find("PlayerGUI"));
		Assert.Equal(4, Application.loadedLevel);
		// Data outlives the load to scene 4, while the player and PlayerGUI do not.
		Assert.False(data == null);

		// A new game counts from 0 and a lower score keeps the stored high score.
		Send(data, "Reset");
		Assert.Equal(0, data.zombieCount);
		for (int i = 0; i < 3; i++) Send(data, "zombieKill");
		Send(data, "Die");
		// Three kills are below the stored 4, so the high score is left as it was.
		Assert.Equal(4, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void ScoresAreSeededOnFirstRunAndOnlyABeatenOneIsStored()
	{
		Data data = Scenes.DataKeeper();
		Scenes.Outside();
		Step();
		Assert.True(PlayerPrefs.HasKey("HighScore"));
		Send(data, "zombieKill");
		Send(data, "Win");
		Step();
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(1, data.levelCount);
		Assert.Null(GameObject.Find("PlayerGUI"));
		Assert.Equal(5, Application.loadedLevel);

		PlayerPrefs.SetInt("HighScore", 5);
		// Engine.Reset leaves PlayerPrefs alone, so the 5 stored here is still there when Die
		// compares it with 1 kill.
		Engine.Reset();
		data = Scenes.DataKeeper();
		Step();
		Send(data, "zombieKill");
		Send(data, "Die");
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void LevelsCountResetAndTheNoteAndMotherAreRecorded()
	{
		Data data = Scenes.DataKeeper();
		Renderer note = Scenes.Make("Note").renderer;
		Step();
		data.BroadcastMessage("addLevel", SendMessageOptions.DontRequireReceiver);
		Send(data, "addLevel");
		// BroadcastMessage reaches the root's Data once, and the direct send adds the second
		// level.
		Assert.Equal(2, data.levelCount);
		Assert.Equal(2, Level(data));
		data.firstStart = false;
		Send(data, "Reset");
		Assert.True(data.firstStart);
		Assert.Equal(0, data.levelCount);
		Assert.Equal(0, Level(data));

		Send(data, "Note");
		Assert.True(data.note && note.enabled);
		Send(data, "Note");
		Assert.False(data.note || note.enabled);
		Send(data, "gotMumz");
		Assert.True(data.mom);
	}
}
