/*
 * Drives the garage scene through the command strings that Game.Run reads and checks the scene's
 * state after each step. One test shows that Next and Previous clicks change the shown car only
 * after a Target1 contact, and that a Target2 contact hides the car passed and saves its number in
 * SelectedPlayerCar. Another starts from a saved car six and checks a second visit. The last
 * checks the saved showcase car's centre of mass and torque, and that a Target1 contact stops and
 * freezes it.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
	/// <summary>
	/// Screen points at the right and left edges at height 350; GUI maps them through GUI.matrix
	/// before testing each button's rect.
	/// </summary>
	const string Next = "click 950 350", Previous = "click 60 350";

	[Fact]
	public void NextAndPreviousWaitForTheFirstTargetHideThePassedCarAndSaveTheChoice()
	{
		Do("frames 2", RightButton, Next);
		Assert.False(Named("GarageCar2").activeSelf);
		Do("collide Target1", Next, Next);
		Assert.True(Named("GarageCar2").activeSelf);
		Assert.False(Named("GarageCar3").activeSelf);
		Assert.True(Named("Target1").collider.isTrigger);
		Do("collide Target2");
		Assert.False(Named("GarageCar1").activeSelf);
		Assert.False(Named("Target1").collider.isTrigger);
		// The saved number is the car's own number: GarageCar2 is saved as 2.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Do("collide Target1", Previous, "collide Target2");
		Assert.True(Named("GarageCar1").activeSelf);
		Assert.False(Named("GarageCar2").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Do(RightButton);
		Assert.Equal("levelScene", Scene);
		Do(LeftButton, LeftButton);
		Assert.Equal("mainMenuScene", Scene);
	}

	[Fact]
	public void AReturnVisitWithCarSixSavedActsOnNoContactOfTheLastVisit()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 5);
		Do("frames 2", RightButton, "collide Target1", Next, "collide Target2", LeftButton, RightButton, "frames 2");
		Assert.Equal(6, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Assert.True(Named("GarageCar6").activeSelf);
		Do("collide Target1", Previous);
		Assert.True(Named("GarageCar5").activeSelf);
		Do("collide Target2");
		Assert.False(Named("GarageCar6").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Do("collide Target1", Next, "collide Target2");
		Assert.False(Named("GarageCar5").activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("SelectedPlayerCar"));
	}

	[Fact]
	public void TheSavedShowcaseCarDrivesInGearUntilTheFirstTargetFreezesIt()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 4);
		Do("frames 2", RightButton);
		GarageCar_Script car = Named("GarageCar4").GetComponent<GarageCar_Script>();
		Assert.True(car.gameObject.activeSelf);
		Assert.Equal(new Vector3(-0.085f, 0.1f, 0), car.rigidbody.centerOfMass);
		AssertGearChoice(car.FrontLeftWheel, car.FrontRightWheel, () => car.CurrentGear);
		// gears[2] is 1.88, so 600 / 1.88 * 2.5 is about 797.87, checked to two decimal places.
		Assert.Equal(600 / 1.88 * 2.5, car.FrontLeftWheel.motorTorque, 2);
		Do("collide Target1", "frames 1");
		Assert.Equal(0, car.FrontRightWheel.motorTorque);
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
	}
}
