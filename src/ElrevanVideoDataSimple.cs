// one video of a YouTube playlist
public class ElrevanVideoDataSimple
{
	public string title;
	public string desc;
	public string thumbnail;
	public string id;

	/// <summary>
	/// Stores the four strings as given, unchecked. thumbnail and id are kept as plain strings.
	/// </summary>
	public ElrevanVideoDataSimple (string title, string desc, string thumbnail, string id)
	{
		this.title = title;
		this.desc = desc;
		this.thumbnail = thumbnail;
		this.id = id;
	}
}
