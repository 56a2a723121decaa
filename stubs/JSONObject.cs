/*
 * Replaces the JSONObject script library: a JSON node that the data structs build and read.
 * Parsing and writing are handed on to System.Text.Json. Text that does not parse gives a NULL node.
 */
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	readonly JsonNode node;

	JSONObject(JsonNode node) { this.node = node; }

	public JSONObject(Type type)
	{
		if (type == Type.OBJECT) node = new JsonObject();
		else if (type == Type.ARRAY) node = new JsonArray();
	}

	public JSONObject(string text)
	{
		try { node = JsonNode.Parse(text); }
		catch (JsonException) { node = null; }
	}

	public bool IsArray { get { return node is JsonArray; } }

	public int Count
	{
		get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; }
	}

	public void AddField(string name, string value) { ((JsonObject)node)[name] = value; }
	public void AddField(string name, int value) { ((JsonObject)node)[name] = value; }

	public JSONObject this[string name]
	{
		get { return node is JsonObject o && o.ContainsKey(name) ? new JSONObject(o[name]) : null; }
	}

	public JSONObject this[int index]
	{
		get { return new JSONObject(((JsonArray)node)[index]); }
	}

	public string str { get { return node is JsonValue v && v.TryGetValue(out string s) ? s : null; } }

	public override string ToString() { return node == null ? "null" : node.ToJsonString(); }
}
