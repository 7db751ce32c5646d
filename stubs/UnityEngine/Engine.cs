// Stand-in for Unity's engine: the host side (scene table and frame loop), plain 2D physics and the camera's view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Scene name to the builder that makes its objects.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<GameObject> kept = new List<GameObject>(), destroyed = new List<GameObject>();
		internal static string nextLevel;
		static readonly HashSet<GameObject> seen = new HashSet<GameObject>();
		// The camera's fixed view, centred on the origin.
		const float ViewWidth = 20, ViewHeight = 12;

		// Active objects of the scene, parents before children.
		internal static List<GameObject> All()
		{
			var all = new List<GameObject>();
			void Walk(GameObject g)
			{
				if (!g.activeSelf) return;
				all.Add(g);
				foreach (var child in g.transform.children) Walk(child.gameObject);
			}
			roots.ForEach(Walk);
			return all;
		}

		public static void Clear()
		{
			roots.Clear();
			kept.Clear();
			destroyed.Clear();
			seen.Clear();
			Physics2D.touching.Clear();
			nextLevel = null;
		}

		// Keeps the objects passed to DontDestroyOnLoad and builds the rest anew.
		public static void Load(string level)
		{
			roots.RemoveAll(g => !kept.Contains(g));
			Application.loadedLevelName = level;
			scenes[level]();
		}

		// Takes an object out of the scene so that it serves as a prefab.
		public static GameObject Prefab(GameObject obj)
		{
			roots.Remove(obj);
			return obj;
		}

		// Runs one frame with key typed in it (null for none).
		public static void Frame(string key)
		{
			Input.key = key;
			var objects = All();
			var behaviours = objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine && routine.MoveNext()) b.routine = routine;
			}
			foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy)) Call(b, "Update");
			foreach (var b in behaviours.Where(b => b.routine != null && b.gameObject.activeInHierarchy))
			{
				if (!b.routine.MoveNext()) b.routine = null;
			}
			objects.RemoveAll(g => !g.activeInHierarchy);
			Physics2D.Step(objects);
			foreach (var g in objects)
			{
				var p = g.transform.position;
				var s = g.transform.localScale;
				if (Math.Abs(p.x) < (ViewWidth + s.x) / 2 && Math.Abs(p.y) < (ViewHeight + s.y) / 2) seen.Add(g);
				else if (seen.Remove(g)) Send(g, "OnBecameInvisible");
			}
			foreach (var g in destroyed)
			{
				roots.Remove(g);
				g.transform.parent?.children.Remove(g.transform);
			}
			destroyed.Clear();
			if (nextLevel != null) Load(nextLevel);
			nextLevel = null;
			Input.key = null;
		}

		static object Call(MonoBehaviour b, string message, params object[] args)
		{
			var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Send(GameObject g, string message, params object[] args)
		{
			foreach (var b in g.GetComponents<MonoBehaviour>())
			{
				if (g.activeInHierarchy) Call(b, message, args);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;

		// Applied over one of Unity's fixed steps, 0.02 s.
		public void AddForce(Vector2 force)
		{
			velocity.x += force.x / mass * 0.02f;
			velocity.y += force.y / mass * 0.02f;
		}
	}

	// Makes its object solid: a box of transform.localScale around transform.position.
	public class BoxCollider2D : Component { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default" };
		public int value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };

		// A name not yet in the layer table gets the next layer.
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}

		public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
	}

	public static class Physics2D
	{
		internal static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		// True when the segment crosses a box on a layer in the mask.
		public static bool Linecast(Vector3 start, Vector3 end, LayerMask layerMask)
		{
			return Engine.All().Any(g => (layerMask.value & 1 << g.layer) != 0 && g.GetComponent<BoxCollider2D>() != null && Crosses(start, end, g.transform));
		}

		static bool Crosses(Vector3 a, Vector3 b, Transform box)
		{
			float enter = 0, exit = 1;
			bool Slab(float from, float to, float centre, float size)
			{
				float min = centre - size / 2, max = centre + size / 2;
				if (from == to) return from >= min && from <= max;
				float t0 = (min - from) / (to - from), t1 = (max - from) / (to - from);
				enter = Math.Max(enter, Math.Min(t0, t1));
				exit = Math.Min(exit, Math.Max(t0, t1));
				return enter <= exit;
			}
			return Slab(a.x, b.x, box.position.x, box.localScale.x) && Slab(a.y, b.y, box.position.y, box.localScale.y);
		}

		static bool Touch(GameObject a, GameObject b)
		{
			Vector3 p = a.transform.position, q = b.transform.position, s = a.transform.localScale, t = b.transform.localScale;
			return Math.Abs(p.x - q.x) <= (s.x + t.x) / 2 + 0.001f && Math.Abs(p.y - q.y) <= (s.y + t.y) / 2 + 0.001f;
		}

		// Moves the bodies, rests falling ones on solid objects without a body and sends OnCollisionEnter2D
		// to both objects of each pair of boxes that starts touching.
		internal static void Step(List<GameObject> objects)
		{
			var boxes = objects.Where(g => g.GetComponent<BoxCollider2D>() != null).ToList();
			var solids = boxes.Where(s => s.GetComponent<Rigidbody2D>() == null).ToList();
			foreach (var g in objects)
			{
				var body = g.GetComponent<Rigidbody2D>();
				if (body == null) continue;
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				g.transform.position.x += body.velocity.x * Time.deltaTime;
				g.transform.position.y += body.velocity.y * Time.deltaTime;
				if (!boxes.Contains(g)) continue;
				foreach (var solid in solids)
				{
					if (body.velocity.y <= 0 && g.transform.position.y > solid.transform.position.y && Touch(g, solid))
					{
						g.transform.position.y = solid.transform.position.y + (solid.transform.localScale.y + g.transform.localScale.y) / 2;
						body.velocity.y = 0;
					}
				}
			}
			var now = new HashSet<(GameObject, GameObject)>();
			foreach (var a in boxes)
			{
				foreach (var b in boxes.Where(b => b != a && (a.GetComponent<Rigidbody2D>() ?? b.GetComponent<Rigidbody2D>()) != null && Touch(a, b))) now.Add((a, b));
			}
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair))) Engine.Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
			touching = now;
		}
	}
}
