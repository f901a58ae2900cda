/*
 * Runs the in-headset playback control bar for an MPMP video player in a Cardboard VR scene.
 * OnEnable loads the video path saved in PlayerPrefs, resets all state flags and registers the
 * player callbacks. Update then polls every frame: pairs of boolean flags decide when small
 * coroutines refresh the slider and timer, head pitch shows or hides a sub bar, and an inactivity
 * deadline closes the main bar. On the first frame the player reports playing, the code seeks to
 * the saved start time and restores the saved volume and quality; about a second later it applies
 * the saved 2D/3D mode. Gaze-driven UI handlers change these flags and push the close deadline
 * back, and exiting pauses, fades out and switches to the video select scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Each inspector-assigned GameObject below must be set, because the methods call GetComponent and
/// transform on them directly.
/// </summary>
public class ElrevanVideoControlBar : MonoBehaviour, IElrevanVideoControlBar
{
	/// <summary>
	/// The MPMP player. Path, loading, seeking, play and pause, volume and the event callbacks all
	/// go through it.
	/// </summary>
	public  monoflow.MPMP VideoManager;
	public  GameObject CanvasBar;
	public  GameObject SubCanvasBar;
	public  GameObject CanvasPath;
	public  GameObject PlayPauseButton;
	public  GameObject VideoName;
	public  GameObject VideoDuration;
	/// <summary>
	/// Shows either the current position or, while the gaze rests on the slider, the time the gaze
	/// points at.
	/// </summary>
	public  GameObject Videotimer;
	/// <summary>
	/// Holds a Slider whose value is the position divided by the duration, in the range 0 to 1.
	/// </summary>
	public  GameObject SliderBar;
	public  GameObject CamOBJ;
	public  GameObject HeadOBJ;
	public  GameObject LockStusOBJ;
	public  GameObject LockOBJ;

	private string sVideoName;
	private int iDuration;
	private int iNowTime;
	/// <summary>
	/// True while the main bar is shown. Trigger flips it.
	/// </summary>
	private bool bCanvasBarTrigger;
	/// <summary>
	/// Mirrors the play/pause state as toggled by PlayPause. It starts true because playback starts
	/// on load.
	/// </summary>
	private bool bPlayStatus;
	/// <summary>
	/// The flags without a 2 are one-shot re-arm flags, set by a coroutine when it ends. The flags
	/// with a 2 are enable conditions, set by the UI handlers. Update starts a coroutine only when
	/// both flags of a pair and bCanvasBarTrigger are true, and it clears the one-shot flag, so at
	/// most one of each coroutine runs at a time.
	/// </summary>
	private bool bGazeSliderBarStarus;
	private bool bUpdatPassTimeThread;
	private bool bGazeSliderBarStarus2;
	private bool bUpdatPassTimeThread2;
	private bool bGazeSliderBarDelay;
	private bool bGazeSliderBarDelay2;
	/// <summary>
	/// Seconds without interaction before the main bar closes itself. Every handler resets the
	/// deadline to now plus this value.
	/// </summary>
	public float closeBarTimer=5f;
	/// <summary>
	/// The absolute close deadline, in Time.realtimeSinceStartup seconds.
	/// </summary>
	private float fCurrentLokkTime;
	/// <summary>
	/// True while CardboardHead tracks position and rotation.
	/// </summary>
	private bool bHeadRotationStatus;
	/// <summary>
	/// Mirrors SubCanvasBar's active state, so Update calls SubCanvasBarShow only when the state
	/// changes.
	/// </summary>
	private bool bSubCanvasShowflag;
	Texture2D tPlayIcon, tPauseIcon;
	
	/// <summary>
	/// Becomes true on the first Update in which the player reports playing. It gates the one-time
	/// start seek and the later 2D/3D apply.
	/// </summary>
	private bool fseek =false; 
	private bool fviewchange = false; 
	/// <summary>
	/// Static, so it is shared by all instances. It is the time GazeBarDelayThread waits before
	/// switching to the seek preview.
	/// </summary>
	public static float fGazeDelay = 0.2f;
	public GameObject volIcon;
	public GameObject volvalue;

	public GameObject elrevanSetting;

	/// <summary>
	/// Paths for Resources.Load. The _F variants are used as the highlighted sprite of a button.
	/// </summary>
	private string VIDEO_CONTROLBAR_ICON_PLAY = "icon/icon_play";
	private string VIDEO_CONTROLBAR_ICON_PLAY_F = "icon/icon_play_f";
	private string VIDEO_CONTROLBAR_ICON_PAUSE = "icon/icon_pause";
	private string VIDEO_CONTROLBAR_ICON_PAUSE_F = "icon/icon_pause_f";
	private string VIDEO_CONTROLBAR_ICON_STOP = "icon/icon_stop";
	private string VIDEO_CONTROLBAR_ICON_STOP_F = "icon/icon_stop_f";
	private string VIDEO_CONTROLBAR_ICON_SETUP = "icon/icon_setup";
	private string VIDEO_CONTROLBAR_ICON_SETUP_F = "icon/icon_setup_f";
	private string VIDEO_CONTROLBAR_ICON_LOCK = "icon/icon_lock";
	private string VIDEO_CONTROLBAR_ICON_LOCK_F = "icon/icon_lock_f";
	private string VIDEO_CONTROLBAR_ICON_UNLOCK = "icon/icon_unlock";
	private string VIDEO_CONTROLBAR_ICON_UNLOCK_F = "icon/icon_unlock_f";
	private string VIDEO_CONTROLBAR_ICON_STATUS_LOCK = "icon/icon_status_lock";
	private string VIDEO_CONTROLBAR_ICON_STATUS_UNLOCK = "icon/icon_status_unlock";
	private string VIDEO_CONTROLBAR_ICON_2D = "icon/icon_2D";
	private string VIDEO_CONTROLBAR_ICON_2D_F = "icon/icon_2D_f";
	private string VIDEO_CONTROLBAR_ICON_3DLR = "icon/icon_3DLR";
	private string VIDEO_CONTROLBAR_ICON_3DLR_F = "icon/icon_3DLR_f";
	private string VIDEO_CONTROLBAR_ICON_3DTB = "icon/icon_3DTB";
	private string VIDEO_CONTROLBAR_ICON_3DTB_F = "icon/icon_3DTB_f";
	private string VIDEO_CONTROLBAR_ICON_MUTE_SMALL = "icon/icon_mute_small";
	private string VIDEO_CONTROLBAR_ICON_VOLUME_SMALL = "icon/icon_volume_small";
		
	void OnEnable()
	{
		// Registers this instance as the global control-bar callback. OnDisable clears it again.
		ElrevanVideoControlBarEvent.videobarcallback = this;
		
		StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeIn());
		bCanvasBarTrigger = false;
		bPlayStatus = true;
		// thread flag
		bUpdatPassTimeThread = false;

		bGazeSliderBarStarus = false;
		
		bUpdatPassTimeThread2 = false;

		bGazeSliderBarStarus2 = false;
		
		bGazeSliderBarDelay = false;
		
		bGazeSliderBarDelay2 = false;

		fseek  = false; 
		fviewchange = false; 
		// res Image obj
		tPlayIcon = (Texture2D)Resources.Load(VIDEO_CONTROLBAR_ICON_PLAY_F, typeof(Texture2D));
		tPauseIcon = (Texture2D)Resources.Load(VIDEO_CONTROLBAR_ICON_PAUSE_F, typeof(Texture2D));

		// lock head tracking 
		bHeadRotationStatus = true;
		Debug.Log("videomanager  start");

		string videoPath = PlayerPrefs.GetString("videoPath");
		// All screens are closed while loading. screenMute tells Update to reopen them in the
		// saved 2D/3D mode once playback has run for a second.
		elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().CloseAllScreen();
		screenMute = true;
		VideoManager.videoPath = videoPath;
		VideoManager.Load();

		// The hint hides itself after 5 seconds.
		elrevanSetting.GetComponent<ElrevanMessageControl>().SetMessage("Look Down to Wake Up Menu.");
		elrevanSetting.GetComponent<ElrevanMessageControl>().SetAutoHideSecond(5);
        elrevanSetting.GetComponent<ElrevanMessageControl>().ShowMessageBar(true);

		// youtube mode infoPanel
		if (PlayerPrefs.GetInt("YoutubeMode") == 1)
		{
			// set text of infoPanel
			string format, resolution;
			// Any Set2D3D value other than NONE is labelled 3D.
			if (PlayerPrefs.GetInt("Set2D3D") == (int)Elrevan2D3DCoontrol.MODE3D.NONE)
				format = "2D";
			else
				format = "3D";
			// A Youtube1080 value of 0 is labelled HD; any other value is labelled FHD.
			if (PlayerPrefs.GetInt("Youtube1080") == 0)
				resolution = "HD";
			else
				resolution = "FHD";
			infoPanel.transform.FindChild("InfoPanelResolution").GetComponentInChildren<Text>().text = resolution;
			infoPanel.transform.FindChild("InfoPanelFormat").GetComponentInChildren<Text>().text = format;

			// set active infoPanel
			infoPanel.SetActive(true);
		}
		else
		{
			infoPanel.SetActive(false);
		}

		// hide CanvasBar
		CanvasBar.SetActive(false);
		SubCanvasBar.SetActive(false);

		// set Volume icon 
		volIcon.GetComponent<Image>().sprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_VOLUME_SMALL);

		gazePointDisappear.wakeupNow = true;
		CamOBJ.GetComponentInChildren<gazePointDisappear>().disappearAvailble=true;
		// Reset so that the end-of-playback callback can trigger an exit once again.
		startToExit = false;

		// Seeks to 0 for now. The saved start position is applied in Update once the player is
		// actually playing.
		VideoManager.SeekTo(0);

		// Assigning with = replaces any handlers already set on the player.
		VideoManager.OnPlaybackCompleted = MPMPPlayEndCallBack;
        VideoManager.OnLoaded = MPMPLoadedCallBack;
        VideoManager.OnError = MPMPErrorCallBack;
        VideoManager.OnPixelBufferError = MPMPPixelBufferErrorCallBack;
        VideoManager.OnPlay = MPMPPlayCallBack;
        VideoManager.OnPause = MPMPPauseCallBack;
	}

	void OnDisable()
	{
		// The registration is cleared only if it still points at this instance, so another bar
		// that registered later stays registered.
		if (ElrevanVideoControlBarEvent.videobarcallback == this)
		{
			ElrevanVideoControlBarEvent.videobarcallback = null;
		}

	}


	// Use this for initialization
	void Start ()
	{
	}
	// update SliderBar value
	IEnumerator updatPassTimeThread()
	{
		// Reads the position as whole seconds. For example, 90 of 360 gives a slider value of 0.25
		// and the text "01:30". Because the division is done in float, an iDuration of 0 yields
		// infinity or NaN instead of throwing.
		iNowTime = (int)VideoManager.GetCurrentPosition();
		SliderBar.GetComponent<Slider>().value = (float)iNowTime / iDuration;
		Videotimer.GetComponent<Text>().text = TimeToStr(iNowTime);
		yield return new WaitForSeconds(1);
		// Re-arms after one second. Update restarts this coroutine while the bar is open and
		// bUpdatPassTimeThread2 is set, so the display refreshes about once a second.
		bUpdatPassTimeThread = true;
	}
	
	//update target time 
	IEnumerator updatTargetTimeThread()
	{
		// The fraction is raycastPosition.x divided by raycastPosition.y, as reported by
		// GazeInputModule. For x 30, y 120 and iDuration 200, this gives 0.25, or 50 seconds,
		// shown as "00:50".
		float seek = GazeInputModule.raycastPosition.x / GazeInputModule.raycastPosition.y ; 
		int seektime = (int)(iDuration * seek);
		Videotimer.GetComponent<Text>().text = TimeToStr(seektime);
		yield return new WaitForSeconds(0.1f);
		// Re-arms after 0.1 seconds, so the preview follows the gaze about ten times a second.
		bGazeSliderBarStarus = true;
	}

	//fGazeDelay
	IEnumerator GazeBarDelayThread()
	{
		// After the delay, the switch happens only if bGazeSliderBarDelay2 is still true.
		// GazeSliderBar(false) clears it when the gaze leaves the slider. In that case the
		// position refresh stops and the target-time preview starts.
		yield return new WaitForSeconds(fGazeDelay);
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		if (bGazeSliderBarDelay2)
		{
			bUpdatPassTimeThread2 = false;
			bUpdatPassTimeThread = false;
			bGazeSliderBarStarus2 = true;
			bGazeSliderBarStarus = true;
		}
	}

	private int frameCount = 0;
	private bool mute;
	private float volumeBeforeMute;
	private float startPlayTime;
	private bool screenMute;
	private bool startToExit;
	public GameObject SettingPanel;
	public GameObject infoPanel;
	void Update ()
	{
		// frameCount counts up to 10 and then stops, so this distortion and stereo setup runs
		// exactly once, on the sixth frame.
		if(frameCount == 5)
		{
			Cardboard.SDK.DistortionCorrection = Cardboard.DistortionCorrectionMethod.Unity;
	        Object.FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		if(frameCount>=0 && frameCount<10){
			frameCount ++;
		}

		if(ElrevanVideoControlBarEvent.videobarcallback == null)
			Debug.Log("null viodcallback");

		if (bUpdatPassTimeThread && bUpdatPassTimeThread2 && bCanvasBarTrigger)
		{
		  // run in updata music position	
			StartCoroutine("updatPassTimeThread");
			bUpdatPassTimeThread = false;
		}

		if (bGazeSliderBarStarus && bGazeSliderBarStarus2 && bCanvasBarTrigger)
		{
			StartCoroutine("updatTargetTimeThread");
			bGazeSliderBarStarus = false;
		}

		if (bGazeSliderBarDelay && bGazeSliderBarDelay2 && bCanvasBarTrigger)
		{
			StartCoroutine("GazeBarDelayThread");
			bGazeSliderBarDelay = false;
		}


		// A click toggles the bar only when the gaze is not on a UI target, meaning exit mode or
		// the "NoGaze" tag.
		if (Input.GetButtonDown("Submit") || Input.GetMouseButtonDown(0))
		{
			if (GazeInputModule.gazeModeStatic == GazeInputModule.GazeMode.exit || GazeInputModule.gazeTagStatic == "NoGaze")
				Trigger();
		}

		// Applies the saved 2D/3D mode once, more than one second after playback started. Clearing
		// screenMute prevents a repeat.
		if (screenMute && fseek && (Time.realtimeSinceStartup - startPlayTime > 1.0f))
		{
			flag2d3d = (Elrevan2D3DCoontrol.MODE3D)PlayerPrefs.GetInt("Set2D3D");
			Change2D3D (flag2d3d);
 			screenMute = false;
		}

		// This block runs once, on the first frame the player reports playing. It seeks to the
		// saved start time, counts the play, restores the saved volume and applies the quality
		// setting.
		if (VideoManager.IsPlaying() && !fseek)
		{
			Debug.Log("start to play video");
			fseek = true;
			int init_sec =  PlayerPrefs.GetInt("SeekTime");
			
			int playcounts = PlayerPrefs.GetInt("PlayCounts");
			PlayerPrefs.SetInt("PlayCounts", playcounts + 1);
			// The start time is in the same units as GetDuration, which TimeToStr treats as
			// seconds.
			VideoManager.SeekTo(init_sec);	// start time

			VideoManager.volume = PlayerPrefs.GetFloat("SetVolume");

			// help to restore volume when push button once
			volumeBeforeMute = VideoManager.volume;
			startPlayTime = Time.realtimeSinceStartup;

			// low quality so that fast video decode
			if(PlayerPrefs.GetInt("Setting_Qulity")==0){
				if(ElrevanDefines.ELREVAN_HMD){
					PlayerPrefs.SetInt("Setting_Qulity", (int)ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SPEED);
					elrevanSetting.GetComponent<ElrevanQualityControl>().ChangeQuality(ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SPEED);
				}else{
					PlayerPrefs.SetInt("Setting_Qulity", (int)ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SMOOTH);
					elrevanSetting.GetComponent<ElrevanQualityControl>().ChangeQuality(ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SMOOTH);
				}
			}else{
				elrevanSetting.GetComponent<ElrevanQualityControl>().ChangeQuality((ElrevanQualityControl.QUALITY_CHANGE)PlayerPrefs.GetInt("Setting_Qulity"));
			}		
		}

		// Once the deadline passes with the bar open, the deadline is extended if the gaze tag is
		// "NoGaze"; otherwise the bar is closed.
		if (Time.realtimeSinceStartup > fCurrentLokkTime && bCanvasBarTrigger)
		{
			if(GazeInputModule.gazeTagStatic == "NoGaze"){
				fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
			}
			else{
				// Forcing the flag to true makes the following toggle in Trigger always close the
				// bar.
				bCanvasBarTrigger = true;
				Trigger();
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ExitVideoControlBar();
		}

		// lock tracking

		if(!gazePointDisappear.tirggerStatus && !bHeadRotationStatus){
			bHeadRotationStatus = true;
			Cardboard.setRecenter();
			HeadOBJ.GetComponent<CardboardHead>().trackPosition = bHeadRotationStatus;
			HeadOBJ.GetComponent<CardboardHead>().trackRotation = bHeadRotationStatus;
		}
	
	    // look at head 
		if(HeadOBJ.transform.localEulerAngles.x> 25 ){
			if(HeadOBJ.transform.localEulerAngles.x<45 && !gazePointDisappear.tirggerStatus){
				if(!bSubCanvasShowflag)
					SubCanvasBarShow(true);
			}
			else{
				if(bSubCanvasShowflag)
					SubCanvasBarShow(false);
			}
		}
		else{
			if(bSubCanvasShowflag)
				SubCanvasBarShow(false);
		}

		// trigger disappear control 
		if(bSubCanvasShowflag || bCanvasBarTrigger){
			if(CamOBJ.GetComponentInChildren<gazePointDisappear>().disappearAvailble)
				CamOBJ.GetComponentInChildren<gazePointDisappear>().disappearAvailble=false;
		}
		else{
			if(!CamOBJ.GetComponentInChildren<gazePointDisappear>().disappearAvailble)
				CamOBJ.GetComponentInChildren<gazePointDisappear>().disappearAvailble=true;
		}
	}

	/// <summary>
	/// The startToExit guard makes a repeated completion event exit only once.
	/// </summary>
	private void MPMPPlayEndCallBack(monoflow.MPMP mpmp)
    {
    	Debug.Log("========== Video End ==========");
        if (startToExit == false)
        {
            startToExit = true;
			ExitVideoControlBar();
        }
    }

    private void MPMPLoadedCallBack(monoflow.MPMP mpmp)
    {
    	Debug.Log("MPMP Loaded");
    }
    private void MPMPErrorCallBack(monoflow.MPMP mpmp)
    {
    	Debug.Log("MPMP Error");
    }
    private void MPMPPixelBufferErrorCallBack(monoflow.MPMP mpmp)
    {
    	Debug.Log("MPMP PixelBufferError");
    }

    /// <summary>
    /// The button shows pause while playing. The icon is changed here rather than in PlayPause, so
    /// it follows the player's real state.
    /// </summary>
    private void MPMPPlayCallBack(monoflow.MPMP mpmp)
    {
		Debug.Log("MPMP Play");

		PlayPauseButton.GetComponent<Image>().sprite =
		Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_PAUSE);
		SpriteState st = new SpriteState();
		st.highlightedSprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_PAUSE_F);
		PlayPauseButton.GetComponent<Button>().spriteState = st;
		// change play/pause button image
	}
    private void MPMPPauseCallBack(monoflow.MPMP mpmp)
    {
		Debug.Log("MPMP Pause");

		PlayPauseButton.GetComponent<Image>().sprite =
		Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_PLAY);
		SpriteState st = new SpriteState();
		st.highlightedSprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_PLAY_F);
		PlayPauseButton.GetComponent<Button>().spriteState = st;
		// change play/pause button image
	}

	/// <summary>
	/// Places the bar 6 units from the origin in the head's yaw direction, at height 0. For a yaw
	/// of 90, the position is about (6, 0, 0) and the rotation y is 100.
	/// </summary>
	public void CanvasBarShow(bool show)
	{
		if (show)
		{
			CanvasBar.SetActive(show);
			CanvasBar.transform.localEulerAngles = new Vector3(0.0f,HeadOBJ.transform.localEulerAngles.y + 10, 0.0f);  // 臨時的10
			CanvasBar.transform.localPosition = new Vector3(
				Mathf.Sin(HeadOBJ.transform.localEulerAngles.y/180*Mathf.PI)* 6,
				0.0f,
				Mathf.Cos(HeadOBJ.transform.localEulerAngles.y/180*Mathf.PI)* 6 );
		}
		else
		{
			CanvasBar.SetActive(show);
		}

	}

	/// <summary>
	/// Places the sub bar at the same yaw and radius as the main bar but 4 units lower, tilted 30
	/// degrees so it faces a downward gaze.
	/// </summary>
	public void SubCanvasBarShow(bool show)
	{
		if (show)
		{
			SubCanvasBar.SetActive(true);
			SubCanvasBar.transform.localEulerAngles = new Vector3(30.0f,HeadOBJ.transform.localEulerAngles.y, 0.0f);  
			SubCanvasBar.transform.localPosition = new Vector3(
				Mathf.Sin(HeadOBJ.transform.localEulerAngles.y/180*Mathf.PI)* 6,
				-4.0f,
				Mathf.Cos(HeadOBJ.transform.localEulerAngles.y/180*Mathf.PI)* 6 );
			bSubCanvasShowflag = true;
		}
		else
		{
			SubCanvasBar.SetActive(false);
			bSubCanvasShowflag = false;
		}

	}

	/// <summary>
	/// The gaze-preview flags are always cleared. Opening reads the name, duration and position,
	/// arms the position refresh, sets the close deadline and hides SettingPanel. Closing disarms
	/// the refresh.
	/// </summary>
	public void Trigger()
	{
		bCanvasBarTrigger = !bCanvasBarTrigger;
		CanvasBarShow(bCanvasBarTrigger);
		bGazeSliderBarStarus2 = false;
		bGazeSliderBarStarus = false;
		if (bCanvasBarTrigger)
		{
			if(PlayerPrefs.GetInt("YoutubeMode") == 0){
				sVideoName = VideoManager.videoPath;
				// LastIndexOf returns -1 when there is no '/', which gives Location 0 and keeps
				// the whole path. For example, "/sdcard/Movies/a.mp4" becomes "a.mp4".
				int Location = sVideoName.LastIndexOf("/") + 1;
				sVideoName = sVideoName.Substring(Location);
            }else if(PlayerPrefs.GetInt("YoutubeMode") == 1){
				sVideoName = PlayerPrefs.GetString("YoutubeTitle");
			}
				

			iDuration = (int)VideoManager.GetDuration();
			iNowTime = (int)VideoManager.GetCurrentPosition();
			// set video name , video toatl time
			VideoName.GetComponent<Text>().text = sVideoName;
			VideoDuration.GetComponent<Text>().text = TimeToStr(iDuration);
			Videotimer.GetComponent<Text>().text = TimeToStr(iNowTime);

			bUpdatPassTimeThread2 = true;
        	bUpdatPassTimeThread = true;

            fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
			gazePointDisappear.wakeupNow = true;

			volvalue.GetComponent<Image>().fillAmount = VideoManager.volume;
			SettingPanel.SetActive (false);

		}
		else
		{
			bUpdatPassTimeThread2 = false;
			bUpdatPassTimeThread = false;
		}
	}

	/// <summary>
	/// Playing re-arms the position refresh, and pausing stops it. Both cancel any seek preview.
	/// </summary>
	public void PlayPause(GameObject obj)
	{
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		bPlayStatus = !bPlayStatus;
		if (bPlayStatus)
		{
			VideoManager.Play();
			bGazeSliderBarStarus2 = false;
			bGazeSliderBarStarus = false;
			bUpdatPassTimeThread2 = true;
			bUpdatPassTimeThread = true;

		}

		else
		{
			VideoManager.Pause();
			bGazeSliderBarStarus2 = false;
			bGazeSliderBarStarus = false;
			bUpdatPassTimeThread2 = false;
			bUpdatPassTimeThread = false;

		}
	}

	/// <summary>
	/// Stops coroutines on the player component and hides the button's first child, the highlight
	/// that GazeFocus turns on, before exiting.
	/// </summary>
	public void Stop(GameObject obj)
	{
		Debug.Log("Stop");
		VideoManager.StopAllCoroutines();
        obj.transform.GetChild(0).gameObject.SetActive(false);

		ExitVideoControlBar();
	}

	public void Setup(GameObject obj)
	{
		SettingPanel.SetActive(true);
	}
	
	/// <summary>
	/// Setting tirggerStatus keeps Update from re-enabling tracking at once. Turning tracking off
	/// also zeroes the head's local pose. The bar is then closed through Trigger with the flag
	/// forced to true.
	/// </summary>
	public void Lock(GameObject obj)
	{
		gazePointDisappear.tirggerStatus = true;
		bHeadRotationStatus = !bHeadRotationStatus;
		HeadOBJ.GetComponent<CardboardHead>().trackPosition = bHeadRotationStatus;
		HeadOBJ.GetComponent<CardboardHead>().trackRotation = bHeadRotationStatus;
		
		if(!bHeadRotationStatus){
			HeadOBJ.transform.localEulerAngles = new Vector3(0.0f,0.0f,0.0f);
			HeadOBJ.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		}

		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
	
		LockOBJ.transform.GetChild(0).gameObject.SetActive(false);
		bCanvasBarTrigger = true;
		Trigger();


		if(HeadOBJ == null){
			Debug.Log("no1");
		}
		Debug.Log("no2");
	}

	/// <summary>
	/// Formats seconds as minutes:seconds, padding each part to two digits. Minutes are not capped,
	/// so 3725 gives "62:05".
	/// </summary>
	public string TimeToStr(int sec)
	{
		string[] timeStr = new string[3];
		
		int[] timeSec = new int[2];
		timeSec[0] = sec;
		timeSec[1] = timeSec[0] / 60;
		timeSec[0] = timeSec[0] % 60;

		for (int i = 0; i < 2; i++)
		{
			if (timeSec[i] < 10)
			{
				timeStr[i] = "0" + timeSec[i].ToString();
			}
			else
			{
				timeStr[i] = timeSec[i].ToString();
			}
		}

		return timeStr[1] + ":" + timeStr[0];
	}

	/// <summary>
	/// True arms the delayed switch to the seek preview. False cancels the delay and the preview
	/// and resumes the position refresh.
	/// </summary>
	public void GazeSliderBar(bool b)
	{
		if (b)
		{
			bGazeSliderBarDelay= true;
			bGazeSliderBarDelay2= true;
		}
		else
		{
			bGazeSliderBarDelay2 = false;
			bGazeSliderBarStarus = false;
			bUpdatPassTimeThread = true;
			bUpdatPassTimeThread2 = true;
			bGazeSliderBarStarus2 = false;
		}
	}

	/// <summary>
	/// Uses the same fraction as the preview. A paused player is started first and bPlayStatus is
	/// flipped to stay in sync. A player that is neither paused nor playing is not seeked.
	/// </summary>
	public void SeekTo()
	{
		float seek = GazeInputModule.raycastPosition.x / GazeInputModule.raycastPosition.y;
		int seektime = (int)(iDuration * seek);
		if (VideoManager.IsPaused())
		{
			VideoManager.Play();
			VideoManager.SeekTo(seektime);
			bPlayStatus = !bPlayStatus;
		}
		else if (VideoManager.IsPlaying())
		{
			VideoManager.SeekTo(seektime);
		}
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		bGazeSliderBarStarus2 = false;
		bGazeSliderBarStarus = false;
		bUpdatPassTimeThread2 = true;
		bUpdatPassTimeThread = true;
	}

	/// <summary>
	/// HeadRotationY is reset to 0 before the fade-out that leads to the video select scene.
	/// </summary>
	public void ExitVideoControlBar()
	{
		VideoManager.Pause();
		PlayerPrefs.SetFloat("HeadRotationY", 0.0f);

		StartCoroutine(FadeOutToVideoPlay());
	}

	/// <summary>
	/// Polls the fade controller once per frame until its end flag is set, and only then changes
	/// the scene.
	/// </summary>
	private IEnumerator FadeOutToVideoPlay()
	{
		StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeOut());
		while (true)
		{
			if (elrevanSetting.GetComponent<ElrevanFadeOutControl>().GetFadeEndFlag())
			{
				break;
			}
			yield return null;

		}
		elrevanSetting.GetComponent<ElrevanSceneController>().ChangeToVideoSelect();
	}

	/// <summary>
	/// Any gaze enter or exit pushes back the close deadline. The first child acts as a highlight
	/// on every button except the one named "PlayPause".
	/// </summary>
	public void GazeFocus(bool b, GameObject obj)
	{
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		if (obj.name == "PlayPause")
		{
		}
		else if (b)
			obj.transform.GetChild(0).gameObject.SetActive(true);
		else
			obj.transform.GetChild(0).gameObject.SetActive(false);
	}

	private Elrevan2D3DCoontrol.MODE3D flag2d3d;
	public GameObject button2D3D;
	public GameObject button2D3DSub;

	public void Change2D3DLoop()
	{
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		// Steps to the next enum value. Change2D3D wraps any value outside NONE, LR and TB back to
		// NONE. The value is saved only after that call, so the stored value is the wrapped one.
		flag2d3d = flag2d3d+1;
		Change2D3D(flag2d3d);
		PlayerPrefs.SetInt("Set2D3D", (int)flag2d3d);
	}

	/// <summary>
	/// Applies the mode to Elrevan2D3DCoontrol and gives the main and sub buttons the matching
	/// sprite and highlight.
	/// </summary>
	public void Change2D3D(Elrevan2D3DCoontrol.MODE3D mode)
	{
		if (mode == Elrevan2D3DCoontrol.MODE3D.NONE)
		{
			elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().Changeto3D(Elrevan2D3DCoontrol.MODE3D.NONE);
			button2D3D.GetComponent<Image>().sprite =
				Resources.Load <Sprite>(VIDEO_CONTROLBAR_ICON_2D);
			button2D3DSub.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_2D);
			SpriteState st = new SpriteState();
			st.highlightedSprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_2D_F);
			button2D3D.GetComponent<Button>().spriteState = st;
			button2D3DSub.GetComponent<Button>().spriteState = st;
		}
		else if (mode == Elrevan2D3DCoontrol.MODE3D.LR)
		{
			elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().Changeto3D(Elrevan2D3DCoontrol.MODE3D.LR);
			button2D3D.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_3DLR);
			button2D3DSub.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_3DLR);
			SpriteState st = new SpriteState();
			st.highlightedSprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_3DLR_F);
			button2D3D.GetComponent<Button>().spriteState = st;
			button2D3DSub.GetComponent<Button>().spriteState = st;
		}
		else if (mode == Elrevan2D3DCoontrol.MODE3D.TB )
		{
			elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().Changeto3D(Elrevan2D3DCoontrol.MODE3D.TB);
			button2D3D.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_3DTB);
			button2D3DSub.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_3DTB);
			SpriteState st = new SpriteState();
			st.highlightedSprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_3DTB_F);
			button2D3D.GetComponent<Button>().spriteState = st;
			button2D3DSub.GetComponent<Button>().spriteState = st;
		}else{
			flag2d3d = Elrevan2D3DCoontrol.MODE3D.NONE;
			elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().Changeto3D(Elrevan2D3DCoontrol.MODE3D.NONE);
			button2D3D.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_2D);
			button2D3DSub.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_2D);
			SpriteState st = new SpriteState();
			st.highlightedSprite = Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_2D_F);
			button2D3D.GetComponent<Button>().spriteState = st;
			button2D3DSub.GetComponent<Button>().spriteState = st;
		}
	}

	/// <summary>
	/// The argument is a change, not an absolute level. If muted, ClickMute first restores the
	/// volume saved before muting, and then the change is added and clamped to the range 0 to 1.
	/// For example, 0.5 plus 0.1 gives 0.6.
	/// </summary>
	public void VolChange(float vol)
	{
		if (mute)
		{
			ClickMute();
		}
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		vol = VideoManager.volume + vol;
		vol = Mathf.Clamp01(vol);
		VideoManager.volume = vol;
		volvalue.GetComponent<Image>().fillAmount = VideoManager.volume;
		PlayerPrefs.SetFloat("SetVolume", VideoManager.volume);
		// Anything below 0.04 counts as muted. volumeBeforeMute is zeroed, so a later unmute stays
		// silent.
		if (VideoManager.volume < 0.04f)
		{
			volIcon.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_MUTE_SMALL);
			volumeBeforeMute = 0.0f;
			mute = true;
		}
		else
		{
			volIcon.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_VOLUME_SMALL);
			mute = false;
		}
	}

	/// <summary>
	/// Toggles mute. Muting saves the current volume and sets the volume to 0; unmuting restores
	/// the saved volume. The mute state is not written to PlayerPrefs.
	/// </summary>
	public void ClickMute()
	{
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		mute = !mute;
		if (mute)
		{
			volIcon.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_MUTE_SMALL);
			volumeBeforeMute = VideoManager.volume;
			VideoManager.volume = 0.0f;
			volvalue.GetComponent<Image>().fillAmount = VideoManager.volume;
		}
		else
		{
			volIcon.GetComponent<Image>().sprite =
				Resources.Load<Sprite>(VIDEO_CONTROLBAR_ICON_VOLUME_SMALL);
			VideoManager.volume = volumeBeforeMute;
			volvalue.GetComponent<Image>().fillAmount = VideoManager.volume;
		}
	}

	public void OnClick2d3d()
	{
		Change2D3DLoop();	
	}

	public void OnClickVolChange(float volChange)
	{
		VolChange(volChange);
	}

	/// <summary>
	/// Applies the chosen quality at once and stores it, so the next start reuses it.
	/// </summary>
	public void ClickSettingQulity(int qulity)
	{
		fCurrentLokkTime = Time.realtimeSinceStartup + closeBarTimer;
		elrevanSetting.GetComponent<ElrevanQualityControl>().ChangeQuality((ElrevanQualityControl.QUALITY_CHANGE)qulity);
		PlayerPrefs.SetInt("Setting_Qulity", qulity);
	}

	public void ClickSettingExit()
	{
		SettingPanel.SetActive(false);
	}

	/// <summary>
	/// Recenters the Cardboard view on the current head direction.
	/// </summary>
	public void Click360Recenter()
	{
		Cardboard.SDK.Recenter();
	}
	
	void OnGUI(){
	}
}
