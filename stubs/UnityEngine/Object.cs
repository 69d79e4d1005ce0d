// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour):
// a registry of live objects, Find by name, Instantiate as a deep copy, deferred Destroy and Unity's null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model with a static list of live objects, with destruction deferred
	/// through a dying list; a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static Object Instantiate(Object original) => ((GameObject)original).Clone();

		/// <summary>
		/// The rotation argument is ignored in this stub, unlike Unity, which sets the copy's
		/// rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Destroying a component queues its whole GameObject in this stub, unlike Unity, which
			// removes only that component.
			var go = obj is Component c ? c.gameObject : (GameObject)obj;
			if (go != null && !GameObject.dying.Contains(go)) GameObject.dying.Add(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var t = (target is Component c ? c.gameObject : (GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			// Gathers every active GameObject whatever type is asked, unlike Unity, which returns
			// only objects of that type.
			var found = GameObject.live.Where(g => g.activeInHierarchy).ToList();
			var array = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array[i] = found[i];
			return array;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal static bool buildingAsset;

		internal List<Component> components = new List<Component>();
		internal bool activeField = true, kept, isAsset;
		public bool isStatic;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			isAsset = buildingAsset;
			if (!isAsset) live.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => activeField;
		public bool activeInHierarchy => activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		/// <summary>
		/// Only the flag changes here, unlike Unity, which also sends OnEnable or OnDisable to the
		/// components.
		/// </summary>
		public void SetActive(bool value) => activeField = value;

		public static GameObject Find(string name) => live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public Component AddComponent(Type type)
		{
			// No Awake or OnEnable is sent to the new component, unlike Unity, which calls them at
			// once.
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => type == typeof(Transform) ? transform : components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		internal GameObject Clone()
		{
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(this, null, map);
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform)) c.Remap(map);
			copy.name = name + "(Clone)";
			foreach (var go in copy.Tree().ToList()) go.Enable();
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool wasAsset = buildingAsset;
			buildingAsset = false;
			var go = new GameObject(source.name) { activeField = source.activeField, isStatic = source.isStatic };
			buildingAsset = wasAsset;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.eulerAngles = source.transform.eulerAngles;
			if (parent != null) { go.transform.parentField = parent; parent.children.Add(go.transform); }
			foreach (var c in source.components)
			{
				var cc = c.Copy();
				cc.gameObject = go;
				cc.started = false;
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// What Unity does when an object comes into a scene: OnEnable, and sources that play on awake start.
		internal void Enable()
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToList())
			{
				if (c is AudioSource a && a.playOnAwake) a.Play();
				c.Send("OnEnable");
			}
		}

		internal void Kill()
		{
			foreach (var go in Tree().ToList())
			{
				foreach (var c in go.components.ToList()) { if (go.activeInHierarchy) c.Send("OnDisable"); c.destroyed = true; }
				go.transform.destroyed = true;
				go.destroyed = true;
				live.Remove(go);
			}
			transform.parentField?.children.Remove(transform);
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Rigidbody rigidbody => gameObject.rigidbody;
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public GUITexture guiTexture => gameObject.guiTexture;

		internal Component Copy() => (Component)MemberwiseClone();

		// A copy's references into the copied hierarchy point at the copy's own objects, as Unity's Instantiate does.
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (var t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(this) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(this, mapped);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a message method (Start, Update, OnTriggerEnter, an animation event...) by name, private ones too.
		internal void Send(string method, params object[] args)
		{
			var key = (GetType(), method);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null });
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so changing it sends no OnEnable or OnDisable as Unity's
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }
		internal static List<Routine> routines = new List<Routine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { owner = this, body = routine };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		// Runs a coroutine up to its next yield; false once it has ended.
		internal static bool Step(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
			return true;
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 eulerAngles { get; set; }

		public Vector3 position
		{
			// World position is the parent's position plus the local offset, ignoring parent
			// rotation and scale, which Unity applies.
			get => parentField == null ? localPosition : parentField.position + localPosition;
			set => localPosition = parentField == null ? value : value - parentField.position;
		}

		public Transform parent
		{
			get => parentField;
			set
			{
				var world = position;
				parentField?.children.Remove(this);
				parentField = value;
				value?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Only direct children are matched by exact name, unlike Unity, which also accepts a
		/// slash-separated path.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
	}
}
