// A plain stand-in for the Unity engine, which is not on these machines: the members that src/
// calls, and what the host (example/) needs to build scenes and run frames. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj, float t)
		{
			Engine.After(t, () => { if (obj is Component c) c.gameObject.components.Remove(c); else Engine.objects.Remove((GameObject)obj); });
		}

		// A live copy of the object behind the component given, with copies of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = ((Component)original).gameObject;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.components = from.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.components[from.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "";
		public List<Component> components = new List<Component>();

		// Live in the scene, as in the engine; a template is taken out of Engine.objects.
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		// Calls the method, private too, on each behaviour that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		public override string ToString() => name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}

		public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) { Engine.After(time, () => Call(methodName, null)); }

		internal void Call(string methodName, object value)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		public Quaternion rotation { get; set; }
		public Vector3 forward { get; set; } = new Vector3(0, 0, 1);
	}

	public class Rigidbody : Component { public Vector3 velocity; }

	public class Collider : Component {}

	public class Animator : Component {}

	public class ParticleSystem : Component
	{
		public bool enableEmission, isPlaying;
		public void Play() { isPlaying = true; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Quaternion {}

	public static class Mathf { public static int Abs(int value) => Math.Abs(value); }

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), down = held;
		public static bool anyKey => held.Count > 0;
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loaded;
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { LoadLevel(Engine.scenes[index]); }
	}

	// The host's side: build settings, the live scene, timers and the frame loop.
	public static class Engine
	{
		public const float fixedDeltaTime = 0.02f;
		// Physics steps a frame: 0 when the frame rate outruns the physics rate.
		public static int fixedSteps = 1;
		public static List<string> scenes;
		public static Action<string> buildScene;
		public static List<GameObject> objects = new List<GameObject>();
		internal static int frame, loaded = -1, pending = -1;
		static List<(int at, Action run)> timers = new List<(int, Action)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		// Timers count whole fixed steps, so that a wait of t seconds is exact.
		internal static void After(float t, Action run) { timers.Add((frame + (int)Math.Round(t / fixedDeltaTime), run)); }

		static void Each(string method, Func<MonoBehaviour, bool> which = null)
		{
			foreach (var b in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(which ?? (b => true)).ToList())
				b.Call(method, null);
		}

		// One frame with these buttons held: Start, fixedSteps of FixedUpdate and physics, Update, timers, then a pending load.
		public static void Frame(params string[] buttons)
		{
			Input.down = new HashSet<string>(buttons.Except(Input.held));
			Input.held = new HashSet<string>(buttons);
			Each("Start", started.Add);
			for (int n = 0; n < fixedSteps; n++)
			{
				Each("FixedUpdate");
				foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null))
					body.transform.position = body.transform.position + body.velocity * fixedDeltaTime;
			}
			Each("Update");
			frame += fixedSteps;
			foreach (var t in timers.Where(t => t.at <= frame).ToList())
			{
				timers.Remove(t);
				t.run();
			}
			LoadPending();
		}

		// Ends the current scene, its objects and timers, and builds the pending one.
		public static void LoadPending()
		{
			if (pending < 0)
				return;
			objects.Clear();
			timers.Clear();
			started.Clear();
			loaded = pending;
			pending = -1;
			buildScene(scenes[loaded]);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			if (Engine.scenes.Contains(sceneName))
				Engine.pending = Engine.scenes.IndexOf(sceneName);
			else
				Console.Error.WriteLine("no scene " + sceneName + " in the build settings");
		}
	}
}
