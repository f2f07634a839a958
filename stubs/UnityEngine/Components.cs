// Stand-in for the Unity engine (UnityEngine): plain physics, cameras, animation, sound and the
// immediate-mode GUI. Colliders are boxes of a size, unturned; the ground is the plane y = 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position - size / 2f; } }
		internal Vector3 max { get { return transform.position + size / 2f; } }
		internal bool Live { get { return enabled && !destroyed && gameObject.inScene && gameObject.activeInHierarchy; } }

		internal float DistanceTo (Vector3 p)
		{
			Vector3 lo = min, hi = max;
			Vector3 c = new Vector3 (Mathf.Clamp (p.x, lo.x, hi.x), Mathf.Clamp (p.y, lo.y, hi.y), Mathf.Clamp (p.z, lo.z, hi.z));
			return Vector3.Distance (p, c);
		}

		internal bool Overlaps (Collider o)
		{
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}

		internal static IEnumerable<Collider> All ()
		{
			foreach (GameObject g in Engine.objects.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (c is Collider col && col.Live)
						yield return col;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		HashSet<Collider> touching = new HashSet<Collider> ();
		public bool isGrounded { get; private set; }

		internal override Component CloneComponent ()
		{
			CharacterController copy = (CharacterController)base.CloneComponent ();
			copy.touching = new HashSet<Collider> ();
			return copy;
		}

		/// <summary>Moves and reports each new contact once: OnTriggerEnter for a trigger, OnCollisionEnter otherwise.</summary>
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0f;
			if (isGrounded)
				p.y = 0f;
			transform.position = p;
			foreach (Collider other in Collider.All ()) {
				if (other == this || other.transform.IsChildOf (transform))
					continue;
				if (!Overlaps (other)) {
					touching.Remove (other);
				} else if (touching.Add (other)) {
					if (other.isTrigger) {
						Engine.SendToObject (gameObject, "OnTriggerEnter", other);
						Engine.SendToObject (other.gameObject, "OnTriggerEnter", this);
					} else {
						Engine.SendToObject (gameObject, "OnCollisionEnter", new Collision (other));
						Engine.SendToObject (other.gameObject, "OnCollisionEnter", new Collision (this));
					}
				}
			}
		}
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		internal Collision (Collider c) { collider = c; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;

		// A force over one physics step, on a body of mass 1.
		public void AddForce (Vector3 force) { if (!isKinematic) velocity = velocity + force * 0.02f; }

		internal void Simulate ()
		{
			if (isKinematic)
				return;
			if (useGravity)
				velocity.y -= 9.81f * Time.deltaTime;
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider> ();
			foreach (Collider c in Collider.All ())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.DistanceTo (position) <= radius)
					found.Add (c);
			return found.ToArray ();
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Collider.All ()) {
				float t;
				if (Slab (ray, c.min, c.max, out t) && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hitInfo.collider != null;
		}

		static bool Slab (Ray ray, Vector3 lo, Vector3 hi, out float t)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d [i]) < 1e-8f) {
					if (o [i] < a [i] || o [i] > b [i]) {
						t = 0;
						return false;
					}
					continue;
				}
				float t1 = (a [i] - o [i]) / d [i], t2 = (b [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			t = near;
			return near <= far;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>The part of the screen it draws to, in viewport units.</summary>
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag ("MainCamera"); return g == null ? null : g.camera; } }

		public Rect pixelRect { get { return new Rect (rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			Rect r = pixelRect;
			float nx = (position.x - r.x) / r.width * 2f - 1f, ny = (position.y - r.y) / r.height * 2f - 1f;
			float tan = (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2f);
			Vector3 local = new Vector3 (nx * tan * r.width / r.height, ny * tan, 1f);
			return new Ray (transform.position, transform.rotation * local);
		}
	}

	public class AnimationState
	{
		public string name;
		/// <summary>Blank clips last one second.</summary>
		public float length = 1f;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		/// <summary>The clip now playing, or null.</summary>
		public string playing;

		public AnimationState this [string name] {
			get {
				if (!states.TryGetValue (name, out AnimationState s))
					states [name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool Play (string name)
		{
			playing = this [name].name;
			return true;
		}

		public void Stop () { playing = null; }
		public void Stop (string name) { if (playing == name) playing = null; }

		internal override Component CloneComponent ()
		{
			Animation copy = (Animation)base.CloneComponent ();
			copy.states = new Dictionary<string, AnimationState> (states);
			return copy;
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Blank clips last half a second.</summary>
		public float length = 0.5f;
	}

	public class AudioSource : Behaviour
	{
		float playingUntil;

		// Sound plays in real time, whatever the time scale.
		public bool isPlaying { get { return Time.unscaledTime < playingUntil; } }

		public void PlayOneShot (AudioClip clip)
		{
			if (clip == null)
				return;
			playingUntil = Math.Max (playingUntil, Time.unscaledTime + clip.length);
			Engine.LastSound = clip.name;
		}
	}

	public class GUITexture : Behaviour
	{
		/// <summary>The rectangle in pixels, offset from the object's position in viewport units.</summary>
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			Vector3 p = transform.position;
			Rect r = new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains (screenPosition);
		}
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		internal static readonly List<string> lines = new List<string> ();
		internal static string press;
		internal static bool horizontal;
		public static GUISkin skin { get; set; }

		public static void Box (Rect position, string text)
		{
			lines.Add (string.Format ("[box {0},{1} {2}x{3}] {4}", position.x, position.y, position.width, position.height, text));
		}
	}

	public static class GUILayout
	{
		static bool rowStarted;

		public static void Label (string text) { Put (text); }

		/// <summary>True when the host pressed the button with this text.</summary>
		public static bool Button (string text)
		{
			Put ("[" + text + "]");
			return text == GUI.press;
		}

		public static void BeginHorizontal () { GUI.horizontal = true; rowStarted = false; }
		public static void EndHorizontal () { GUI.horizontal = false; }

		static void Put (string text)
		{
			if (GUI.horizontal && rowStarted)
				GUI.lines [GUI.lines.Count - 1] += " | " + text;
			else
				GUI.lines.Add (text);
			rowStarted = GUI.horizontal;
		}
	}
}
