// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform, coroutines and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the object tree in memory. Each GameObject registers with Engine when built and starts
	/// with a Transform as its first component. AddComponent first adds any missing required
	/// component. Null checks treat a destroyed object as null, and Destroy only queues the object
	/// for Engine. Each Transform keeps local position, rotation and scale plus a parent link, and
	/// world values are found by walking up through the parents.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal readonly int id = ++lastId;
		static int lastId;

		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && destroyed);
		public override int GetHashCode() => id;
		public override string ToString() => name;

		public static Object Instantiate(Object original) => Engine.Clone(original, null, Quaternion.identity);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) { if (obj != null) Engine.destroyQueue.Add(obj); }
		public static T[] FindObjectsOfType<T>() where T : Component => Engine.Live<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		// A prefab root and everything under it stay out of the running scene.
		internal bool isPrefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; internal set; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => transform.parent == null ? !isPrefab : transform.parent.gameObject.inScene;

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value) Engine.Disable(this);
			active = value;
			if (value && activeInHierarchy) Engine.ActivateTree(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			if (type == typeof(RectTransform))
			{
				RectTransform rect = new RectTransform { gameObject = this };
				rect.CopyFrom(transform);
				components[components.IndexOf(transform)] = rect;
				return transform = rect;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault(c => !((Component)(object)c).destroyed);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !active) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.gameObject.Tree(includeInactive)) yield return g;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(g => g.name == name && !g.destroyed && g.inScene && g.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			if (!components.OfType<MonoBehaviour>().Aggregate(false, (found, m) => Engine.Call(m, methodName, value) || found))
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var method = Engine.Find(GetType(), methodName, value != null);
			return Engine.StartRoutine(this, (IEnumerator)method.Invoke(this, value == null ? null : new[] { value }), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines.Where(c => c.name == methodName)) c.done = true;
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class Transform : Component
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal void CopyFrom(Transform t)
		{
			localPos = t.localPos; localRot = t.localRot; localScl = t.localScl;
			if (t.parentT != null) t.parentT.children[t.parentT.children.IndexOf(t)] = this;
			parentT = t.parentT;
			children.AddRange(t.children);
			foreach (Transform c in children) c.parentT = this;
		}

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Transform parent { get => parentT; set => SetParent(value, true); }

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}

		public Vector3 position
		{
			get => parentT == null ? localPos : parentT.TransformPoint(localPos);
			set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentT == null ? localRot : parentT.rotation * localRot;
			set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT == null ? v : parentT.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(v.x / localScl.x, v.y / localScl.y, v.z / localScl.z);
		}

		public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Here rect is a plain field that starts as a fixed 100-unit square centred on the pivot;
		/// Unity computes it from anchors and size and gives it no setter.
		/// </summary>
		public Rect rect = new Rect(-50, -50, 100, 100);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
