// A plain stand-in for the Unity engine: the members that src/ calls, and the few that the host
// (example/, tests) needs to build a scene and run frames. No renderer: GUI.Box writes the box out.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		internal static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public record struct Quaternion (float x, float y, float z, float w)
	{
		internal static Quaternion AngleAxis (float degrees, Vector3 axis)
		{
			var half = degrees * MathF.PI / 360;
			var v = axis * MathF.Sin (half);
			return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}
		// Unity's order: z first, then x, then y, each about the world's axes.
		internal static Quaternion Euler (Vector3 e) => AngleAxis (e.y, Vector3.up) * AngleAxis (e.x, Vector3.right) * AngleAxis (e.z, new Vector3 (0, 0, 1));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public class Object
	{
		public string name;
		// Copies a GameObject and its components.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			foreach (var component in source.components)
				if (!(component is Transform)) copy.Attach ((Component)component.MemberwiseClone ());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects; the host clears it to load anew.
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T ();
			Attach (component);
			return component;
		}

		internal void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public Component GetComponent (Type type) => components.Find (type.IsInstanceOfType);
		public void SetActive (bool value) => activeSelf = value;
		public static GameObject FindGameObjectWithTag (string tag) => scene.Find (o => o.activeSelf && o.tag == tag);
		public static GameObject Find (string name) => scene.Find (o => o.activeSelf && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent (Type type) => gameObject.GetComponent (type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Started coroutines, each with the game time at which it goes on.
		public static readonly List<(IEnumerator routine, float at)> coroutines = new List<(IEnumerator, float)> ();

		// Runs at once to the first yield, as in Unity.
		public void StartCoroutine_Auto (IEnumerator routine) => Run (routine);

		static void Run (IEnumerator routine)
		{
			if (routine.MoveNext ()) coroutines.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// The host's part: goes on with each coroutine whose wait has passed.
		public static void ResumeCoroutines ()
		{
			var due = coroutines.FindAll (c => c.at <= Time.time);
			coroutines.RemoveAll (c => c.at <= Time.time);
			due.ForEach (c => Run (c.routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public void Translate (Vector3 translation) => position += rotation * translation;
		public void Rotate (Vector3 eulers) => rotation *= Quaternion.Euler (eulers);

		// Turns the forward (z) axis to the target, keeping the world's up.
		public void LookAt (Transform target)
		{
			var d = target.position + position * -1;
			var pitch = MathF.Atan2 (-d.y, MathF.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler (new Vector3 (pitch, MathF.Atan2 (d.x, d.z), 0) * (180 / MathF.PI));
		}
	}

	public class WheelCollider : Component { }

	public record WaitForSeconds (float seconds);

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) => ints.TryGetValue (key, out var value) ? value : defaultValue;
		public static void SetInt (string key, int value) => ints [key] = value;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static Object Load (string path) => assets.TryGetValue (path, out var asset) ? asset : null;

		// The host's part: the prefab becomes an asset, out of the scene.
		public static void Add (string path, GameObject prefab)
		{
			assets [path] = prefab;
			GameObject.scene.Remove (prefab);
		}
	}

	public record struct Rect (float x, float y, float width, float height);

	public class GUIStyle { }

	public static class GUI
	{
		public static void Box (Rect position, string text, GUIStyle style) => Console.WriteLine ("GUI.Box " + position);
	}
}
