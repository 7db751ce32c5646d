// Stand-in for Unity's engine: objects, components and the scene tree, only what the game's scripts and the start use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones the object with its children and components to position, into the scene.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored in this stub, unlike Unity, which gives the clone
			// that rotation.
			return original.Clone(position - original.transform.position, null);
		}

		// Takes effect at the end of the frame.
		public static void Destroy(GameObject obj)
		{
			Engine.destroyed.Add(obj);
		}

		// A component passed keeps its GameObject.
		public static void DontDestroyOnLoad(Object target)
		{
			Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			// This stub calls no Awake on the new component, unlike Unity, which calls it at once
			// on an active object.
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// Active objects only.
		public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name);

		internal GameObject Clone(Vector3 offset, Transform parent)
		{
			// The copy keeps the original's name in this stub, while Unity adds (Clone) to it.
			var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			copy.transform.position = transform.position + offset;
			copy.transform.localScale = transform.localScale;
			if (parent != null) copy.transform.parent = parent;
			foreach (var component in components.Where(c => c != transform))
			{
				var copied = component.Copy();
				copied.gameObject = copy;
				copy.components.Add(copied);
			}
			foreach (var child in transform.children.ToArray()) child.gameObject.Clone(offset, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal IEnumerator routine;
	}

	// Positions are world positions; a parent only groups its children.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Engine.roots.Remove(gameObject);
				parentTransform?.children.Remove(this);
				parentTransform = value;
				if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
			}
		}

		public int childCount => children.Count;
	}
}
