// Stand-in for Unity's engine (UnityEngine): game objects, components and their life cycle,
// state only, no rendering. Engine is the host's part: load a scene, run frames.
using System;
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

		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;

		public static T FindObjectOfType<T>() where T : Component => Engine.Active().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

		// one scene a run: nothing is ever unloaded
		public static void DontDestroyOnLoad(Object target) { }

		// a deep copy of a game object, its children and components; references inside the copy point at the copies
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
			copy.name += "(Clone)";
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.SetParent(parent);
			foreach (Component c in source.components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform { get; }

		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// calls the method on every script of this object that has it
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); Engine.Wake(gameObject); }
		}

		internal void SetParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		List<IEnumerator> coroutines = new List<IEnumerator>();
		List<(string method, float next, float rate)> invokes = new List<(string, float, float)>();

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			c.awoken = c.started = false;
			c.coroutines = new List<IEnumerator>();
			c.invokes = new List<(string, float, float)>();
			return c;
		}

		// runs at once up to its first yield, then a step a frame (or when the WWW it yields is done)
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) coroutines.Add(routine);
		}

		public void StopAllCoroutines() => coroutines.Clear();

		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));

		public void CancelInvoke() => invokes.Clear();

		internal void StepCoroutines()
		{
			foreach (IEnumerator routine in coroutines.ToList())
			{
				if (!coroutines.Contains(routine) || routine.Current is WWW www && !www.isDone) continue;
				try { if (!routine.MoveNext()) coroutines.Remove(routine); }
				catch (Exception e) { coroutines.Remove(routine); Debug.LogError(e); }
			}
			for (int i = 0; i < invokes.Count; i++)
			{
				var (method, next, rate) = invokes[i];
				if (Time.time < next) continue;
				invokes[i] = (method, next + rate, rate);
				Engine.Call(this, method);
			}
		}
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;

		public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parent == null);

		// a new scene: builds it with Awake held back until every field is set, as a scene file loads
		public static void Load(Action build)
		{
			foreach (GameObject g in objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear();
			Time.time = 0;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject g in objects.ToList()) Wake(g);
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) b.StepCoroutines();
			foreach (MonoBehaviour b in Behaviours()) Call(b, "LateUpdate");
			// a click's event pass, then the repaint pass that the screen shows
			for (int pass = GUI.click == null ? 1 : 2; pass > 0; pass--)
			{
				GUI.drawn.Clear();
				foreach (MonoBehaviour b in Behaviours()) Call(b, "OnGUI");
				GUI.click = null;
			}
		}

		public static void Run(float seconds, float deltaTime)
		{
			for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime) Step(deltaTime);
		}

		internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

		static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();

		internal static void Wake(GameObject g)
		{
			if (loading || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) { b.awoken = true; Call(b, "Awake"); }
			foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static void Call(Component c, string name)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			// as in Unity, a script's exception is logged and the frame goes on
			try { m?.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}
	}
}
