// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members the game's scripts call. Not Unity: nothing is
// rendered, and StandInEngine plays the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object. A destroyed object compares equal to null, as Unity's do.
	/// </summary>
	public class Object
	{
		public string name { get; set; }
		internal bool m_Destroyed;

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// A new object named as Unity names a clone, with the original's tag and layer, at that place.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.layer = original.layer;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Destroys at once; an object takes its children and components with it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_Children.ToArray())
					Destroy(child.gameObject);
				foreach (Component component in go.m_Components.ToArray())
					Destroy(component);
				go.transform.SetParent(null);
				StandInEngine.s_Objects.Remove(go);
			}
			else if (obj is Component component)
			{
				component.gameObject.m_Components.Remove(component);
				StandInEngine.s_Scripts.Remove(component as MonoBehaviour);
			}
			obj.m_Destroyed = true;
		}

		/// <summary>
		/// The first component of that type on an active object, or null.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return StandInEngine.s_Objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.m_Components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		internal readonly List<Component> m_Components = new List<Component>();
		bool m_Active = true;

		public GameObject(string name)
		{
			this.name = name;
			StandInEngine.s_Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get { return m_Active && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_Active = value;
		}

		public T GetComponent<T>()
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Looks on this object, then up its parents.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.gameObject.GetComponent<T>();
				if (component != null)
					return component;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			if (component is MonoBehaviour script)
				StandInEngine.s_Scripts.Add(script);
			return component;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		/// <summary>
		/// Calls the method on every script of an active object, as a button or a scene event does.
		/// </summary>
		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour script in m_Components.OfType<MonoBehaviour>().ToArray())
				received |= StandInEngine.Call(script, methodName);
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return StandInEngine.s_Objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StandInEngine.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			routine.m_Done = true;
		}

		public void StopAllCoroutines()
		{
			StandInEngine.StopAllCoroutines(this);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal double m_ResumeAt;
		internal int m_Frame;
		internal bool m_Done;
	}

	/// <summary>
	/// Positions are world positions: a parent's move does not carry its children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public void SetParent(Transform parent)
		{
			if (this.parent != null)
				this.parent.m_Children.Remove(this);
			this.parent = parent;
			if (parent != null)
				parent.m_Children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0)
				rotation = Quaternion.LookRotation(direction);
		}
	}
}
