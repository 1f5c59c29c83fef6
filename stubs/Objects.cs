// Stand-in of the Unity engine: its object model (Object, GameObject, components, transforms).
// Plain and working, written from the game's calls; the engine's messages are sent by Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		internal bool destroyed;

		public virtual string name
		{
			get { return this.objectName; }
			set { this.objectName = value; }
		}

		// False for a missing or destroyed object, as in Unity.
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		// A prefab is built anew by the builder the host registered for it.
		public static Object Instantiate(Object original)
		{
			// Only prefab assets from Host can be cloned, where Unity's Instantiate copies any
			// object.
			return ((GameObject)original).prefab();
		}

		public static void Destroy(Object obj)
		{
			Host.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool kept;

		internal Func<GameObject> prefab;

		private bool active = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			this.Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			Host.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && !this.destroyed && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio
		{
			get { return this.GetComponent<AudioSource>(); }
		}

		public void SetActive(bool value)
		{
			this.active = value;
		}

		// Awake is sent when the component is added.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			this.Attach(component);
			if (component is MonoBehaviour)
			{
				Host.Send(component, "Awake", null);
			}
			return component;
		}

		private void Attach(Component component)
		{
			component.owner = this;
			this.components.Add(component);
		}

		public T GetComponent<T>()
		{
			foreach (Component component in this.components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		// Only active objects are found.
		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in this.components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Host.Send(component, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return this.owner; }
		}

		public Transform transform
		{
			get { return this.owner.transform; }
		}

		public override string name
		{
			get { return this.owner.name; }
			set { this.owner.name = value; }
		}

		public T GetComponent<T>()
		{
			return this.owner.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			this.StartCoroutine(this.InvokeLater(methodName, time));
		}

		private IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Send(this, methodName, null);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;

		internal IEnumerator routine;
	}

	public class Transform : Component
	{
		private Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return this.parentTransform; }
			set { this.SetParent(value); }
		}

		public Vector3 position
		{
			// Only offsets are added: parent rotation and scale are ignored, unlike Unity.
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition; }
			set { this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position; }
		}

		public void SetParent(Transform newParent)
		{
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		public Transform FindChild(string name)
		{
			// Only a direct child's name matches; Unity also takes paths with "/".
			return this.children.Find(c => c.name == name);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin;

		public Vector2 offsetMax;

		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		// The stand-in keeps no anchors: the rect spans the two offsets.
		public Rect rect
		{
			get { return new Rect(0f, 0f, this.offsetMax.x - this.offsetMin.x, this.offsetMax.y - this.offsetMin.y); }
		}
	}
}
