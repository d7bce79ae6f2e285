// The Unity player's part: the scene table in build order, each scene laid out with the objects the
// scripts look up and the inspector fields they leave to the scene, and the typed commands that run
// frames, press the mouse and report contacts. Program.cs and the tests both drive it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Gear ratios for the garage and race cars. Each car's GearRatio is set to this same array
	/// instance, so a write to one element would show in every car built from it.
	/// </summary>
	static readonly float[] gears = { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };

	/// <summary>A new run: the scene table registered and build index 0 loaded.</summary>
	public static void Start()
	{
		// Reset comes first because AddScene appends: calling Start again without it would leave
		// the last run's scenes, objects, prefs and input in place.
		Player.Reset();
		// The order of the AddScene calls is the build order: startUpScene is index 0, the four
		// gameplay scenes are 6 to 9 and garageLoadingScene is 12.
		Player.AddScene("startUpScene", () => Add<StartUpSoundController_Script>(new GameObject("StartUpController")));
		Player.AddScene("mainMenuScene", () =>
		{
			// The main menu gets the banner and interstitial objects but no OurAdController, so
			// the null from Admob is dropped.
			Admob(false);
			Add<MainMenuController_Script>(new GameObject("MainMenuController"));
		});
		// Add fills only fields of exactly Texture type, so the Texture array is set here: nine
		// placeholders named hudTexture0 to hudTexture8.
		Player.AddScene("settingsSoundMenu", () =>
			Add<settingSoundVolumeController_Script>(new GameObject("SettingsController")).hudTexture =
				Enumerable.Range(0, 9).Select(i => new Texture { name = "hudTexture" + i }).ToArray());
		Player.AddScene("carGarageScene", Garage);
		Player.AddScene("levelScene", () => Add<LevelController_Script>(new GameObject("LevelController")));
		Player.AddScene("loadingScene", () => new GameObject("Loading").AddComponent<LoadingScript>());
		// Every gameplay scene, "gamePlayScene 1" to "gamePlayScene 4", is built by the same Race
		// method.
		for (int level = 1; level <= 4; level++)
			Player.AddScene("gamePlayScene " + level, Race);
		Player.AddScene("gameOverScene", () =>
		{
			GameObject ads = Admob(true);
			PauseController_Script pause = Add<PauseController_Script>(new GameObject("PauseController"));
			pause.ourAddController = ads;
			// Disabled, the pause controller gets no Start, Update or OnGUI from Player.Frame, but
			// GameOverController_Script still holds it through pauseCotroller.
			pause.enabled = false;
			Add<GameOverController_Script>(new GameObject("GameOverController")).pauseCotroller = pause;
		});
		Player.AddScene("creditsScene", () => Add<CreditsController_Script1>(new GameObject("CreditsController")));
		Player.AddScene("garageLoadingScene", () => new GameObject("GarageLoading").AddComponent<loadingSeneGarage>());
		// Load builds startUpScene at once, but its scripts' Start runs only in the first Frame.
		Player.Load(0);
	}

	static void Garage()
	{
		GameObject[] cars = Enumerable.Range(1, 6).Select(i =>
		{
			var car = new GameObject("GarageCar" + i);
			car.AddComponent<Rigidbody>();
			GarageCar_Script script = Add<GarageCar_Script>(car);
			script.FrontLeftWheel = car.AddComponent<WheelCollider>();
			script.FrontRightWheel = car.AddComponent<WheelCollider>();
			script.GearRatio = gears;
			// Inactive cars are skipped by Frame, Find and FindGameObjectWithTag, so none of them
			// starts until a script activates it.
			car.SetActive(false);
			return car;
		}).ToArray();
		var target1 = new GameObject("Target1");
		target1.AddComponent<Collider>();
		target1.AddComponent<GarageTarget1Controller_Script>();
		var target2 = new GameObject("Target2");
		target2.AddComponent<Collider>();
		target2.AddComponent<GarageTarget2Controller_Script1>();
		GarageController_Script garage = Add<GarageController_Script>(new GameObject("GarageController"));
		garage.grageCarsArray = cars;
		// Index 0 is Target1 and index 1 is Target2.
		garage.targetArray = new[] { target1, target2 };
	}

	static void Race()
	{
		GameObject ads = Admob(true);
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraSmoothFollow_Script>();
		new GameObject("FrontCamera").AddComponent<Camera>();
		for (int i = 0; i < 4; i++)
		{
			// The names "0" to "3" are integers so that SortingGO_Script.SortArray can parse them
			// and order the checkpoints by number.
			var checkPoint = new GameObject(i.ToString()) { tag = "checkPoints" };
			checkPoint.AddComponent<Collider>().isTrigger = true;
			checkPoint.AddComponent<CheckPointController_Script>();
		}
		var finishLine = new GameObject("FinishLine");
		finishLine.AddComponent<Collider>().isTrigger = true;
		Add<FinishLineController_Script>(finishLine).ourAddController = ads;
		GameObject[] players = Enumerable.Range(1, 6).Select(i =>
		{
			// All six cars share the playerCar tag but start inactive, so
			// FindGameObjectWithTag("playerCar") in CameraSmoothFollow_Script finds the first car
			// a script has activated.
			var car = new GameObject("PlayerCar" + i) { tag = "playerCar" };
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			PlayerCar_Script script = Add<PlayerCar_Script>(car);
			script.FrontLeftWheel = car.AddComponent<WheelCollider>();
			script.FrontRightWheel = car.AddComponent<WheelCollider>();
			script.GearRatio = gears;
			script.backLightOne = new GameObject("BackLightOne" + i);
			script.backLightTwo = new GameObject("BackLightTwo" + i);
			// SoundController_Script sets audio.volume in every Update, which needs this
			// AudioSource on the same object.
			car.AddComponent<AudioSource>();
			car.AddComponent<SoundController_Script>();
			car.SetActive(false);
			return car;
		}).ToArray();
		// Enemy i gets drivers[i - 1]: car 1 AI_Script1, car 2 AI_Script, car 3 AI_Script2, and
		// cars 4 and 5 AI_Script3.
		Type[] drivers = { typeof(AI_Script1), typeof(AI_Script), typeof(AI_Script2), typeof(AI_Script3), typeof(AI_Script3) };
		GameObject[] enemies = Enumerable.Range(1, 5).Select(i =>
		{
			var car = new GameObject("Enemy_AICar0" + i) { tag = "enemyCar" + i };
			car.AddComponent<Collider>();
			// It is added by type and not through Add, so its GUIStyle, Texture and AudioClip
			// fields stay unfilled.
			car.AddComponent(drivers[i - 1]);
			return car;
		}).ToArray();
		carsController_Script cars = Add<carsController_Script>(new GameObject("CarsController"));
		cars.playerCarArray = players;
		cars.enemyCarArray = enemies;
		Add<Timer_Script>(new GameObject("Timer"));
		Add<PauseController_Script>(new GameObject("PauseController")).ourAddController = ads;
	}

	/// <summary>The banner and interstitial objects, and OurAdController in the scenes that have it.</summary>
	static GameObject Admob(bool withController)
	{
		// Each scene that calls this makes its own pair, and loading the next scene removes them
		// because they are not kept by DontDestroyOnLoad.
		new GameObject("AdmobVNTISObject") { tag = "Banner" }.AddComponent<AdmobVNTIS>();
		new GameObject("AdmobVNTISInterstitialObject") { tag = "Intersti" }.AddComponent<AdmobVNTIS_Interstitial>();
		if (!withController)
			return null;
		var controller = new GameObject("OurAdController");
		controller.AddComponent<OurAdController>();
		return controller;
	}

	/// <summary>Adds the script with each GUIStyle, Texture and AudioClip field filled by a blank placeholder named after the field.</summary>
	static T Add<T>(GameObject owner) where T : Component
	{
		// The fields are filled right after AddComponent, before the next Frame runs the script's
		// Start. Only exact field types match, so arrays and public fields of other types keep
		// their values.
		T script = owner.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Each placeholder carries the field's name, so a GUI call that uses it prints that
			// name at the end of its drawn line.
			object blank = field.FieldType == typeof(GUIStyle) ? new GUIStyle { name = field.Name }
				: field.FieldType == typeof(Texture) ? new Texture { name = field.Name }
				: field.FieldType == typeof(AudioClip) ? (object)new AudioClip { name = field.Name } : null;
			if (blank != null)
				field.SetValue(script, blank);
		}
		return script;
	}

	/// <summary>Runs one command, then prints the scene and what the GUI drew in the last frame.</summary>
	public static void Run(string line)
	{
		// Words are split on single spaces, so a doubled space gives an empty word; rest is
		// everything after the command word, spaces kept.
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "frames":
					Frames(int.Parse(words[1]));
					break;
				case "click":
					// Frame clears the click at the end of the first frame, so only that frame's
					// OnGUI sees it. The second frame starts and draws any scene that the click
					// loaded.
					Player.click = Point(words);
					Frames(2);
					break;
				case "hold":
					// For example "hold 950 350 5" keeps the mouse down for five frames, and a
					// RepeatButton there is true in each of them.
					Player.held = Point(words);
					Frames(int.Parse(words[3]));
					Player.held = null;
					break;
				case "axis":
					Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
					break;
				case "trigger":
					// The object name may contain spaces, so it runs up to the last space; the
					// last word is a tag, and the first active object with that tag passes its
					// collider.
					Named(rest.Substring(0, rest.LastIndexOf(' '))).SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag(words.Last()).collider);
					Frames(2);
					break;
				case "collide":
					Named(rest).SendMessage("OnCollisionEnter", new Collision());
					Frames(2);
					break;
				case "load":
					// The load takes effect at the end of the first frame; the second frame runs
					// the new scene's Start and OnGUI.
					Application.LoadLevel(rest);
					Frames(2);
					break;
				case "show":
					// GetFields with no flags gives public static fields as well as public
					// instance fields.
					foreach (Component part in Named(rest).GetComponents<Component>())
						Console.WriteLine(part.GetType().Name + ":" + string.Concat(part.GetType().GetFields().Select(f => " " + f.Name + "=" + Text(f.GetValue(part)))));
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (SystemException)
		{
			Console.WriteLine("cannot run: " + line);
		}
		// This runs even after a failure or an axis command, so it may reprint the drawing of an
		// earlier frame.
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (string drawn in GUI.drawn)
			Console.WriteLine(drawn);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Player.Frame();
	}

	static Vector3 Point(string[] words)
	{
		return new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
	}

	/// <summary>
	/// This searches inactive objects too, and First throws InvalidOperationException when no name
	/// matches, which Run reports as "cannot run".
	/// </summary>
	static GameObject Named(string name) { return Player.Objects.First(o => o.name == name); }

	static string Text(object value)
	{
		if (value == null)
			return "null";
		// An array is joined with each element's ToString; for example targetArray prints as
		// [Target1,Target2], since Object.ToString gives the name.
		return value is Array items ? "[" + string.Join(",", items.Cast<object>()) + "]" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
