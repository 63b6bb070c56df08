// Stand-in for the Unity engine's scene objects: only the members that the game's classes, the
// example and the tests call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }

		// As in the engine, the new component's Awake runs before AddComponent returns.
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			awake?.Invoke(component, null);
			return component;
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();
		Transform parent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public void SetParent(Transform p) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		// Children that are destroyed no longer count.
		public int childCount {
			get { return children.Count(c => c != null); }
		}

		public Transform GetChild(int index) {
			return children.Where(c => c != null).ElementAt(index);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3(1f, 1f, 1f); }
		}
	}
}
