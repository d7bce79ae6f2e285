/*
 * Plays level 1 races and checks the countdown and clock, the car's controls, lights, drag,
 * steering and speedometer, gear choice and the camera button. It also checks the live position
 * and lap counters fed by checkpoint and finish-line triggers, the end of the race with its ranked
 * results, and pausing. A "trigger n car" command enters checkpoint n with the tagged car. Race
 * from the Play base reaches the first frame after GO.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	const string CameraButton = "click 50 200";

	[Fact]
	public void CountdownRunsFrom03ToGoThenTheClockCountsTheRace()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 1);
		// One frame after choosing the level the countdown shows 03 and the clock 00:00:00; each
		// later step comes 16 frames on.
		Do("frames 2", RightButton, RightButton, Level1, "frames 1");
		Assert.Contains("Label 480,150 170x320 \"03\" timerStyle", Drawn);
		Assert.Contains("Label 700,60 200x200 \"00:00:00\" timerStyle", Drawn);
		Do("frames 16");
		Assert.Contains("\"02\"", Drawn);
		Do("frames 16");
		Assert.Contains("\"01\"", Drawn);
		Do("frames 16");
		Assert.Contains("\"GO\"", Drawn);
		Do("frames 16");
		// Once the count ends, its label goes and the clock is drawn with a smaller label.
		Assert.Contains("Label 700,60 50x50 \"00:01:00\" timerStyle", Drawn);
		Assert.DoesNotContain("GO", Drawn);
	}

	[Fact]
	public void RaceAndBrakeButtonsSteeringAndSpeedometerDriveTheSelectedCar()
	{
		// Car 2 is selected, so the scene holds PlayerCar2 with its own centre of mass.
		Race(2);
		PlayerCar_Script car = Named("PlayerCar2").GetComponent<PlayerCar_Script>();
		Assert.Equal(new Vector3(-0.038f, 0.1f, 0), car.rigidbody.centerOfMass);
		Assert.Equal("bgMusic_GamePlayClip", Music.clip.name);
		// Holding the race button for one frame sets speedFactor to 1 with drag 0.1; on the next
		// frame without the hold speedFactor falls back to 0, while the front wheel keeps the
		// torque given by the hold.
		Do("hold 940 600 1");
		Assert.Equal(1, car.speedFactor);
		Assert.Equal(0.1f, car.rigidbody.drag);
		Do("frames 1");
		Assert.Equal(600 / 4.31, car.FrontLeftWheel.motorTorque, 2);
		Assert.Equal(0, car.speedFactor);
		// Holding the brake lights both back lights, sets speedFactor to -1 and raises drag to 1;
		// they go out once the hold ends.
		Do("hold 60 650 1");
		Assert.True(car.backLightOne.activeSelf && car.backLightTwo.activeSelf);
		Assert.Equal(-1, car.speedFactor);
		Assert.Equal(1, car.rigidbody.drag);
		Do("axis Horizontal 0.5", "frames 1");
		Assert.Equal(5, car.FrontLeftWheel.steerAngle);
		Assert.False(car.backLightOne.activeSelf);
		// On Android the steering comes from the accelerometer, so an x tilt of -0.3 steers the
		// front right wheel to -3, and a speed of 20 along z draws 24 on the speedometer.
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(-0.3f, 0, 0);
		car.rigidbody.velocity = new Vector3(0, 0, 20);
		Do("frames 1");
		Assert.Equal(-3, car.FrontRightWheel.steerAngle, 4);
		Assert.Contains("Label 460,75 100x50 \"24\" speedTextStyle", Drawn);
		// The breakCar and moveCar messages print their lines and switch backLightTwo on with drag
		// 4, then off again.
		Assert.Contains("Break Method Call", Output(() => car.SendMessage("breakCar")));
		Assert.True(car.backLightTwo.activeSelf);
		Assert.Equal(4, car.rigidbody.drag);
		Assert.Contains("Move Method Call", Output(() => car.SendMessage("moveCar")));
		Assert.False(car.backLightTwo.activeSelf);
	}

	[Fact]
	public void ThePlayerCarChoosesItsGearFromTheEngineRpm()
	{
		Race();
		PlayerCar_Script car = Named("PlayerCar1").GetComponent<PlayerCar_Script>();
		AssertGearChoice(car.FrontLeftWheel, car.FrontRightWheel, () => car.CurrentGear);
	}

	[Fact]
	public void CameraButtonCyclesFarFollowFrontCameraAndBack()
	{
		Race();
		// The camera button cycles through three views: a far follow position, then the front
		// camera, then the main camera back at distance 25 and height 8, which the Play base
		// resets for each run.
		Do(CameraButton);
		Assert.Equal(new Vector3(0, 12, -40), Named("Main Camera").transform.position);
		Do(CameraButton);
		Assert.True(Named("FrontCamera").camera.enabled);
		Assert.False(Named("Main Camera").camera.enabled);
		Do(CameraButton);
		Assert.False(Named("FrontCamera").camera.enabled);
		Assert.True(Named("Main Camera").camera.enabled);
		Assert.Equal(new Vector3(0, 8, -25), Named("Main Camera").transform.position);
	}

	[Fact]
	public void CheckpointsAndLapsGiveTheLivePositionAndWrongWayShowsWhenFacingBack()
	{
		Race();
		// The player at checkpoint 2 is behind enemyCar1 at 3 and ahead of enemyCar3 at 1, so it
		// is shown 2/6.
		Do("trigger 2 playerCar", "trigger 1 enemyCar3", "trigger 3 enemyCar1");
		Assert.Equal(2, carsController_Script.player_checkPoint);
		Assert.Equal(1, carsController_Script.enemy3_checkPoint);
		Assert.Contains("Label 20,96 120x60 \"2/6\" randomTextStyle", Drawn);
		// A finish-line crossing raises the player's lap to 1/2 and puts it first. The wrong-way
		// label stays empty until the car faces back along z.
		Do(Cross);
		Assert.Contains("Label 20,96 120x60 \"1/6\" randomTextStyle", Drawn);
		Assert.Contains("Label 925,95 130x65 \"1/2\" randomTextStyle", Drawn);
		Assert.Contains("Label 380,160 300x50 randomTextStyle", Drawn);
		Named("PlayerCar1").transform.forward = new Vector3(0, 0, -1);
		Do("frames 1");
		Assert.Contains("Label 380,160 300x50 \"Wrong Way\" randomTextStyle", Drawn);
	}

	[Fact]
	public void LapsRankBeforeCheckpointsAndATieWithTheLeaderKeepsThePreviousPosition()
	{
		Race();
		// Player at checkpoint 3 leads enemyCar1 at 2. enemyCar2's crossing outranks any
		// checkpoint, pushing the player to 2/6 until the player crosses too, and enemyCar2 then
		// reaching checkpoint 3 leaves the player shown 1/6.
		Do("trigger 2 enemyCar1", "trigger 3 playerCar");
		Assert.Contains("\"1/6\"", Drawn);
		Do(Cross.Replace("playerCar", "enemyCar2"));
		Assert.Contains("\"2/6\"", Drawn);
		Do(Cross);
		Assert.Contains("\"1/6\"", Drawn);
		Do("trigger 3 enemyCar2");
		Assert.Contains("\"1/6\"", Drawn);
	}

	[Fact]
	public void TheThirdCrossingEndsTheRaceWithRivalsTimedAndAllSixRanked()
	{
		Race();
		// enemyCar5 finishes all three crossings first; the other rivals are left at different
		// checkpoints, so the player's third crossing finishes it second.
		Do(Cross.Replace("playerCar", "enemyCar5"), Cross.Replace("playerCar", "enemyCar5"), Cross.Replace("playerCar", "enemyCar5"));
		Do("trigger 3 enemyCar1", "trigger 2 enemyCar2", "trigger 1 enemyCar3", Cross, Cross);
		Assert.Equal("gamePlayScene 1", Scene);
		string finish = Do(Cross);
		Assert.Equal("gameOverScene", Scene);
		Assert.Contains("Heyzap: interstitial shown", finish);
		Assert.Contains("AdMob: interstitial shown", finish);
		Assert.Equal("bgMusic_MenuClip", Music.clip.name);
		// Rivals still racing at the finish are given times offset from the player's, with
		// enemyCar1 97 and enemyCar4 100 after it.
		Assert.Equal(Timer_Script.player_Timer + 97, Timer_Script.enemy1_Timer);
		Assert.Equal(Timer_Script.player_Timer + 100, Timer_Script.enemy4_Timer);
		Assert.Equal(new[] { "Storm", "User", "Falcon", "Comet", "Viper", "Blaze" },
			GUI.drawn.Where(line => line.StartsWith("Label 430,")).Select(line => line.Split('"')[1]));
		Assert.Contains("Label 760,275 400x400 \"00:00:31\" labelsSyle", Drawn);
	}

	[Fact]
	public void PauseMutesShowsAdsAndStopsTimeAndResumeReplayAndMainMenuLeaveIt()
	{
		PlayerPrefs.SetFloat("FXVolume", 0.375f);
		Race();
		AudioSource engine = Named("PlayerCar1").audio;
		Assert.Equal(0.375f, engine.volume);
		// Pausing shows two ads, mutes the engine, hides the race buttons and freezes the clock,
		// whose label stays unchanged over three frames.
		string paused = Do(PauseButton, "frames 1");
		Assert.Contains("Heyzap: interstitial shown", paused);
		Assert.Contains("LeadBolt: ad shown", paused);
		Assert.Equal(0, engine.volume);
		Assert.DoesNotContain("raceButtonStyle", Drawn);
		string clock = GUI.drawn.Single(line => line.StartsWith("Label 700,60"));
		Do("frames 3");
		Assert.Contains(clock, Drawn);
		// The left button resumes, restoring the race buttons, the running clock and the engine at
		// the saved effects volume.
		Do(LeftButton);
		Assert.Contains("raceButtonStyle", Drawn);
		Assert.DoesNotContain(clock, Drawn);
		Assert.Equal(0.375f, engine.volume);
		// The middle pause button replays the level from a new countdown; the right one leaves for
		// the main menu and its music.
		Do(PauseButton, "click 500 670", "frames 1");
		Assert.Contains("\"03\"", Drawn);
		Do("frames 50", PauseButton, RightButton);
		Assert.Equal("mainMenuScene", Scene);
		Assert.Equal("bgMusic_MenuClip", Music.clip.name);
	}
}
