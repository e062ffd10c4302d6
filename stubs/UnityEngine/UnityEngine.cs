// A stand-in for the Unity engine, not the engine: what the scripts call and what a host needs to run them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static readonly Vector2 zero = new Vector2(0, 0);
		/// <summary>
		/// A zero vector gives NaN components here, while Unity's normalized returns the zero
		/// vector for a magnitude that small.
		/// </summary>
		public Vector2 normalized { get { return this * (1 / Distance(this, zero)); } }

		public static float Distance(Vector2 a, Vector2 b)
		{
			return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }

		// Turns v about the unit axis k by degrees, clockwise looking along k, as Unity does.
		internal static Vector3 Turn(Vector3 v, Vector3 k, float angle)
		{
			float r = angle * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r), d = (k.x * v.x + k.y * v.y + k.z * v.z) * (1 - c);
			return new Vector3(v.x * c + (k.y * v.z - k.z * v.y) * s + k.x * d, v.y * c + (k.z * v.x - k.x * v.z) * s + k.y * d, v.z * c + (k.x * v.y - k.y * v.x) * s + k.z * d);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", x, y, width, height); }
	}

	public struct Color
	{
		public float a;
	}

	public class Texture2D { }

	public class AudioClip { }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, where Unity reports the real screen size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
	}

	// Set by the host for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static bool clicked;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		// A tap counts as a click.
		public static bool GetMouseButtonDown(int button) { return button == 0 && (clicked || touches.Any(t => t.phase == TouchPhase.Began)); }
	}

	// Records what was asked.
	public static class Application
	{
		public static string loadedLevelName;
		public static bool quitAsked;

		public static void Quit() { quitAsked = true; }
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	// Records what was drawn in the frame.
	public static class GUI
	{
		public static Color color = new Color { a = 1 };
		public static List<(Rect rect, Texture2D texture, float alpha)> drawn = new List<(Rect, Texture2D, float)>();

		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((position, image, color.a)); }
	}

	public class GameObject
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject()
		{
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		/// <summary>
		/// Only flips the flag. Unlike Unity, no OnEnable or OnDisable runs.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Collider : Component { }

	public class Camera : Component
	{
		public static Camera main { get { return Engine.objects.Find(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>(); } }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// Mass 1, no torque.
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			velocity = velocity + force * Time.fixedDeltaTime;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		// No hierarchy: a child does not follow its parent.
		public Transform parent;
		public Vector3 right = new Vector3(1, 0, 0), forward = new Vector3(0, 0, 1);
		Vector3 up = new Vector3(0, 1, 0);

		// Turns about the transform's own axes: y about up, then x about right, then z about forward.
		public void Rotate(float x, float y, float z)
		{
			Turn(up, y);
			Turn(right, x);
			Turn(forward, z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			position = point + Vector3.Turn(position - point, axis, angle);
			Turn(axis, angle);
		}

		void Turn(Vector3 axis, float angle)
		{
			right = Vector3.Turn(right, axis, angle);
			up = Vector3.Turn(up, axis, angle);
			forward = Vector3.Turn(forward, axis, angle);
		}
	}

	// The player's loop: a frame, one fixed step long, runs Start once, FixedUpdate and physics while time runs, Update, OnGUI.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Reset()
		{
			objects.Clear();
			started.Clear();
			ClearInput();
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			Application.quitAsked = false;
		}

		/// <summary>
		/// Runs exactly one FixedUpdate and one physics step per frame, with deltaTime equal to the
		/// scaled fixed step. Unity runs as many fixed steps as real time needs and measures
		/// deltaTime.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			GUI.drawn.Clear();
			Each("Start");
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				foreach (GameObject o in objects)
					if (o.activeSelf && o.GetComponent<Rigidbody>() is Rigidbody body)
						o.transform.position = o.transform.position + body.velocity * Time.fixedDeltaTime;
			}
			Each("Update");
			Each("OnGUI");
			ClearInput();
		}

		// A trigger contact: OnTriggerEnter(other) on every script of the object.
		public static void Trigger(GameObject target, Collider other)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
				Call(script, "OnTriggerEnter", other);
		}

		static void Each(string method)
		{
			foreach (GameObject o in objects)
				foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
					if (o.activeSelf && (method != "Start" || started.Add(script)))
						Call(script, method);
		}

		static void Call(MonoBehaviour script, string method, params object[] args)
		{
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}

		static void ClearInput()
		{
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			Input.clicked = false;
		}
	}
}
