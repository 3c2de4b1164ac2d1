/*
 * Tests the menu scripts. They check that the intro shows and clears the stored high score, that
 * it switches cameras and loads level 1 when its animation ends, and that the character chooser
 * toggles its sprites and stays alive across the load.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroShowsTheStoredHighScoreAndKeyRDeletesTheScores()
	{
		PlayerPrefs.SetInt("HighScore", 7);
		Intro intro = Scenes.IntroPlayer(1);
		Step();
		// The stored integer is displayed as plain text.
		Assert.Equal("7", intro.HighScore.text);
		Engine.Press("r");
		Step();
		Assert.False(PlayerPrefs.HasKey("HighScore"));
	}

	[Fact]
	public void PlayIntroSwitchesCamerasAndLoadsLevel1WhenTheAnimationEnds()
	{
		Intro intro = Scenes.IntroPlayer(2);
		Step();
		Assert.True(intro.mainCam.enabled && !intro.IntroCam.enabled);
		intro.PlayIntro();
		Assert.True(!intro.mainCam.enabled && intro.IntroCam.enabled && intro.audio.isPlaying);
		Engine.Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.2f);
		// Level 1 loads between 1.9 and 2.1 seconds after PlayIntro.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheChooserSwapsCharactersShowsOnlyTheChosenAndSurvivesTheLoad()
	{
		CharacterSpawn chooser = Scenes.Chooser();
		Step();
		Assert.True(chooser.girlSprite.active && !chooser.guySprite.active);
		chooser.LeftSel();
		Step();
		Assert.True(chooser.boy && !chooser.girl && chooser.audio.isPlaying);
		Assert.True(chooser.guySprite.active && !chooser.girlSprite.active);
		chooser.RightSel();
		Step();
		Assert.True(chooser.girl && !chooser.boy && chooser.girlSprite.active && !chooser.guySprite.active);
		chooser.LoadLev();
		Step();
		Assert.Equal(1, Application.loadedLevel);
		// The chooser must not compare equal to null after the load, meaning it was not destroyed
		// with the old scene.
		Assert.False(chooser == null);
	}
}
