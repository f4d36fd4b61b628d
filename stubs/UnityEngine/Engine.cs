// Stand-in for the Unity player loop (not Unity). The scene, the lifecycle calls, the plain
// physics, Instantiate's clone and the driver that the example and the tests run it with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invoked
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Invoked> invokes = new List<Invoked>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<string> screen = new List<string>();
		internal static readonly List<string> sounds = new List<string>();
		internal static Vector2? click, typedAt, scrollAt;
		internal static float scrolled;
		internal static string typed;
		static bool running;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Exceptions thrown by the scripts; as in Unity, each is logged and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>What the last frame drew, one line per thing: kind, text or texture, x,y and size.</summary>
		public static IReadOnlyList<string> Screen { get { return screen; } }

		/// <summary>The sounds played since the last call.</summary>
		public static List<string> TakeSounds()
		{
			List<string> played = new List<string>(sounds);
			sounds.Clear();
			return played;
		}

		/// <summary>Destroys every scene object, as loading a new scene does.</summary>
		public static void Clear()
		{
			foreach (GameObject o in objects) Kill(o);
			objects.Clear();
			components.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			coroutines.Clear();
			touching.Clear();
			screen.Clear();
			sounds.Clear();
			Input.held.Clear();
			Input.touch = null;
			running = false;
		}

		/// <summary>Takes an object out of the scene: an asset that Instantiate clones into it.</summary>
		public static void Prefab(GameObject prefab)
		{
			foreach (GameObject o in Tree(prefab))
			{
				o.inScene = false;
				objects.Remove(o);
				components.RemoveAll(c => c.go == o);
			}
		}

		public static void Hold(KeyCode key)
		{
			if (Input.held.Add(key)) Input.down.Add(key);
		}

		public static void Release(KeyCode key) { Input.held.Remove(key); }

		public static void Tap(KeyCode key)
		{
			Hold(key);
			Frame();
			Release(key);
		}

		/// <summary>A mouse click at x,y in GUI coordinates (origin top-left), for one frame.</summary>
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			Input.mouseDown = true;
			Input.mouse = new Vector3(x, UnityEngine.Screen.height - y, 0);
			Frame();
		}

		/// <summary>A finger held down at x,y in GUI coordinates until Untouch.</summary>
		public static void Touch(float x, float y)
		{
			Input.touch = new Touch { position = new Vector2(x, UnityEngine.Screen.height - y), phase = TouchPhase.Began };
		}

		public static void Untouch() { Input.touch = null; }

		/// <summary>Text typed into the TextField at x,y, for one frame.</summary>
		public static void Type(float x, float y, string text)
		{
			typedAt = new Vector2(x, y);
			typed = text;
			Frame();
		}

		/// <summary>For one frame, the scroll view under x,y moves down by dy pixels (up when negative), as dragging its bar does.</summary>
		public static void Scroll(float x, float y, float dy)
		{
			scrollAt = new Vector2(x, y);
			scrolled = dy;
			Frame();
		}

		public static void Frame()
		{
			if (!running)
			{
				running = true;
				Wake(components.ToList());
			}
			foreach (Component c in Live())
				if (!c.started)
				{
					c.started = true;
					Call(c, "Start", null, false);
				}
			// Physics runs once per frame, before Update, with Time.deltaTime as its step; Unity
			// steps physics on its own fixed timestep, which may run zero or several times in a
			// frame.
			Physics();
			// Only Update is sent here; Unity also sends FixedUpdate and LateUpdate, and this loop
			// calls neither.
			foreach (Component c in Live()) if (c.started) Call(c, "Update", null, false);
			foreach (Invoked i in invokes.ToList())
				if (Time.time >= i.due)
				{
					invokes.Remove(i);
					if (i.target) Call(i.target, i.method, null, false);
				}
			foreach (Coroutine co in coroutines.ToList())
				if (!co.owner) coroutines.Remove(co);
				else if (Time.time >= co.resumeAt && !Run(co.owner, co.Step)) coroutines.Remove(co);
			Camera camera = Camera.main;
			// Any started component whose position is in front of the main camera and on screen
			// gets OnWillRenderObject, with or without a Renderer; Unity sends it only to objects
			// whose Renderer is visible, once per camera.
			if (camera)
				foreach (Component c in Live().Where(c => c.started))
				{
					Vector3 p = camera.WorldToScreenPoint(c.transform.position);
					if (p.z > 0 && p.x >= 0 && p.x <= UnityEngine.Screen.width && p.y >= 0 && p.y <= UnityEngine.Screen.height)
						Call(c, "OnWillRenderObject", null, false);
				}
			screen.Clear();
			GUI.BeginFrame();
			// OnGUI is called once per frame; Unity calls it at least twice, for layout and
			// repaint, and again for each input event.
			foreach (Component c in Live()) if (c.started) Call(c, "OnGUI", null, false);
			foreach (GUITexture g in Live().OfType<GUITexture>())
			{
				Rect r = g.ScreenRect;
				screen.Add("GUITexture " + (g.texture ? g.texture.name : "null") + " " + r.x + "," + (UnityEngine.Screen.height - r.y - r.height) + " " + r.width + "x" + r.height);
			}
			foreach (Object o in pendingDestroy.ToList())
			{
				if (o is GameObject g)
				{
					foreach (GameObject d in Tree(g)) objects.Remove(d);
					if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
					Kill(g);
				}
				else if (o is Component c)
				{
					c.go.components.Remove(c);
					components.Remove(c);
					o.destroyed = true;
				}
				else o.destroyed = true;
			}
			pendingDestroy.Clear();
			Input.down.Clear();
			Input.mouseDown = false;
			if (Input.touch.HasValue) Input.touch = new Touch { position = Input.touch.Value.position, phase = TouchPhase.Stationary };
			click = typedAt = scrollAt = null;
			Time.time += Time.deltaTime;
		}

		static List<Component> Live() { return components.Where(c => c && !(c is Transform)).ToList(); }

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				foreach (GameObject o in Tree(child.gameObject)) yield return o;
		}

		static void Kill(GameObject root)
		{
			foreach (GameObject o in Tree(root))
			{
				o.destroyed = true;
				foreach (Component c in o.components)
				{
					c.destroyed = true;
					components.Remove(c);
				}
			}
		}

		// Components that join a running scene get Awake and Main at once; before the first frame
		// they wait for it.
		internal static void Added(List<Component> made)
		{
			components.AddRange(made.Where(c => !(c is Transform)));
			if (running) Wake(made);
		}

		static void Wake(List<Component> made)
		{
			made = made.Where(c => !c.awoken && !(c is Transform)).ToList();
			foreach (Component c in made)
			{
				c.awoken = true;
				Call(c, "Awake", null, false);
			}
			foreach (Component c in made) Call(c, "Main", null, false);
		}

		static void Physics()
		{
			// Bodies move by velocity alone, with no gravity, drag or collision response; a Unity
			// Rigidbody uses gravity by default and is pushed apart from what it hits.
			foreach (Rigidbody body in Live().OfType<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			List<Collider> colliders = Live().OfType<Collider>().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Contacts are axis-aligned overlaps of bounds and need a Rigidbody on either
					// side, and only OnCollisionEnter is sent, on first contact; Unity uses each
					// collider's real shape and also sends OnCollisionStay and OnCollisionExit.
					if (a.go.dying || b.go.dying || (Body(a) == null && Body(b) == null) || !Overlap(a.bounds, b.bounds)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.go.Send("OnCollisionEnter", new Collision { collider = b }, true);
					b.go.Send("OnCollisionEnter", new Collision { collider = a }, true);
				}
			touching = now;
		}

		static Rigidbody Body(Collider c)
		{
			Rigidbody body = null;
			for (Transform t = c.transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody>();
			return body;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 d = a.center - b.center, s = (a.size + b.size) / 2;
			return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z;
		}

		/// <summary>
		/// Calls a method by name at any access level, declared or inherited: with the value when it
		/// takes one parameter that accepts it, else the parameterless form.
		/// </summary>
		internal static void Call(Component target, string name, object value, bool hasValue)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(k => k.GetBaseDefinition() == m.GetBaseDefinition())));
				methods[(type, name)] = found = list.ToArray();
			}
			if (hasValue)
				foreach (MethodInfo m in found)
				{
					if (m.GetParameters().Length != 1) continue;
					Type p = m.GetParameters()[0].ParameterType;
					if (p.IsInstanceOfType(value)) { Invoke(target, m, value); return; }
					if (value is IConvertible && p.IsPrimitive) { Invoke(target, m, Convert.ChangeType(value, p)); return; }
				}
			MethodInfo plain = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (plain != null) Invoke(target, plain, null);
		}

		static void Invoke(Component target, MethodInfo m, object value)
		{
			object result = Run(target, () => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }));
			if (result is System.Collections.IEnumerator routine && target is MonoBehaviour b) b.StartCoroutine_Auto(routine);
		}

		static T Run<T>(Component target, Func<T> body)
		{
			try
			{
				return body();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Errors.Add(inner);
				Console.Error.WriteLine(target.GetType().Name + ": " + inner);
				return default(T);
			}
		}

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).go;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject clone = CloneTree(root, map, pairs);
			clone.name = root.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Only public instance fields without NonSerialized are copied to the clone; Unity's
			// Instantiate also copies private fields marked SerializeField.
			foreach ((Component from, Component to) in pairs)
				foreach (FieldInfo f in Serialized(from.GetType()))
					f.SetValue(to, CloneValue(f.GetValue(from), map));
			Added(pairs.Select(p => p.Item2).ToList());
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject o = new GameObject(source.name) { tag = source.tag };
			map[source] = o;
			map[source.transform] = o.transform;
			o.transform.localPos = source.transform.localPos;
			o.transform.localRot = source.transform.localRot;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				copy.go = o;
				o.components.Add(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.children)
			{
				Transform t = CloneTree(child.gameObject, map, pairs).transform;
				t.parentTransform = o.transform;
				o.transform.children.Add(t);
			}
			return o;
		}

		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false));
		}

		static bool IsPlainSerializable(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CloneValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
				return copy;
			}
			if (!IsPlainSerializable(value.GetType())) return value;
			object clone = Activator.CreateInstance(value.GetType());
			foreach (FieldInfo f in Serialized(value.GetType())) f.SetValue(clone, CloneValue(f.GetValue(value), map));
			return clone;
		}

		// Unity's serialisation as AddComponent leaves it: null plain [Serializable] fields get a new
		// instance and null strings become "".
		internal static void SetSerializedDefaults(object target)
		{
			foreach (FieldInfo f in Serialized(target.GetType()))
			{
				if (f.GetValue(target) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(target, "");
				else if (IsPlainSerializable(f.FieldType) && f.FieldType.GetConstructor(System.Type.EmptyTypes) != null)
				{
					object made = Activator.CreateInstance(f.FieldType);
					SetSerializedDefaults(made);
					f.SetValue(target, made);
				}
			}
		}
	}
}
