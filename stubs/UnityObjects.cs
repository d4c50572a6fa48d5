// Stand-in for Unity 4's object model (UnityEngine): objects, game objects with their components
// and active state, transforms with parents, messages by name, Instantiate and Destroy. The frame
// loop that calls the scripts is in UnityHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>As in Unity, a destroyed object compares equal to null.</summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}

		public override string ToString ()
		{
			return name;
		}

		/// <summary>
		/// Destruction happens at once here, so the object compares equal to null straight after
		/// the call, whereas Unity's Destroy waits until the end of the current frame's update.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is null)
				return;
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go is not null)
				go.DestroyTree();
			else if (component is not null)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
			else
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go is not null && !Host.keptOnLoad.Contains(go))
				Host.keptOnLoad.Add(go);
		}

		/// <summary>
		/// Clones the original's whole object with its children and components; references that
		/// point inside the original point at the clone's own parts.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Components are copied with MemberwiseClone, so private and non-serialized fields
			// carry over and List fields stay shared with the original; Unity copies only
			// serialized fields and also remaps references held in lists.
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object part in map.Values)
				if (part is Component && !(part is Transform))
					Remap(part, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				Host.Awaken(copy);
			return map[original];
		}

		static void Remap (Object part, Dictionary<Object, Object> map)
		{
			for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(part);
					Object reference = value as Object;
					Array array = value as Array;
					if (reference is not null && map.ContainsKey(reference))
						field.SetValue(part, map[reference]);
					else if (array != null)
					{
						Array own = (Array) array.Clone();
						for (int i = 0; i < own.Length; i++)
						{
							Object item = own.GetValue(i) as Object;
							if (item is not null && map.ContainsKey(item))
								own.SetValue(map[item], i);
						}
						field.SetValue(part, own);
					}
				}
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			Object[] found = FindObjectsOfType(typeof(T));
			return found.Length > 0 ? (T) found[0] : null;
		}

		/// <summary>The components of that type on active objects, in the order the objects were made.</summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			// Only components are gathered, so asking for typeof(GameObject) gives an empty array
			// here, while Unity returns the active game objects.
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
						if (type.IsInstanceOfType(component))
							found.Add(component);
			return found.ToArray();
		}

		internal Object ShallowCopy ()
		{
			return (Object) MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		bool active = true;
		Transform ownTransform;

		/// <summary>
		/// Any string is accepted here, whereas Unity throws for a tag that is not defined in its
		/// tag manager.
		/// </summary>
		public string tag = "Untagged";

		public GameObject () : this("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			components.Add(ownTransform);
			Host.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Activating an object for the first time wakes its scripts (Awake).</summary>
		public void SetActive (bool value)
		{
			active = value;
			if (activeInHierarchy)
				Host.Awaken(this);
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.SetActiveRecursively(state);
			if (activeInHierarchy)
				Host.Awaken(this);
		}

		public Component GetComponent (Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public Component GetComponent (string type)
		{
			foreach (Component component in components)
				if (component.GetType().Name == type)
					return component;
			return null;
		}

		public Component[] GetComponents (Type type)
		{
			return components.Where(type.IsInstanceOfType).ToArray();
		}

		/// <summary>This object's own component first, then its active children's, depth first.</summary>
		public Component[] GetComponentsInChildren (Type type)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(type, found);
			return found.ToArray();
		}

		void CollectInChildren (Type type, List<Component> found)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					found.Add(component);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					child.gameObject.CollectInChildren(type, found);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent(typeof(T));
		}

		/// <summary>On an active object the new script wakes at once, as in Unity.</summary>
		public Component AddComponent (Type type)
		{
			Component component = (Component) Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				Host.Awaken(this);
			return component;
		}

		public static GameObject Find (string name)
		{
			// Only an exact name matches here; Unity's GameObject.Find also accepts a path such as
			// "Parent/Child".
			foreach (GameObject go in Host.SceneObjects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage (string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>Calls the method of that name on every script of this object.</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					received |= Host.Invoke(component, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal void DestroyTree ()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyTree();
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			if (transform.parent is not null)
				transform.parent.children.Remove(transform);
			Host.objects.Remove(this);
		}

		internal GameObject CloneTree (Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			map[this] = copy;
			map[transform] = copy.transform;
			if (parent is not null)
				copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components)
				if (!(component is Transform))
				{
					Component part = (Component) component.ShallowCopy();
					part.gameObject = copy;
					MonoBehaviour script = part as MonoBehaviour;
					if (script is not null)
						script.awoken = script.started = false;
					copy.components.Add(part);
					map[component] = part;
				}
			foreach (Transform child in transform.children)
				child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponentsInChildren (Type type) { return gameObject.GetComponentsInChildren(type); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		/// <summary>Starts the coroutine method of that name on this script.</summary>
		public void StartCoroutine (string methodName)
		{
			MethodInfo method = Host.FindMethod(GetType(), methodName, 0);
			StartCoroutine((IEnumerator) method.Invoke(this, null));
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		internal Transform ()
		{
		}

		public Vector3 localPosition { get; set; }
		internal Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Setting a parent keeps the world pose, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform is not null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				if (gameObject.activeInHierarchy)
					Host.Awaken(gameObject);
			}
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			return position + rotation * point;
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			return Quaternion.Inverse(rotation) * (point - position);
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToArray())
				child.parent = null;
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
