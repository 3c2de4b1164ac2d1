/*
 * Tests the zombie, its kill zone, the enemy spawner and the mother, built from the Scenes prefabs
 * and run by frames. A spawned zombie rises untagged, becomes an Enemy, chases the player, reports
 * its hit and counts one death. A blown-up zombie leaves a kill zone that grows, kills the enemies
 * it touches and then goes away. The spawner's prefab mix is checked at level 2, and the mother is
 * shown to follow, freeze and be freed.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	[Fact]
	public void ASpawnedZombieRisesChasesHitsAndDiesOnce()
	{
		Data data = Scenes.DataKeeper();
		Scenes.Outside();
		Inbox gui = Receiver("PlayerGUI");
		GameObject player = Player(5, 0, 5);
		enemySpawn spawner = Scenes.Spawner(Scenes.Zombie());
		Step();
		// Set after the first frame, once Start has run. The 0.6 seconds that follow are then
		// enough for one zombie to be spawned.
		spawner.varyLevel = 0.5f;
		Engine.Run(0.6f);

		GameObject zombie = GameObject.Find("Zombie");
		enemy z = Get<enemy>(zombie);
		AnimatedEnemyTexture tex = Get<AnimatedEnemyTexture>(z.sprite);
		// The zombie in the scene is a copy, and its sprite child is re-parented to the copy's
		// transform.
		Assert.NotSame(spawner.prefab, zombie);
		Assert.Same(zombie.transform, z.sprite.transform.parent);
		Assert.Equal(7, tex.fps);
		Assert.True(zombie.audio.isPlaying && z.sprite.audio.isPlaying);
		// A zombie is still untagged while it rises and becomes an Enemy only 0.2 seconds later.
		Assert.Equal("Untagged", zombie.tag);
		Engine.Run(0.2f);
		Assert.Equal("Enemy", zombie.tag);
		float before = Vector3.Distance(zombie.transform.position, player.transform.position);
		Engine.Run(0.2f);
		// In 0.2 seconds the chase must close by more than half a unit.
		Assert.True(Vector3.Distance(zombie.transform.position, player.transform.position) < before - 0.5f);
		Assert.Equal(1, tex.rowNumber);
		Assert.Equal(Color.yellow, zombie.renderer.material.color);
		zombie.rigidbody.velocity = new Vector3(-1, 0, 0);
		Step();
		// A leftward velocity flips the sprite.
		Assert.True(Get<FlipTex>(z.sprite).right);

		zombie.SendMessage("OnCollisionEnter", new Collision { gameObject = player }, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(new[] { "EnemyHit 10" }, gui.got);
		zombie.SendMessage("ZombieDeath", SendMessageOptions.DontRequireReceiver);
		zombie.SendMessage("ZombieDeath", SendMessageOptions.DontRequireReceiver);
		// A second ZombieDeath adds no kill.
		Assert.Equal(1, data.zombieCount);
		Assert.Equal(2, tex.rowNumber);
		Engine.Run(0.25f);
		Assert.True(zombie == null);
	}

	[Fact]
	public void ABlownUpZombieLeavesAGrowingKillZoneThatKillsTheEnemiesItTouches()
	{
		Data data = Scenes.DataKeeper();
		Player(0, 0, 50);
		GameObject prefab = Scenes.Zombie();
		// Instantiate wakes the copies at once, so both zombies exist before the first frame.
		var blown = (GameObject)Object.Instantiate(prefab, new Vector3(), prefab.transform.rotation);
		var near = (GameObject)Object.Instantiate(prefab, new Vector3(1, 0, 0), prefab.transform.rotation);
		near.tag = "Enemy";
		Step();
		blown.SendMessage("ZombieBlowUp", SendMessageOptions.DontRequireReceiver);
		Step();
		GameObject zone = GameObject.Find("KillZone");
		Assert.NotNull(GameObject.Find("Explosion"));
		Touch(zone.transform, near);
		// The touched zombie is tagged Enemy, and its kill plus the blown-up one's makes 2.
		Assert.Equal(2, data.zombieCount);
		Engine.Run(0.6f);
		Assert.True(GameObject.Find("Explosion") == null && near == null);
		// After 0.6 seconds the zone has grown to a scale of about 1.6. By 4.1 seconds it is gone.
		Assert.InRange(zone.transform.localScale.x, 1.5f, 1.7f);
		Engine.Run(3.5f);
		Assert.True(zone == null);
	}

	[Fact]
	public void ASpawnerMixesItsPrefabsByItsDrawAndSpawnsOneBatchAWave()
	{
		Get<lvlCount>(Scenes.DataKeeper().gameObject).level = 2;
		enemySpawn spawner = Scenes.Spawner(null);
		spawner.prefab = Scenes.Prefab(Scenes.Make("Walker", "A"));
		spawner.prefab2 = Scenes.Prefab(Scenes.Make("Runner", "B"));
		spawner.prefab3 = Scenes.Prefab(Scenes.Make("Crawler", "C"));
		Step();
		spawner.varyLevel = 1.35f;
		Engine.Run(1);
		// At level 2 with varyLevel 1.35, the first batch is one Runner and one Crawler and no
		// Walker.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { Count("A"), Count("B"), Count("C") });
		spawner.newWave();
		spawner.newWave();
		Engine.Run(1);
		// Two newWave calls add only one more batch, giving 2 and 2.
		Assert.Equal(new[] { 0, 2, 2 }, new[] { Count("A"), Count("B"), Count("C") });
	}

	[Fact]
	public void TheMotherFollowsIsFrozenByTheSecondHitAndFreedByThePlayer()
	{
		Scenes.Outside();
		Inbox gui = Receiver("PlayerGUI");
		var mom = Scenes.Make("Mum", "Mom").AddComponent<momScript>();
		mom.sprite = Scenes.Make("MumSprite", "Untagged", mom.transform);
		var tex = mom.sprite.AddComponent<AnimatedEnemyTexture>();
		tex.isMom = true;
		mom.sprite.AddComponent<FlipTex>();
		mom.sammich = Scenes.Prefab(Scenes.Make("Sandwich", "Sandwich"));
		GameObject player = Player(0, 0, 9);
		Engine.Run(0.5f);
		Assert.True(mom.transform.position.z > 2 && tex.rowNumber == 1);

		GameObject zombie = Scenes.Make("Zombie", "Enemy");
		Touch(tex, zombie);
		Step();
		// One enemy touch does not freeze the mother, but a second one does.
		Assert.False(mom.frozen);
		Touch(tex, zombie);
		Step();
		Vector3 at = mom.transform.position;
		Engine.Run(0.5f);
		Assert.True(mom.frozen && tex.rowNumber == 2 && mom.rigidbody.constraints == RigidbodyConstraints.FreezeAll);
		// While frozen, the mother stays exactly where she was.
		Assert.Equal(at, mom.transform.position);
		Touch(tex, player);
		Engine.Run(0.2f);
		// The player's touch unfreezes her, clears her hit count and lets her move toward the
		// player again.
		Assert.True(!mom.frozen && mom.zombieCount == 0 && mom.transform.position.z > at.z);

		mom.makeSammich();
		// makeSammich sends healthCheck and then haveSandwich to PlayerGUI and leaves one Sandwich
		// in the scene.
		Assert.Equal(new[] { "healthCheck", "haveSandwich" }, gui.got);
		Assert.Equal(1, Count("Sandwich"));
	}
}
