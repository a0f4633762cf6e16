// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour); no rendering, physics or audio.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		// A destroyed object reads as null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			return !(Alive (a) || Alive (b)) || ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return Alive (o);
		}

		public override bool Equals (object o)
		{
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.SetActive (original.activeSelf);
			// Only this object's own components are copied, member by member, and no children are
			// copied; Unity's Instantiate copies the whole hierarchy.
			foreach (Component c in original.components.Where (c => !(c is Transform)))
			{
				Component clone = (Component) c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destruction takes effect at once here, whereas Unity destroys the object only after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray ())
				{
					Destroy (child.gameObject);
				}
				g.transform.SetParent (null);
				g.components.ForEach (c => c.destroyed = true);
				g.destroyed = true;
				GameObject.all.Remove (g);
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		public static void DontDestroyOnLoad (Object o)
		{
			(o as GameObject ?? ((Component) o).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent here, as Unity would send.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Awake waits for the next Engine.Frame here; Unity calls it during AddComponent on an
		/// active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return GetComponent<T> () ?? transform.children.Where (t => t.gameObject.activeSelf)
				.Select (t => t.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		// The host delivers OnTriggerEnter and OnTriggerExit this way.
		public void SendMessage (string method, object value)
		{
			foreach (Component c in components.ToArray ())
			{
				Engine.Call (c, method, value);
			}
		}

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return all.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (string method)
		{
			StartCoroutine ((IEnumerator) Engine.Call (this, method));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		public Quaternion rotation;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform> ();

		// A child keeps its offset from the parent, so it moves with it.
		public Vector3 position
		{
			// The parent's rotation is not applied to the offset here, unlike Unity.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		public void SetParent (Transform p)
		{
			Vector3 world = position;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			position = world;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float toDegrees = 180 / System.MathF.PI;
			eulerAngles = new Vector3 (-System.MathF.Atan2 (d.y, System.MathF.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees, System.MathF.Atan2 (d.x, d.z) * toDegrees, 0);
		}

		public void Rotate (float x, float y, float z)
		{
			eulerAngles += new Vector3 (x, y, z);
		}
	}
}
