// Stand-in for the Unity engine, which is not rebuilt here: maths, physics, animation, sound,
// particles, UI and events, with only the members that src/ and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 down => new Vector3(0f, -1f, 0f);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		// Equal when closer than 1e-5, as in the engine.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public override bool Equals(object other) => other is Vector3 v && this == v;

		public override int GetHashCode() => (x, y, z).GetHashCode();

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		// Lands exactly on target once it is within one step.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta ? target : current + toTarget / distance * maxDistanceDelta;
		}

		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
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

		public static Color white => new Color(1f, 1f, 1f, 1f);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// maxExclusive is left out.
		public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	// A sphere of radius about the transform's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		// Moves and stops at the ground, y = 0. Crossing the radius of a trigger sends OnTriggerEnter
		// or OnTriggerExit with that trigger to this object's behaviours.
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			isGrounded = to.y <= 0f;
			if (isGrounded)
				to.y = 0f;
			transform.position = to;
			foreach (Collider trigger in FindObjectsOfType<Collider>().Where(c => c.isTrigger && c.gameObject != gameObject))
			{
				bool was = Vector3.Distance(from, trigger.transform.position) <= trigger.radius;
				bool now = Vector3.Distance(to, trigger.transform.position) <= trigger.radius;
				if (was != now)
					foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
						b.Send(now ? "OnTriggerEnter" : "OnTriggerExit", trigger);
			}
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		// For the host, in place of the controller's clips: the animation event that a parameter's
		// clip runs on this object's behaviours.
		public readonly Dictionary<string, string> events = new Dictionary<string, string>();

		public void SetBool(string name, bool value)
		{
			bool was = parameters.TryGetValue(name, out object old) && (bool)old;
			parameters[name] = value;
			if (value && !was)
				Play(name);
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
			Play(name);
		}

		public void SetFloat(string name, float value) => parameters[name] = value;

		void Play(string name)
		{
			if (gameObject.activeInHierarchy && events.TryGetValue(name, out string handler))
				foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>())
					b.Send(handler);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// The sound device is a line on the console naming the clip.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null)
				Console.WriteLine($"sound: {clip.name}");
		}

		public void PlayDelayed(float delay)
		{
			if (clip != null)
				Console.WriteLine(FormattableString.Invariant($"sound: {clip.name} after {delay:0.##} s"));
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		float enabledAt;

		internal override void Enabled() => enabledAt = Time.time;

		// Alive for its duration after its object was enabled; with children, systems under it count.
		public bool IsAlive(bool withChildren = true) =>
			FindObjectsOfType<ParticleSystem>().Any(p => (p == this || (withChildren && p.transform.IsChildOf(transform))) && Time.time < p.enabledAt + p.duration);
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface ISelectHandler
	{
		void OnSelect(BaseEventData eventData);
	}

	public interface IDeselectHandler
	{
		void OnDeselect(BaseEventData eventData);
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		// Calls the handlers of an active object whose behaviours are enabled.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
		{
			if (target == null || !target.activeInHierarchy)
				return false;
			T[] handlers = target.GetComponents<T>().Where(h => (h as Behaviour)?.enabled != false).ToArray();
			foreach (T handler in handlers)
				functor(handler, eventData);
			return handlers.Length > 0;
		}
	}

	public class EventSystem : MonoBehaviour
	{
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected)
		{
			if (selected == currentSelectedGameObject)
				return;
			BaseEventData data = new BaseEventData(this);
			ExecuteEvents.Execute<IDeselectHandler>(currentSelectedGameObject, data, (h, d) => h.OnDeselect(d));
			currentSelectedGameObject = selected;
			ExecuteEvents.Execute<ISelectHandler>(selected, data, (h, d) => h.OnSelect(d));
		}
	}
}
