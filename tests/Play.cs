using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game from startUpScene, played through the example's scene table and
/// the commands a user types.
/// </summary>
public abstract class Play
{
	protected const string RightButton = "click 800 670", LeftButton = "click 100 670", Level1 = "click 300 280";
	protected const string PauseButton = "click 950 200", Cross = "trigger FinishLine playerCar";

	protected Play()
	{
		// A new run starts with these statics at their first values; no scene sets them back.
		PlayerCar_Script.disableControls = false;
		GarageCar_Script.freezeCar = false;
		CameraSmoothFollow_Script.distance = 25;
		CameraSmoothFollow_Script.height = 8;
		Game.Start();
	}

	/// <summary>What the action printed, which holds no exception.</summary>
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		action();
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}

	protected static string Do(params string[] commands) { return Output(() => Array.ForEach(commands, Game.Run)); }

	/// <summary>From the start through the garage (car n) and level 1 to the race's first frame after GO.</summary>
	protected static string Race(int car = 1)
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", car);
		return Do("frames 2", RightButton, RightButton, Level1, "frames 50");
	}

	/// <summary>
	/// Wheels at 2000, 5000, 10 and 600 rpm from gear 0: up to the first ratio under the maximum (1.41),
	/// no gear fits twice, down to the last ratio over the minimum (1.88).
	/// </summary>
	protected static void AssertGearChoice(WheelCollider left, WheelCollider right, Func<int> gear)
	{
		foreach (var (rpm, expected) in new[] { (2000f, 3), (5000f, 3), (10f, 3), (600f, 2) })
		{
			left.rpm = right.rpm = rpm;
			Do("frames 1");
			Assert.Equal(expected, gear());
		}
	}

	protected static string Drawn => string.Join("\n", GUI.drawn);
	protected static string Scene => Application.loadedLevelName;
	protected static GameObject Named(string name) { return Player.Objects.First(o => o.name == name); }
	protected static AudioSource Music => Named("StartUpController").GetComponent<StartUpSoundController_Script>().bgMusic;
}
