/*
 * Stand-in for Unity's Transform: the parent and children, and local and world position and Euler
 * angles. World values add up the parent chain (no rotation of positions); angles read back in
 * 0-360 as in Unity.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		Vector3 localAngles;
		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			// Keeps the local position and angles, so the world position and angles move with the
			// new parent; Unity's parent setter keeps the world values instead.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.gameObject.name == name);
		}

		public Vector3 localEulerAngles {
			get { return localAngles; }
			set { localAngles = new Vector3 (Mathf.Repeat (value.x, 360f), Mathf.Repeat (value.y, 360f), Mathf.Repeat (value.z, 360f)); }
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? localAngles : Quaternion.Euler (parentTransform.eulerAngles + localAngles).eulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		internal void Collect (List<GameObject> into)
		{
			into.Add (gameObject);
			foreach (Transform c in children)
				c.Collect (into);
		}
	}
}
