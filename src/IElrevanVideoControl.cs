/*
 * UnityEngine is needed only for the GameObject parameters of GazeFocus and GazeVideoName, which
 * carry the gazed object itself. The other members take plain indices, a flag or a path.
 */
using UnityEngine;

// calls from ElrevanVideoButton to the video select part
public interface IElrevanVideoControl
{
	void StartVideo (string path);
	void StartYoutubeVideo (int index);
	void PageButton (int i);
	void GazeFocus (int i, bool b, GameObject obj);
	void Click2d3dSetting (int i);
	void ClickToggle (bool b);
	void ClickBack ();
	void ClickRecenter ();
	void ClickYoutubeMode ();
	void ClickYoutubeChangePlaylist (int button);
	void GazeVideoName (bool gazeIn, GameObject obj);
	void ClickSourceSelect (int index);
	void ClickResolutionSelect (int index);
}
