/*
 * Forwards each click or gaze on a control-bar object to the one static videobarcallback. Where
 * the interface takes an object, it passes its own gameObject, so the receiver can tell the
 * buttons apart. videobarcallback must be set before any of these handlers runs, or the call
 * throws a NullReferenceException.
 */
using UnityEngine;

// script in each GameObject of the video control bar: Play/Pause, Stop, Setup, Lock, Slider ..
public class ElrevanVideoControlBarEvent : MonoBehaviour
{
	/// <summary>
	/// This is shared by every instance, so all bar buttons report to the same receiver.
	/// </summary>
	public static IElrevanVideoControlBar videobarcallback;
	public static bool btest2 = false;

	public void PlayPause ()
	{
		videobarcallback.PlayPause (gameObject);
	}

	public void Stop ()
	{
		videobarcallback.Stop (gameObject);
	}

	public void Setup ()
	{
		videobarcallback.Setup (gameObject);
	}

	public void Lock ()
	{
		videobarcallback.Lock (gameObject);
	}

	public void GazeSliderBar (bool b)
	{
		videobarcallback.GazeSliderBar (b);
	}

	public void SeekTo ()
	{
		videobarcallback.SeekTo ();
	}

	public void GazeFocus (bool b)
	{
		videobarcallback.GazeFocus (b, gameObject);
	}

	public void OnClick2d3d ()
	{
		videobarcallback.OnClick2d3d ();
	}

	public void OnClickVolChange (float volChange)
	{
		videobarcallback.OnClickVolChange (volChange);
	}

	public void ClickMute ()
	{
		videobarcallback.ClickMute ();
	}

	public void ClickSettingQulity (int qulity)
	{
		videobarcallback.ClickSettingQulity (qulity);
	}

	public void ClickSettingExit ()
	{
		videobarcallback.ClickSettingExit ();
	}

	public void Click360Recenter ()
	{
		videobarcallback.Click360Recenter ();
	}
}
