// Stand-in for the Unity engine, which can't run here: only the members that src/ and host/ call,
// each doing plainly what the engine does. What a player would see or hear is a line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.components.OfType<T>().FirstOrDefault();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Nothing here waits, so the named method runs at once.
		public void Invoke(string methodName, float time)
		{
			Call(methodName, null);
		}

		internal bool Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return false;
			method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene; the host clears it to load another.
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf; } }
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake", null);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= behaviour.Call(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		// Nothing here is rotated, so local and world directions are the same.
		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// Each active object is taken as a sphere of radius 0.5 around its position. A sphere that holds
		// the origin is skipped, as the engine skips the collider that a ray starts in.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			const float radius = 0.5f;
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject obj in GameObject.scene.Where(o => o.activeInHierarchy))
			{
				Vector3 toCentre = obj.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction) / direction.magnitude;
				float apart = Vector3.Dot(toCentre, toCentre) - along * along;
				if (toCentre.magnitude <= radius || along < 0 || apart > radius * radius)
					continue;
				float distance = along - (float)Math.Sqrt(radius * radius - apart);
				if (distance <= nearest)
				{
					nearest = distance;
					hitInfo.transform = obj.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// The key that the host holds down in this frame, if any.
		public static KeyCode? keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	// Kept in playerprefs.txt in the working directory, one key=value a line.
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(file)
						? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void DeleteAll() { prefs = new Dictionary<string, int>(); }

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void LoadLevel(int index) { Console.WriteLine("LoadLevel " + index); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Console.WriteLine("Quit");
			quitting?.Invoke();
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute)
				Console.WriteLine("PlayOneShot " + clip.name);
		}

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Play " + gameObject.name);
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("Stop " + gameObject.name);
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		string value;

		// Setting it prints the change that the player sees.
		public string text
		{
			get { return value; }
			set { this.value = value; Console.WriteLine(gameObject.name + ": " + value); }
		}
	}
}
