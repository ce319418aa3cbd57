// Stand-in for the UnityEngine engine (not the engine itself): objects, components and behaviours,
// with only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool Alive { get { return !destroyed; } }

		/// <summary>
		/// A destroyed object equals null, as in the engine.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return !(o is null) && o.Alive;
		}

		public override bool Equals (object o) {
			return o is Object other ? this == other : false;
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		public static void Destroy (Object obj, float t = 0) {
			// A Component passed here becomes null through the cast, unlike Unity, which destroys
			// just that component and leaves its GameObject.
			Engine.Destroy(obj as GameObject, t);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}

		public static void DontDestroyOnLoad (Object target) {
			((target as GameObject) ?? ((Component)target).gameObject).keep = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Component {
			var found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t) found.Add(t);
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {

		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool active = true, prefab, keep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Prefabs and everything under them are never active.
		/// </summary>
		public bool activeInHierarchy {
			get {
				if (destroyed || !active) return false;
				Transform parent = transform.parentTransform;
				return parent is null ? !prefab : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive (bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActivityChanged(this, was);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T();
			Attach(c);
			return c;
		}

		internal void Attach (Component c) {
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour mb && !Engine.loading && activeInHierarchy) Engine.Wake(mb);
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public void SendMessage (string methodName) {
			Engine.Send(this, methodName);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined just finds nothing in this stub (null here, an empty array
		/// below), unlike Unity, which throws a UnityException.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {

		[NonSerialized] internal GameObject owner;

		internal override bool Alive { get { return !destroyed && !(owner is null) && !owner.destroyed; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T> () {
			return owner.GetComponent<T>();
		}

		public void SendMessage (string methodName) {
			owner.SendMessage(methodName);
		}
	}

	public class Behaviour : Component {

		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour {

		[NonSerialized] internal bool awoken, live, started;

		public void Invoke (string methodName, float time) {
			Engine.AddInvoke(this, methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public void StartCoroutine (string methodName) {
			Engine.StartCoroutine(this, methodName);
		}
	}

	/// <summary>
	/// Position is the parent's position plus localPosition; rotation is an angle about z; neither
	/// rotation nor scale composes into children.
	/// </summary>
	public class Transform : Component {

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				bool was = gameObject.activeInHierarchy;
				if (!(parentTransform is null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (!(value is null)) value.children.Add(this);
				position = world;
				Engine.ActivityChanged(gameObject, was);
			}
		}

		public void Translate (Vector3 translation) {
			localPosition += translation;
		}

		public void Rotate (Vector3 axis, float angle) {
			rotation.angle += axis.z * angle;
		}

		public void Rotate (Vector3 eulerAngles) {
			rotation.angle += eulerAngles.z;
		}
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
