/*
 * The app's scenes, built in code as the Unity scenes hold them, in build order: 0 the splash, 1
 * the start page, 2 "vu360allinone" and 3 "Rating". Each has the objects and children the scripts
 * look up, their tags, layers and first active states, the Inspector values, and the buttons,
 * toggles and event triggers wired to the scripts' methods.
 */
using System.Linq;
using monoflow;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>What ElrevanNetworkTestControl pings, and the YouTube Data API's base address.</summary>
	public static string PingAddress = "127.0.0.1";
	/// <summary>
	/// Read only when MainScene builds the search object, so it must be set before that scene
	/// loads; changing it afterwards leaves the built YoutubeControl unchanged.
	/// </summary>
	public static string ApiAddress;

	/// <summary>
	/// Method groups are passed, so each builder runs only when Engine loads that scene. Layers 8
	/// and 9 are named first because StereoScreen looks them up by name with LayerMask.NameToLayer.
	/// </summary>
	public static void Register ()
	{
		Engine.SetLayerName (8, "LeftScreen");
		Engine.SetLayerName (9, "RightScreen");
		Engine.AddScene ("Splash", Splash);
		Engine.AddScene ("Start", StartPage);
		Engine.AddScene ("vu360allinone", MainScene);
		Engine.AddScene ("Rating", Rating);
	}

	static GameObject Obj (string name, GameObject parent, params System.Type[] components)
	{
		// Every object gets a RectTransform first. GazeInputModule reads its sizeDelta.x as the
		// gazed object's width. With a null parent the object stays at the scene root.
		GameObject go = new GameObject (name, components.Prepend (typeof(RectTransform)).ToArray ());
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Hide (GameObject go)
	{
		// Returns the same object so it can wrap an Obj call inline. GazeInputModule ignores
		// targets that are not active in the hierarchy, so hidden objects and their children take
		// no gaze until a script activates them.
		go.SetActive (false);
		return go;
	}

	static GameObject Label (string name, GameObject parent, string text = null)
	{
		// With the default null text the label starts empty for a script to fill.
		GameObject go = Obj (name, parent, typeof(Text));
		go.GetComponent<Text> ().text = text;
		return go;
	}

	static GameObject Button (string name, GameObject parent, UnityAction click)
	{
		// The Button lets GazeInputModule's ClickHandler find this object and invoke onClick once
		// the dwell fills. The tag is what GazeInputModule publishes as gazeTagStatic while the
		// object is gazed.
		GameObject go = Obj (name, parent, typeof(Button));
		go.tag = "NormalButton";
		go.GetComponent<Button> ().onClick.AddListener (click);
		return go;
	}

	static void OnGaze (GameObject go, UnityAction<bool> gaze)
	{
		// Adds one EventTrigger with two entries: PointerEnter calls gaze(true) and PointerExit
		// calls gaze(false). The foreach variable is fresh on each pass, so each lambda compares
		// its own id. GazeInputModule.Send fires these entries through OnPointerEnter and
		// OnPointerExit.
		EventTrigger trigger = go.AddComponent<EventTrigger> ();
		foreach (EventTriggerType id in new[] { EventTriggerType.PointerEnter, EventTriggerType.PointerExit }) {
			EventTrigger.Entry entry = new EventTrigger.Entry { eventID = id };
			entry.callback.AddListener (data => gaze (id == EventTriggerType.PointerEnter));
			trigger.triggers.Add (entry);
		}
	}

	// a button of the select part, handled by its ElrevanVideoButton
	static GameObject VideoButton (string name, GameObject parent, UnityAction<ElrevanVideoButton> click)
	{
		GameObject go = Obj (name, parent, typeof(ElrevanVideoButton));
		ElrevanVideoButton vb = go.GetComponent<ElrevanVideoButton> ();
		// The listener hands the handler this object's own ElrevanVideoButton, so each click
		// reaches the component of the button that was pressed.
		go.AddComponent<Button> ().onClick.AddListener (() => click (vb));
		go.tag = "NormalButton";
		return go;
	}

	// a video tile: its name (child 0) and the highlight shown under gaze (child 1), which holds the
	// name area that grows under gaze
	static GameObject Tile (string name, GameObject parent, int index, UnityAction<ElrevanVideoButton> click)
	{
		GameObject tile = VideoButton (name, parent, click);
		// Overwrites the "NormalButton" tag that VideoButton set, so gazeTagStatic reads
		// "continueTag" on tiles.
		tile.tag = "continueTag";
		tile.AddComponent<RawImage> ();
		ElrevanVideoButton vb = tile.GetComponent<ElrevanVideoButton> ();
		OnGaze (tile, b => {
			if (b)
				vb.GazeFocusAtIn (index);
			else
				vb.GazeFocusAtOut (index);
		});
		// Creation order fixes the child indexes. The name label is made first, so it is child 0,
		// and Focus is made next, so it is child 1.
		Label (name + "Name", tile);
		// NameArea sits under the hidden Focus, so it can be gazed only while Focus is active.
		// When gaze moves from the tile to NameArea, the common parent is the tile, so the tile
		// gets no exit and stays focused. Dwell on NameArea walks up past Focus to the tile's
		// Button, so it clicks the tile.
		GameObject area = Obj (name + "NameArea", Hide (Obj (name + "Focus", tile)), typeof(ElrevanVideoButton));
		area.tag = "continueTag";
		OnGaze (area, area.GetComponent<ElrevanVideoButton> ().GazeVideoName);
		return tile;
	}

	// a button of the control bar, handled by its ElrevanVideoControlBarEvent, with its highlight as
	// child 0
	static GameObject BarButton (string name, GameObject parent, UnityAction<ElrevanVideoControlBarEvent> click)
	{
		// The highlight is created after the components and is the only child, so it is child 0.
		// GazeFocus passes this button's own GameObject to the callback.
		GameObject go = Obj (name, parent, typeof(Image), typeof(ElrevanVideoControlBarEvent));
		ElrevanVideoControlBarEvent e = go.GetComponent<ElrevanVideoControlBarEvent> ();
		go.AddComponent<Button> ().onClick.AddListener (() => click (e));
		go.tag = "NormalButton";
		OnGaze (go, e.GazeFocus);
		Hide (Obj (name + "Focus", go));
		return go;
	}

	static void Splash ()
	{
		// The splash has no GazeInputModule object, so gaze input does nothing in this scene.
		ElrevanSplashSceneControl splash = Obj ("SplashControl", null, typeof(ElrevanSplashSceneControl)).GetComponent<ElrevanSplashSceneControl> ();
		splash.image = Obj ("SplashImage", null, typeof(Image));
		splash.button = Obj ("LoadingButton", null);
		Label ("LoadingText", splash.button);
		splash.adInterstitial = Obj ("AdInterstitial", null, typeof(AdInterstitial));
		Obj ("Imortal", null, typeof(Imortal));
		Obj ("FPSDisplay", null, typeof(FPSDisplay));
	}

	/// <summary>
	/// The note page, start image, icon and VR-mode dialog all start hidden, and StartControl
	/// decides which to show.
	/// </summary>
	static void StartPage ()
	{
		ElrevanStartControl start = Obj ("StartControl", null, typeof(ElrevanStartControl)).GetComponent<ElrevanStartControl> ();
		Obj ("EventSystem", null, typeof(GazeInputModule));
		start.notePage = Hide (Obj ("NotePage", null));
		Button ("NotePageSkip", start.notePage, start.ClickNotePageSkip);
		for (int i = 1; i <= 4; i++) {
			// The copy is needed because the lambdas capture it. Capturing i instead would give
			// every icon the loop's final value, 5.
			int index = i;
			Button ("AppIcon" + i, start.notePage, () => start.ClickAppIcon (index));
		}
		start.startImage = Hide (Obj ("StartImage", null, typeof(Image)));
		Button ("Skip", start.startImage, start.ClickSkip);
		start.iconImage = Hide (Obj ("IconImage", null, typeof(Image)));
		start.dialogVRMode = Hide (Obj ("DialogVRMode", null));
		Button ("VRMode", start.dialogVRMode, start.ClickVRMode);
		Button ("NormalMode", start.dialogVRMode, start.ClickNormalMode);
	}

	static void Rating ()
	{
		// Unlike the other pages, both dialogs start active.
		ElrevanRatingControl rating = Obj ("RatingControl", null, typeof(ElrevanRatingControl)).GetComponent<ElrevanRatingControl> ();
		Obj ("EventSystem", null, typeof(GazeInputModule));
		rating.ratingDialog = Obj ("RatingDialog", null);
		Button ("Sure", rating.ratingDialog, rating.ClickSureButton);
		Button ("RemindLater", rating.ratingDialog, rating.ClickRemindLaterButton);
		Button ("NoThanks", rating.ratingDialog, rating.ClickNoThanksButton);
		rating.restartDialog = Obj ("RestartDialog", null);
		Button ("Restart", rating.restartDialog, rating.ClickRestartButton);
		Button ("Quit", rating.restartDialog, rating.ClickQuitButton);
	}

	// a hidden stereo screen: its left and right halves on the LeftScreen and RightScreen layers
	static GameObject StereoScreen (string name)
	{
		GameObject screen = Obj (name, null);
		// The halves get their layers while the parent is still active, and then the whole screen
		// is hidden.
		Obj (name + "Left", screen).layer = LayerMask.NameToLayer ("LeftScreen");
		Obj (name + "Right", screen).layer = LayerMask.NameToLayer ("RightScreen");
		return Hide (screen);
	}

	static void MainScene ()
	{
		// All the setting scripts share this one object, so each is later fetched with
		// setting.GetComponent.
		GameObject setting = Obj ("elrevanSetting", null, typeof(ElrevanFadeOutControl), typeof(Elrevan2D3DCoontrol), typeof(ElrevanMessageControl),
			typeof(ElrevanQualityControl), typeof(ElrevanSceneController), typeof(ElrevanTimeOutControl), typeof(ElrevanNetworkTestControl));
		// PingAddress is copied only when the scene builds.
		setting.GetComponent<ElrevanNetworkTestControl> ().pingAddress = PingAddress;

		// the Cardboard camera rig with the gaze pointer and circles
		GameObject cam = Obj ("CardboardMain", null, typeof(Cardboard));
		GameObject head = Obj ("Head", cam, typeof(CardboardHead));
		GameObject camera = Obj ("MainCamera", head, typeof(StereoController));
		GameObject pointer = Obj ("GazePointer", head, typeof(MeshRenderer));
		GameObject circle = Obj ("GazeCircle", head, typeof(gazeCircleTest));
		Obj ("GazeCircleLeft", circle, typeof(Image));
		Obj ("GazeCircleRight", circle, typeof(Image));
		gazePointDisappear disappear = Obj ("GazePointDisappear", cam, typeof(gazePointDisappear)).GetComponent<gazePointDisappear> ();
		disappear.PointOBJ = pointer;
		disappear.CircleOBJ = circle;
		GameObject eventSystem = Obj ("EventSystem", null, typeof(GazeInputModule));

		Elrevan2D3DCoontrol control3D = setting.GetComponent<Elrevan2D3DCoontrol> ();
		control3D.leftEye = Obj ("LeftEye", camera, typeof(CardboardEye));
		control3D.rightEye = Obj ("RightEye", camera, typeof(CardboardEye));
		control3D.screen2D = Obj ("Screen2D", null);
		control3D.screen3DLR = StereoScreen ("Screen3DLR");
		control3D.screen3DTB = StereoScreen ("Screen3DTB");

		ElrevanFadeOutControl fade = setting.GetComponent<ElrevanFadeOutControl> ();
		// FadeOut hangs under Head so it moves with the view, and it starts hidden.
		fade.fadeOutObj = Hide (Obj ("FadeOut", head));
		fade.fadeOutImage = Obj ("FadeOutImage", fade.fadeOutObj, typeof(Image));
		ElrevanMessageControl message = setting.GetComponent<ElrevanMessageControl> ();
		message.headObject = head;
		message.messageBar = Hide (Obj ("MessageBar", null));
		Label ("MessageText", message.messageBar);
		message.canvasVideoInfo = Hide (Obj ("CanvasVideoInfo", null));
		Label ("VideoInfoText", message.canvasVideoInfo);

		ElrevanYoutubeSearch search = Obj ("YoutubeControl", null, typeof(ElrevanYoutubeSearch)).GetComponent<ElrevanYoutubeSearch> ();
		search.maxresults = 50;
		search.apiAddress = ApiAddress;

		// The select part starts active and the play part hidden. The scene controller keeps both
		// so it can switch between them.
		GameObject select = Obj ("VideoSelect", null, typeof(ElrevanVideoControl));
		GameObject play = Hide (Obj ("VideoPlay", null, typeof(ElrevanVideoControlBar)));
		setting.GetComponent<ElrevanSceneController> ().videoSelectScene = select;
		setting.GetComponent<ElrevanSceneController> ().videoPlayScene = play;

		// the select part
		ElrevanVideoControl video = select.GetComponent<ElrevanVideoControl> ();
		video.headObj = head;
		video.elrevanSetting = setting;
		video.CamOBJ = cam;
		video.eventSystem = eventSystem;
		video.youtubeControl = search.gameObject;
		video.canvasHelpInfo = Obj ("CanvasHelpInfo", select);
		VideoButton ("Recenter", video.canvasHelpInfo, b => b.ClickRecenter ());
		video.canvasSourceSelect = Hide (Obj ("CanvasSourceSelect", select));
		VideoButton ("SourceMyVideos", video.canvasSourceSelect, b => b.ClickSourceSelect (0));
		VideoButton ("SourceYoutube", video.canvasSourceSelect, b => b.ClickSourceSelect (1));
		video.canvasDrew = Hide (Obj ("CanvasDrew", select));
		video.localVideos = Obj ("LocalVideos", video.canvasDrew);
		video.youtubeVideos = Hide (Obj ("YoutubeVideos", video.canvasDrew));
		// Each pass writes index i into the four arrays, so ElrevanVideoControl must already hold
		// non-null arrays of at least six slots. Otherwise the assignment throws. Names are
		// 1-based and indexes 0-based, so "Video1" gets index 0.
		for (int i = 0; i < 6; i++) {
			int index = i;
			video.videoBG [i] = Obj ("VideoBG" + (i + 1), video.localVideos);
			video.videoSelects [i] = Tile ("Video" + (i + 1), video.localVideos, i, b => b.OnClickVideo (index));
			video.youtubeVideoBG [i] = Obj ("YoutubeVideoBG" + (i + 1), video.youtubeVideos);
			video.youtubeVideoSelects [i] = Tile ("YoutubeVideo" + (i + 1), video.youtubeVideos, i, b => b.OnClickYoutubeVideo (index));
		}
		video.youtubeChannelName = Obj ("YoutubeChannelName", video.youtubeVideos);
		Label ("YoutubeChannelNameText", video.youtubeChannelName);
		VideoButton ("PrevPlaylist", video.youtubeVideos, b => b.ClickYoutubeChangePlaylist (0));
		VideoButton ("NextPlaylist", video.youtubeVideos, b => b.ClickYoutubeChangePlaylist (1));
		// Indexes 6 and 7 continue after the six video tiles, so the gaze handlers can tell the
		// page tiles apart from the videos.
		video.prevPage = Tile ("PrevPage", video.canvasDrew, 6, b => b.OnClickPage (0));
		video.nextPage = Tile ("NextPage", video.canvasDrew, 7, b => b.OnClickPage (1));
		video.totalPage = Obj ("TotalPage", video.canvasDrew);
		Label ("CurrentPage", video.totalPage);
		Label ("PageSlash", video.totalPage, "/");
		Label ("PageCount", video.totalPage);
		// Both mode buttons call the same ClickYoutubeMode.
		video.youtubeButton = VideoButton ("YoutubeButton", video.canvasDrew, b => b.ClickYoutubeMode ());
		Label ("YoutubeButtonText", video.youtubeButton);
		video.myVideosButton = VideoButton ("MyVideosButton", video.canvasDrew, b => b.ClickYoutubeMode ());
		video.Message2D3D = Hide (Obj ("Message2D3D", select));
		VideoButton ("Button2D", video.Message2D3D, b => b.Click2d3dSetting (0));
		VideoButton ("Button3DLR", video.Message2D3D, b => b.Click2d3dSetting (1));
		VideoButton ("Button3DTB", video.Message2D3D, b => b.Click2d3dSetting (2));
		// It is made with Obj rather than VideoButton, so the tag is set here. GazeInputModule
		// flips isOn for a Toggle, which fires onValueChanged, and the listener ignores the new
		// value and calls ClickTaggle on every flip.
		GameObject remember = Obj ("Remember2D3D", video.Message2D3D, typeof(Toggle), typeof(ElrevanVideoButton));
		remember.tag = "NormalButton";
		remember.GetComponent<Toggle> ().onValueChanged.AddListener (on => remember.GetComponent<ElrevanVideoButton> ().ClickTaggle ());
		VideoButton ("Back2D3D", video.Message2D3D, b => b.ClickBack ());
		video.canvasResolutionSelect = Hide (Obj ("CanvasResolutionSelect", select));
		VideoButton ("HD", video.canvasResolutionSelect, b => b.ClickResolutionSelect (0));
		VideoButton ("FHD", video.canvasResolutionSelect, b => b.ClickResolutionSelect (1));
		VideoButton ("BackResolution", video.canvasResolutionSelect, b => b.ClickBack ());

		// the play part
		ElrevanVideoControlBar bar = play.GetComponent<ElrevanVideoControlBar> ();
		bar.elrevanSetting = setting;
		bar.CamOBJ = cam;
		bar.HeadOBJ = head;
		bar.VideoManager = Obj ("VideoManager", play, typeof(MPMP)).GetComponent<MPMP> ();
		bar.infoPanel = Hide (Obj ("InfoPanel", play));
		Label ("InfoPanelResolutionText", Obj ("InfoPanelResolution", bar.infoPanel));
		Label ("InfoPanelFormatText", Obj ("InfoPanelFormat", bar.infoPanel));
		bar.CanvasBar = Hide (Obj ("CanvasBar", play));
		bar.VideoName = Label ("VideoName", bar.CanvasBar);
		bar.VideoDuration = Label ("VideoDuration", bar.CanvasBar);
		bar.Videotimer = Label ("Videotimer", bar.CanvasBar);
		// The 400-wide sizeDelta sets the width that GazeInputModule uses. Gazing at 0.25 along
		// the slider gives a raycastPosition of (100, 400).
		bar.SliderBar = Obj ("SliderBar", bar.CanvasBar, typeof(Slider), typeof(ElrevanVideoControlBarEvent));
		bar.SliderBar.tag = "NormalButton";
		bar.SliderBar.GetComponent<RectTransform> ().sizeDelta = new Vector2 (400f, 20f);
		// A Slider alone is not found by ClickHandler, so this Button makes a dwell on the slider
		// call SeekTo.
		bar.SliderBar.AddComponent<Button> ().onClick.AddListener (bar.SliderBar.GetComponent<ElrevanVideoControlBarEvent> ().SeekTo);
		OnGaze (bar.SliderBar, bar.SliderBar.GetComponent<ElrevanVideoControlBarEvent> ().GazeSliderBar);
		bar.PlayPauseButton = BarButton ("PlayPause", bar.CanvasBar, e => e.PlayPause ());
		BarButton ("Stop", bar.CanvasBar, e => e.Stop ());
		BarButton ("Setup", bar.CanvasBar, e => e.Setup ());
		bar.LockOBJ = BarButton ("Lock", bar.CanvasBar, e => e.Lock ());
		bar.button2D3D = BarButton ("Button2D3DBar", bar.CanvasBar, e => e.OnClick2d3d ());
		// Up and down pass +0.1 and -0.1 as the volume change.
		BarButton ("VolumeUp", bar.CanvasBar, e => e.OnClickVolChange (0.1f));
		BarButton ("VolumeDown", bar.CanvasBar, e => e.OnClickVolChange (-0.1f));
		BarButton ("Mute", bar.CanvasBar, e => e.ClickMute ());
		BarButton ("Recenter360", bar.CanvasBar, e => e.Click360Recenter ());
		bar.volIcon = Obj ("VolumeIcon", bar.CanvasBar, typeof(Image));
		bar.volvalue = Obj ("VolumeValue", bar.CanvasBar, typeof(Image));
		bar.SettingPanel = Hide (Obj ("SettingPanel", bar.CanvasBar, typeof(ElrevanQulityUIset)));
		string[] qualities = { "Standard", "Smooth", "Speed", "Auto" };
		Toggle[] toggles = new Toggle[4];
		for (int i = 0; i < 4; i++) {
			// The names are paired with consecutive values starting at QUALITY_STANDARD. i = 0
			// gives that value and i = 3 gives it plus 3. Both quality and q are declared inside
			// the loop, so each listener keeps its own.
			int quality = (int)ElrevanQualityControl.QUALITY_CHANGE.QUALITY_STANDARD + i;
			GameObject q = Obj ("Quality" + qualities [i], bar.SettingPanel, typeof(Toggle), typeof(ElrevanVideoControlBarEvent));
			q.tag = "NormalButton";
			toggles [i] = q.GetComponent<Toggle> ();
			// The listener ignores whether the toggle turned on or off and calls
			// ClickSettingQulity on every change.
			toggles [i].onValueChanged.AddListener (on => q.GetComponent<ElrevanVideoControlBarEvent> ().ClickSettingQulity (quality));
		}
		// This must run after the loop fills the toggles. It stores the four toggles, in order
		// Standard to Auto, in ElrevanQulityUIset's private instance field Qulity. If that field
		// is renamed, GetField returns null and SetValue throws when the scene loads.
		typeof(ElrevanQulityUIset).GetField ("Qulity", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue (bar.SettingPanel.GetComponent<ElrevanQulityUIset> (), toggles);
		BarButton ("SettingExit", bar.SettingPanel, e => e.ClickSettingExit ());
		bar.SubCanvasBar = Hide (Obj ("SubCanvasBar", play));
		// The sub bar repeats the 2D/3D and recenter calls of the main bar.
		bar.button2D3DSub = BarButton ("Button2D3DSub", bar.SubCanvasBar, e => e.OnClick2d3d ());
		BarButton ("RecenterSub", bar.SubCanvasBar, e => e.Click360Recenter ());
		bar.LockStusOBJ = Obj ("LockStatus", play, typeof(Image));

		// This comes last because it refers to the help canvas and the control bar built above.
		ElrevanShowGazePointControl show = Obj ("GazePointShow", null, typeof(ElrevanShowGazePointControl)).GetComponent<ElrevanShowGazePointControl> ();
		show.headObj = head;
		show.gazePointObj = pointer;
		show.videoPlaySceneSetting = play;
		show.canvasForHelpInfo = video.canvasHelpInfo;
		show.canvasControlBar = bar.CanvasBar;
	}
}
