/*
 * Stand-in for Unity's GameObject: name, tag, layer, the active flag with activeInHierarchy over the
 * parent chain, and its components. SetActive sends Awake, OnEnable and OnDisable to the behaviours
 * whose objects change activeInHierarchy, and stops the coroutines of those that go inactive.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		bool active = true;

		public GameObject (string name, params System.Type[] components)
		{
			this.name = name;
			bool rect = System.Array.IndexOf (components, typeof(RectTransform)) >= 0;
			transform = (Transform)Attach (rect ? new RectTransform () : new Transform ());
			Engine.Add (this);
			foreach (System.Type t in components) {
				if (t != typeof(RectTransform) && t != typeof(Transform))
					AddComponent (t);
			}
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			List<GameObject> tree = new List<GameObject> ();
			transform.Collect (tree);
			bool[] before = tree.ConvertAll (g => g.activeInHierarchy).ToArray ();
			active = value;
			for (int i = 0; i < tree.Count; i++) {
				if (before [i] != tree [i].activeInHierarchy)
					Engine.ActiveChanged (tree [i], !before [i]);
			}
		}

		Component Attach (Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (System.Type type)
		{
			Component c = (Component)System.Activator.CreateInstance (type, true);
			Attach (c);
			if (c is MonoBehaviour mb)
				Engine.AddBehaviour (mb);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T t)
					return t;
			}
			return default(T);
		}

		/// <summary>
		/// Objects in the subtree are searched whether they are active or not, while Unity's
		/// default call skips components on inactive GameObjects.
		/// </summary>
		public T GetComponentInChildren<T> ()
		{
			List<GameObject> tree = new List<GameObject> ();
			transform.Collect (tree);
			foreach (GameObject go in tree) {
				T c = go.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return default(T);
		}
	}
}
