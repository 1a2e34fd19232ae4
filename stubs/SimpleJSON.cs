// Stand-in for SimpleJSON: JSON.Parse and JSONNode's lookups by key and index, handed on to
// System.Text.Json. A missing key or index gives a node whose string is null.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			try { return new JSONNode(JsonDocument.Parse(aJSON).RootElement); }
			catch (JsonException) { return null; }
		}
	}

	public class JSONNode
	{
		readonly JsonElement? element;
		internal JSONNode(JsonElement? element) { this.element = element; }

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement child;
				return new JSONNode(element?.ValueKind == JsonValueKind.Object && element.Value.TryGetProperty(aKey, out child) ? child : (JsonElement?)null);
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				bool inside = element?.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.Value.GetArrayLength();
				return new JSONNode(inside ? element.Value[aIndex] : (JsonElement?)null);
			}
		}

		public string Value
		{
			get
			{
				if (element == null) return null;
				return element.Value.ValueKind == JsonValueKind.String ? element.Value.GetString() : element.Value.GetRawText();
			}
		}

		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
		public override string ToString() { return Value; }
	}
}
