// Stand-in for UnityEngine's Transform: the parent/child hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 mLocalPosition;
		Quaternion mLocalRotation = Quaternion.identity;
		Vector3 mLocalScale = new Vector3 (1, 1, 1);
		Transform mParent;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
		public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
		public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }

		public Vector3 position
		{
			get { return mParent == null ? mLocalPosition : mParent.TransformPoint (mLocalPosition); }
			set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint (value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
			set { mLocalRotation = mParent == null ? value : Quaternion.Inverse (mParent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }

		/// <summary>
		/// The scales are multiplied axis by axis here and the parent's rotation is ignored,
		/// whereas Unity's lossyScale also accounts for a rotated parent with uneven scale.
		/// </summary>
		public Vector3 lossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale (mParent.lossyScale, mLocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Setting the parent keeps the world position, rotation and scale.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			set {
				if (ReferenceEquals (value, mParent)) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Attach (value);
				position = p;
				rotation = r;
				mLocalScale = mParent == null ? s : Divide (s, mParent.lossyScale);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		public Transform FindChild (string name)
		{
			foreach (Transform child in children)
				if (child.gameObject.name == name) return child;
			return null;
		}

		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero) rotation = Quaternion.LookRotation (direction);
		}

		public void Rotate (Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) mLocalRotation = mLocalRotation * Quaternion.Euler (eulerAngles);
			else rotation = Quaternion.Euler (eulerAngles) * rotation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Rotate (new Vector3 (xAngle, yAngle, zAngle), relativeTo);
		}

		Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }

		Vector3 InverseTransformPoint (Vector3 p) { return Divide (Quaternion.Inverse (rotation) * (p - position), lossyScale); }

		static Vector3 Divide (Vector3 a, Vector3 b)
		{
			return new Vector3 (b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		/// <summary>
		/// Links to a new parent without changing the local values.
		/// </summary>
		internal void Attach (Transform newParent)
		{
			if (mParent != null) mParent.children.RemoveAll (t => ReferenceEquals (t, this));
			mParent = newParent;
			if (newParent != null) newParent.children.Add (this);
		}

		internal override void OnCloned ()
		{
			mParent = null;
			children = new List<Transform> ();
		}
	}
}
