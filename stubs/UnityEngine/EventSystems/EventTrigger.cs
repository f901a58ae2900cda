/*
 * Stand-in for Unity's EventTrigger: entries for pointer enter and exit, which the gaze input sends.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Only pointer enter and exit reach the entries here, while Unity's EventTrigger also
	/// dispatches clicks, drags and other events.
	/// </summary>
	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public List<Entry> triggers = new List<Entry> ();

		void Execute (EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry e in triggers.ToArray ()) {
				if (e.eventID == id)
					e.callback.Invoke (eventData);
			}
		}

		public virtual void OnPointerEnter (BaseEventData eventData)
		{
			Execute (EventTriggerType.PointerEnter, eventData);
		}

		public virtual void OnPointerExit (BaseEventData eventData)
		{
			Execute (EventTriggerType.PointerExit, eventData);
		}
	}
}
