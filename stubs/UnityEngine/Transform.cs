// Stand-in for the Unity 4 engine's Transform: parent and children, local and world pose.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				bool wasActive = gameObject.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				if (wasActive != gameObject.activeInHierarchy) Lifecycle.ActiveChanged(gameObject, !wasActive);
			}
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 position) { return this.position + rotation * Vector3.Scale(lossyScale, position); }

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (position - this.position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return gameObject;
			foreach (Transform child in new List<Transform>(children))
				foreach (GameObject go in child.SelfAndDescendants()) yield return go;
		}

		internal void CopyPose(Transform source, Transform newParent)
		{
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (newParent == null)
			{
				localPosition = source.position;
				localRotation = source.rotation;
				localScale = source.lossyScale;
			}
			else
			{
				localPosition = source.localPosition;
				localRotation = source.localRotation;
				localScale = source.localScale;
			}
		}
	}
}
