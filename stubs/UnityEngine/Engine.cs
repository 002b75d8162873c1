// Stand-in for the Unity engine, which is not rebuilt here: objects, behaviours, coroutines and the
// frame loop that a host drives, with only the members that src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Destroys the object with everything under it; it leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj is GameObject target)
				foreach (GameObject o in GameObject.all.Where(o => o.transform.IsChildOf(target.transform)).ToList())
					o.Kill();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject o)
				o.kept = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component =>
			GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
				if (!components.Any(require.type.IsInstanceOfType))
					AddComponent(require.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				component.Enabled();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		// Sends OnEnable to what becomes active under this object, and stops the coroutines of what
		// becomes inactive.
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			HashSet<GameObject> before = all.Where(o => o.activeInHierarchy).ToHashSet();
			activeSelf = value;
			foreach (GameObject o in all.ToList())
				if (o.activeInHierarchy != before.Contains(o))
					foreach (Component c in o.components.ToList())
						if (o.activeInHierarchy) c.Enabled(); else c.Disabled();
		}

		internal void Kill()
		{
			destroyed = true;
			components.ForEach(c => c.Disabled());
		}

		public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual void Enabled() { }

		internal virtual void Disabled() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal bool started;

		// Runs the coroutine up to its first yield now; the frame loop resumes it later.
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { owner = this, body = routine };
			if (r.Step())
				routines.Add(r);
		}

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Send(methodName));

		// Calls a message such as Start or an animation event by name, private methods too; an
		// exception is printed and the frame goes on, as in the engine.
		internal object Send(string message, params object[] args)
		{
			Type type = GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
				messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine($"error in {type.Name}.{message}: {e.InnerException}");
				return null;
			}
		}

		internal override void Enabled()
		{
			if (enabled)
				Send("OnEnable");
		}

		internal override void Disabled() => routines.RemoveAll(r => r.owner == this);
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		int frame;
		float until;

		// Resumes after a yield of null on a later frame, after WaitForSeconds once that time has passed.
		public bool Due => Time.frameCount > frame && Time.time + 1e-4f >= until;

		public bool Step()
		{
			try
			{
				if (!body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Console.WriteLine($"error in a coroutine of {owner.GetType().Name}: {e}");
				return false;
			}
			frame = Time.frameCount;
			until = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;
		System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

		public Vector3 forward => Turn(new Vector3(0f, 0f, 1f));

		public Vector3 right => Turn(new Vector3(1f, 0f, 0f));

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self) =>
			Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);

		// Euler angles in degrees, turned about z, then x, then y.
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			System.Numerics.Quaternion turn = Axis(0f, 1f, 0f, eulers.y) * Axis(1f, 0f, 0f, eulers.x) * Axis(0f, 0f, 1f, eulers.z);
			rotation = System.Numerics.Quaternion.Normalize(relativeTo == Space.Self ? rotation * turn : turn * rotation);
		}

		public bool IsChildOf(Transform parent) => this == parent || (this.parent != null && this.parent.IsChildOf(parent));

		static System.Numerics.Quaternion Axis(float x, float y, float z, float degrees) =>
			System.Numerics.Quaternion.CreateFromAxisAngle(new System.Numerics.Vector3(x, y, z), degrees * MathF.PI / 180f);

		Vector3 Turn(Vector3 v)
		{
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public static class Time
	{
		public static int frameCount { get; private set; }

		// One fixed step of 1/50 s a frame.
		public static float deltaTime => 0.02f;

		public static float time => frameCount * deltaTime;

		internal static void NextFrame() => frameCount++;
	}

	public static class Input
	{
		static readonly HashSet<string> keys = new HashSet<string>(), buttons = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(string name) => keys.Contains(name);

		public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName);

		public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

		// For the host: a press counts in the next frame only; an axis holds until it is set again.
		public static void PressKey(string name) => keys.Add(name);

		public static void PressButton(string buttonName) => buttons.Add(buttonName);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		internal static void EndFrame()
		{
			keys.Clear();
			buttons.Clear();
		}
	}

	public static class Application
	{
		// For the host: set by Quit, which ends its loop.
		public static bool HasQuit;

		public static void Quit()
		{
			HasQuit = true;
			Console.WriteLine("quit");
		}

		// For the host: one frame. Start before a behaviour's first Update, Update, the coroutines
		// that are due, then the end of the frame: presses are released and a loaded scene is built.
		public static void RunFrame()
		{
			Time.NextFrame();
			List<MonoBehaviour> behaviours = GameObject.all.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.isActiveAndEnabled)
					b.Send("Update");
			foreach (Routine r in MonoBehaviour.routines.ToList())
				if (MonoBehaviour.routines.Contains(r) && r.Due && !r.Step())
					MonoBehaviour.routines.Remove(r);
			Input.EndFrame();
			SceneManager.EndFrame();
			GameObject.all.RemoveAll(o => o.destroyed);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string loaded, pending;

		// For the host: the code that builds a scene's objects, under the scene's name.
		public static void AddScene(string sceneName, Action build) => scenes[sceneName] = build;

		public static Scene GetActiveScene() => new Scene { name = loaded };

		public static void LoadScene(string sceneName)
		{
			if (scenes.ContainsKey(sceneName))
				pending = sceneName;
			else
				Console.WriteLine($"error: scene '{sceneName}' is not in the build");
		}

		internal static void EndFrame()
		{
			if (pending == null)
				return;
			loaded = pending;
			pending = null;
			foreach (GameObject o in GameObject.all.Where(o => !o.kept))
				o.Kill();
			Console.WriteLine($"scene: {loaded}");
			scenes[loaded]();
		}
	}
}
