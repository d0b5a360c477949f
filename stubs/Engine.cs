// Stand-in for the Unity engine's object model and frame loop: scene objects, components,
// behaviours with their lifecycle methods found by name, messages, coroutines, Destroy,
// Instantiate and scene loads. Nothing is drawn. Engine is the loop a host program drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> destroyed = new List<Object>();
		static string nextLevel;
		internal static double time, fixedTime;
		internal static int frame;
		/// <summary>
		/// Every frame lasts exactly 1/60 s of game time, unlike Unity, whose frame time follows
		/// the real clock.
		/// </summary>
		const float frameTime = 1f / 60;
		public static bool quit;
		// Where PlayerPrefs are kept between runs; null keeps them in memory only.
		public static string prefsPath;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>Starts the program afresh at the given scene, as the engine does at launch.</summary>
		public static void Boot(string first)
		{
			objects.Clear(); coroutines.Clear(); destroyed.Clear();
			nextLevel = null; quit = false; time = fixedTime = 0; frame = 0;
			Time.timeScale = 1;
			PlayerPrefs.Load();
			Load(first);
		}

		public static void MakePrefab(GameObject prefab)
		{
			foreach (GameObject go in prefab.Hierarchy()) objects.Remove(go);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++) Step();
		}

		public static void Step()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Wake(objects);
			while (fixedTime + 0.02 <= time)
			{
				fixedTime += 0.02;
				Call("FixedUpdate");
			}
			Call("Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.owner.Alive) coroutines.Remove(co);
				else if (frame >= co.frame && time >= co.until) co.Next();
			foreach (Object o in destroyed.ToArray()) Remove(o);
			destroyed.Clear();
			if (nextLevel != null) Load(nextLevel);
		}

		internal static void LoadLevel(string name) { nextLevel = name; }

		static void Load(string name)
		{
			nextLevel = null;
			foreach (GameObject go in objects.Where(o => !o.Kept).ToArray()) Remove(go);
			int first = objects.Count;
			scenes[name]();
			Application.loadedLevelName = name;
			Wake(objects.Skip(first).ToList(), false);
		}

		/// <summary>Awake once active, then (unless only woken) Start, on every behaviour of the given objects.</summary>
		internal static void Wake(List<GameObject> list, bool start = true)
		{
			List<MonoBehaviour> all = list.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.Behaviours()).ToList();
			foreach (MonoBehaviour b in all)
				if (!b.awoken && b.Alive) { b.awoken = true; b.Invoke("Awake"); }
			if (start)
				foreach (MonoBehaviour b in all)
					if (!b.started && b.Alive) { b.started = true; b.Invoke("Start"); }
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour b in objects.ToArray().SelectMany(o => o.Behaviours()).ToArray())
				if (b.started && b.Alive) b.Invoke(method);
		}

		internal static void Destroy(Object o) { if (o != null) destroyed.Add(o); }

		static void Remove(Object o)
		{
			if (o.dead) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				Kill(c);
				return;
			}
			foreach (GameObject child in go.Hierarchy().Reverse())
			{
				foreach (Component c in child.components) Kill(c);
				child.dead = true;
				objects.Remove(child);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void Kill(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken && !b.dead) b.Invoke("OnDestroy");
			c.dead = true;
		}

		internal static GameObject Clone(GameObject source, Vector3 position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			foreach (Object made in map.Values.Where(v => v is Component && !(v is Transform)))
				for (Type t = made.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(made) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value)) f.SetValue(made, map[value]);
					}
			copy.transform.position = position;
			copy.transform.eulerAngles = Vector3.zero;
			Wake(copy.Hierarchy().ToList(), false);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the source's name, whereas Unity appends "(Clone)" to it.
			GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEuler = source.transform.localEuler;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component made = c.Copy();
				made.gameObject = go;
				go.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Object
	{
		internal bool dead;
		public string name;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.dead; }
		public static bool operator ==(Object a, Object b)
		{
			bool noA = !a, noB = !b;
			return noA || noB ? noA && noB : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		/// <summary>
		/// Only a GameObject can be kept here; a component makes the cast throw, whereas Unity
		/// keeps the component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObject originals work here: a component makes the cast throw, whereas Unity
			// clones its object. The rotation argument is ignored and the copy gets zero rotation,
			// whereas Unity applies it.
			return Engine.Clone((GameObject)original, position);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal Component Copy()
		{
			// MemberwiseClone shares arrays and other reference fields between the original and
			// the copy, whereas Unity's Instantiate gives serialized arrays their own copies.
			Component c = (Component)MemberwiseClone();
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		internal bool Alive { get { return !dead && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		MethodInfo Method(string name)
		{
			return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		}

		internal void Invoke(string method)
		{
			MethodInfo m = Method(method);
			if (m == null) return;
			try
			{
				IEnumerator routine = m.Invoke(this, null) as IEnumerator;
				if (routine != null) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + GetType().Name + "." + method + ")");
			}
		}

		internal bool Has(string method) { return Method(method) != null; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			co.Next();
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;
		internal bool done;

		internal void Next()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				done = true;
				Debug.Log(e.GetType().Name + ": " + e.Message + " (" + owner.GetType().Name + " coroutine)");
			}
			if (done) { Engine.coroutines.Remove(this); return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			frame = Engine.frame + 1;
			// Any yield other than WaitForSeconds waits one frame, so yielding a Coroutine does
			// not wait for it to finish, as it does in Unity.
			until = wait == null ? 0 : Engine.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, keep;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal bool Kept { get { return keep || transform.parent != null && transform.parent.gameObject.Kept; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		internal IEnumerable<MonoBehaviour> Behaviours() { return components.OfType<MonoBehaviour>().ToArray(); }

		internal IEnumerable<GameObject> Hierarchy()
		{
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Hierarchy()));
		}

		/// <summary>Calls the method on every behaviour of this object; a coroutine method is started.</summary>
		public void SendMessage(string methodName)
		{
			if (!Receive(methodName)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) received |= t.gameObject.Receive(methodName);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		bool Receive(string methodName)
		{
			if (!activeInHierarchy) return false;
			MonoBehaviour[] receivers = Behaviours().Where(b => b.Has(methodName)).ToArray();
			foreach (MonoBehaviour b in receivers) b.Invoke(methodName);
			return receivers.Length > 0;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is never defined just matches nothing in this stub, whereas Unity throws
			// for an undefined tag.
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPosition, localEuler;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position, e = eulerAngles;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p;
				eulerAngles = e;
			}
		}

		float[] Matrix { get { return parentT == null ? Rotation.Of(localEuler) : Rotation.Mul(parentT.Matrix, Rotation.Of(localEuler)); } }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + Rotation.Apply(parentT.Matrix, localPosition); }
			set { localPosition = parentT == null ? value : Rotation.Apply(Rotation.Inverse(parentT.Matrix), value - parentT.position); }
		}

		public Vector3 eulerAngles
		{
			get { return Rotation.Euler(Matrix); }
			set { localEuler = Rotation.Euler(parentT == null ? Rotation.Of(value) : Rotation.Mul(Rotation.Inverse(parentT.Matrix), Rotation.Of(value))); }
		}

		public void Translate(Vector3 translation) { position = position + Rotation.Apply(Matrix, translation); }

		public void Rotate(Vector3 eulers) { localEuler = Rotation.Euler(Rotation.Mul(Rotation.Of(localEuler), Rotation.Of(eulers))); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			float[] turn = Rotation.About(axis, angle);
			Vector3 p = point + Rotation.Apply(turn, position - point);
			eulerAngles = Rotation.Euler(Rotation.Mul(turn, Matrix));
			position = p;
		}
	}

	/// <summary>Rotation matrices in the engine's order: z, then x, then y.</summary>
	static class Rotation
	{
		const float Rad = (float)Math.PI / 180;

		internal static float[] Of(Vector3 e)
		{
			float cx = (float)Math.Cos(e.x * Rad), sx = (float)Math.Sin(e.x * Rad);
			float cy = (float)Math.Cos(e.y * Rad), sy = (float)Math.Sin(e.y * Rad);
			float cz = (float)Math.Cos(e.z * Rad), sz = (float)Math.Sin(e.z * Rad);
			return new[] {
				cy * cz + sy * sx * sz, -cy * sz + sy * sx * cz, sy * cx,
				cx * sz, cx * cz, -sx,
				-sy * cz + cy * sx * sz, sy * sz + cy * sx * cz, cy * cx };
		}

		internal static Vector3 Euler(float[] m)
		{
			float sx = Math.Max(-1, Math.Min(1, -m[5]));
			float x = (float)Math.Asin(sx), y, z = 0;
			if (Math.Abs(sx) < 0.9999f)
			{
				y = (float)Math.Atan2(m[2], m[8]);
				z = (float)Math.Atan2(m[3], m[4]);
			}
			else y = (float)Math.Atan2(sx * m[1], m[0]);
			return new Vector3(Wrap(x / Rad), Wrap(y / Rad), Wrap(z / Rad));
		}

		static float Wrap(float angle)
		{
			angle = (float)Math.Round(angle % 360, 4);
			return angle < 0 ? angle + 360 : angle >= 360 ? 0 : angle;
		}

		internal static float[] About(Vector3 axis, float angle)
		{
			float n = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float x = axis.x / n, y = axis.y / n, z = axis.z / n;
			float c = (float)Math.Cos(angle * Rad), s = (float)Math.Sin(angle * Rad), t = 1 - c;
			return new[] {
				t * x * x + c, t * x * y - s * z, t * x * z + s * y,
				t * x * y + s * z, t * y * y + c, t * y * z - s * x,
				t * x * z - s * y, t * y * z + s * x, t * z * z + c };
		}

		internal static float[] Mul(float[] a, float[] b)
		{
			float[] m = new float[9];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					m[i * 3 + j] = a[i * 3] * b[j] + a[i * 3 + 1] * b[3 + j] + a[i * 3 + 2] * b[6 + j];
			return m;
		}

		internal static float[] Inverse(float[] m) { return new[] { m[0], m[3], m[6], m[1], m[4], m[7], m[2], m[5], m[8] }; }

		internal static Vector3 Apply(float[] m, Vector3 v)
		{
			return new Vector3(m[0] * v.x + m[1] * v.y + m[2] * v.z, m[3] * v.x + m[4] * v.y + m[5] * v.z, m[6] * v.x + m[7] * v.y + m[8] * v.z);
		}
	}
}
