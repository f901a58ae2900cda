/*
 * Stand-in for Unity's UnityEngine.Object: a name, and a destroyed object compares equal to null
 * and tests false, as in Unity. Destroy, DontDestroyOnLoad and FindObjectOfType go to the Engine.
 */
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Object other ? this == other : o == null && IsNull (this);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void Destroy (Object obj)
		{
			if (obj is GameObject go)
				Engine.Destroy (go);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			if (obj is GameObject go)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Engine.Objects ()) {
				if (go.activeInHierarchy) {
					T c = go.GetComponent<T> ();
					if (c != null)
						return c;
				}
			}
			return null;
		}
	}
}
