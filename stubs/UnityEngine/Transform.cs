// Stand-in for Unity's Transform: the hierarchy (parent, children in order,
// sibling index) and position, rotation and scale with the parents applied.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parent_; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent) { SetParent(newParent, true); }
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (ReferenceEquals(newParent, parent_)) return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parent_ != null) parent_.children.Remove(this);
			else Engine.Roots.Remove(gameObject);
			parent_ = newParent;
			if (newParent != null) newParent.children.Add(this);
			else Engine.Roots.Add(gameObject);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (wasActive != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !wasActive);
		}

		public Transform root { get { return parent_ == null ? this : parent_.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		List<Transform> Siblings { get { return parent_ != null ? parent_.children : null; } }
		public int GetSiblingIndex() { return Siblings != null ? Siblings.IndexOf(this) : Engine.Roots.IndexOf(gameObject); }
		/// <summary>
		/// On a root object this does nothing here. Unity reorders the scene's root objects.
		/// </summary>
		public void SetSiblingIndex(int index)
		{
			if (Siblings == null) return;
			Siblings.Remove(this);
			Siblings.Insert(Mathf.Clamp(index, 0, Siblings.Count), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.Find(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}

		public Vector3 lossyScale
		{
			get { return parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); }
		}
		public Quaternion rotation
		{
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}
		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 local) { return position + rotation * Vector3.Scale(lossyScale, local); }
		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = Quaternion.Inverse(rotation) * (world - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
		}

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
