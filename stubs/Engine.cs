// Stand-in for the game engine's frame loop, as the engine runs it: activation (Awake, OnEnable,
// OnDisable), FixedUpdate, Start before a script's first frame, the physics step, Update, coroutines and
// invokes, LateUpdate, OnGUI, and destruction at the end of the frame; also Instantiate's clone.
// Its one addition for the host: Engine.Step / Engine.Run to run frames and Engine.Clear to empty the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 in this stub, unlike Unity, where it is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)Engine.now; } }
		public static int frameCount { get; internal set; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPCAttribute : Attribute { }

	public static class Engine
	{
		internal class Invoke { public MonoBehaviour owner; public string method; public double next; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static double now;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		/// <summary>Runs frames for the given simulated seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.frameCount++;
			now += Time.deltaTime;
			// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or
			// more times to keep pace with the fixed timestep.
			Phase("FixedUpdate");
			foreach (MonoBehaviour b in Scripts().Where(b => !b.started && b.awoken && b.activeAndEnabled))
			{
				b.started = true;
				Call(b, "Start");
			}
			Physics.Step();
			Phase("Update");
			foreach (MonoBehaviour b in Scripts().Where(b => b.coroutines.Count > 0))
				foreach (Coroutine c in b.coroutines.ToList())
					if (!c.done && Due(c)) Advance(c);
			foreach (Invoke inv in invokes.ToList())
			{
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (now + 1e-6 < inv.next || !inv.owner.gameObject.activeInHierarchy) continue;
				inv.next += inv.rate;
				Call(inv.owner, inv.method);
			}
			Phase("LateUpdate");
			// Animators are evaluated after LateUpdate here, unlike Unity, which updates animation
			// before LateUpdate.
			foreach (Animator a in Components<Animator>()) a.Evaluate();
			GUI.drawn.Clear();
			// OnGUI is called once per frame here, unlike Unity, which calls it once per GUI
			// event, at least for layout and repaint.
			Phase("OnGUI");
			Input.EndFrame();
			DestroyPending();
		}

		/// <summary>Destroys every object at once and resets the clock, the input, the drawn textures and the
		/// preferences read from their file, as a new launch.</summary>
		public static void Clear()
		{
			foreach (GameObject o in objects.ToList()) Kill(o);
			objects.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			Physics.inside.Clear();
			GUI.drawn.Clear();
			Input.Reset();
			PlayerPrefs.Reload();
			now = 0;
			Time.frameCount = 0;
		}

		internal static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}
		internal static IEnumerable<T> Components<T>() where T : Component
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void Phase(string name)
		{
			foreach (MonoBehaviour b in Scripts())
				if (b.started && b.activeAndEnabled) Call(b, name);
		}

		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a script's method by name, whatever its visibility, as the engine does: an
		/// exception is logged and the frame goes on, and an IEnumerator result runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b.GetType(), name, args.Length);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, args);
				if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
		}

		static bool Due(Coroutine c)
		{
			if (c.waitFor != null) return c.waitFor.done;
			return Time.frameCount >= c.resumeFrame && now + 1e-6 >= c.resumeTime;
		}

		internal static void Advance(Coroutine c)
		{
			c.waitFor = null;
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.resumeFrame = Time.frameCount + 1;
				c.resumeTime = 0;
				if (y is WaitForSeconds) c.resumeTime = now + ((WaitForSeconds)y).seconds;
				if (y is Coroutine) c.waitFor = (Coroutine)y;
				return;
			}
			c.done = true;
			c.owner.coroutines.Remove(c);
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in b.coroutines) c.done = true;
			b.coroutines.Clear();
		}

		/// <summary>Awake, then OnEnable if enabled, for a component of an active object.</summary>
		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.destroyed) return;
			bool first = !b.awoken;
			b.awoken = true;
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null) return;
			if (first) Call(m, "Awake");
			if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
		}

		static List<GameObject> Subtree(GameObject o)
		{
			List<GameObject> list = new List<GameObject> { o };
			foreach (Transform t in o.transform.children.ToList()) list.AddRange(Subtree(t.gameObject));
			return list;
		}

		internal static void SetActive(GameObject o, bool value)
		{
			if (o.activeSelfField == value) return;
			List<GameObject> tree = Subtree(o);
			List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
			o.activeSelfField = value;
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				if (g.activeInHierarchy == before[i]) continue;
				foreach (Component c in g.components.ToList())
				{
					if (value) { if (g.activeInHierarchy) Wake(c); continue; }
					MonoBehaviour m = c as MonoBehaviour;
					if (m == null) continue;
					if (m.awoken && m.enabled) Call(m, "OnDisable");
					StopCoroutines(m);
				}
			}
		}

		static void DestroyPending()
		{
			foreach (Object o in pendingDestroy.ToList())
			{
				if (o.destroyed) continue;
				GameObject g = o as GameObject;
				if (g == null)
				{
					Component c = (Component)o;
					MonoBehaviour m = c as MonoBehaviour;
					if (m && m.awoken && m.activeAndEnabled) Call(m, "OnDisable");
					c.gameObject.components.Remove(c);
					c.destroyed = true;
					continue;
				}
				// Destroyed scripts get OnDisable but never OnDestroy in this stub, unlike Unity,
				// which calls OnDestroy on scripts that had awoken.
				foreach (GameObject d in Subtree(g))
					foreach (MonoBehaviour m in d.components.OfType<MonoBehaviour>())
						if (m.awoken && m.activeAndEnabled) Call(m, "OnDisable");
				if (g.transform.parent != null) g.transform.SetParentLocal(null);
				Kill(g);
			}
			pendingDestroy.Clear();
		}

		static void Kill(GameObject g)
		{
			foreach (GameObject d in Subtree(g))
			{
				foreach (Component c in d.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
				}
				d.destroyed = true;
				objects.Remove(d);
			}
		}

		/// <summary>Instantiate: clones the whole hierarchy with each component's field values, points
		/// references inside it at the clone's parts, names the clone "name(Clone)" and wakes it.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position ?? source.transform.position;
			root.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			List<GameObject> tree = Subtree(root);
			objects.AddRange(tree);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToList())
					if (g.activeInHierarchy) Wake(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name, false) { tag = source.tag, layer = source.layer, activeSelfField = source.activeSelfField };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.SetParentLocal(parent);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
				if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == engineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields without NonSerialized are copied, so a private field
					// marked SerializeField keeps its default in the clone, unlike Unity, which
					// copies it.
					if (!engine && (!f.IsPublic || f.IsDefined(typeof(NonSerializedAttribute), false))) continue;
					object v = f.GetValue(from);
					// An engine component keeps its own collections and delegates; values, arrays and references are copied.
					if (engine && v != null && !v.GetType().IsValueType && !(v is string) && !(v is Array) && !(v is Object)) continue;
					Array array = v as Array;
					if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
						v = copy;
					}
					else if (array != null) v = array.Clone();
					// An instance of a plain class held in a field is shared between original and
					// clone here, unlike Unity, which serializes it and gives the clone its own
					// copy.
					f.SetValue(to, Remap(v, map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object, mapped;
			return o != null && map.TryGetValue(o, out mapped) ? mapped : v;
		}
	}
}
