// Stand-in for the Unity engine: only the members that the game's classes, the example and the
// tests call. Nothing is rendered; an object counts as destroyed once Time.time reaches the time
// that Destroy set for it.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	// == and != treat a destroyed object as null, as the engine's do; Equals stays by reference.
#pragma warning disable 660, 661
	public class Object
	{
		float destroyTime = float.PositiveInfinity;

		public string name { get; set; }

		internal virtual bool destroyed {
			get { return Time.time >= destroyTime; }
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			obj.destroyTime = Math.Min(obj.destroyTime, Time.time + t);
		}

		// A copy of the GameObject, named as the engine names it, under parent.
		public static GameObject Instantiate(GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.SetParent(parent);
			return copy;
		}

		static bool IsNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object x, Object y) {
			return IsNull(x) ? IsNull(y) : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) {
			return !(x == y);
		}
	}
#pragma warning restore 660, 661

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal override bool destroyed {
			get { return base.destroyed || gameObject.destroyed; }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();

		// Seconds since start.
		public static float time {
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) {
			return Math.Clamp(value, 0f, 1f);
		}
	}
}
