/*
 * Finishes races at chosen places and checks the results scene. The tests cover which level each
 * place unlocks and the saved rank, how a replayed race times its rivals, the results finding
 * their pause controller when it is unassigned, and the ad controller's messages. RaceAndFinish
 * loads a level through loadingScene and lets the first rivals cross three times before the
 * player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTests : Play
{
	/// <summary>A race of the level in which the first n rivals finish before the player.</summary>
	static void RaceAndFinish(int level, int rivalsAhead)
	{
		PlayerPrefs.SetInt("LevelNumer", level);
		Do("load loadingScene", "frames 50");
		for (int rival = 1; rival <= rivalsAhead; rival++)
			Do(Enumerable.Repeat(Cross.Replace("playerCar", "enemyCar" + rival), 3).ToArray());
		Do(Cross, Cross, Cross);
	}

	[Fact]
	public void ResultsUnlockTheNextLevelOnceAndASecondRaceTimesItsRivalsAnew()
	{
		Race();
		// Winning a first race unlocks level 2 and saves rank 1.
		Do(Cross, Cross, Cross);
		Assert.Contains("Label 110,580 400x400 \"Level 2 Unlocked\" labelsSyle", Drawn);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerRank"));
		// The left button replays; the second win shows no unlock because level 2 is already
		// unlocked, and enemyCar1 is again timed 100 after the player.
		Do(LeftButton, "frames 60", Cross, Cross, Cross);
		Assert.Equal("gameOverScene", Scene);
		Assert.DoesNotContain("Unlocked", Drawn);
		Assert.Equal(Timer_Script.player_Timer + 100, Timer_Script.enemy1_Timer);
		Assert.Contains("Label 760,320 200x200 \"01:40:93\" labelsSyle", Drawn);
		Do(RightButton);
		Assert.Equal("mainMenuScene", Scene);
	}

	[Fact]
	public void ResultsLookUpTheirPauseControllerBeforeShowingTheInterstitialWhenTheSceneLeavesItUnassigned()
	{
		Race();
		Do(Cross, Cross);
		// The third crossing loads the results at the end of its frame; their Start runs in the next.
		string results = Output(() =>
		{
			// Sending the trigger directly, outside Do, lets the test step single frames and clear
			// the field between the results' load and their Start.
			Named("FinishLine").SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("playerCar").collider);
			Player.Frame();
			Named("GameOverController").GetComponent<GameOverController_Script>().pauseCotroller = null;
			Player.Frame();
		});
		Assert.Contains("AdMob: interstitial shown", results);
		Assert.Contains("\"Level 2 Unlocked\"", Drawn);
	}

	[Fact]
	public void EachLevelUnlocksTheNextOnlyFromItsPlace()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 1);
		Do("frames 2");
		// Level 1 unlocks level 2 only from third place: three rivals ahead give rank 4 and no
		// unlock, two ahead unlock it. Level 2 needs second place and level 3 needs first.
		RaceAndFinish(1, 3);
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerRank"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel2"));
		RaceAndFinish(1, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel2"));
		Assert.Contains("\"Level 2 Unlocked\"", Drawn);
		RaceAndFinish(2, 2);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel3"));
		RaceAndFinish(2, 1);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel3"));
		RaceAndFinish(3, 1);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevel4"));
		RaceAndFinish(3, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel4"));
	}

	[Fact]
	public void EqualTimesKeepTheLaterRacersNameAndTimesShowMinutesSecondsAndHundredths()
	{
		Race();
		Do(Cross, Cross, Cross);
		// With no rival crossing, all five rivals get equal times, and their rows repeat one name.
		Assert.Equal(new[] { "User", "Storm", "Storm", "Storm", "Storm", "Storm" },
			GUI.drawn.Where(line => line.StartsWith("Label 430,")).Select(line => line.Split('"')[1]));
		// 83.456 seconds is 1 minute, 23 seconds and 45 hundredths, giving "01:23:45".
		Assert.Equal("01:23:45", Timer_Script.setTimeFormatforDisplay(83.456f));
	}

	[Fact]
	public void OurAdControllerStartsHeyzapHidesTheBannerAndAnswersItsMessages()
	{
		string race = Race();
		// Starting the race starts Heyzap and then hides the banner, in that order.
		Assert.Contains("Heyzap: started for YOUR_HEYZAP_PUBLISHER_ID\nAdMob: banner hidden", race);
		GameObject ads = Named("OurAdController");
		Assert.Contains("Heyzap: interstitial shown", Output(() => ads.SendMessage("ShowHeyZap")));
		Assert.Contains("AdMob: interstitial shown", Output(() => ads.SendMessage("AdmobInterShow")));
		Assert.Contains("AdMob: banner shown", Output(() => ads.SendMessage("ShowAdmobBanner")));
		Assert.Contains("AdMob: banner hidden", Output(() => ads.SendMessage("HideAdmobBanner")));
	}
}
