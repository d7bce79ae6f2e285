// Stand-in for the Unity engine's objects and components (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform, Rigidbody, colliders, Camera, AudioSource and the assets the scripts hold).
// Only what the game's scripts use; no physics, rendering or sound output: contacts, wheel spin and
// speed are what the host reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The first component of that type on an active object, in creation order.</summary>
		public static Object FindObjectOfType(Type type)
		{
			return Player.components.FirstOrDefault(c => c.gameObject.activeSelf && type.IsInstanceOfType(c));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> parts = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// This stub calls neither Awake nor OnEnable, unlike Unity, which calls them during
		/// AddComponent; the new script's first call is Start in the next Frame.
		/// </summary>
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			parts.Add(component);
			Player.components.Add(component);
			return component;
		}

		/// <summary>By class name, looked up across the loaded assemblies.</summary>
		public Component AddComponent(string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return parts.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return parts.FirstOrDefault(c => c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return parts.OfType<T>().ToArray(); }

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();

		public static GameObject Find(string name) { return Player.objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
		/// <summary>
		/// A tag that no object uses gives null here, and so does a tag that is not defined, which
		/// makes Unity throw.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Player.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.objects.Where(o => o.activeSelf && o.tag == tag).ToArray(); }

		/// <summary>
		/// Calls the method of that name, public or not, on each MonoBehaviour of this object, with the
		/// value where it takes one. With no receiver and RequireReceiver it logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var behaviour in parts.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = Player.MethodOf(behaviour, methodName);
				if (method == null)
					continue;
				received = true;
				Player.Call(behaviour, method, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Camera camera => gameObject.camera;
		public AudioSource audio => gameObject.audio;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		/// <summary>
		/// In this stub forward is a plain field, (0, 0, 1) unless set; in Unity it is computed
		/// from the rotation.
		/// </summary>
		public Vector3 forward = new Vector3(0, 0, 1);
	}

	public class Rigidbody : Component
	{
		public float drag;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float steerAngle;
	}

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// The body is empty, so nothing changes; Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Collision { }
}
