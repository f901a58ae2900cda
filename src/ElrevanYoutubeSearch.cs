/*
 * Loads the item lists of eight fixed playlists and per-video 3D flags from the YouTube Data API
 * v3, keeps titles, ids, descriptions and thumbnail textures, and plays a chosen video fullscreen.
 * Callers start a request with StartSearchVideo or RequestVideoDetail, then poll GetSearchEndFlag
 * or GetRequestVideoDetailEndFlag, which the coroutines set once the response is parsed.
 * VideoSearchV3 passes each item to SaveVideoInfo, which counts the items against getDataCounter
 * and, after the last one, starts thumbnail downloads into the thumbs array. The index-based
 * getters read the videos list that this fills.
 */
using UnityEngine;
using YoutubeExtractor;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class ElrevanYoutubeSearch : MonoBehaviour
{
    private YoutubeVideo youtube;
    private string YourAPIKey = "YOUR_API_KEY";
    public string apiAddress = "https://www.googleapis.com/youtube/v3";
    //search
    private string loadintStr = string.Empty;
    public string searchString;
    /// <summary>
    /// maxresults only sizes the first thumbs array in Start; the playlist request always asks for
    /// 50 items, and SaveVideoInfo reallocates thumbs to the number of loaded videos.
    /// </summary>
    public int maxresults;
    public bool useCategoryFilter;
    public string category;
    public bool filterByDate = true;
    /// <summary>
    /// Indexed like videos; an entry stays null until its DownloadThumbs coroutine finishes.
    /// </summary>
    public Texture2D[] thumbs;
    public List<ElrevanVideoDataSimple> videos;
    public List<ElrevanPlaylistData> playlists;

    private bool generated = false;
    public Texture2D fenvedorBg;

    private bool videoDetailGenerated = false;
    private bool videoIs3D = false;

    /// <summary>
    /// getDataCounter holds the item count of the latest response; currentLoadCounter counts the
    /// items saved since StartSearchVideo reset it, and reaching getDataCounter marks the search as
    /// complete.
    /// </summary>
    private int getDataCounter = 0;
    private int currentLoadCounter = 0;



    void Start()
    {
        videos = new List<ElrevanVideoDataSimple>();
        thumbs = new Texture2D[maxresults];

        youtube = new YoutubeVideo();

        //Playlist
        playlists = new List<ElrevanPlaylistData>();

        // The order of this list sets the channel index used by StartSearchVideo and
        // GetPlaylistTitle, so 0 to 7 map to these eight entries in this order.
        playlists.Add(new ElrevanPlaylistData("Trending 360 videos", "Today's most popular 360˚ videos.", "PLU8wpH_LfhmvMokgsfQtiHNsP96bU7cnr"));
        playlists.Add(new ElrevanPlaylistData("Immersive Videos With Spatial Audio", "Enjoy these 360° and VR videos with spatial audio on Android devices. Spatial audio lets you listen to audio from all directions just as in real world. Put on headphones for the best listening experience.", "PLU8wpH_LfhmvCvcBGui3LHC8DufjgvxNn"));
        playlists.Add(new ElrevanPlaylistData("VR Videos", "These are VR videos—a brand new kind of video that gives you a sense of depth in every direction so you feel like you’re actually there. For full effect, watch them in a Google Cardboard viewer (g.co/cardboard).", "PLU8wpH_LfhmuejqXZzvkIGN7jqv3PLTmS"));
        playlists.Add(new ElrevanPlaylistData("A Musical Adventure", "See, hear, and immerse in the music.", "PLU8wpH_LfhmuE8_KgpdK2XCi_9ePfzdN6"));
        playlists.Add(new ElrevanPlaylistData("Total Horror", "Immerse yourself into 360 degrees of fear. If you dare...", "PLU8wpH_Lfhmu84MSm7qiRw4mrMQ4pxLil"));
        playlists.Add(new ElrevanPlaylistData("Brave Souls", "Witness those who have conquered the impossible.", "PLU8wpH_Lfhmu_quo2EnhOQFN8nkEEFCDb"));
        playlists.Add(new ElrevanPlaylistData("The Amusement Park", "Keep your hands and feet in the car at all times.", "PLU8wpH_Lfhms9Bbj4Ch7lCu7GLGOLJ7uD"));
        playlists.Add(new ElrevanPlaylistData("Step Into The Games", "Step into the world of your favourite games.", "PLU8wpH_LfhmuJ02PVe96QKRfl8uamdikK"));

    }

    public void RequestVideoDetail(string vID)
    {
        // Both flags are cleared before the request so that a poller never takes the previous
        // video's result as finished.
        videoDetailGenerated = false;
        videoIs3D = false;
        StartCoroutine(VideoDetailV3(apiAddress + "/videos?part=contentDetails&id=" + vID + "&key=" + YourAPIKey));
    }

    public void StartSearchVideo(int channel)
    {
        //check if out of bound
        if (channel < 0)
        {
            channel = 0;
        }
        else if (channel > 7)
        {
            channel = 7;
        }

        // Clearing the list and resetting the counter before the request makes SaveVideoInfo count
        // only this playlist's items toward completion.
        CleanVideoData();
        generated = false;
        currentLoadCounter = 0;


        StartCoroutine(VideoSearchV3(apiAddress + "/playlistItems?part=snippet&maxResults=50&playlistId=" + playlists[channel].playlistId + "&key=" + YourAPIKey));

    }

    public void CleanVideoData()
    {
        videos.Clear();
    }

    public bool GetVideoIs3D()
    {
        return videoIs3D;
    }

    public bool GetRequestVideoDetailEndFlag()
    {
        return videoDetailGenerated;
    }

    public bool GetSearchEndFlag()
    {
        return generated;
    }

    public int GetPlaylistNumber()
    {
        if (playlists.Count > 0)
        {
            return playlists.Count;
        }
        else
        {
            Debug.Log("ERROR Youtube playlists Empty!");
            return 0;
        }
    }

    public string GetPlaylistTitle(int index)
    {


        if (playlists[index].title != null)
        {
            return playlists[index].title;
        }
        else
        {
            Debug.Log("ERROR Playlist Title Empty!");
            return null;
        }
    }

    public int GetVideoNumber()
    {

        if (videos.Count > 0)
        {
            return videos.Count;
        }
        else
        {
            Debug.Log("ERROR Youtube Video list Empty!");
            return 0;
        }
        
    }

    public int GetPageNumber(int videoPerPage)
    {

        if (videos.Count > 0)
        {
            // Rounds up so that a partial last page counts: 23 videos at 10 per page gives 23/10 =
            // 2.3, rounded up to 3.
            return Mathf.CeilToInt((float)videos.Count / videoPerPage);
        }
        else
        {
            Debug.Log("ERROR Youtube Video list Empty!");
            return 0;
        }

    }

    /// <summary>
    /// An out-of-range index logs and returns null; the thumbnail URL and description getters
    /// return "None" instead.
    /// </summary>
    public string GetVideoTitle(int videoIndex)
    {

        if (videos.Count > videoIndex)
        {
            return videos[videoIndex].title;
        }
        else
        {
            Debug.Log("ERROR Wrong VideoIndex");
            return null;
        }



    }

    

    public string GetVideoThumbURL(int videoIndex)
    {
        
        if (videos.Count > videoIndex)
        {
            return videos[videoIndex].thumbnail;
        }
        else
        {
            Debug.Log("ERROR Wrong VideoIndex");
            return "None";
        }
    }

    public string GetVideoVID(int videoIndex)
    {
        if (videos.Count > videoIndex)
        {
            return videos[videoIndex].id;
        }
        else
        {
            Debug.Log("ERROR Wrong VideoIndex");
            return null;
        }
    }

    public string GetVideoDesc(int videoIndex)
    {
        if (videos.Count > videoIndex)
        {
            return videos[videoIndex].desc;
        }
        else
        {
            Debug.Log("ERROR Wrong VideoIndex");
            return "None";
        }
    }

    public Texture2D GetVideoThumb(int videoIndex)
    {
        // Checks the index against the thumbs array, not videos, and falls back to the loading
        // icon from Resources when the index is past its end.
        if (thumbs.GetLength(0) > videoIndex)
        {
            return thumbs[videoIndex];
        }
        else
        {
            Debug.Log("ERROR Wrong VideoIndex");
            return (Texture2D)Resources.Load("icon/icon_loading", typeof(Texture2D));
        }
    }

    public IEnumerator PlayVideo(string url)
    {

        // The lines after this yield run once the fullscreen player call has returned, and
        // VideoFinished then reloads scene index 0.
        yield return Handheld.PlayFullScreenMovie(url, Color.black,
                         FullScreenMovieControlMode.Full,
                         FullScreenMovieScalingMode.Fill);
        Debug.Log("below this line will run when the video is finished");
        VideoFinished();
    }

    public void VideoFinished()
    {
        Debug.Log("Finished!");
        Application.LoadLevel(0);
    }

    IEnumerator VideoDetailV3(string url)
    {
        if (ElrevanDefines.ELREVAN_DEBUG)
        {
            // The key is masked before the request URL is logged.
            Debug.Log(url.Replace("&key=" + YourAPIKey, "&key=***"));
        }
        WWW call = new WWW(url);
        loadintStr = "Loading...";
        yield return call;

        if (call.text == string.Empty || call.text == null)
        {
            loadintStr = "ERROR>>>";
            Debug.Log("WWW function" + loadintStr);
            // A failed request ends the request too, as FadeOutToVideoPlay waits for this flag.
            videoDetailGenerated = true;
            yield break;
        }
        JSONNode youtubeReturn = JSON.Parse(call.text);
        // Only the items array is used; each entry of a videos response carries
        // contentDetails.dimension.
        youtubeReturn = youtubeReturn["items"];

        if (ElrevanDefines.ELREVAN_DEBUG)
        {
            Debug.Log(call.text);
        }
        getDataCounter = youtubeReturn.Count;
        if (getDataCounter <= 0)
        {
            loadintStr = "nothing found";
            Debug.Log("WWW function" + loadintStr);
        }

        for (int i = 0; i < youtubeReturn.Count; i++)
        {
            if (ElrevanDefines.ELREVAN_DEBUG)
            {
                Debug.Log(youtubeReturn[i]["contentDetails"]["dimension"]);
            }
            // When there are several items, the last one decides videoIs3D; for a single requested
            // id it is true only when dimension is exactly "3d".
            string tmpString = (string)youtubeReturn[i]["contentDetails"]["dimension"];
            if (tmpString == "3d")
            {
                videoIs3D = true;
            }
            else
            {
                videoIs3D = false;
            }
        }

        // Set even when no items were found, so that a poller of GetRequestVideoDetailEndFlag sees
        // completion once the response has been parsed.
        videoDetailGenerated = true;

    }


    IEnumerator VideoSearchV3(string url)
    {

        if (ElrevanDefines.ELREVAN_DEBUG)
        {
            Debug.Log(url.Replace("&key=" + YourAPIKey, "&key=***"));
        }

        WWW call = new WWW(url);
        loadintStr = "Loading...";
        yield return call;

        // A failed request leaves generated false, so that the caller's time-out reports it.
        if (call.text == string.Empty || call.text == null)
        {
            loadintStr = "ERROR>>>";
            Debug.Log("WWW function" + loadintStr);
            yield break;
        }
        JSONNode youtubeReturn = JSON.Parse(call.text);
        youtubeReturn = youtubeReturn["items"];

        if (ElrevanDefines.ELREVAN_DEBUG)
        {
            Debug.Log(call.text);
        }
        // getDataCounter must be set before the loop, because SaveVideoInfo compares
        // currentLoadCounter against it on every call.
        getDataCounter = youtubeReturn.Count;
        if (getDataCounter <= 0)
        {
            loadintStr = "nothing found";
            Debug.Log("WWW function" + loadintStr);
            generated = true;
        }

        for (int i = 0; i < youtubeReturn.Count; i++)
        {
            // Each playlistItems snippet supplies resourceId.videoId, the default thumbnail URL,
            // the title and the description.
            SaveVideoInfo((string)youtubeReturn[i]["snippet"]["resourceId"]["videoId"],
                          (string)youtubeReturn[i]["snippet"]["thumbnails"]["default"]["url"],
                          (string)youtubeReturn[i]["snippet"]["title"],
                          (string)youtubeReturn[i]["snippet"]["description"]);
        }


    }

    void SaveVideoInfo(string videoId,  string videoThumb, string videoTitle, string videoDescription){
		// The constructor takes title, description, thumbnail and id, in that order, which differs
		// from this method's parameter order.
		videos.Add(new ElrevanVideoDataSimple(videoTitle, videoDescription, videoThumb, videoId));

        currentLoadCounter++;

        // After the last item of the response, thumbs is reallocated to match videos so that the
        // indexes line up, e.g. 50 items give 50 slots, and one download is started per video.
        if (currentLoadCounter >= getDataCounter)
        {
            thumbs = new Texture2D[videos.Count];
            for (var i = 0; i < videos.Count; i++)
            {
                StartCoroutine(DownloadThumbs(videos [i].thumbnail, i));
            }
            loadintStr = string.Empty;
            // generated becomes true before the thumbnails arrive, so GetVideoThumb can return
            // null entries for a while.
            generated = true;
        }

    }

    public IEnumerator DownloadThumbs(string url, int idx)
    {
        // The image goes into the array of the search that started the download, not that of a
        // later search.
        Texture2D[] target = thumbs;
        WWW www = new WWW(url);
        yield return www;
        // The 100x100 size is only a starting value; LoadImageIntoTexture replaces the texture's
        // size and contents with the downloaded image.
        target [idx] = new Texture2D(100,100);

        www.LoadImageIntoTexture(target [idx]);
    }
		


}
