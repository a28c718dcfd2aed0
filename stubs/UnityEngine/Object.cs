// Stand-in for UnityEngine.Object, Component, Behaviour and MonoBehaviour: Unity null semantics, Instantiate/Destroy, coroutines, Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Equals stays reference identity (consistent with GetHashCode); == and bool follow Unity's "destroyed is null".
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		/// <summary>
		/// Unlike Unity, whose Equals follows the same rule as == (a destroyed object equals null),
		/// this stub's Equals compares references only, so a destroyed object's Equals(null) is
		/// false.
		/// </summary>
		public override int GetHashCode() { return id; }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			return la && lb ? ReferenceEquals(a, b) : la == lb;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		internal Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.id = ++lastId;
			o.name = name + "(Clone)";
			return o;
		}

		public static Object Instantiate(Object original) { return EngineHost.Instantiate(original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Instantiate(original); }
		public static void Destroy(Object obj) { EngineHost.Destroy(obj); }
		public static void DestroyObject(Object obj) { EngineHost.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.go;
			if ((object)g != null) g.transform.root.go.keep = true;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public Animation animation { get { return go.animation; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUIText guiText { get { return go.guiText; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }

		// Per-frame work of engine components (Animation, AudioSource), after LateUpdate.
		internal virtual void Tick() { }
	}

	public class Behaviour : Component
	{
		internal bool on = true, enableSent;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if ((object)go == null || !go.live) return;
				if (value) EngineHost.Wake(this);
				else EngineHost.Disable(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }
		public void Invoke(string methodName, float time)
		{
			EngineHost.coroutines.Add(new Coroutine { owner = this, routine = InvokeLater(methodName), isInvoke = true, frame = Time.frameCount, wake = Time.time + time });
		}
		IEnumerator InvokeLater(string methodName)
		{
			EngineHost.Send(this, methodName, null);
			yield break;
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, isInvoke;
		internal int frame;
		internal float wake;
		internal Coroutine wait;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Debug
	{
		public static void Log(object message) { EngineHost.Log.WriteLine(message); }
		public static void LogWarning(object message) { EngineHost.Log.WriteLine("Warning: " + message); }
		public static void LogError(object message) { EngineHost.Log.WriteLine("Error: " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}
