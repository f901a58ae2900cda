/*
 * Stand-in for Unity's EventTriggerType: the pointer events that the gaze input sends.
 */
namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter,
		PointerExit,
	}
}
