// Stand-in for the Unity 4 engine: input, time, levels, player prefs, the frame loop and a very small physics step.
// The host (the start in example/) builds each scene and gives each frame its touches. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Input
	{
		static Touch[] current = new Touch[0];
		internal static bool escape;

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } internal set { current = value; } }

		public static Touch GetTouch(int index)
		{
			return current[index];
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;

		public static float time { get { return (float)now; } }
	}

	public static class Application
	{
		internal static int? next;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			next = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return floats.TryGetValue(key, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
		}
	}

	// The engine's part: what Unity does between the scripts.
	public static class Engine
	{
		public const float step = 0.02f;
		public const float gravity = -9.81f;

		// set by the host: it builds scene n's objects
		public static Action<int> build;
		// set by the host: a sound that a script played
		public static Action<AudioClip> played;
		public static bool quit;
		// the camera's view: a rectangle of the ground, x and z
		public static Rect view;

		class Routine
		{
			public IEnumerator steps;
			public double due;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// A fresh run: no prefs, time 0, no quit; then scene n.
		public static void Reset(int n)
		{
			PlayerPrefs.ints.Clear();
			PlayerPrefs.floats.Clear();
			Time.now = 0;
			Time.timeScale = 1;
			quit = false;
			Application.next = null;
			Load(n);
		}

		public static void Load(int n)
		{
			GameObject.all.Clear();
			routines.Clear();
			Application.loadedLevel = n;
			build(n);
		}

		// One frame with these fingers down and, if escape, the Back key coming up.
		public static void Frame(Touch[] touches, bool escape)
		{
			Input.touches = touches;
			Input.escape = escape;
			float delta = step * Time.timeScale;
			Time.now += delta;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts)
			{
				if (script.started)
					continue;
				script.started = true;
				if (Send(script, "Start") is IEnumerator steps)
					Resume(new Routine { steps = steps });
			}
			if (delta > 0)
			{
				foreach (MonoBehaviour script in scripts)
					Send(script, "FixedUpdate");
				Physics(delta);
			}
			foreach (MonoBehaviour script in scripts)
				Send(script, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.due <= Time.now + 1e-6)
					Resume(routine);
			if (Application.next != null)
			{
				int n = Application.next.Value;
				Application.next = null;
				Load(n);
			}
		}

		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.steps.MoveNext())
				return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.due = Time.now + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all)
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour script)
						scripts.Add(script);
			return scripts;
		}

		// Calls a message by name, public or private, as Unity does.
		static object Send(MonoBehaviour script, string message, params object[] args)
		{
			(Type, string) key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void SendAll(GameObject gameObject, string message, object arg)
		{
			foreach (Component component in gameObject.components.ToArray())
				if (component is MonoBehaviour script)
					Send(script, message, arg);
		}

		// Forces and gravity over mass, drag, the ground at y = 0, and trigger boxes. No body-to-body collisions.
		static void Physics(float dt)
		{
			List<Collider> triggers = new List<Collider>();
			foreach (GameObject box in GameObject.all)
			{
				Collider collider = box.GetComponent<Collider>();
				if (collider != null && collider.isTrigger)
					triggers.Add(collider);
			}
			foreach (GameObject body in GameObject.all.ToArray())
			{
				Rigidbody rb = body.rigidbody;
				if (rb == null)
					continue;
				Transform t = body.transform;
				rb.velocity = (rb.velocity + (rb.force * (1 / rb.mass) + new Vector3(0, gravity, 0)) * dt) * Math.Max(0, 1 - rb.drag * dt);
				rb.force = Vector3.zero;
				Vector3 before = t.position;
				Vector3 after = before + rb.velocity * dt;
				float half = t.localScale.y / 2;
				Collision hit = null;
				if (after.y - half < 0)
				{
					if (before.y - half > 0 && rb.velocity.y < 0)
						hit = new Collision { relativeVelocity = rb.velocity };
					after.y = half;
					rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
				}
				t.position = after;
				if (hit != null)
					SendAll(body, "OnCollisionEnter", hit);
				foreach (Collider trigger in triggers)
					if (!Inside(trigger.transform, before) && Inside(trigger.transform, after))
						SendAll(body, "OnTriggerEnter", trigger);
			}
		}

		static bool Inside(Transform box, Vector3 point)
		{
			Vector3 p = box.position;
			Vector3 s = box.localScale * 0.5f;
			return Math.Abs(point.x - p.x) <= s.x && Math.Abs(point.y - p.y) <= s.y && Math.Abs(point.z - p.z) <= s.z;
		}
	}
}
