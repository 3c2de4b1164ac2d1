/*
 * Plays the game through the stub engine as a short scripted run: the menu with its character
 * choice and intro, level 1 with a zombie spawner, a zombie blown up by its own kill zone, then
 * the player's death. Scenes builds each object, and time moves only through Engine.Frame. Each
 * printed value therefore comes after the frames that let Start, coroutines, queued destroys and
 * level loads take effect.
 */
using System;
using UnityEngine;

// Does the engine's part and no more: builds the scenes as the game has them and runs frames.
public static class Program
{
	static void Until(Func<bool> done)
	{
		// Steps at 60 frames a second until done holds. It gives up silently after 1200 frames,
		// which is 20 simulated seconds, so the next line may still print a state that was never
		// reached.
		for (int frame = 0; frame < 1200 && !done(); frame++) Engine.Frame(1f / 60);
	}

	public static void Main()
	{
		// Scene 0, the menu.
		Data data = Scenes.DataKeeper();
		CharacterSpawn chooser = Scenes.Chooser();
		Intro intro = Scenes.IntroPlayer(3);
		// One frame runs Awake and Start on the menu objects before the intro's label is read.
		Engine.Frame(1f / 60);
		Console.WriteLine("Scene 0: the high score shown is " + intro.HighScore.text);
		chooser.RightSel();
		Console.WriteLine("Chosen: " + (chooser.boy ? "boy" : "girl"));
		intro.PlayIntro();
		Until(() => Application.loadedLevel == 1);
		Console.WriteLine("The intro has played; level " + Application.loadedLevel + " is loaded");

		// Level 1.
		Scenes.Outside();
		Scenes.FollowCamera();
		Scenes.Spawner(Scenes.Zombie()).transform.position = new Vector3(0, 0, 8);
		Scenes.Make("bus").AddComponent<busScript>();
		Engine.Frame(1f / 60);
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Vector3 at = player.position;
		Console.WriteLine("Level " + data.levelCount + ": the " + data.character + " stands at (" + at.x + ", " + at.y + ", " + at.z + ")");
		Until(() => GameObject.FindGameObjectWithTag("Enemy") != null);
		GameObject zombie = GameObject.FindGameObjectWithTag("Enemy");
		float risen = Vector3.Distance(zombie.transform.position, player.position);
		// A quarter second is about 15 frames at 1/60, time enough for the chase to shorten the
		// measured distance.
		Engine.Run(0.25f);
		float near = Vector3.Distance(zombie.transform.position, player.position);
		Console.WriteLine("A zombie has risen " + risen.ToString("0.0") + " away and closes in to " + near.ToString("0.0"));

		zombie.SendMessage("ZombieBlowUp", SendMessageOptions.DontRequireReceiver);
		Engine.Frame(1f / 60);
		// The stub engine simulates no physics, so the kill zone's trigger is sent by hand with
		// the zombie's collider as its argument.
		GameObject.Find("KillZone").SendMessage("OnTriggerEnter", zombie.collider, SendMessageOptions.DontRequireReceiver);
		Until(() => zombie == null);
		Console.WriteLine("Blown up: kills " + data.zombieCount);

		data.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
		// A level load is applied only at the end of a frame, so this frame is needed before
		// loadedLevel changes.
		Engine.Frame(1f / 60);
		Console.WriteLine("Died: scene " + Application.loadedLevel + " is loaded; the high score stored is " + PlayerPrefs.GetInt("HighScore"));
	}
}
