// Stand-in for the Unity engine, not Unity's code: objects, components and behaviours, with only
// the members that the game's scripts and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Alive ()
		{
			return !destroyed;
		}

		/// <summary>A destroyed object counts as null, as in the engine.</summary>
		public static implicit operator bool (Object o)
		{
			return !(o is null) && o.Alive ();
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original is cloned here: a component original gives null from the
			// cast and then fails, whereas Unity clones that component's whole object and returns
			// the copied component.
			GameObject clone = (original as GameObject).Clone (null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone as T;
		}

		/// <summary>Destroys the object t seconds of game time from now, at the end of that frame.</summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			// Only GameObjects can be destroyed in this stub: a component passed here fails the
			// cast, whereas Unity's Destroy removes just that component from its object.
			Engine.destroys.Add (((GameObject)obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active != value)
				Engine.Log (name + (value ? " activated" : " deactivated"));
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			(component as MonoBehaviour)?.Call ("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>The components on this object and below it, on active objects only.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return Tree ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		internal IEnumerable<GameObject> Tree ()
		{
			return new [] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Tree ()));
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Skip (1)) {
				Component k = c.Copy ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Clone (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		internal override bool Alive ()
		{
			return gameObject.Alive ();
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	/// <summary>Positions are kept relative to the parent; rotations are world rotations.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
			}
		}

		public Vector3 position {
			// The parent's rotation is ignored here: a child sits at the parent's position plus
			// its local offset, whereas in Unity the offset is also turned and scaled by the
			// parent.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on != value)
					Engine.Log (gameObject.name + "'s " + GetType ().Name + (value ? " enabled" : " disabled"));
				on = value;
			}
		}

		public bool isActiveAndEnabled { get { return enabled && Alive () && gameObject.activeInHierarchy; } }
	}

	/// <summary>
	/// Awake, Start, Update, OnGUI, OnTriggerEnter and OnTriggerExit are found by name, private or
	/// not, and called by the frame loop in Engine.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo> ();

		internal void Call (string method, params object[] args)
		{
			var key = (GetType (), method);
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods [key] = m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.started = false;
			return copy;
		}

		/// <summary>Calls the method after the given seconds of game time.</summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public bool IsInvoking (string methodName)
		{
			return Engine.invokes.Exists (i => i.behaviour == this && i.method == methodName);
		}

		/// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}
	}
}
