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
		spawner.varyLevel = 0.5f;
		Engine.Run(0.6f);

		GameObject zombie = GameObject.Find("Zombie");
		enemy z = Get<enemy>(zombie);
		AnimatedEnemyTexture tex = Get<AnimatedEnemyTexture>(z.sprite);
		Assert.NotSame(spawner.prefab, zombie);
		Assert.Same(zombie.transform, z.sprite.transform.parent);
		Assert.Equal(7, tex.fps);
		Assert.True(zombie.audio.isPlaying && z.sprite.audio.isPlaying);
		Assert.Equal("Untagged", zombie.tag);
		Engine.Run(0.2f);
		Assert.Equal("Enemy", zombie.tag);
		float before = Vector3.Distance(zombie.transform.position, player.transform.position);
		Engine.Run(0.2f);
		Assert.True(Vector3.Distance(zombie.transform.position, player.transform.position) < before - 0.5f);
		Assert.Equal(1, tex.rowNumber);
		Assert.Equal(Color.yellow, zombie.renderer.material.color);

		zombie.SendMessage("OnCollisionEnter", new Collision { gameObject = player }, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(new[] { "EnemyHit 10" }, gui.got);
		zombie.SendMessage("ZombieDeath", SendMessageOptions.DontRequireReceiver);
		zombie.SendMessage("ZombieDeath", SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, data.zombieCount);
		Assert.Equal(2, tex.rowNumber);
		Engine.Run(0.25f);
		Assert.True(zombie == null);
	}
}
