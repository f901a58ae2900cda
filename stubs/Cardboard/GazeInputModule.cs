/*
 * Stand-in for the Cardboard SDK's GazeInputModule as this app uses it, on the event-system object.
 * The host moves the gaze onto an object (no ray is cast); the module sends pointer exit and enter
 * along the hierarchy to the active objects as Unity does, keeps the gazed object's tag ("NoGaze"
 * when none), the hit along the object and its width, and fills gazeFraction while the gaze rests
 * on a button or toggle, clicking it once when full, unless SetClickable(false).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GazeInputModule : MonoBehaviour
{
	public enum GazeMode
	{
		enter,
		exit,
	}

	public static float gazeFraction;
	public static string gazeTagStatic = "NoGaze";
	public static GazeMode gazeModeStatic = GazeMode.exit;
	public static Vector2 raycastPosition;

	static GameObject hostTarget;
	static float hostAlong;
	public float clickTime = 1.5f;
	GameObject current;
	bool clickable = true;
	bool clicked;

	/// <summary>Host-facing: where the user looks; along is where on the object, 0 to 1.</summary>
	public static void GazeAt (GameObject target, float along)
	{
		hostTarget = target;
		hostAlong = along;
	}

	public void SetClickable (bool b)
	{
		clickable = b;
		if (!b)
			gazeFraction = 0f;
	}

	void Update ()
	{
		GameObject target = hostTarget != null && hostTarget.activeInHierarchy ? hostTarget : null;
		if (target != current) {
			Transform common = CommonParent (current, target);
			for (Transform t = current == null ? null : current.transform; t != null && t != common; t = t.parent)
				Send (t, false);
			for (Transform t = target == null ? null : target.transform; t != null && t != common; t = t.parent)
				Send (t, true);
			current = target;
			clicked = false;
			gazeFraction = 0f;
			gazeModeStatic = target == null ? GazeMode.exit : GazeMode.enter;
		}
		gazeTagStatic = current == null ? "NoGaze" : current.tag;
		if (current == null)
			return;
		float width = current.GetComponent<RectTransform> () != null ? current.GetComponent<RectTransform> ().sizeDelta.x : 1f;
		raycastPosition = new Vector2 (hostAlong * width, width);
		GameObject handler = ClickHandler (current);
		if (handler == null || !clickable || clicked)
			return;
		gazeFraction += Time.deltaTime / clickTime;
		if (gazeFraction >= 1f) {
			gazeFraction = 0f;
			clicked = true;
			if (handler.GetComponent<Button> () is Button button)
				button.onClick.Invoke ();
			else
				handler.GetComponent<Toggle> ().isOn = !handler.GetComponent<Toggle> ().isOn;
		}
	}

	static Transform CommonParent (GameObject a, GameObject b)
	{
		for (Transform t = a == null ? null : a.transform; t != null; t = t.parent) {
			for (Transform u = b == null ? null : b.transform; u != null; u = u.parent) {
				if (t == u)
					return t;
			}
		}
		return null;
	}

	static void Send (Transform t, bool enter)
	{
		EventTrigger trigger = t.gameObject.activeInHierarchy ? t.GetComponent<EventTrigger> () : null;
		if (trigger != null && enter)
			trigger.OnPointerEnter (null);
		else if (trigger != null)
			trigger.OnPointerExit (null);
	}

	static GameObject ClickHandler (GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (t.GetComponent<Button> () != null || t.GetComponent<Toggle> () != null)
				return t.gameObject;
		}
		return null;
	}
}
