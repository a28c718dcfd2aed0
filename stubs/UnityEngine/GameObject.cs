// Stand-in for UnityEngine.GameObject: components, activation (legacy active/SetActiveRecursively too), Find/FindWithTag, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, isAsset, keep;
		// live: the engine's view of activeInHierarchy for scene objects (Awake/OnEnable sent, OnDisable not yet).
		internal bool live;
		readonly Transform t;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			t.go = this;
			components.Add(t);
			EngineHost.Created(this);
		}

		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity rejects a tag that is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return t; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && ((object)t.par == null || t.par.go.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			EngineHost.Refresh(this);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject g in EngineHost.Subtree(this)) g.self = state;
			EngineHost.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (live) EngineHost.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T found) return found;
			return default(T);
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			foreach (GameObject g in EngineHost.Subtree(this))
				if (includeInactive || g.activeInHierarchy)
					foreach (Component c in g.components) if (c is T found) list.Add(found);
			return list.ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (!isAsset && activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed) received |= EngineHost.Send(m, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		// A name, or a path "a/b" starting at a root.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/', 2);
			foreach (GameObject g in EngineHost.objects)
			{
				if (g.name != parts[0] || !g.activeInHierarchy) continue;
				if (parts.Length == 1) return g;
				if ((object)g.t.par != null) continue;
				Transform found = g.t.Find(parts[1]);
				if ((object)found != null && found.go.activeInHierarchy) return found.go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject g in EngineHost.objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}
}
