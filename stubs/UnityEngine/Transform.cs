// Stand-in for UnityEngine.Transform: the object hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		internal Transform() { }

		public Transform parent { get { return par; } set { SetParent(value); } }
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Attach(p);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				ls = (object)p == null ? scale : Div(scale, p.lossyScale);
			}
			EngineHost.Refresh(go);
		}
		internal void Attach(Transform p)
		{
			if ((object)par != null) par.children.Remove(this);
			par = p;
			if ((object)p != null) p.children.Add(this);
		}
		internal void CopyLocal(Transform src) { lp = src.lp; lr = src.lr; ls = src.ls; }

		public Transform root { get { return (object)par == null ? this : par.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		// A child name or a relative path "a/b".
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if ((object)next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 lossyScale { get { return (object)par == null ? ls : Vector3.Scale(par.lossyScale, ls); } }

		public Vector3 position
		{
			get { return (object)par == null ? lp : par.position + par.rotation * Vector3.Scale(par.lossyScale, lp); }
			set { lp = (object)par == null ? value : Div(Quaternion.Inverse(par.rotation) * (value - par.position), par.lossyScale); }
		}
		public Quaternion rotation
		{
			get { return (object)par == null ? lr : par.rotation * lr; }
			set { lr = (object)par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) lr = lr * q;
			else rotation = q * rotation;
		}
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
