/*
 * Relays UI button and gaze events from video menu buttons to one shared IElrevanVideoControl. It
 * also swaps arrow textures on gaze in and out. Paths and page numbers are static, so every button
 * instance reads the same data. videocallback must be assigned before any event fires.
 */
using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;


// script in GameObject Vidoe Button 1,2,3,4,5 ..
public class ElrevanVideoButton : MonoBehaviour
{
	/// <summary>
	/// Indexed by button number, so OnClickVideo accepts only 0 to 5.
	/// </summary>
	public static string[] videoPaths = new string [6];
	public static string[] previousPageVideoPaths = new string [6]; //max 6 video title
	public static string[] currentPageVideoPaths = new string [6]; //max 6 video title
	public static IElrevanVideoControl videocallback;
	public static int previousPage = 0;
	public static int currentPage = 0;
	public static int youtubeCurrentPage;

	private Texture2D prevGazeIn;
	private Texture2D prevGazeOut;
	private Texture2D nextGazeIn;
	private Texture2D nextGazeOut;

	private ElrevanVideoButton ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		// Loaded once per button; a resource that is not found leaves the field null.
		prevGazeIn = (Texture2D)Resources.Load ("icon/icon_arrow_l_f", typeof(Texture2D));
		prevGazeOut = (Texture2D)Resources.Load ("icon/icon_arrow_l", typeof(Texture2D));
		nextGazeIn = (Texture2D)Resources.Load ("icon/icon_arrow_r_f", typeof(Texture2D));
		nextGazeOut = (Texture2D)Resources.Load ("icon/icon_arrow_r", typeof(Texture2D));
	}

	public void OnClickVideo (int i)
	{

		// Looks up the path by the button's index and hands it to the shared controller to start
		// playback.
		string path = videoPaths [i];
		videocallback.StartVideo (path);
	}

	public void OnClickYoutubeVideo(int i) {
		videocallback.StartYoutubeVideo (i);
	}


	public void OnClickPage (int i)
	{
		videocallback.PageButton (i);
	}


	/// <summary>
	/// True on gaze enter picks the focused arrow texture; false restores the plain one.
	/// </summary>
	public void GazeClickPrev(bool b){
		if (b) {
			gameObject.GetComponent<RawImage> ().texture = prevGazeIn;
		}
		else {
			gameObject.GetComponent<RawImage> ().texture = prevGazeOut;
		}
	}
	public void GazeClickNext(bool b){
		if (b) {			
			gameObject.GetComponent<RawImage> ().texture = nextGazeIn;
		}
		else {
			gameObject.GetComponent<RawImage> ().texture = nextGazeOut;
		}
	}
	
	public void GazeVideo(bool b){
		// Toggles the button's second child, so the button needs at least two children.
		gameObject.transform.GetChild (1).gameObject.SetActive (b);
	
	}

	public void GazeFocusAtIn(int i)
	{
		// Passes this object so the controller knows which button gained focus.
		videocallback.GazeFocus (i,true,gameObject);
	}	
	public void GazeFocusAtOut (int i)
	{
		videocallback.GazeFocus (i, false, gameObject);
	}
	
	
	public void Click2d3dSetting (int i)
	{
		videocallback.Click2d3dSetting(i);
		
	}

	public void ClickTaggle ()
	{
		// Sends the toggle's current state, so this must sit on an object that has a Toggle
		// component.
		videocallback.ClickToggle (gameObject.GetComponent<Toggle>().isOn);


	}
	
	public void ClickBack ()
	{
		videocallback.ClickBack ();
	}

	public void ClickRecenter ()
	{
		videocallback.ClickRecenter ();
	}


	public void ClickYoutubeMode() {
				videocallback.ClickYoutubeMode();
	}

	public void ClickYoutubeChangePlaylist(int button) {
		videocallback.ClickYoutubeChangePlaylist(button);
	}





	public void GazeVideoName (bool gazeIn)
	{
		// Passes the gaze state together with this object, so the controller can act on the
		// specific button being looked at.
		videocallback.GazeVideoName (gazeIn, gameObject);
	}

	public void ClickSourceSelect(int index) {
		videocallback.ClickSourceSelect (index);

	}


	public void ClickResolutionSelect(int index) {
		videocallback.ClickResolutionSelect (index);
	}


}
