/*
 * Stand-in for SimpleJSON's JSON: Parse over System.Text.Json. Text that is not JSON (an empty
 * answer) parses to an empty node.
 */
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse (string aJSON)
		{
			try {
				return new JSONNode (JsonDocument.Parse (aJSON).RootElement);
			} catch (JsonException) {
				return new JSONNode (default(JsonElement));
			}
		}
	}
}
