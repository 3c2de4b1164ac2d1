/*
 * Tests the sprite and motion scripts by sending them their messages or calling them directly,
 * then reading back transform values, texture offset and scale, row numbers and aim flags. Time is
 * advanced with single frames or whole seconds. The jump test also compares peak heights at two
 * frame rates.
 */
using UnityEngine;
using Xunit;

public class SpriteTests : GameTest
{
	[Fact]
	public void AnEnemySpriteSetsItsOffsetAndScaleOnA4x4Sheet()
	{
		var tex = Scenes.Make("ZombieSprite").AddComponent<AnimatedEnemyTexture>();
		tex.totalCells = 16;
		Engine.Frame(0.55f);
		Assert.Equal(new Vector2(0.25f, 0.5f), tex.renderer.material.GetTextureOffset("_MainTex"));
		// Sixteen cells on a 4 by 4 sheet give each cell a quarter of the texture on both axes. At
		// 0.55 seconds the offset points to column 1 at height 0.5.
		Assert.Equal(new Vector2(0.25f, 0.25f), tex.renderer.material.GetTextureScale("_MainTex"));
	}

	[Fact]
	public void ThePlayerSpriteMirrorsAndPicksItsRowByFacingAndAim()
	{
		var sprite = Scenes.Make("Graphics").AddComponent<AnimatedTextureExtendedUV>();
		sprite.transform.localScale = new Vector3(2, 1, 1);
		Step();
		Send(sprite, "FlipRight");
		Step();
		// FlipRight mirrors by negating the x scale, so 2 becomes -2. FlipLeft restores it.
		Assert.Equal(-2, sprite.transform.localScale.x);
		Assert.Equal(0.5f, sprite.renderer.material.GetTextureOffset("_MainTex").y);
		Send(sprite, "upShoot");
		Send(sprite, "Idle");
		// The rows are: 3 for aiming up and 2 for aiming down while facing right, then 1 and 0
		// after turning left.
		Assert.Equal(3, sprite.rowNumber);
		Send(sprite, "downShoot");
		Assert.Equal(2, sprite.rowNumber);
		Send(sprite, "FlipLeft");
		Assert.Equal(2, sprite.transform.localScale.x);
		Assert.Equal(1, sprite.rowNumber);
		Send(sprite, "Idle");
		Assert.Equal(0, sprite.rowNumber);
	}

	[Fact]
	public void FlipTexMirrorsByItsScaleAndKeepsTheAim()
	{
		var flip = Scenes.Make("Graphics").AddComponent<FlipTex>();
		flip.transform.localScale = new Vector3(3, 1, 1);
		Step();
		flip.FlipRight();
		Step();
		Assert.Equal(-3, flip.transform.localScale.x);
		flip.FlipLeft();
		Step();
		Assert.Equal(3, flip.transform.localScale.x);
		flip.upShoot();
		Assert.True(flip.up && !flip.down);
		flip.downShoot();
		Assert.True(flip.down && !flip.up);
		flip.upDownReset();
		Assert.False(flip.up || flip.down);
	}

	[Fact]
	public void SprayMovesTheWayTheSpriteFacesOrAimsAndGoesAfterASecond()
	{
		var facing = Scenes.Make("Graphics").AddComponent<FlipTex>();
		GameObject spray = Scenes.Prefab(Scenes.Make("Spray"));
		spray.AddComponent<Spray>();
		facing.FlipRight();
		var right = (GameObject)Object.Instantiate(spray, new Vector3(), spray.transform.rotation);
		facing.up = facing.down = true;
		var up = (GameObject)Object.Instantiate(spray, new Vector3(), spray.transform.rotation);
		Step();
		Assert.Equal(new Vector3(5, 0, 0), right.transform.position);
		// Within one frame, a spray facing right moves 5 along x, while one with both aim flags
		// set moves 5 along z.
		Assert.Equal(new Vector3(0, 0, 5), up.transform.position);
		Engine.Run(1);
		Assert.True(right == null && up == null);
	}

	[Fact]
	public void TheBusMovesAlongItsYAxisAndGoesAfterTwoSeconds()
	{
		var bus = Scenes.Make("bus").AddComponent<busScript>();
		bus.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
		Step();
		// Rotating 90 degrees about z turns the bus's local y axis toward -x, so 5 units along it
		// ends at (-5, 0, 0).
		Assert.True(Vector3.Distance(new Vector3(-5, 0, 0), bus.transform.position) < 0.001f);
		Engine.Run(2);
		Assert.True(bus == null);
	}

	[Fact]
	public void SpriteLookAtKeepsItsFirstRotationWhateverItsParentDoes()
	{
		GameObject zombie = Scenes.Make("Zombie");
		var look = Scenes.Make("ZombieSprite", "Untagged", zombie.transform).AddComponent<SpriteLookAt>();
		look.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
		Step();
		zombie.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Step();
		// The parent turns to 90 degrees, but the child's world y rotation stays at 30, checked to
		// 3 decimals.
		Assert.Equal(30, look.transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void KeyXJumpsTheFallBuildsAndLandingAllowsTheNextJump()
	{
		var jump = Player().AddComponent<DoJump>();
		Step();
		Engine.Press("x");
		Step();
		Assert.True(jump.Jumping);
		Step();
		Assert.True(jump.transform.position.y > 0);
		Engine.Run(1);
		Assert.False(jump.Jumping);
		// Landing puts the player back at exactly y 0 and clears Jumping, so a new x press jumps
		// again.
		Assert.Equal(0, jump.transform.position.y);
		Engine.Press("x");
		Step();
		Assert.True(jump.Jumping);

		// The jump is as high at 30 frames a second as at 120.
		float[] peaks = new float[2];
		// Each pass waits a second to land, jumps, then steps one second of frames at 1/30 or
		// 1/120 and keeps the highest y. The two peaks must differ by no more than a factor of
		// 1.25.
		for (int i = 0; i < 2; i++)
		{
			float dt = i == 0 ? 1f / 30 : 1f / 120;
			Engine.Run(1);
			Engine.Press("x");
			for (int f = 0; f < 1 / dt; f++)
			{
				Engine.Frame(dt);
				peaks[i] = System.Math.Max(peaks[i], jump.transform.position.y);
			}
		}
		Assert.InRange(peaks[0] / peaks[1], 0.8f, 1.25f);
	}
}
