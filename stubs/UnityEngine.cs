// Stand-in for the Unity engine API (UnityEngine, UnityEngine.UI), which does not run here: only the
// members the scripts call, plain and in memory, and Engine, the small loop that does the engine's
// part of a frame. No rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>True while the object is alive.</summary>
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		public static void Destroy(Object obj, float t) => Engine.Later(t, obj.Kill);

		internal virtual void Kill() => destroyed = true;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>Sees only objects active in the hierarchy; null when none is.</summary>
		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method of that name, without arguments, on every MonoBehaviour that has one.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour component in components.OfType<MonoBehaviour>().ToArray())
			{
				received |= Engine.Call(component, methodName);
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal override void Kill()
		{
			base.Kill();
			scene.Remove(this);
			components.ForEach(c => c.destroyed = true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.GetComponent<Animation>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal override void Kill()
		{
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Calls the method after that many seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Engine.Later(time, () => { if (this) Engine.Call(this, methodName); }, (this, methodName));

		public void CancelInvoke(string methodName) => Engine.Cancel((this, methodName));
	}

	/// <summary>Positions are world positions; moving a parent leaves its children where they are.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion { w = 1f };
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 forward
		{
			get
			{
				Quaternion q = rotation;
				return new Vector3(2f * (q.x * q.z + q.w * q.y), 2f * (q.y * q.z - q.w * q.x), 1f - 2f * (q.x * q.x + q.y * q.y));
			}
		}

		public Transform GetChild(int index) => children[index];

		public int GetChildCount() => children.Count;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public float magnitude => MathF.Sqrt(Dot(this, this));

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Camera : Component
	{
	}

	public class Light : Component
	{
		public float intensity = 1f;
	}

	public class Rigidbody : Component
	{
		/// <summary>Engine.Frame moves the object by it.</summary>
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class TextMesh : Component
	{
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear
	}

	/// <summary>Plays nothing: Play prints the clip's name.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public AudioRolloffMode rolloffMode;

		public void Play() => Debug.Log("AudioSource plays " + clip.name);

		public void Stop()
		{
		}
	}

	/// <summary>Remembers the clip last played; it counts as playing until another is played.</summary>
	public class Animation : Component
	{
		private string playing;

		public void Play(string animation) => playing = animation;

		public bool IsPlaying(string animation) => playing == animation;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>Remembers the level's name and destroys the scene; the level's own objects are built by its caller.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.Clear();
		}
	}

	/// <summary>Kept in memory for the run; a missing key reads as 0.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static int GetInt(string key) => prefs.TryGetValue(key, out object value) ? (int)value : 0;
		public static float GetFloat(string key) => prefs.TryGetValue(key, out object value) ? (float)value : 0f;
	}

	public static class Mathf
	{
		public static float Round(float f) => MathF.Round(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Random
	{
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>What Unity does each frame for the objects in the scene, which the host program drives.</summary>
	public static class Engine
	{
		private static readonly List<(float at, Action act, object key)> due = new List<(float at, Action act, object key)>();

		internal static void Later(float delay, Action act, object key = null) => due.Add((Time.time + delay, act, key));

		internal static void Cancel(object key) => due.RemoveAll(d => key.Equals(d.key));

		/// <summary>One frame of that many real seconds: Start once, Update, due Invokes and Destroys, rigidbody motion.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
			{
				Call(behaviour, "Update");
			}
			foreach ((float at, Action act, object key) later in due.FindAll(d => d.at <= Time.time))
			{
				due.Remove(later);
				later.act();
			}
			foreach (GameObject gameObject in GameObject.scene.Where(g => g.rigidbody))
			{
				gameObject.transform.position += gameObject.rigidbody.velocity * Time.deltaTime;
			}
		}

		/// <summary>Destroys every object of the scene and drops what was due.</summary>
		public static void Clear()
		{
			GameObject.scene.ToList().ForEach(g => g.Kill());
			due.Clear();
		}

		private static List<MonoBehaviour> Behaviours() =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static bool Call(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			return method != null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
