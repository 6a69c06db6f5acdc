// Stand-in for the Unity engine: the frame loop, levels, time, input, screen and physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Application
	{
		public static readonly Dictionary<string, Action> levels = new();
		internal static readonly List<GameObject> objects = new();
		internal static readonly HashSet<GameObject> doomed = new(), kept = new();
		static readonly HashSet<Component> started = new();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new();
		static HashSet<(Collider, Collider)> touching = new();
		static string pending;

		public static void LoadLevel(string name)
		{
			pending = name;
		}

		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = Active<MonoBehaviour>();
			Call(behaviours.Where(b => started.Add(b)), "Start");
			Call(behaviours, "Update");
			foreach (var due in routines.Where(r => r.due <= Time.time).ToList())
			{
				routines.Remove(due);
				if (objects.Contains(due.owner.gameObject))
				{
					Resume(due.owner, due.routine);
				}
			}
			foreach (var animation in Active<Animation>())
			{
				animation.Advance(Time.deltaTime);
			}
			var colliders = Active<Collider>();
			HashSet<(Collider, Collider)> now = new();
			for (int i = 0; i < colliders.Count; i++)
			{
				foreach (var other in colliders.Skip(i + 1))
				{
					var pair = (colliders[i], other);
					// Enter fires on the first frame any two active colliders overlap, with no
					// trigger flag or Rigidbody needed; Unity sends OnTriggerEnter only when one
					// is a trigger and a Rigidbody takes part.
					if (colliders[i].Overlaps(other) && now.Add(pair) && !touching.Contains(pair))
					{
						Call(colliders[i].gameObject.components, "OnTriggerEnter", other);
						Call(other.gameObject.components, "OnTriggerEnter", colliders[i]);
					}
				}
			}
			touching = now;
			GUI.lines.Clear();
			Call(Active<MonoBehaviour>().Where(started.Contains), "OnGUI");
			objects.RemoveAll(doomed.Contains);
			kept.ExceptWith(doomed);
			doomed.Clear();
			Input.pressed.Clear();
			if (pending != null)
			{
				objects.RemoveAll(o => !kept.Contains(o));
				var level = pending;
				pending = null;
				levels[level]();
			}
		}

		internal static List<T> Active<T>()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		static void Call(IEnumerable<Component> components, string message, params object[] args)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (behaviour.gameObject.activeSelf)
				{
					Send(behaviour, message, args);
				}
			}
		}

		internal static void Send(Component component, string message, params object[] args)
		{
			component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		internal static float time;
	}

	public enum KeyCode
	{
		F1,
		F2,
		Mouse0
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> pressed = new();

		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		public static bool GetMouseButtonDown(int button) => pressed.Contains(KeyCode.Mouse0 + button);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 480; Unity reports the real screen size.
		/// </summary>
		public static int width = 640, height = 480;
	}

	public static class Random
	{
		static readonly System.Random random = new();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Collider : Component
	{
		public Vector3 size;

		internal bool Overlaps(Collider other)
		{
			// Boxes stay aligned to the world axes, ignoring rotation, as they also do in
			// Physics.Raycast; Unity's BoxCollider turns with its transform.
			var gap = N.Vector3.Abs((transform.position - other.transform.position).n) - (size + other.size).n * 0.5f;
			return Math.Max(gap.X, Math.Max(gap.Y, gap.Z)) < 0;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			var nearest = float.MaxValue;
			foreach (var box in Application.Active<Collider>())
			{
				var low = (box.transform.position - box.size * 0.5f - ray.origin).n / ray.direction.n;
				var high = (box.transform.position + box.size * 0.5f - ray.origin).n / ray.direction.n;
				var near = N.Vector3.Min(low, high);
				var far = N.Vector3.Max(low, high);
				var enter = Math.Max(near.X, Math.Max(near.Y, near.Z));
				if (enter > 0 && enter <= Math.Min(far.X, Math.Min(far.Y, far.Z)) && enter < nearest)
				{
					nearest = enter;
					hit = new RaycastHit { point = ray.origin + ray.direction * enter, collider = box };
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera mainCamera => (Camera)Object.FindObjectOfType(typeof(Camera));

		public Ray ScreenPointToRay(Vector3 position)
		{
			var height = MathF.Tan(fieldOfView * MathF.PI / 360);
			var across = new Vector3((2 * position.x / Screen.width - 1) * height * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * height, 1);
			return new Ray { origin = transform.position, direction = transform.rotation * across };
		}
	}
}
