/*
 * Drives the level scripts through the shared scene helpers and simulated time, then checks what
 * they leave behind: positions, active flags, playing animations, the loaded level, and the
 * messages that Inbox components record. Each test builds only the named objects it needs and
 * attaches the script under test. It then advances with Step or Engine.Run and asserts. Destroyed
 * objects are checked with Unity's overloaded ==, which makes a destroyed object compare equal to
 * null.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void TheCameraEasesBehindAndAboveThePlayerAndLeavesForTheMenuWithoutIt()
	{
		Application.LoadLevel(1);
		Step();
		Scenes.DataKeeper().firstStart = false;
		Scenes.Outside();
		GameObject player = Player(0, 0, 10);
		smoothFollow cam = Scenes.FollowCamera();
		Step();
		// The player stands at z 10, so after one frame the camera has moved only part of the way
		// toward its resting point.
		Assert.InRange(cam.transform.position.z, 0.1f, 6);
		Engine.Run(2);
		// After two seconds the camera settles 3 units above the player and 3 units back along z,
		// at (0, 3, 7).
		Assert.True(Vector3.Distance(cam.transform.position, new Vector3(0, 3, 7)) < 0.01f);
		Object.Destroy(player);
		Step();
		Step();
		// Once the player is gone, two frames are enough for the camera script to return to level
		// 0.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AnActionTriggerShowsItsButtonAndAttachesThePlayerOnceUntilHeLeaves()
	{
		Scenes.DataKeeper();
		var trigger = Scenes.Make("FridgeTrigger").AddComponent<ActionTrigger>();
		GameObject button = trigger.OuyaUbutton = Scenes.Make("UButton");
		button.animation.length = 1;
		GameObject player = Player();
		Inbox inbox = player.AddComponent<Inbox>();
		Step();
		Assert.False(button.active);
		Touch(trigger, player);
		// The trigger is entered twice, but the inbox must still hold only one attach.
		Touch(trigger, player);
		Assert.True(button.active && button.animation.isPlaying);
		Touch(trigger, player, "OnTriggerExit");
		// The exit message detaches the player by sending "attach None".
		Assert.Equal(new[] { "attach FridgeTrigger", "attach None" }, inbox.got);
	}

	// HouseTrigger goes from level 3, other spawners spawn after level 1, waves come after level 3.
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void LevelThresholds(int level)
	{
		Get<lvlCount>(Scenes.DataKeeper().gameObject).level = level;
		var house = Scenes.Make("HouseTrigger").AddComponent<ActionTrigger>();
		house.OuyaUbutton = Scenes.Make("UButton");
		var spawner = Scenes.Make("GarageSpawner", "Wave").AddComponent<enemySpawn>();
		spawner.prefab = spawner.prefab2 = spawner.prefab3 = Scenes.Prefab(Scenes.Make("Zombie", "Zombie"));
		var wave = Scenes.Make("WaveTrigger").AddComponent<waveTrigger>();
		wave.SpawnTagName = "Wave";
		Engine.Run(0.6f);
		// Levels 1 and 2 keep the HouseTrigger; from level 3 on it removes itself.
		Assert.Equal(level < 3, house != null);
		int spawned = Count("Zombie");
		Assert.Equal(level > 1, spawned > 0);
		Touch(wave, Player());
		Engine.Run(0.6f);
		// A touched wave trigger adds zombies only above level 3, counted against those the
		// spawner made on its own.
		Assert.Equal(level > 3, Count("Zombie") > spawned);
	}

	[Fact]
	public void TheKitchenExitHintsAtTheFridgeAndOpensOnlyWhenBothChoresAreDone()
	{
		Data data = Scenes.DataKeeper();
		Scenes.Outside();
		Inbox gui = Receiver("PlayerGUI");
		var exit = Scenes.Make("KitchenExit").AddComponent<KitchenExitTrigger>();
		exit.noteTrigger = Scenes.Make("NoteTrigger");
		exit.tvTrigger = Scenes.Make("TVTrigger");
		Scenes.Make("Note");
		GameObject player = Player();
		// Running for 10.5 seconds is long enough for the idle hint to reach PlayerGUI.
		Engine.Run(10.5f);
		Assert.Contains("checkFridge", gui.got);
		exit.pauseTimer();
		int timer = exit.timer;
		Engine.Run(3);
		// Once paused, the integer timer may move by at most one tick over three seconds.
		Assert.InRange(exit.timer, timer, timer + 1);

		Touch(exit, player);
		Object.Destroy(exit.noteTrigger);
		Step();
		Step();
		// With NoteTrigger gone, a touch marks the note as read and removes the Note object.
		Assert.True(exit.note && GameObject.Find("Note") == null);
		Assert.Contains("mumsAtGrocery", gui.got);
		Touch(exit, player);
		Step();
		// While TVTrigger still exists, the exit neither counts a level nor loads one.
		Assert.Equal(0, data.levelCount + Application.loadedLevel);
		Object.Destroy(exit.tvTrigger);
		Step();
		Step();
		Touch(exit, player);
		Step();
		Assert.Equal(1, data.levelCount);
		// When both chores are done, a touch counts the level once and loads level 1.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheGroceryPlaysTheStoreOnceSpawnsZombiesAndLetsThePlayerOut()
	{
		GameObject store = Scenes.Make("GroceryStore");
		store.animation.length = 1;
		var isle = Scenes.Make("IsleTrigger").AddComponent<IsleTrigger>();
		isle.groceryStore = store;
		var exit = Scenes.Make("GroceryExit").AddComponent<GroceryExit>();
		exit.enemy1 = exit.enemy2 = Scenes.Prefab(Scenes.Make("Zombie", "Zombie"));
		exit.grocerySpawner = Scenes.Make("GrocerySpawner");
		exit.grocerySpawner.transform.position = new Vector3(4, 0, 0);
		GameObject player = Player();
		Step();
		Touch(isle, player);
		Step();
		// The isle trigger starts the store animation and then destroys itself.
		Assert.True(store.animation.isPlaying && isle == null);
		Engine.Run(6);
		GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
		Assert.InRange(zombies.Length, 1, 3);
		// After 6 seconds there are one to three zombies, and the first stands at the spawner's
		// (4, 0, 0).
		Assert.Equal(new Vector3(4, 0, 0), zombies[0].transform.position);
		Touch(exit, player);
		Step();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ReachingMumSwapsInTheLiveMotherAndRecordsIt()
	{
		Data data = Scenes.DataKeeper();
		var get = Scenes.Make("GetMum").AddComponent<GetMum>();
		get.hidingMumz = Scenes.Make("HidingMum");
		get.mum = Scenes.Prefab(Scenes.Make("Mum", "Mom"));
		Step();
		Touch(get, Player());
		Step();
		// The destroyed component's fields can still be read, so its hidingMumz reference is
		// checked as destroyed too.
		Assert.True(get == null && get.hidingMumz == null && data.mom);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Mom"));
	}

	[Fact]
	public void TheSandwichReachesThePlayerGuiOnce()
	{
		Scenes.Outside();
		Inbox gui = Receiver("PlayerGUI");
		var sandwich = Scenes.Make("Sandwich").AddComponent<Sandwich>();
		Touch(sandwich, Scenes.Make("Zombie", "Enemy"));
		Touch(sandwich, Player());
		Step();
		// A touch by an Enemy-tagged object sends nothing, so only the player's touch reaches the
		// GUI.
		Assert.Equal(new[] { "Sandwich" }, gui.got);
		Assert.True(sandwich == null);
	}

	[Fact]
	public void TheWambulancePlaysAtEachEntryOfThePlayer()
	{
		var wambulance = Scenes.Make("Wambulance").AddComponent<wambulance>();
		wambulance.animation.length = 1;
		Touch(wambulance, Player());
		Assert.True(wambulance.animation.isPlaying);
		Engine.Run(1.1f);
		// The animation lasts 1 second, so by 1.1 seconds it has stopped and a new entry can
		// replay it.
		Assert.False(wambulance.animation.isPlaying);
		Touch(wambulance, Player());
		Assert.True(wambulance.animation.isPlaying);
	}
}
