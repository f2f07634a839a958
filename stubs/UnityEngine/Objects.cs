// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
// Only the members that the game's scripts and the plug-in stand-ins use, each doing what Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Destroying a Transform here removes it from its object's component list, unlike Unity, which
	/// refuses to destroy a Transform and logs an error instead.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name {
			get { return this is Component c && c.gameObject is object ? c.gameObject.name : objectName; }
			set { if (this is Component c && c.gameObject is object) c.gameObject.name = value; else objectName = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return o is Object other ? this == other : o == null && this == null; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original)
		{
			GameObject go = (original as GameObject) ?? ((Component)original).gameObject;
			GameObject copy = Engine.Clone (go);
			return original is GameObject ? copy : copy.GetComponent (original.GetType ());
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate (original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { if (obj != null) Engine.destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + t)); }

		internal void DestroyNow ()
		{
			if (destroyed)
				return;
			if (this is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray ())
					child.gameObject.DestroyNow ();
				foreach (Component c in go.components)
					c.destroyed = true;
				if (go.transform.parent is object)
					go.transform.parent.children.Remove (go.transform);
				Engine.objects.Remove (go);
			} else if (this is Component comp) {
				comp.gameObject.components.Remove (comp);
			}
			destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool inScene;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			inScene = true;
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This only sets the flag, unlike Unity, where SetActive also runs OnEnable or OnDisable
		/// on the object's enabled scripts.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		internal Component Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type) { return Attach ((Component)Activator.CreateInstance (type)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }

		public T[] GetComponents<T> () where T : Component { return components.FindAll (c => c is T && !c.destroyed).ConvertAll (c => (T)c).ToArray (); }

		public T GetComponentInParent<T> () where T : Component
		{
			for (Transform t = transform; t is object; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return null;
		}

		// As in Unity, only active objects are searched.
		public T GetComponentInChildren<T> () where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T c = GetComponent<T> ();
			if (c != null)
				return c;
			foreach (Transform child in transform.children) {
				c = child.gameObject.GetComponentInChildren<T> ();
				if (c != null)
					return c;
			}
			return null;
		}

		static IEnumerable<GameObject> Active ()
		{
			foreach (GameObject g in Engine.objects.ToArray ())
				if (g.inScene && g.activeInHierarchy)
					yield return g;
		}

		/// <summary>
		/// Only exact names match here, unlike Unity, where a name containing '/' is followed as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject g in Active ())
				if (g.name == name)
					return g;
			return null;
		}

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }

		/// <summary>
		/// A tag that no object uses gives null here (and an empty array from
		/// FindGameObjectsWithTag), unlike Unity, which throws a UnityException for a tag that is
		/// not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject g in Active ())
				if (g.tag == tag)
					return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject g in Active ())
				if (g.tag == tag)
					found.Add (g);
			return found.ToArray ();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }
		public T GetComponent<T> () where T : Component { return owner.GetComponent<T> (); }
		public T GetComponentInParent<T> () where T : Component { return owner.GetComponentInParent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return owner.GetComponentInChildren<T> (); }

		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Camera camera { get { return owner.camera; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		// A copy for Instantiate; components holding collections of their own copy them here.
		internal virtual Component CloneComponent () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) { Debug.Log (message); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add (c);
			c.Step ();
			return c;
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in Engine.routines)
				c.done |= c.owner == this;
		}

		public void Invoke (string methodName, float time) { Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, rate = -1 }); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}

		internal override Component CloneComponent ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneComponent ();
			copy.started = false;
			return copy;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done;

		internal void Step ()
		{
			if (!routine.MoveNext ()) {
				done = true;
				return;
			}
			object current = routine.Current;
			// Any yielded value other than WaitForSeconds, including a Coroutine, resumes on the
			// next frame here, unlike Unity, where yielding a Coroutine waits until that coroutine
			// has finished.
			resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
			resumeFrame = Engine.frameCount + 1;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return parentTransform; } }

		public void SetParent (Transform p) { SetParent (p, true); }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentTransform is object)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p is object)
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position {
			// There is no scale here, so a parent's offset is only rotated, unlike Unity, where a
			// scaled parent also scales the world offsets of its children.
			get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public Transform FindChild (string name)
		{
			foreach (Transform c in children)
				if (c.name == name)
					return c;
			return null;
		}

		public bool IsChildOf (Transform p)
		{
			for (Transform t = this; t is object; t = t.parent)
				if (t == p)
					return true;
			return false;
		}

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 worldPosition)
		{
			if (worldPosition != position)
				rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up);
		}

		// Turns about the object's own axes, as Unity's Rotate does by default.
		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler (eulerAngles); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
