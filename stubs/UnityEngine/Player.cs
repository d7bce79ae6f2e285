// Stand-in for the Unity player's runtime: the scene table and scene loading (Application), the frame
// loop with Start coroutines, Time, Input, Screen, PlayerPrefs (in memory for the run) and Debug
// (standard output). Player is what a host uses to register the scenes, run frames and press the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static int pending = -1;
		internal static AsyncOperation operation;
		internal static string sceneName;

		/// <summary>The screen point of this frame's click, and where the mouse is held down.</summary>
		public static Vector3? click, held;

		/// <summary>Every object of the loaded scenes, inactive ones too.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>Back to a new run: no scenes, objects, saved prefs or input.</summary>
		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			scenes.Clear();
			coroutines.Clear();
			PlayerPrefs.values.Clear();
			Input.axes.Clear();
			Input.acceleration = Vector3.zero;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Screen.width = 1024;
			Screen.height = 768;
			Time.timeScale = 1;
			GUI.matrix = Matrix4x4.identity;
			GUI.skin = null;
			GUI.drawn.Clear();
			click = held = null;
			pending = -1;
		}

		/// <summary>Adds the next scene of the build order.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>A scene load by build index or name, taking effect at the end of the frame.</summary>
		internal static void Request(object level)
		{
			int index = level is int number ? number : scenes.FindIndex(s => s.Key == (string)level);
			if (index < 0 || index >= scenes.Count)
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
			else
				pending = index;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
		public static void Load(int index)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => !b.gameObject.kept).ToArray())
				Call(behaviour, "OnDestroy");
			objects.RemoveAll(o => !o.kept);
			components.RemoveAll(c => !c.gameObject.kept);
			coroutines.RemoveAll(c => !c.Key.gameObject.kept);
			if (operation != null)
				operation.isDone = true;
			operation = null;
			sceneName = scenes[index].Key;
			scenes[index].Value();
		}

		/// <summary>
		/// One frame: coroutines resume, Start runs once for each newly active and enabled behaviour, then
		/// Update, LateUpdate and OnGUI; a scene load asked for during the frame takes effect at its end.
		/// </summary>
		public static void Frame()
		{
			foreach (var routine in coroutines.ToArray())
			{
				var wait = routine.Value.Current as AsyncOperation;
				if ((wait == null || wait.isDone) && !routine.Value.MoveNext())
					coroutines.Remove(routine);
			}
			for (bool any = true; any;)
			{
				any = false;
				foreach (var behaviour in Running(false))
				{
					behaviour.started = any = true;
					if (Call(behaviour, "Start") is IEnumerator routine && routine.MoveNext())
						coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(behaviour, routine));
				}
			}
			foreach (var behaviour in Running(true))
				Call(behaviour, "Update");
			foreach (var behaviour in Running(true))
				Call(behaviour, "LateUpdate");
			GUI.drawn.Clear();
			foreach (var behaviour in Running(true))
				Call(behaviour, "OnGUI");
			click = null;
			if (pending >= 0)
				Load(pending);
			pending = -1;
		}

		/// <summary>The behaviours of active objects that are enabled, started or not, looked at one by one.</summary>
		static IEnumerable<MonoBehaviour> Running(bool started)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
				if (behaviour.started == started && behaviour.enabled && behaviour.gameObject.activeSelf)
					yield return behaviour;
		}

		internal static MethodInfo MethodOf(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static object Call(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = MethodOf(behaviour, name);
			return method == null ? null : Call(behaviour, method, null);
		}

		/// <summary>Runs a script's method; an exception is logged, as Unity does, and the frame goes on.</summary>
		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName => Player.sceneName;

		public static void LoadLevel(string name) { Player.Request(name); }
		public static void LoadLevel(int index) { Player.Request(index); }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return Player.operation = new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return Player.operation = new AsyncOperation(); }
	}

	public static class Time
	{
		/// <summary>The player's fixed frame step, 1/16 s, an exact binary fraction.</summary>
		const float step = 0.0625f;
		public static float timeScale = 1;
		public static float deltaTime => step * timeScale;
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
