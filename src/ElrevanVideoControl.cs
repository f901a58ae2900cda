/*
 * Drives a VR video-browser menu that shows local videos, listed by an Android Java helper, or
 * YouTube results from ElrevanYoutubeSearch, in pages of six tiles. init, called from OnEnable,
 * fetches and sorts the local path list, wraps it in VideoPageList and draws the first page.
 * pageUpdate fills the tile titles and then starts a background thread that pulls thumbnails over
 * JNI and hands the images back through Loom. Page state lives in static fields on
 * ElrevanVideoButton (currentPage, youtubeCurrentPage, videoPaths), which PageButton changes
 * before redrawing. Choosing a video writes PlayerPrefs and runs FadeOutToVideoPlay, which waits
 * on the fade, network and request-detail flags before changing scene, while Update backs out if
 * the timeout timer expires.
 */
using System.Collections;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using YoutubeExtractor;

/// <summary>
/// While enabled, the component registers itself as ElrevanVideoButton.videocallback, so tile gaze
/// and click events arrive here.
/// </summary>
public class ElrevanVideoControl : MonoBehaviour , IElrevanVideoControl {

	/// <summary>
	/// Splits the path array into pages of six with 1-based page numbers; the page size is fixed at
	/// 6 here and does not read videoPerPage.
	/// </summary>
	public class VideoPageList{
		public int totalpage;
		public string[] videostring; 
		public int totalvideos; 
		public string[] videopath=new string[6];
		public VideoPageList(string[] videoPathString){
			videostring=videoPathString; 
			totalvideos=videostring.Length; 
			// Example: 13 videos gives 13/6f = 2.17, rounded up to 3 pages. No videos gives 0
			// pages, which init treats as the empty case and uses to hide the arrows.
			totalpage=Mathf.CeilToInt(totalvideos/6f);
		}
		/// <summary>
		/// Returns the six slots of a 1-based page and fills slots past the end with the literal
		/// string "Null", which callers test for instead of null. Example: page 3 of 13 gives start
		/// 12 and end 18, so index 12 is copied and slots 1 to 5 get "Null".
		/// </summary>
		public string[] getlist(int page){
			int start=(page-1)*6;
			int end=start+6;
			Debug.Log("PAGE :"+page);
			// A new array is made on every call. loadcurrentThumbnailThreadTEST compares arrays by
			// reference to notice a page change, so reusing one array would hide that change.
			videopath=new string[6];
			for(int i=start;i<end;i++){
				if(i<totalvideos){
					videopath[i-start]=videostring[i];
				}
				else{
					videopath[i-start]="Null";
				}
			}
			return videopath;
		}
	}

	public class VideoThumbnails{
		public byte[] thumbnail1;
	}

	/// <summary>
	/// Creates the Java helper on first use and caches it in the static javaObj, so every later
	/// call, including those from ThumbnailThread, goes to the same object.
	/// </summary>
	private AndroidJavaObject GetJavaObject(){
		if (javaObj == null){
			javaObj = new AndroidJavaObject("com.torvitor.test_bitmap."+"texture");
		}
		return javaObj;
	}
	/// <summary>
	/// Carries progress written by ThumbnailThread.Job into the static thumbnailProgress: the index
	/// of the last slot handled and a loaded flag.
	/// </summary>
	public class ThumbnailProgress{
		public bool loaded;
		public bool b;
		public int index;
		public int d;
	public ThumbnailProgress(){
			this.loaded=false;
			this.b=false;
			this.index=0;
			this.d=0;
		}

	}
		
	public class ThreadFlag{
		public bool run;
	}
	/// <summary>
	/// Loads six thumbnails on its own thread through the shared javaObj. It puts each texture on
	/// the static videoObjects and each raw byte array in thumbnails. Job reads javaObj directly,
	/// so GetJavaObject must already have run.
	/// </summary>
	public class ThumbnailThread{

		public string[] path;
		private Thread _thread;
		/// <summary>
		/// Starts unsignalled; Stop sets it.
		/// </summary>
		private ManualResetEvent _shutdownEvent=new ManualResetEvent(false);
		/// <summary>
		/// Starts signalled, meaning running. Pause resets it and Resume sets it again.
		/// </summary>
		private ManualResetEvent _pauseEvent=new ManualResetEvent(true);
		/// <summary>
		/// Job indexes slots 0 to 5, so str needs at least six entries. obj is stored in the static
		/// videoObjects, which is shared with every other instance.
		/// </summary>
		public ThumbnailThread(string[] str,GameObject[] obj){
			path=str;


			videoObjects=obj;
		}
		public void Job(){
			// A thread that Unity did not start must attach to the JVM before any JNI call. The
			// DetachCurrentThread at the end of Job pairs with this call.
			AndroidJNI.AttachCurrentThread();
			for(int i=0;i<6;i++){
				byte[] result = javaObj.Call<byte[]>("getVideoThumbnail",path[i]);
				Texture2D curTex = new Texture2D( 100, 100 );
				// LoadImage returns false for bytes it cannot decode. On success it resizes the
				// texture to the image, replacing the 100x100 placeholder size.
				if (curTex.LoadImage(result)) {
					videoObjects [i].GetComponent<RawImage> ().texture = curTex;
					Debug.Log ("videoSelects result Load Good :" + i);
				} else {
					Debug.Log ("videoSelects result Load Fail :" + i);
				}
				// thumbnails has 18 slots, but this loop writes only the first six.
				thumbnails[i]=result;
				thumbnailProgress.index=i;

				thumbnailProgress.loaded=true;
			}
			thumbnailProgress.loaded=true;
			AndroidJNI.DetachCurrentThread();
		}
		public void Start(){
			_thread=new Thread(Job);
			_thread.Start();
			Debug.Log("Thread started running");
		}
		public void Pause(){
			_pauseEvent.Reset();
			Debug.Log("Thread paused");
		}
		public void Resume(){
			_pauseEvent.Set();
			Debug.Log("Thread resuming ");
		}
		/// <summary>
		/// Sets the pause event as well, so a thread blocked on it is released before Join. Join
		/// then blocks the caller until Job returns.
		/// </summary>
		public void Stop(){
			_shutdownEvent.Set();
			Debug.Log("Thread Stopped ");
			_pauseEvent.Set();
			_thread.Join();
		}
	}
	#region VARIABLES
	/// <summary>
	/// Its local Y rotation is saved as HeadRotationY before playback starts.
	/// </summary>
	public GameObject headObj; //haed
	/// <summary>
	/// The six local-video tiles. Child 0 holds the title Text, and child 1 is the gaze highlight
	/// that GazeFocus and ClickBack toggle.
	/// </summary>
	public GameObject[] videoSelects=new GameObject[6];
	public GameObject[] videoBG=new GameObject[6];
	public GameObject elrevanSetting;
	public GameObject canvasDrew;
	public GameObject Message2D3D;
	public GameObject CamOBJ;

	/// <summary>
	/// The current Android activity, read in init and passed to the Java helper through setContext.
	/// </summary>
	AndroidJavaObject activityContext = null;//--->>> Declare in unity

	public string[] testt=new string[6];
	private string[] testtt=new string[4];
	private static AndroidJavaObject javaObj = null;
	private VideoPageList videoPageList;
	private int currentSelectIndex;

	private bool bGuiEn; //gui

	private Texture2D prevGazeIn;
	private Texture2D prevGazeOut;
	private Texture2D nextGazeIn;
	private Texture2D nextGazeOut;
	private Texture2D iconLoading; //loading

	private Texture2D noPreview;

	private bool bStartLoad=false;

	public bool puased = false;

	int Logint=0;
	private Texture2D currentPageThumbnail;
	private Texture2D[] pageThumbnail;

	int iIndex=0;

	private bool stopFlag;

	private ThumbnailThread thumbnailThread;

	private GUIStyle gs=new GUIStyle();
	/// <summary>
	/// Counts only the first ten Update calls. Update compares it against 1 and 5 to run one-time
	/// setup.
	/// </summary>
	private int frameCount;

	public GameObject canvasHelpInfo;
	/// <summary>
	/// Set once the help canvas is dismissed in ClickRecenter. Every OnEnable after that shows
	/// canvasDrew again.
	/// </summary>
	private bool helpInfoHide;

	#endregion

	/// <summary>
	/// These are static so that the nested ThumbnailThread can reach them without an instance of
	/// the outer class.
	/// </summary>
	private static byte[][] thumbnails=new byte[18][];
	private static ThumbnailProgress thumbnailProgress=new ThumbnailProgress();
	private static GameObject[] videoObjects=new GameObject[6];

	/// <summary>
	/// Page size used in the YouTube index and page arithmetic.
	/// </summary>
	int videoPerPage = 6;
	public GameObject youtubeControl;
	public GameObject localVideos;
	public GameObject youtubeVideos;
	public GameObject youtubeButton;
	public GameObject youtubeChannelName;
	public GameObject eventSystem;
	public GameObject totalPage;
	public GameObject prevPage;
	public GameObject nextPage;
	public GameObject myVideosButton;
	public GameObject canvasSourceSelect;
	public GameObject canvasResolutionSelect;
	public GameObject[] youtubeVideoSelects = new GameObject[6];
	public GameObject[] youtubeVideoBG = new GameObject[6];
	/// <summary>
	/// Shows which list is active. ClickYoutubeMode reads it as the current mode and switches to
	/// the other one.
	/// </summary>
	private bool youtubeMode;
	private  ElrevanYoutubeSearch elrevanYoutubeSearch;
	/// <summary>
	/// Absolute index into the search results. StartYoutubeVideo sets it and FadeOutToVideoPlay
	/// reads it.
	/// </summary>
	private int playVideoIndex;
	private int youtubeCurrentPlaylist;
	/// <summary>
	/// Set when a YouTube thumbnail is not ready yet. Update then runs YoutubePageUpdate again on
	/// the next frame, and this repeats until every visible thumbnail has arrived.
	/// </summary>
	private bool continueUpdateThumbs;
	/// <summary>
	/// True while FadeOutToVideoPlay is running. Update handles the timeout only while this is set,
	/// and clears it so the handler runs once.
	/// </summary>
	private bool playVideoTimeOut;
	private bool youtube1080;
	private bool youtubeResolutionSelected;

	private ElrevanVideoControl(){
	}

	#region Methods
	/// <summary>
	/// A coroutine that fills each tile's title and thumbnail and yields one frame per tile,
	/// spreading the blocking JNI calls over six frames.
	/// </summary>
	IEnumerator loadcurrentThumbnail(){
		for(int detailIndex=0;detailIndex<6;detailIndex++){
			if(ElrevanVideoButton.videoPaths[detailIndex]!="Null"){
				int strindex = ElrevanVideoButton.videoPaths[detailIndex].LastIndexOf("/")+1;
				int strlength = ElrevanVideoButton.videoPaths[detailIndex].Length - strindex;
				int controllength = 14;
				string replaceStr;
				// A filename after the last '/' that is longer than 14 characters keeps its first
				// 12 and gets "...". For example, "holiday_trip_2.mp4" (18 characters) becomes
				// "holiday_trip...".
				if(strlength>controllength)
				{
					replaceStr = ElrevanVideoButton.videoPaths[detailIndex].Substring(strindex,controllength-2)+"...";	
				}
				else{
					replaceStr = ElrevanVideoButton.videoPaths[detailIndex].Substring(strindex);
				}
				videoSelects [detailIndex].transform.GetChild (0).GetComponent<Text> ().text = replaceStr;

				// thumb into texture2D
				Texture2D curTex = new Texture2D( 100, 100 );

				byte[] result= GetJavaObject().Call<byte[]>("getVideoThumbnail",ElrevanVideoButton.videoPaths[detailIndex]);
				// An empty byte array from the helper means there is no preview, so the no-preview
				// icon is shown instead.
				if(result.Length!=0) {
					curTex.LoadImage (result);
					videoSelects [detailIndex].GetComponent<RawImage> ().texture = curTex;
				} else {
					videoSelects [detailIndex].GetComponent<RawImage> ().texture = noPreview;
					Debug.Log ("Result thumbnail is NULL");
				}

				videoSelects [detailIndex].SetActive (true);
			} else {
				videoSelects [detailIndex].SetActive (false);
			}
			yield return 0;
		}
	}

	/// <summary>
	/// Runs on the thread that pageUpdate starts through Loom. It takes a snapshot of videoPaths,
	/// and before each slot it stops early if stopFlag is set or if a newer page array has replaced
	/// the snapshot. stopFlag is cleared when it stops.
	/// </summary>
	public void loadcurrentThumbnailThreadTEST(){
		string[] paths = ElrevanVideoButton.videoPaths;
		for (int detailIndex = 0; detailIndex < 6; detailIndex++) {
			if (stopFlag || paths != ElrevanVideoButton.videoPaths) {
				stopFlag = false;
				break;
			}

			if (paths [detailIndex] != "Null") {
				// This thread is not a Unity thread, so it attaches to the JVM around each helper
				// call.
				AndroidJNI.AttachCurrentThread();
				byte[] result = GetJavaObject().Call<byte[]>("getVideoThumbnail",paths [detailIndex]);
				AndroidJNI.DetachCurrentThread();
				if (result.Length != 0) {
					// The texture is created inside the callback rather than on this worker
					// thread, because Unity textures and components are meant to be touched from
					// the main thread.
					Loom.DispatchToMainThread(()=>{
						Texture2D curTex = new Texture2D( 100, 100 );
						curTex.LoadImage (result);
						// Checked again inside the callback because the page may change between
						// the dispatch and the callback running. A thumbnail from an old page is
						// then dropped.
						if (paths == ElrevanVideoButton.videoPaths)
							videoSelects [detailIndex].GetComponent<RawImage> ().texture = curTex;
					},true,true);
				} else {
					Loom.DispatchToMainThread(()=>{
						if (paths == ElrevanVideoButton.videoPaths)
							videoSelects [detailIndex].GetComponent<RawImage> ().texture = noPreview;
					},true,true);
				}
			}
		}
	}

	/// <summary>
	/// Runs again every time the menu is enabled. It re-registers the callback, fades in, rebuilds
	/// both lists through init, and resets dialogs, gaze highlights, quality and the top-bottom 3D
	/// mode.
	/// </summary>
	void OnEnable(){
		Debug.Log("OnEnable");
		ElrevanVideoButton.videocallback = this;

		StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeIn());
		Logint=0;
		puased=false;
		init();
		Logint=8;
		if(helpInfoHide){
			canvasDrew.SetActive(true);
		}
		Message2D3D.SetActive(false);
		for(int i = 0;i<6;i++){
			videoSelects[i].transform.GetChild(1).gameObject.SetActive(false);
			youtubeVideoSelects[i].transform.GetChild(1).gameObject.SetActive(false);
		}
		gazePointDisappear.wakeupNow = true;
		CamOBJ.GetComponentInChildren<gazePointDisappear>().disappearAvailble = false;
		// GetInt returns 0 when the key is missing, so the default volume of 1.0 is written only
		// on the first run.
		if(PlayerPrefs.GetInt("FirstInstall")==0){
			PlayerPrefs.SetFloat("SetVolume",1.0f);
			PlayerPrefs.SetInt("FirstInstall",1);
		}
		if(ElrevanDefines.ELREVAN_HMD){
			elrevanSetting.GetComponent<ElrevanQualityControl>().ChangeQuality(ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SPEED);
		}
		else{
			elrevanSetting.GetComponent<ElrevanQualityControl>().ChangeQuality(ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SMOOTH);
		}
		elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().Changeto3D(Elrevan2D3DCoontrol.MODE3D.TB);
	}

	/// <summary>
	/// The callback is cleared only if it still points to this instance, so a component that
	/// registered later stays hooked.
	/// </summary>
	void OnDisable () {
		if(ElrevanVideoButton.videocallback == this)
		{
			ElrevanVideoButton.videocallback = null;
		}
	}
	/// <summary>
	/// Hands the activity to the Java helper, then asks the helper to prepare and return the video
	/// path list. The list is sorted before paging, so page contents stay in a fixed order.
	/// </summary>
	void init(){

		Logint=1;
		using (AndroidJavaClass jc=new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			activityContext=jc.GetStatic<AndroidJavaObject>("currentActivity");
		}
		Logint=2;
		GetJavaObject().Call("setContext" ,activityContext);
		GetJavaObject().Call("proProcessVideoPath");
		string[] videoPathList=GetJavaObject().Call<string[]>("getVideoPath");
		System.Array.Sort(videoPathList);
		videoPageList=new VideoPageList(videoPathList);
		Logint=3;

		prevGazeIn = (Texture2D)Resources.Load ("icon/icon_arrow_l_f",typeof(Texture2D));
		prevGazeOut = (Texture2D)Resources.Load ("icon/icon_arrow_l",typeof(Texture2D));
		nextGazeIn=(Texture2D)Resources.Load ("icon/icon_arrow_r_f",typeof(Texture2D));
		nextGazeOut=(Texture2D)Resources.Load ("icon/icon_arrow_r",typeof(Texture2D));
		iconLoading=(Texture2D)Resources.Load("icon/icon_loading",typeof(Texture2D));
		noPreview=(Texture2D)Resources.Load("icon/icon_no_preview",typeof(Texture2D));
		prevPage.GetComponent<RawImage>().texture=prevGazeOut;
		nextPage.GetComponent<RawImage>().texture=nextGazeOut;
		prevPage.SetActive(true);
		nextPage.SetActive(true);

		Logint=4;
		// With no local videos, both arrows are hidden and the counter shows 0 / 0, and neither
		// list is redrawn.
		if(videoPageList.totalpage==0){
			Logint=5;
			nextPage.SetActive(false);
			prevPage.SetActive(false);
			totalPage.transform.GetChild(0).GetComponent<Text>().text="0";
			totalPage.transform.GetChild(2).GetComponent<Text>().text="0";
		}
		else{
			Logint=6;
			if(!youtubeMode){
				ElrevanVideoButton.currentPage = 1;
				if(ElrevanVideoButton.currentPage==0){
					ElrevanVideoButton.currentPage=1;
				}
				if(ElrevanVideoButton.currentPage==1){
					prevPage.SetActive(false);
				}
				if(videoPageList.totalpage==1){
					nextPage.SetActive(false);
				}
				pageUpdate();
			}
			else{
				// Relies on elrevanYoutubeSearch, which Update assigns on its first frame.
				ElrevanVideoButton.youtubeCurrentPage = 1;
				prevPage.SetActive(false);
				if(elrevanYoutubeSearch.GetPageNumber(videoPerPage)==1){
					nextPage.SetActive(false);
				}
				YoutubePageUpdate();
			}
		}
	}
	/// <summary>
	/// On builds that are neither HMD nor always-VR, VR mode follows the saved VRMode preference,
	/// where 1 enables it.
	/// </summary>
	void Start(){
		Debug.Log("Start");
		elrevanSetting.GetComponent<Elrevan2D3DCoontrol>().Changeto3D(Elrevan2D3DCoontrol.MODE3D.TB);
		if(!ElrevanDefines.ELREVAN_HMD && !ElrevanDefines.ELREVAN_ALWAYSVRMODE){

			if(PlayerPrefs.GetInt("VRMode")==1){
				Cardboard.SDK.VRModeEnabled = true;
			}
			else{
				Cardboard.SDK.VRModeEnabled = false;
			}

			YoutubeandMyVideosButtonUpdate();
		}
	}

	private void Update ()
	{
		// Fires only when the timer was started, a playback launch is in progress, and the timer
		// has expired. It stops the timer, clears playVideoTimeOut so it fires once, fades back
		// in, closes the dialogs and re-enables gaze clicks.
		if(elrevanSetting.GetComponent<ElrevanTimeOutControl>().GetStartTimeOutFlag() && playVideoTimeOut &&
			elrevanSetting.GetComponent<ElrevanTimeOutControl>().GetTimeOutFlag ())
		{
			
			elrevanSetting.GetComponent<ElrevanTimeOutControl>().StopTimeOutTimer();
			playVideoTimeOut = false;
			StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeIn());
			ClickBack();
			ShowMessageInCenter("Connection Failed or Invalid Video Format");
			eventSystem.GetComponent<GazeInputModule>().SetClickable(true);
		}
		// Debug-only shortcut: the 'o' key saves the head yaw and jumps to video playback.
		if(ElrevanDefines.ELREVAN_DEBUG && Input.GetKeyDown("o"))
		{
			PlayerPrefs.SetFloat("HeadRotationY",headObj.transform.localEulerAngles.y); //headflatRotation
			elrevanSetting.GetComponent<ElrevanSceneController>().ChangeToVideoPlay();
		}
		if(continueUpdateThumbs)
		{
			continueUpdateThumbs = false;
			YoutubePageUpdate();
		}
		// Tested before the increment. The counter reaches 5 only after five Update calls, so this
		// runs on the sixth call.
		if(frameCount==5)
		{
			Cardboard.SDK.DistortionCorrection = Cardboard.DistortionCorrectionMethod.Unity;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		if(frameCount >= 0 && frameCount < 10){
			frameCount++;
		}
		// Tested after the increment, so this runs on the very first Update. It assigns
		// elrevanYoutubeSearch, which the YouTube code paths need.
		if(frameCount==1 && !ElrevanDefines.ELREVAN_HMD){
			elrevanYoutubeSearch=youtubeControl.GetComponent<ElrevanYoutubeSearch>();
			StartCoroutine(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().TestConnection());
		}
		//Back Key or ESC EXIT APP
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("AppEXIT!!");
			// With 10 or more plays on a non-HMD build and ShowRating still 0, the Rating scene
			// loads instead of quitting.
			if (PlayerPrefs.GetInt ("PlayCounts") >= 10 && !ElrevanDefines.ELREVAN_HMD) {
				if(PlayerPrefs.GetInt ("ShowRating") ==0) {
					Application.LoadLevel ("Rating");
				} else {
					Application.Quit ();
				}
			}else{
				Application.Quit ();
			}
		}
		else if(Input.GetKeyDown(KeyCode.LeftArrow)){
			PageButton(0);
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow)){
			PageButton(1);
		}

	}

	/// <summary>
	/// Indexes 0 to 5 are tiles, and b toggles the tile's child 1 highlight. Index 6 is the
	/// previous arrow and any higher index is the next arrow; b picks the focused or unfocused
	/// icon.
	/// </summary>
	public void GazeFocus(int i,bool b,GameObject obj){
		currentSelectIndex = i;
		if(i>5){
			if(i==6){
				if(b){
					obj.GetComponent<RawImage>().texture=prevGazeIn;
				}
				else{
					obj.GetComponent<RawImage>().texture=prevGazeOut;
				}
			}
			else{
				if(b){
					obj.GetComponent<RawImage>().texture=nextGazeIn;
				}
				else{
					obj.GetComponent<RawImage>().texture=nextGazeOut;
				}
			}
		}
		else{
			obj.transform.GetChild(1).gameObject.SetActive(b);
		}

	}

	/// <summary>
	/// Redraws the YouTube page. Each slot shows the loading icon first and hides if its absolute
	/// index is past GetVideoNumber.
	/// </summary>
	public void YoutubePageUpdate()
	{
		for(int detailIndex=0;detailIndex<6;detailIndex++){
			youtubeVideoSelects[detailIndex].GetComponent<RawImage>().texture = iconLoading;

			// Example: page 3, slot 2 gives 2 + (3 - 1) * 6 = 14.
			int videoNum = detailIndex+(ElrevanVideoButton.youtubeCurrentPage-1)*videoPerPage;
			
			if(videoNum < elrevanYoutubeSearch.GetVideoNumber()){
				int strlength = elrevanYoutubeSearch.GetVideoTitle(videoNum).Length;
				int controllength = 14;
				string replaceStr;
				// Both branches use the full title, so the 14-character limit does not shorten
				// YouTube titles.
				if(strlength>controllength)
				{
					replaceStr = elrevanYoutubeSearch.GetVideoTitle(videoNum);
				}
				else{
					replaceStr = elrevanYoutubeSearch.GetVideoTitle(videoNum);
				}
				youtubeVideoSelects [detailIndex].transform.GetChild(0).GetComponent<Text> ().text = replaceStr;
				if(elrevanYoutubeSearch.GetVideoThumb(videoNum)!=null){
					youtubeVideoSelects[detailIndex].GetComponent<RawImage>().texture = elrevanYoutubeSearch.GetVideoThumb(videoNum);
				}
				else{
					continueUpdateThumbs = true;
				}
				youtubeVideoSelects [detailIndex].SetActive (true);
				youtubeVideoBG[detailIndex].SetActive(true);
			}
			else{
				youtubeVideoSelects [detailIndex].SetActive (false);
				youtubeVideoBG[detailIndex].SetActive(false);
			}
		}

		// With one page or none, both arrows are hidden. On the first page only next shows, on the
		// last page only previous shows, and in between both show.
		if(elrevanYoutubeSearch.GetPageNumber(videoPerPage)<=1){
			prevPage.SetActive(false);
			nextPage.SetActive(false);
		}
		else{
			if(ElrevanVideoButton.youtubeCurrentPage==1)
			{
				prevPage.SetActive(false);
				nextPage.SetActive(true);
			}
			else if(ElrevanVideoButton.youtubeCurrentPage == elrevanYoutubeSearch.GetPageNumber(videoPerPage))
			{
				prevPage.SetActive(true);
				nextPage.SetActive(false);
			}
			else
			{
				prevPage.SetActive(true);
				nextPage.SetActive(true);
			}
		}
		totalPage.transform.GetChild(0).GetComponent<Text>().text=ElrevanVideoButton.youtubeCurrentPage.ToString();
		totalPage.transform.GetChild(2).GetComponent<Text>().text=elrevanYoutubeSearch.GetPageNumber(videoPerPage).ToString();
	}

	//update page UI
	public void pageUpdate(){
		Logint=9;
		ElrevanVideoButton.videoPaths=videoPageList.getlist(ElrevanVideoButton.currentPage);
		Logint=10;
		for(int detailIndex=0;detailIndex<6;detailIndex++){
			videoSelects [detailIndex].GetComponent<RawImage> ().texture = iconLoading;
			 
			if(ElrevanVideoButton.videoPaths[detailIndex]!="Null"){
				int strindex = ElrevanVideoButton.videoPaths[detailIndex].LastIndexOf("/")+1;
				int strlength = ElrevanVideoButton.videoPaths[detailIndex].Length - strindex;
				int controllength = 14;
				string replaceStr;
				// Both branches keep the whole filename, unlike the truncation in
				// loadcurrentThumbnail.
				if(strlength>controllength)
				{
					replaceStr = ElrevanVideoButton.videoPaths[detailIndex].Substring(strindex);	
				}
				else{
					replaceStr = ElrevanVideoButton.videoPaths[detailIndex].Substring(strindex);
				}
				videoSelects [detailIndex].transform.GetChild(0).GetComponent<Text> ().text = replaceStr;
				videoSelects[detailIndex].SetActive(true);
				videoBG[detailIndex].SetActive(true);
			}
			else{
				videoSelects[detailIndex].SetActive(false);
				videoBG[detailIndex].SetActive(false);
			}
			totalPage.transform.GetChild(0).GetComponent<Text>().text=ElrevanVideoButton.currentPage.ToString();
			totalPage.transform.GetChild(2).GetComponent<Text>().text=videoPageList.totalpage.ToString();
		}
		Logint=11;

		Loom.StartSingleThread(loadcurrentThumbnailThreadTEST,System.Threading.ThreadPriority.Normal,true);

		Logint=12;
	}


	/// <summary>
	/// Converts the tile slot to an absolute result index and stores the title and mode in
	/// PlayerPrefs. It then opens the resolution dialog, and playback continues from
	/// ClickResolutionSelect.
	/// </summary>
	public void StartYoutubeVideo(int index){

		playVideoIndex = index+(ElrevanVideoButton.youtubeCurrentPage-1)*videoPerPage;

		if(elrevanYoutubeSearch.GetVideoTitle(playVideoIndex)!=null){
			PlayerPrefs.SetString("YoutubeTitle",elrevanYoutubeSearch.GetVideoTitle(playVideoIndex));
		}

		PlayerPrefs.SetInt("YoutubeMode",1);
		PlayerPrefs.SetInt("SeekTime",0);

		// A saved volume outside 0 to 1 is reset to full volume.
		if(PlayerPrefs.GetFloat("SetVolume")<0.0f || PlayerPrefs.GetFloat("SetVolume")>1.0f){
			PlayerPrefs.SetFloat("SetVolume",1.0f);
		}

		canvasDrew.SetActive(false);
		canvasResolutionSelect.SetActive(true);
		PlayerPrefs.SetInt("AdShow",1);

	}

	/// <summary>
	/// Starts a local video. If 2d3dToggleSetting is 1, it saves the head yaw and plays at once;
	/// otherwise it shows Message2D3D so the user picks a mode through Click2d3dSetting.
	/// </summary>
	public void StartVideo( string path ) {
		PlayerPrefs.SetInt("YoutubeMode",0);
		ElrevanVideoControlBarEvent.btest2=false;

		PlayerPrefs.SetString("videoPath",path);
		PlayerPrefs.SetInt("SeekTime",0);

		if(PlayerPrefs.GetFloat("SetVolume")<0.0f || PlayerPrefs.GetFloat("SetVolume")>1.0f){
			PlayerPrefs.SetFloat("SetVolume",1.0f);
		}

		if(PlayerPrefs.GetInt("2d3dToggleSetting")==1)
		{
			PlayerPrefs.SetFloat("HeadRotationY",headObj.transform.localEulerAngles.y); //headflatRotation

			StartCoroutine(FadeOutToVideoPlay());
		}
		else{
			canvasDrew.SetActive(false);
			Message2D3D.SetActive(true);
		}

		PlayerPrefs.SetInt("AdShow",1);
	}

	/// <summary>
	/// Locks gaze input, starts the timeout timer and the fade-out, and for YouTube on non-HMD
	/// builds requests the video details and retests the network. It then waits for the results,
	/// resolves the stream, and changes scene or backs out. Input, the flag and the timer are reset
	/// at the end.
	/// </summary>
	IEnumerator FadeOutToVideoPlay()
	{
		float time=0f;
		playVideoTimeOut = true;
		elrevanSetting.GetComponent<ElrevanTimeOutControl>().StartTimeOut();
		eventSystem.GetComponent<GazeInputModule>().SetClickable(false);
		StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeOut());

		if(youtubeMode && !ElrevanDefines.ELREVAN_HMD){
			//REQUEST DETAIL
			elrevanYoutubeSearch.RequestVideoDetail(elrevanYoutubeSearch.GetVideoVID(playVideoIndex));
			StartCoroutine(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().TestConnection());
		}

		//WAITE REQUEST DETAIL END
		if(youtubeMode && !ElrevanDefines.ELREVAN_HMD){
			// Polls every 0.2 s. time grows by 0.2 per wait, so the loop gives up after roughly
			// two seconds even if the network test has not ended.
			while(true){
				yield return new WaitForSeconds(0.2f);
				if(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetTestConnectionEnd())
				{	
					break;
				}
				time+=0.2f;
				if(time>=2.0f)
				{
					break;
				}
			}
		}

		//Change VIDEO 3D OR 2D
		if(youtubeMode && !ElrevanDefines.ELREVAN_HMD && elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetNetworkConnection())
		{
			// Waits one frame at a time for the detail request to finish, then stores Set2D3D as
			// TB for a 3D video or NONE otherwise.
			while(true)
			{
				if(elrevanYoutubeSearch.GetRequestVideoDetailEndFlag())
				{
					Debug.Log("3D = "+elrevanYoutubeSearch.GetVideoIs3D());
					if(elrevanYoutubeSearch.GetVideoIs3D())
					{
						PlayerPrefs.SetInt("Set2D3D",(int)Elrevan2D3DCoontrol.MODE3D.TB);
					}
					else{
						PlayerPrefs.SetInt("Set2D3D",(int)Elrevan2D3DCoontrol.MODE3D.NONE);
					}
					break;
				}
				yield return null;
			}
		}

		while(true){
			if(elrevanSetting.GetComponent<ElrevanFadeOutControl>().GetFadeEndFlag()){
				// Once the fade has ended, YouTube playback resolves the VID to a stream path, at
				// 1080 or 720 depending on the resolution the user chose.
				if(youtubeMode && !ElrevanDefines.ELREVAN_HMD && elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetNetworkConnection()){
					string VID = elrevanYoutubeSearch.GetVideoVID(playVideoIndex);
					if(VID!=null)
					{
						if(youtube1080){
							PlayerPrefs.SetString("videoPath",YoutubeVideo.Instance.RequestVideo(VID,1080));
						}
						else{
							PlayerPrefs.SetString("videoPath",YoutubeVideo.Instance.RequestVideo(VID,720));
						}
					}
				}
				break;
			}
			yield return null;
		}

		// If the connection test failed, the menu is restored with a message instead of changing
		// scene.
		if(youtubeMode && !ElrevanDefines.ELREVAN_HMD){
			if(!elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetNetworkConnection()){
				ClickBack();
				StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeIn());	
				ShowMessageInCenter("Internet Connection Failed");
			}
			else{
				elrevanSetting.GetComponent<ElrevanSceneController>().ChangeToVideoPlay();
			}
		}
		else{
			elrevanSetting.GetComponent<ElrevanSceneController>().ChangeToVideoPlay();
		}
		eventSystem.GetComponent<GazeInputModule>().SetClickable(true);
		playVideoTimeOut=false;
		elrevanSetting.GetComponent<ElrevanTimeOutControl>().StopTimeOutTimer();
	}

	/// <summary>
	/// Argument 0 means previous and 1 means next. In local mode the new page is clamped and the
	/// arrows are set here before pageUpdate; for example, with 3 pages, moving next from page 2
	/// gives n = 3, which hides next. In YouTube mode the page is only clamped and
	/// YoutubePageUpdate sets the arrows.
	/// </summary>
	public void PageButton(int i){
		if(!youtubeMode){
			if(videoPageList.totalpage>1){
				//0->Pre
				if(i==0){
					int n = ElrevanVideoButton.currentPage-1;
					if(n<=1){
						n=1;

						prevPage.SetActive(false);
					}
					ElrevanVideoButton.currentPage=n;
					if(videoPageList.totalpage>1){
						nextPage.GetComponent<RawImage>().texture=nextGazeOut;
						nextPage.SetActive(true);
					}
					pageUpdate(); //update UI page
				}
				//1->Next
				if(i==1){
					int n = ElrevanVideoButton.currentPage+1;
					if(n>=videoPageList.totalpage){
						n=videoPageList.totalpage;

						nextPage.SetActive(false);
					}
					ElrevanVideoButton.currentPage=n;
					if(ElrevanVideoButton.currentPage>1){

						prevPage.GetComponent<RawImage>().texture=prevGazeOut;
						prevPage.SetActive(true);
					}
					pageUpdate();
				}
			}
		}
		else{
			if(elrevanYoutubeSearch.GetPageNumber(videoPerPage)>1)
			{
				//0->Pre
				if(i==0){
					ElrevanVideoButton.youtubeCurrentPage--;
					if(ElrevanVideoButton.youtubeCurrentPage<=1){
						ElrevanVideoButton.youtubeCurrentPage=1;
					}

					YoutubePageUpdate();
				}
				//1->Next
				if(i==1){
					ElrevanVideoButton.youtubeCurrentPage++;
					if(ElrevanVideoButton.youtubeCurrentPage>=elrevanYoutubeSearch.GetPageNumber(videoPerPage)){
						ElrevanVideoButton.youtubeCurrentPage=elrevanYoutubeSearch.GetPageNumber(videoPerPage);
					}
					YoutubePageUpdate();
				}
			}
		}
	}

	/// <summary>
	/// Called from the Message2D3D dialog. It stores the chosen mode as an int and continues the
	/// same launch path as StartVideo.
	/// </summary>
	public void Click2d3dSetting(int i)
	{
		PlayerPrefs.SetInt("Set2D3D",i);

		PlayerPrefs.SetFloat("HeadRotationY",headObj.transform.localEulerAngles.y); //headflatRotation
		StartCoroutine(FadeOutToVideoPlay());
	}

	/// <summary>
	/// Stores 1 or 0, which StartVideo reads to decide whether to skip the mode dialog.
	/// </summary>
	public void ClickToggle(bool b){
		int i = 0;
		if(b)
		{
			i = 1;
		}
		PlayerPrefs.SetInt("2d3dToggleSetting",i);
	}

	/// <summary>
	/// Closes the mode and resolution dialogs, shows the list again and clears every tile
	/// highlight.
	/// </summary>
	public void ClickBack(){
		Message2D3D.SetActive(false);
		canvasResolutionSelect.SetActive(false);
		canvasDrew.SetActive(true);
		for(int i = 0;i<6;i++){
			videoSelects[i].transform.GetChild(1).gameObject.SetActive(false);
			youtubeVideoSelects[i].transform.GetChild(1).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A recenter while the help canvas is showing also dismisses it. Non-HMD builds then show the
	/// source picker. HMD builds set youtubeMode to true so that ClickYoutubeMode takes its
	/// switch-to-local branch.
	/// </summary>
	public void ClickRecenter()
	{
		if(canvasHelpInfo.activeSelf){
			canvasHelpInfo.SetActive(false);
			helpInfoHide=true;
			if(!ElrevanDefines.ELREVAN_HMD){
				canvasSourceSelect.SetActive(true);
			}
			else{
				youtubeMode=true;
				ClickYoutubeMode();
			}
		}
		Cardboard.SDK.Recenter();
	}

	//YOUTUBE
	public void ClickYoutubeMode()
	{
		if(!youtubeMode){
			StartCoroutine(YoutubeTestConnection());
		}
		else{
			youtubeVideos.SetActive(false);
			localVideos.SetActive(true);
			prevPage.SetActive(true);
			nextPage.SetActive(true);
			totalPage.SetActive(true);

			youtubeMode=false;
			YoutubeandMyVideosButtonUpdate();

			ElrevanVideoButton.currentPage = 1;
			prevPage.SetActive(false);
			nextPage.SetActive(true);
			if(videoPageList.totalpage==1){
				nextPage.SetActive(false);
			}
			pageUpdate();
		}
	}

	/// <summary>
	/// HMD builds hide both buttons. Otherwise myVideosButton stays hidden and the YouTube button's
	/// label names the list it will switch to.
	/// </summary>
	private void YoutubeandMyVideosButtonUpdate()
	{
		if(ElrevanDefines.ELREVAN_HMD){
			youtubeButton.SetActive(false);
			myVideosButton.SetActive(false);
		}
		else{
			youtubeButton.SetActive(true);
			myVideosButton.SetActive(false);
			
			if(youtubeMode)
			{
				youtubeButton.GetComponent<Button>().interactable=true;
				youtubeButton.GetComponentInChildren<Text>().text="Go to My Video";
			}
			else{
				youtubeButton.GetComponent<Button>().interactable=true;
				youtubeButton.GetComponentInChildren<Text>().text="Go to YouTube";
			}
		}
		
	}

	/// <summary>
	/// Locks gaze input while a "Loading" message animates every 0.5 s. It starts the search once
	/// the network test ends with a connection, and leaves the first loop only after the test has
	/// ended and at least 7 ticks (about 3.5 s) have passed. It then waits for the search to end or
	/// time out.
	/// </summary>
	IEnumerator YoutubeTestConnection(){

		int tmpCount=0;
		bool startSearchYoutube=false;
		bool timeOut=false;
		eventSystem.GetComponent<GazeInputModule>().SetClickable(false);
		StartCoroutine(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().TestConnection());
		ShowMessageInCenter("Loading    ");
		while(true)
		{
			yield return new WaitForSeconds(0.5f);

			tmpCount++;
			// tmpCount % 4 cycles the dots: 1 gives one dot, 2 gives two, 3 gives three and 0
			// gives none.
			if(tmpCount%4==1)
			{
				elrevanSetting.GetComponent<ElrevanMessageControl>().SetMessage("Loading .  ");
				elrevanSetting.GetComponent<ElrevanMessageControl>().ResetAutoHideTime();
			}
			else if(tmpCount%4==2)
			{
				elrevanSetting.GetComponent<ElrevanMessageControl>().SetMessage("Loading .. ");
				elrevanSetting.GetComponent<ElrevanMessageControl>().ResetAutoHideTime();
			}
			else if(tmpCount%4==3){
				elrevanSetting.GetComponent<ElrevanMessageControl>().SetMessage("Loading ...");
				elrevanSetting.GetComponent<ElrevanMessageControl>().ResetAutoHideTime();
			}
			else if(tmpCount%4==0){
				elrevanSetting.GetComponent<ElrevanMessageControl>().SetMessage("Loading    ");
				elrevanSetting.GetComponent<ElrevanMessageControl>().ResetAutoHideTime();
			}
			if(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetTestConnectionEnd() && !startSearchYoutube && elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetNetworkConnection()){
				startSearchYoutube = true;
				elrevanYoutubeSearch.StartSearchVideo(youtubeCurrentPlaylist);
			}
			if(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetTestConnectionEnd() && tmpCount>=7)
			{
				break;
			}
		}

		elrevanSetting.GetComponent<ElrevanTimeOutControl>().StartTimeOut();
		while(true){
			if(elrevanSetting.GetComponent<ElrevanTimeOutControl>().GetTimeOutFlag())
			{
				timeOut=true;
				break;
			}
			if(elrevanYoutubeSearch.GetSearchEndFlag())
			{
				Debug.Log("Search End");
				elrevanSetting.GetComponent<ElrevanTimeOutControl>().StopTimeOutTimer();
				break;
			}
			yield return null;
		}
		if(timeOut)
		{
			Debug.Log("Wait Search End Failed");
			ShowMessageInCenter("Internet Connection Failed");
			// On failure, if the local list is hidden, setting youtubeMode to true makes
			// ClickYoutubeMode take its local branch and redraw local page 1.
			if(!localVideos.activeSelf)
			{
				youtubeMode=true;
				ClickYoutubeMode ();
			}
		}
		else if(!elrevanSetting.GetComponent<ElrevanNetworkTestControl>().GetNetworkConnection()){
			Debug.Log ("Internet Connection Failed");
			ShowMessageInCenter ("Internet Connection Failed");
			if(!localVideos.activeSelf)
			{
				youtubeMode=true;
				ClickYoutubeMode ();
			}
		}
		else{
			elrevanSetting.GetComponent<ElrevanMessageControl>().ShowMessageBar(false);
			localVideos.SetActive(false);
			youtubeVideos.SetActive(true);
			prevPage.SetActive(true);
			nextPage.SetActive(true);
			totalPage.SetActive(true);
			youtubeButton.SetActive(true);

            youtubeMode=true;
			YoutubeandMyVideosButtonUpdate();

			ElrevanVideoButton.youtubeCurrentPage = 1;
			prevPage.SetActive(false);
			nextPage.SetActive(true);
			if(elrevanYoutubeSearch.GetPageNumber(videoPerPage)==1){
				nextPage.SetActive(false);
			}
			youtubeChannelName.GetComponentInChildren<Text>().text=elrevanYoutubeSearch.GetPlaylistTitle(youtubeCurrentPlaylist);
			YoutubePageUpdate();
		}
		eventSystem.GetComponent<GazeInputModule>().SetClickable(true);
	}

	/// <summary>
	/// Because ClickYoutubeMode switches away from the current mode, index 0 (youtubeMode = true)
	/// ends on the local list, and index 1 (youtubeMode = false) starts the YouTube connection
	/// test.
	/// </summary>
	public void ClickSourceSelect(int index)
	{
		canvasSourceSelect.SetActive(false);
		if(index==0){
			canvasDrew.SetActive(true);
			prevPage.SetActive(false);
			nextPage.SetActive(false);
			youtubeMode=true;
			ClickYoutubeMode();
		}
		else if(index == 1){
			canvasDrew.SetActive(true);
			prevPage.SetActive(false);
			nextPage.SetActive(false);
			youtubeMode=false;
			ClickYoutubeMode();
		}
	}


	/// <summary>
	/// Index 0 means 720 and index 1 means 1080. The choice is kept in youtube1080 for
	/// FadeOutToVideoPlay and saved in PlayerPrefs. Any other index only closes the dialog.
	/// </summary>
	public void ClickResolutionSelect(int index)
	{
		canvasResolutionSelect.SetActive(false);
		if(index==0){
			youtube1080 = false;
			PlayerPrefs.SetInt("Youtube1080",0);
			StartCoroutine(FadeOutToVideoPlay());
		}
		else if(index == 1){
			youtube1080 = true;
			PlayerPrefs.SetInt("Youtube1080",1);
			StartCoroutine(FadeOutToVideoPlay());
		}
	}

	/// <summary>
	/// Wraps at both ends. For example, with 4 playlists, previous from 0 goes to 3 and next from 3
	/// goes to 0.
	/// </summary>
	public void ClickYoutubeChangePlaylist(int button)
	{
		if(button==0)
		{
			youtubeCurrentPlaylist=youtubeCurrentPlaylist-1;
			if(youtubeCurrentPlaylist<0){
				youtubeCurrentPlaylist=elrevanYoutubeSearch.GetPlaylistNumber()-1;
			}
		}
		else if(button==1)
		{
			youtubeCurrentPlaylist=youtubeCurrentPlaylist+1;
			if(youtubeCurrentPlaylist>elrevanYoutubeSearch.GetPlaylistNumber()-1){
				youtubeCurrentPlaylist=0;
			}
		}
		StartCoroutine(YoutubeChangePlaylistFade());
	}

	/// <summary>
	/// Fades out, starts the new playlist search once the fade ends, and waits for the search to
	/// end or the timer to expire, then fades in. On success it shows page 1 of the new playlist.
	/// On timeout ClickYoutubeMode, with youtubeMode still true, returns to the local list.
	/// </summary>
	IEnumerator YoutubeChangePlaylistFade()
	{
		bool timeOut=false;
		eventSystem.GetComponent<GazeInputModule>().SetClickable(false);
		StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeOut());
		while(true){
			if(elrevanSetting.GetComponent<ElrevanFadeOutControl>().GetFadeEndFlag()){
				if(youtubeMode && !ElrevanDefines.ELREVAN_HMD){
					elrevanYoutubeSearch.StartSearchVideo(youtubeCurrentPlaylist);
				}
				break;
			}
			yield return null;
		}
		elrevanSetting.GetComponent<ElrevanTimeOutControl>().StartTimeOut();
		while(true)
		{
			if(elrevanSetting.GetComponent<ElrevanTimeOutControl>().GetTimeOutFlag()){
				timeOut=true;
				break;
			}
			if(elrevanYoutubeSearch.GetSearchEndFlag())
			{
				elrevanSetting.GetComponent<ElrevanTimeOutControl>().StopTimeOutTimer();
				break;
			}
			yield return null;
		}
		StartCoroutine(elrevanSetting.GetComponent<ElrevanFadeOutControl>().StartFadeIn());
		if(!timeOut){
			ElrevanVideoButton.youtubeCurrentPage = 1;
			prevPage.SetActive(false);
			nextPage.SetActive(true);
			youtubeChannelName.GetComponentInChildren<Text>().text=elrevanYoutubeSearch.GetPlaylistTitle(youtubeCurrentPlaylist);
			YoutubePageUpdate();
		}
		else{
			ClickYoutubeMode();
			ShowMessageInCenter("Internet Connection Failed");
		}
		eventSystem.GetComponent<GazeInputModule>().SetClickable(true);
	}

	/// <summary>
	/// ELREVAN_360 is false while the auto-hide time is set and the bar is shown. It is then set to
	/// true, whatever value it had before.
	/// </summary>
	private void ShowMessageInCenter(string message)
	{
		elrevanSetting.GetComponent<ElrevanMessageControl>().SetMessage(message);
		ElrevanDefines.ELREVAN_360 = false;
		elrevanSetting.GetComponent<ElrevanMessageControl>().SetAutoHideSecond(5);
		elrevanSetting.GetComponent<ElrevanMessageControl>().ShowMessageBar(true);
		ElrevanDefines.ELREVAN_360 = true;
	}

	/// <summary>
	/// textObj is child 0 of obj's grandparent. Gazing in moves obj to world Y -0.35 with height
	/// 162 and the text to Y 0.15 with height 272. Gazing out restores Y 0.1 with height 42 and Y
	/// 0.6 with height 152.
	/// </summary>
	public void GazeVideoName(bool gazeIn,GameObject obj)
	{
		Vector3 tmpPosition;
		Vector2 tmpSize;
		GameObject textObj = obj.transform.parent.transform.parent.GetChild(0).gameObject;
		if(gazeIn)
		{
			tmpPosition = obj.GetComponent<RectTransform>().position;
			tmpSize = obj.GetComponent<RectTransform>().sizeDelta;
			tmpPosition.y=-0.35f;
			tmpSize.y=162f;
			obj.GetComponent<RectTransform>().position=tmpPosition;
			obj.GetComponent<RectTransform>().sizeDelta=tmpSize;

			tmpPosition = textObj.GetComponent<RectTransform>().position;
			tmpSize = textObj.GetComponent<RectTransform>().sizeDelta;
			tmpPosition.y=0.15f;
			tmpSize.y=272f;
			textObj.GetComponent<RectTransform>().position=tmpPosition;
			textObj.GetComponent<RectTransform>().sizeDelta=tmpSize;
		}
		else{
			tmpPosition = obj.GetComponent<RectTransform>().position;
			tmpSize = obj.GetComponent<RectTransform>().sizeDelta;
			tmpPosition.y=0.1f;
			tmpSize.y=42f;
			obj.GetComponent<RectTransform>().position=tmpPosition;
			obj.GetComponent<RectTransform>().sizeDelta=tmpSize;

			tmpPosition = textObj.GetComponent<RectTransform>().position;
			tmpSize = textObj.GetComponent<RectTransform>().sizeDelta;
			tmpPosition.y=0.6f;
			tmpSize.y=152f;
			textObj.GetComponent<RectTransform>().position=tmpPosition;
			textObj.GetComponent<RectTransform>().sizeDelta=tmpSize;
		}
	}
	#endregion




	/// <summary>
	/// When the app resumes on a non-HMD build, the network is tested again so later YouTube checks
	/// read a fresh result.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if(pause==false && !ElrevanDefines.ELREVAN_HMD){
			StartCoroutine(elrevanSetting.GetComponent<ElrevanNetworkTestControl>().TestConnection());
		}
	}

	private void OnGUI(){
	}
}
