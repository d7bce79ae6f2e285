/*
 * Drives runs from start-up through the garage into the level menu and checks three things: locked
 * levels draw a lock and show their unlock condition when clicked, an unlocked level starts its
 * race and stores its number, and the loading scenes lead to the stored level's race or to the
 * garage. The Play base starts a fresh run for each test, so the PlayerPrefs set here apply before
 * the commands run.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	const string Level3 = "click 300 500", Close = "click 820 290";

	[Fact]
	public void LockedLevelsShowTheirConditionUntilUnlockedAndALevelStartsItsRace()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 1);
		// Two right-button presses go from the main menu through the garage to the level menu.
		Do("frames 2", RightButton, RightButton);
		Assert.Contains("DrawTexture 554,187 340x186 lockLevelTexture", Drawn);
		Assert.Contains("DrawTexture 130,403 340x186 lockLevelTexture", Drawn);
		Assert.Contains("DrawTexture 555,404 340x186 lockLevelTexture", Drawn);
		Do("click 700 280");
		Assert.Contains("\"To Unlock:\\nCross Finish Line atleast 3rd in Level 1\"", Drawn);
		// Each condition opens as a popup, so Close dismisses it before the next level is clicked.
		Do(Close, Level3);
		Assert.Contains("\"To Unlock:\\nCross Finish Line atleast 2nd in Level 2\"", Drawn);
		Do(Close, "click 700 500");
		Assert.Contains("\"To Unlock:\\nCross Finish Line 1st in Level 3\"", Drawn);
		Do(Level1);
		Assert.Equal("levelScene", Scene);
		Do(Close);
		Assert.Contains("levelButtonsStyle01", Drawn);
		// The unlock flag is read again each frame, so setting it mid-run removes level 3's lock
		// on the next frame.
		PlayerPrefs.SetInt("UnlockedLevel3", 1);
		Do("frames 1");
		Assert.DoesNotContain("DrawTexture 130,403", Drawn);
		Do(Level3);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
		Assert.Equal("gamePlayScene 3", Scene);
	}

	[Fact]
	public void LoadingStartsTheRaceOfTheChosenLevelAndTheGarageLoaderTheGarage()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 1);
		Do("frames 2");
		for (int level = 1; level <= 4; level++)
		{
			PlayerPrefs.SetInt("LevelNumer", level);
			Do("load loadingScene");
			Assert.Equal("gamePlayScene " + level, Scene);
		}
		Do("load garageLoadingScene");
		Assert.Equal("carGarageScene", Scene);
	}
}
