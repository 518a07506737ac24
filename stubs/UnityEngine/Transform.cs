// Stand-in for UnityEngine.Transform: the hierarchy and its local and world placement.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTr;
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		internal Transform() { }

		public Transform parent
		{
			get { return parentTr; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				List<GameObject> tree = new List<GameObject>();
				Collect(tree);
				List<bool> before = tree.ConvertAll(g => g.running);
				Attach(value);
				if (value != null && go.inScene != value.go.inScene) World.SetInScene(go, value.go.inScene);
				else
					for (int i = 0; i < tree.Count; i++)
						if (before[i] != tree[i].running) World.Activated(tree[i], !before[i]);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				ls = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		internal void Attach(Transform value)
		{
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = value;
			if (value != null) value.children.Add(this);
		}

		internal Transform root { get { return parentTr == null ? this : parentTr.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value.Normalized(); } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		/// <summary>
		/// Multiplies scales axis by axis and ignores rotation, whereas Unity derives lossyScale
		/// from the full world matrix, so a rotated child under a non-uniformly scaled parent
		/// differs.
		/// </summary>
		internal Vector3 lossyScale { get { return parentTr == null ? ls : Vector3.Scale(parentTr.lossyScale, ls); } }

		public Vector3 position
		{
			get { return parentTr == null ? lp : parentTr.position + parentTr.rotation * Vector3.Scale(parentTr.lossyScale, lp); }
			set
			{
				if (parentTr == null) { lp = value; return; }
				Vector3 v = Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position), s = parentTr.lossyScale;
				lp = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return parentTr == null ? lr : parentTr.rotation * lr; }
			set { lr = parentTr == null ? value.Normalized() : (Quaternion.Inverse(parentTr.rotation) * value.Normalized()).Normalized(); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Transform FindChild(string name) { return Find(name); }
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.go.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void Rotate(Vector3 eulerAngles) { lr = (lr * Quaternion.Euler(eulerAngles)).Normalized(); }
		// As in Unity 4, the angle is in radians.
		public void RotateAroundLocal(Vector3 axis, float angle) { lr = (lr * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis)).Normalized(); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

		internal void Collect(List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform c in children.ToArray()) c.Collect(into);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }
	}
}
