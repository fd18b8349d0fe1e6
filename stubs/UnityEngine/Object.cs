// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) and its frame loop: only what the game's scripts call, behaving as the
// engine does, so that a host (the example, a test) can build a scene and run frames. Not the
// engine itself.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// False once destroyed, as in the engine.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.DestroyTree();
			}
			else if (obj != null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		// A copy of the object, its components and its children, named "<name>(Clone)".
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Clone(original.name + "(Clone)", position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			scene.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public void SetActive(bool value) { active = value; }

		// The first object with that exact name that is active in the hierarchy.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in scene)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// The serializer fills null [Serializable] class fields that it saves.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Type t = f.FieldType;
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && t.IsClass && t != typeof(string)
					&& t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
					&& t.GetConstructor(Type.EmptyTypes) != null && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(t));
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		// Calls the method of that name, public or not, on every script of the object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				if (m != null)
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
			}
		}

		internal GameObject Clone(string cloneName, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(cloneName);
			copy.active = active;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in components)
			{
				if (c == transform)
					continue;
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
			}
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				child.gameObject.Clone(child.name, child.position, child.rotation).transform.parent = copy.transform;
			}
			return copy;
		}

		internal void DestroyTree()
		{
			destroyed = true;
			scene.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			for (int i = transform.childCount - 1; i >= 0; i--)
				transform.GetChild(i).gameObject.DestroyTree();
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awake;
		internal bool started;

		// Turning a live behaviour on or off calls its OnEnable or OnDisable.
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awake && gameObject.activeInHierarchy)
					Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal override Component Copy()
		{
			Behaviour b = (Behaviour)base.Copy();
			b.awake = false;
			b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public enum Space { World, Self }

	// World position and rotation; children do not follow their parent.
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		internal Transform() { }

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public int childCount { get { return children.Count; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName)
					return child;
			return null;
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(eulers);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { Rotate(new Vector3(x, y, z), relativeTo); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 0.02f;
	}

	// The host's side of the engine: it builds objects and sets their fields, then runs frames.
	public static class EngineHost
	{
		// One frame: OnEnable for each behaviour new to the scene, Start for each enabled one not yet
		// started, then Update, then LateUpdate, on the active objects.
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Each(b => { if (!b.awake) { b.awake = true; if (b.enabled) b.Call("OnEnable"); } });
			Each(b => { if (b.enabled && !b.started) { b.started = true; b.Call("Start"); } });
			Each(b => { if (b.enabled) b.Call("Update"); });
			Each(b => { if (b.enabled) b.Call("LateUpdate"); });
			Input.EndFrame();
		}

		static void Each(Action<Behaviour> step)
		{
			List<Behaviour> behaviours = new List<Behaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
				foreach (Component c in go.components)
					if (c is Behaviour)
						behaviours.Add((Behaviour)c);
			foreach (Behaviour b in behaviours)
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					step(b);
		}

		// Empties the scene, the preferences and the input, as between two tests.
		public static void Reset()
		{
			GameObject.scene.Clear();
			PlayerPrefs.Clear();
			Input.Reset();
			Screen.width = 1280;
			Screen.height = 720;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Application.openedURL = null;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			Time.deltaTime = 0.02f;
		}
	}
}
