// Stand-in for the UnityEngine engine (Unity 4): the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		[System.NonSerialized] internal Transform parentTransform;
		[System.NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				SetParentLocal(value);
				position = pos;
				rotation = rot;
				var parentScale = value != null ? value.lossyScale : Vector3.one;
				localScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if(parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if(value != null) value.children.Add(this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			var q = localPos + localRot * Vector3.Scale(localScl, p);
			return parentTransform == null ? q : parentTransform.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var q = Quaternion.Inverse(localRot) * ((parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPos);
			return new Vector3(q.x / localScl.x, q.y / localScl.y, q.z / localScl.z);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void Rotate(Vector3 eulerAngles) { localRot = localRot * Quaternion.Euler(eulerAngles); }
	}
}
