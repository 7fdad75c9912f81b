// Stand-in for the Unity engine and its character-motor asset: only what src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 (float x, float y, float z) {
		public float x = x, y = y, z = z;
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public override string ToString () { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
	}

	public struct Quaternion (float x, float y, float z, float w) {
		public float x = x, y = y, z = z, w = w;
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public override string ToString () { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})"); }
	}

	public class Transform {
		public Vector3 position;
		Quaternion turn = new(0, 0, 0, 1);
		public Quaternion rotation {
			get { return turn; }
			set {
				float n = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				turn = new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n);
			}
		}
		static Quaternion About (float x, float y, float z, float degrees) {
			float s = MathF.Sin(degrees * MathF.PI / 360);
			return new Quaternion(x * s, y * s, z * s, MathF.Cos(degrees * MathF.PI / 360));
		}
		public void Rotate (Vector3 eulers) {
			rotation = turn * About(0, 1, 0, eulers.y) * About(1, 0, 0, eulers.x) * About(0, 0, 1, eulers.z);
		}
	}

	public class GameObject {
		public static List<GameObject> all = new();
		public string name, tag;
		public bool destroyed;
		public Transform transform = new();
		List<Component> components = new();
		public GameObject () { all.Add(this); }
		public void AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
		}
		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag (string tag) { return all.FirstOrDefault(g => g.tag == tag); }
		/// <summary>
		/// Only non-public instance methods are found here, and a component without the method is
		/// silently skipped. Unity also calls public methods and by default logs an error when no
		/// component receives the message.
		/// </summary>
		public void SendMessage (string method, object value = null) {
			foreach (Component c in components) {
				c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
					?.Invoke(c, value == null ? null : new[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class MonoBehaviour : Component {
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public static void Destroy (GameObject obj) { obj.destroyed = true; }
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class Rigidbody : Component { public bool isKinematic; public Vector3 velocity; }

	public class TrailRenderer : Component { public float time; }

	public class AudioSource : Component {
		/// <summary>
		/// A writable field here, whereas in Unity isPlaying is a read-only property that the
		/// engine sets.
		/// </summary>
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class ControllerColliderHit { public Collider collider; public Vector3 moveDirection; }

	public enum KeyCode { Backspace, R }

	/// <summary>
	/// Fixed at 0.02 here, unlike Unity, where it is the measured length of the last frame.
	/// </summary>
	public static class Time { public static float deltaTime = 0.02f; }

	public static class Input {
		public static HashSet<KeyCode> released = new();
		public static bool GetKeyUp (KeyCode key) { return released.Contains(key); }
	}

	public static class PlayerPrefs {
		public static Dictionary<string, float> saved = new();
		public static float GetFloat (string key) { return saved.GetValueOrDefault(key); }
		public static void SetFloat (string key, float value) { saved[key] = value; }
	}

	public static class Application {
		public static Dictionary<string, Action> levels = new();
		public static string loading;
		public static void LoadLevel (string name) { loading = name; }
	}
}

public class CharacterMotor : UnityEngine.MonoBehaviour {
	public Jumping jumping = new();
	public class Jumping { public float baseHeight; }
}
