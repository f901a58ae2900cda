// one YouTube playlist
public class ElrevanPlaylistData
{
	public string title;
	public string desc;
	public string playlistId;

	/// <summary>
	/// Stores the three strings as given. Nothing is checked, so null or empty values are kept.
	/// </summary>
	public ElrevanPlaylistData (string title, string desc, string playlistId)
	{
		this.title = title;
		this.desc = desc;
		this.playlistId = playlistId;
	}
}
