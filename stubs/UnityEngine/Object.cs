// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity accepts any Object here, such as a component; this stub casts to GameObject,
			// so any other original throws an InvalidCastException.
			GameObject copy = Engine.Instantiate((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, prefab;
		string objectTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
		/// in the project's tag list.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }

		public Transform transform { get { return (Transform)components[0]; } }

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			Engine.Serialize(component);
			if (!Engine.building && !prefab) Engine.Send(component, "Awake", null);
			return component;
		}

		/// <summary>
		/// A tag that no object carries gives null here; Unity throws for a tag not defined in the
		/// project, and searches only active objects.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FindLast(o => o.tag == tag); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		internal bool started;

		/// <summary>
		/// This is only a flag here: Unity also calls OnEnable or OnDisable on the script when the
		/// value changes.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	// Position and rotation are kept relative to the parent; children move and turn with it.
	public class Transform : Component, IEnumerable
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.rotation * localPosition + parentTransform.position; }
			set { localPosition = parentTransform == null ? value : parentTransform.rotation.inverse * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParent(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		internal void CopyLocal(Transform source)
		{
			localPosition = source.localPosition;
			localRotation = source.localRotation;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}
}
