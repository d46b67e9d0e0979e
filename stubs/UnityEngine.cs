// A stand-in for the Unity engine, not Unity: what src/ and the start call, and a frame loop
// (Engine.Frame). A Rigidbody2D moves by its velocity alone: no gravity, no collisions.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero;
		public float magnitude => (float)System.Math.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	public struct Quaternion { public static Quaternion identity; }
	public struct Color { public float r, g, b; public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; } public static Color red = new(1, 0, 0); }

	public class Object {
		public static GameObject Instantiate(GameObject o) => Instantiate(o, o.transform.position, Quaternion.identity);
		public static GameObject Instantiate(GameObject o, Vector3 p, Quaternion q) {
			// The clone keeps the source's name, unlike Unity, which appends "(Clone)" to it.
			var c = new GameObject(o.name) { tag = o.tag };
			c.transform.position = p;
			foreach (var k in o.comps) { var n = (Component)k.MemberwiseClone(); n.gameObject = c; c.comps.Add(n); }
			Engine.world.Add(c);
			c.Send("Awake");
			return c;
		}
		/// <summary>
		/// Removes the object at once, unlike Unity, which destroys it only after the current
		/// frame's updates. Because of this, components after the destroying one on that object
		/// skip Update this frame.
		/// </summary>
		public static void Destroy(GameObject g) => Engine.world.Remove(g);
		public static void DontDestroyOnLoad(GameObject g) => g.kept = true;
	}
	public class GameObject : Object {
		public string name, tag;
		public bool activeSelf = true, kept;
		public Transform transform = new();
		internal List<Component> comps = new();
		public GameObject(string name) { this.name = name; }
		public GameObject gameObject => this;
		public static GameObject Find(string n) => Engine.world.Find(g => g.activeSelf && g.name == n);
		public static GameObject FindGameObjectWithTag(string t) => Engine.world.Find(g => g.activeSelf && g.tag == t);
		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool a) => activeSelf = a;
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; comps.Add(c); return c; }
		internal void Send(string m, params object[] a) { foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) b.Send(m, a); }
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string m, float t) => Engine.invokes.Add((this, m, Time.time + t));
		public static void print(object m) => System.Console.Error.WriteLine(m);
		internal void Send(string m, object[] a) => GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, a);
	}
	public class Transform {
		public Vector3 position, eulerAngles;
		public Vector3 localPosition { get => position; set => position = value; }
		public void Rotate(Vector3 e) => eulerAngles += e;
		public void Translate(Vector3 v) => position += v;
	}
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public static class Time { public static float deltaTime, time; }
	public static class Random {
		static System.Random r = new();
		public static int Range(int a, int b) => r.Next(a, b);
		public static float Range(float a, float b) => a + (float)r.NextDouble() * (b - a);
	}
	public static class Input {
		public static bool anyKey;
		public static Dictionary<string, float> axes = new();
		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
		/// that is not set up.
		/// </summary>
		public static float GetAxis(string n) => axes.GetValueOrDefault(n);
	}
	public static class Application {
		public static int loadedLevel;
		public static void LoadLevel(int l) { Engine.world.RemoveAll(g => !g.kept); Engine.loadScene(loadedLevel = l); foreach (var g in Engine.world.ToArray()) g.Send("OnLevelWasLoaded", l); }
	}
	public static class Engine {
		public static List<GameObject> world = new();
		public static System.Action<int> loadScene;
		internal static List<(MonoBehaviour b, string m, float t)> invokes = new();
		public static void Frame(float dt) {
			Time.deltaTime = dt; Time.time += dt;
			foreach (var g in world.ToArray())
				foreach (var c in g.comps.ToArray()) {
					if (!world.Contains(g) || !g.activeSelf) break;
					if (c is MonoBehaviour m) { if (!m.started) { m.started = true; m.Send("Start", null); } m.Send("Update", null); }
					if (c is Rigidbody2D r) g.transform.position += r.velocity * dt;
				}
			foreach (var i in invokes.ToArray())
				if (i.t <= Time.time && invokes.Remove(i) && world.Contains(i.b.gameObject)) i.b.Send(i.m, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; public Color color; }
}
