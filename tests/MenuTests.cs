/*
 * Checks the start-up audio and the main menu's routes. It steps the sound and effects settings,
 * checking their volumes, hud levels and saved values, including where the counters stop. It also
 * checks that clicks on a 2048x1536 screen land where the scaled layout draws its buttons. Every
 * test starts from a fresh run, with the saved volumes read at start-up.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	const string SoundPlus = "click 360 460", SoundMinus = "click 160 460", FxPlus = "click 850 460", FxMinus = "click 640 460";

	[Fact]
	public void StartUpPlaysMenuMusicAtTheSavedVolumesAndKeepsItIntoTheMainMenu()
	{
		PlayerPrefs.SetFloat("soundVolume", 0.5f);
		PlayerPrefs.SetFloat("FXVolume", 0.25f);
		Do("frames 2");
		Assert.Equal("mainMenuScene", Scene);
		Assert.True(Music.isPlaying && Music.loop);
		Assert.Equal("bgMusic_MenuClip", Music.clip.name);
		Assert.Equal(0.5f, Music.volume);
		Assert.Equal(0.25f, StartUpSoundController_Script.buttonSound.volume);
	}

	[Fact]
	public void MainMenuShowsTheBannerAndLeadsToTheGarageOrTheSettings()
	{
		// Do returns what the commands printed, so the banner must show in the main menu and hide
		// on leaving for the garage.
		Assert.Contains("AdMob: banner shown", Do("frames 2"));
		Assert.Contains("AdMob: banner hidden", Do(RightButton));
		Assert.Equal("carGarageScene", Scene);
		Do(LeftButton, LeftButton);
		Assert.Equal("settingsSoundMenu", Scene);
	}

	[Fact]
	public void SoundSettingsStepTheVolumesWithTheirHudLevelsAndSaveThem()
	{
		// One step of each control sets music to 0.25 at hud level 4 and effects to 0.5 at hud
		// level 5, and saves both.
		Do("frames 2", LeftButton, SoundPlus, FxMinus);
		Assert.Contains("DrawTexture 176,311 168x168 hudTexture4", Drawn);
		Assert.Contains("DrawTexture 660,311 168x168 hudTexture5", Drawn);
		Assert.Equal(0.25f, Music.volume);
		Assert.Equal(0.5f, StartUpSoundController_Script.buttonSound.volume);
		Assert.Equal(4, PlayerPrefs.GetInt("soundHud"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("FXVolume"));
		Do(LeftButton);
		Assert.Equal("mainMenuScene", Scene);
	}

	[Fact]
	public void SettingsCountersStopAtZeroAndEightWhileTheVolumeStillStepsAndComeBackNextVisit()
	{
		// Three effect steps and four sound steps overrun the counters: fxHud holds at 8 and
		// soundHud at 0, while the volumes end at 1 and 0.
		Do("frames 2", LeftButton, FxPlus, FxPlus, FxPlus, SoundMinus, SoundMinus, SoundMinus, SoundMinus);
		Assert.Equal(8, PlayerPrefs.GetInt("fxHud"));
		Assert.Equal(1f, StartUpSoundController_Script.buttonSound.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("soundHud"));
		Assert.Equal(0f, Music.volume);
		// Leaving and coming back redraws the hud from the saved counters, not from defaults.
		Do(LeftButton, LeftButton);
		Assert.Contains("DrawTexture 176,311 168x168 hudTexture0", Drawn);
		Assert.Contains("DrawTexture 660,311 168x168 hudTexture8", Drawn);
	}

	[Fact]
	public void CreditsBackLeadsToTheMainMenuScaledToTheScreen()
	{
		Screen.width = 2048;
		Screen.height = 1536;
		// At this size a click at half the coordinates of the back button misses it, so the run
		// stays in the credits.
		Do("frames 2", "load creditsScene", "click 150 700");
		Assert.Equal("creditsScene", Scene);
		Do("click 300 1400");
		Assert.Equal("mainMenuScene", Scene);
	}

	[Fact]
	public void ButtonsAnswerWhereTheScaledLayoutDrawsThemOnA2048By1536Screen()
	{
		Screen.width = 2048;
		Screen.height = 1536;
		PlayerPrefs.SetInt("SelectedPlayerCar", 1);
		Do("frames 2", RightButton);
		Assert.Equal("mainMenuScene", Scene);
		// These are the garage, level-menu, level 1 and pause clicks of the other tests doubled on
		// both axes, with 50 frames between them for the countdown.
		Do("click 1600 1340", "click 1600 1340", "click 600 560", "frames 50", "click 1900 400");
		Assert.True(PauseController_Script.paused);
		// The doubled left button resumes the race.
		Do("click 200 1340");
		Assert.False(PauseController_Script.paused);
	}
}
