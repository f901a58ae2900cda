/*
 * Stand-in for SimpleJSON's JSONNode over a System.Text.Json element: members by key and by
 * position (a missing one is an empty node), Count, and the string value.
 */
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		JsonElement element;

		internal JSONNode (JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this [string aKey] {
			get { return new JSONNode (element.ValueKind == JsonValueKind.Object && element.TryGetProperty (aKey, out JsonElement e) ? e : default(JsonElement)); }
		}

		public JSONNode this [int aIndex] {
			get { return new JSONNode (element.ValueKind == JsonValueKind.Array && aIndex < element.GetArrayLength () ? element [aIndex] : default(JsonElement)); }
		}

		public int Count {
			get {
				if (element.ValueKind == JsonValueKind.Array)
					return element.GetArrayLength ();
				return element.ValueKind == JsonValueKind.Object ? element.EnumerateObject ().Count () : 0;
			}
		}

		public static implicit operator string (JSONNode d)
		{
			if (d == null || d.element.ValueKind == JsonValueKind.Undefined || d.element.ValueKind == JsonValueKind.Null)
				return null;
			return d.element.ValueKind == JsonValueKind.String ? d.element.GetString () : d.element.GetRawText ();
		}

		public override string ToString ()
		{
			return (string)this ?? "";
		}
	}
}
