// Stand-in for the Unity 4 engine: game objects and the components that the game's scripts use,
// with the Unity 4 shortcuts (rigidbody, renderer, audio). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		// the objects of the scene that is loaded
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		/// <summary>
		/// This stub only turns forward, which AddRelativeForce reads. Unity's LookAt sets the
		/// transform's rotation.
		/// </summary>
		public void LookAt(Vector3 target)
		{
			Vector3 way = target - position;
			if (way.magnitude > 0)
				forward = way * (1 / way.magnitude);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		internal Vector3 force;

		public void AddForce(float x, float y, float z)
		{
			force = force + new Vector3(x, y, z);
		}

		// x along the body's right, y up, z along where it faces
		public void AddRelativeForce(float x, float y, float z)
		{
			Vector3 f = transform.forward;
			force = force + new Vector3(f.z, 0, -f.x) * x + new Vector3(0, y, 0) + f * z;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		// outside the camera's view, a rectangle of the ground (x, z) that the scene sets in Engine.view
		public bool isVisible { get { return Engine.view.Holds(transform.position.x, transform.position.z); } }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public float pitch = 1;

		// no sound device: the clip is handed on to the start
		public void PlayOneShot(AudioClip clip)
		{
			if (Engine.played != null)
				Engine.played(clip);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		/// <summary>
		/// This stub tests only the pixelInset rectangle. Unity's GUITexture also places that
		/// rectangle by the transform's position and scale on the screen.
		/// </summary>
		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Holds(screenPosition.x, screenPosition.y);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
		public Color startColor;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Vector3 relativeVelocity { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
