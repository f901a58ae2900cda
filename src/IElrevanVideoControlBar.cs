/*
 * ElrevanVideoControlBarEvent calls every member through its static videobarcallback. It passes
 * its own gameObject to PlayPause, Stop, Setup, Lock and GazeFocus.
 */
using UnityEngine;

// calls from ElrevanVideoControlBarEvent to the video control bar
public interface IElrevanVideoControlBar
{
	void PlayPause (GameObject obj);
	void Stop (GameObject obj);
	void Setup (GameObject obj);
	void Lock (GameObject obj);
	void GazeSliderBar (bool b);
	void SeekTo ();
	void GazeFocus (bool b, GameObject obj);
	void OnClick2d3d ();
	void OnClickVolChange (float volChange);
	void ClickMute ();
	void ClickSettingQulity (int qulity);
	void ClickSettingExit ();
	void Click360Recenter ();
}
