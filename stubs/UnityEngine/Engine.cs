// Stand-in for Unity's player loop: scene loading, the script life cycle, coroutines, Instantiate and
// Destroy, the fixed physics step and trigger messages. The host calls BeginLoad, EndLoad and Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Step advances Time.time by this fixed value times Time.timeScale, whereas Unity
		/// measures each frame's real duration.
		/// </summary>
		public static float frameTime = 1 / 60f;
		public static int frameCount;
		public static readonly List<Exception> exceptions = new List<Exception>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Component> live = new List<Component>();
		static List<Component> loadQueue;
		static float fixedTime;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		// Awake and OnEnable wait until the whole scene is built, as when Unity loads a scene.
		public static void BeginLoad() { loadQueue = new List<Component>(); }

		public static void EndLoad()
		{
			List<Component> queue = loadQueue;
			loadQueue = null;
			foreach (Component c in queue.Distinct())
				if (!c.destroyed && c.gameObject.activeInHierarchy) Activate(c);
		}

		public static void MakePrefab(GameObject root) { root.isPrefab = true; }

		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			foreach (Component c in live) c.destroyed = true;
			objects.Clear(); live.Clear(); destroyQueue.Clear(); touching.Clear(); exceptions.Clear();
			Time.time = 0; Time.timeScale = 1; fixedTime = 0; frameCount = 0;
			Input.keysDown.Clear(); Input.mouseButtonDown = false; Application.logMessageReceived = null;
		}

		internal static void Added(Component c)
		{
			if (!c.gameObject.inScene) return;
			if (loadQueue != null) loadQueue.Add(c);
			else if (c.gameObject.activeInHierarchy) Activate(c);
		}

		static void Activate(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				live.Add(c);
				Call(c, "Awake");
			}
			if (c is MonoBehaviour m && m.enabled) Call(c, "OnEnable");
		}

		internal static void ActivateTree(GameObject root)
		{
			if (!root.inScene) return;
			foreach (GameObject g in root.Tree(false).ToList())
				foreach (Component c in g.components.ToList())
					if (loadQueue != null) loadQueue.Add(c); else if (!c.destroyed) Activate(c);
		}

		internal static void Disable(GameObject root)
		{
			if (!root.activeInHierarchy || !root.inScene) return;
			foreach (Component c in root.Tree(false).SelectMany(g => g.components).ToList())
			{
				if (c is MonoBehaviour m && m.enabled && c.awoken) Call(c, "OnDisable");
				c.routines.Clear();
			}
		}

		internal static bool IsLive(Component c) => !c.destroyed && c.awoken && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

		internal static IEnumerable<T> Live<T>() where T : Component => live.OfType<T>().Where(IsLive);

		internal static MethodInfo Find(Type type, string name, bool hasArg)
		{
			if (methods.TryGetValue((type, name, hasArg), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (hasArg ? 1 : 0));
			return methods[(type, name, hasArg)] = found;
		}

		// Calls a script's message with one argument or none; an exception is printed as Unity's console
		// prints it and play goes on.
		public static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = (arg == null ? null : Find(c.GetType(), name, true)) ?? Find(c.GetType(), name, false);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 1 ? new[] { Convert(arg, m.GetParameters()[0].ParameterType) } : null;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static object Convert(object arg, Type type) => arg is string s && type != typeof(string) ? System.Convert.ChangeType(s, type) : arg;

		static void Report(Exception e)
		{
			exceptions.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { routine = routine, name = name };
			owner.routines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { Report(e); co.done = true; return; }
			co.wait = co.routine.Current;
			co.frame = frameCount;
			if (co.wait is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Component c in live.ToList())
			{
				if (c.destroyed || !c.gameObject.activeInHierarchy) continue;
				foreach (Coroutine co in c.routines.ToList())
				{
					if (co.done) continue;
					bool due = endOfFrame ? co.wait is WaitForEndOfFrame
						: co.wait is WaitForSeconds ? Time.time >= co.resumeAt : !(co.wait is WaitForEndOfFrame) && co.frame < frameCount;
					if (due) Advance(co);
				}
				c.routines.RemoveAll(co => co.done);
			}
		}

		static void Broadcast(string message, Func<Component, bool> which = null)
		{
			foreach (Component c in live.ToList())
				if (c is MonoBehaviour && IsLive(c) && (which ?? (x => x.started))(c)) Call(c, message);
		}

		// What the host destroyed between frames is gone before the next one, as a click's Destroy is in Unity.
		static void DestroyQueued()
		{
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
		}

		public static void Step()
		{
			DestroyQueued();
			frameCount++;
			Broadcast("Start", c => !c.started && (c.started = true));
			float dt = frameTime * Time.timeScale;
			Time.time += dt;
			fixedTime += dt;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				PhysicsStep(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			Broadcast("Update");
			Resume(false);
			Broadcast("OnGUI");
			Resume(true);
			DestroyQueued();
			Input.keysDown.Clear();
			Input.mouseButtonDown = false;
		}

		static void DestroyNow(Object o)
		{
			if (o is GameObject g)
			{
				g.transform.parent?.children.Remove(g.transform);
				g.transform.parentT = null;
				foreach (GameObject child in g.Tree(true).ToList())
				{
					child.destroyed = true;
					foreach (Component c in child.components) c.destroyed = true;
				}
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			objects.RemoveAll(x => x.destroyed);
			live.RemoveAll(x => x.destroyed);
		}

		// The clone's references that point inside the original point at the matching cloned objects.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (copy.activeInHierarchy) ActivateTree(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, active = source.active };
			if (source.transform is RectTransform r) g.AddComponent<RectTransform>().rect = r.rect;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPos = source.transform.localPos;
			g.transform.localRot = source.transform.localRot;
			g.transform.localScl = source.transform.localScl;
			if (parent != null) g.transform.SetParent(parent, false);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		// Scripts keep their public fields, as Unity serialises them; engine components keep all their state.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Unlike Unity's Instantiate, a private script field marked SerializeField keeps its
			// default in the clone. A public field of a type Unity does not serialise, such as a
			// Dictionary, gets the original's value.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((engine || f.IsPublic) && !f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array a)
			{
				// Only the array itself is copied, so plain class objects held in it stay shared
				// with the original, whereas Unity's serialisation gives the clone its own copies
				// of serialisable ones.
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			return value;
		}

		/// <summary>
		/// Unlike Unity's physics, a body moves only by gravity and by bouncing its circle off edge
		/// colliders. Other solid colliders pass through each other and send no collision messages.
		/// </summary>
		static void PhysicsStep(float dt)
		{
			foreach (Rigidbody2D body in Live<Rigidbody2D>().ToList())
			{
				if (body.isKinematic) continue;
				CircleCollider2D circle = body.GetComponent<CircleCollider2D>();
				Vector2 from = body.transform.position;
				body.velocity += Physics2D.gravity * body.gravityScale * dt;
				body.transform.position += (Vector3)(body.velocity * dt);
				if (circle == null || circle.isTrigger) continue;
				foreach (EdgeCollider2D edge in Live<EdgeCollider2D>().Where(e => !e.isTrigger && e.gameObject != body.gameObject))
					edge.Bounce(body, circle, from + circle.offset);
			}

			var colliders = Live<Collider2D>().Where(c => !(c is EdgeCollider2D)).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders.Where(c => c.attachedRigidbody != null))
				foreach (Collider2D b in colliders)
					if (a != b && a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b))
						now.Add(a.id < b.id ? (a, b) : (b, a));
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
			{
				Send(pair.Item1, "OnTriggerExit2D", pair.Item2);
				Send(pair.Item2, "OnTriggerExit2D", pair.Item1);
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				Send(pair.Item1, "OnTriggerEnter2D", pair.Item2);
				Send(pair.Item2, "OnTriggerEnter2D", pair.Item1);
			}
			touching = now;
		}

		// An object that was destroyed or deactivated gets no message; the collider it touched does.
		static void Send(Collider2D to, string message, Collider2D other)
		{
			// A disabled script gets no trigger message here, while Unity sends trigger messages
			// to disabled scripts as well.
			if (!IsLive(to)) return;
			foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (IsLive(m)) Call(m, message, other);
		}
	}
}
