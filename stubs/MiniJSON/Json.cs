// Stand-in for MiniJSON, the small JSON reader: Deserialize hands on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Objects as dictionaries with string keys, arrays as lists, strings, numbers, booleans and null; null for text that is not JSON.</summary>
		public static object Deserialize (string json)
		{
			try {
				using var document = JsonDocument.Parse (json);
				return Read (document.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object Read (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				return e.EnumerateObject ().ToDictionary (p => p.Name, p => Read (p.Value));
			case JsonValueKind.Array:
				return e.EnumerateArray ().Select (Read).ToList ();
			case JsonValueKind.String:
				return e.GetString ();
			case JsonValueKind.Number:
				return e.TryGetInt64 (out var l) ? l : e.GetDouble ();
			default:
				return e.ValueKind == JsonValueKind.Null ? null : e.GetBoolean ();
			}
		}
	}
}
