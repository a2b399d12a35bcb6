// Stand-in for the JSONObject library: a tree of the parsed text with only the members the
// game's scripts read. System.Text.Json does the parsing.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public enum Type
	{
		NULL,
		STRING,
		NUMBER,
		OBJECT,
		ARRAY,
		BOOL,
	}

	public Type type;

	/// <summary>
	/// An object's values in the text's order, or an array's items. keys holds an object's keys in the same order.
	/// </summary>
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();

	public string str;
	public float n;
	public bool b;

	public JSONObject(string text) : this(JsonSerializer.Deserialize<JsonElement>(text)){
	}

	private JSONObject(JsonElement element){
		switch (element.ValueKind){
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty field in element.EnumerateObject()){
				keys.Add(field.Name);
				list.Add(new JSONObject(field.Value));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in element.EnumerateArray()){
				list.Add(new JSONObject(item));
			}
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = element.GetString();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = element.GetSingle();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = element.GetBoolean();
			break;
		default:
			type = Type.NULL;
			break;
		}
	}

	public bool IsNull { get { return type == Type.NULL; } }

	public bool HasField(string name){
		return keys.Contains(name);
	}

	/// <summary>
	/// The value under name, or null where there is none.
	/// </summary>
	public JSONObject GetField(string name){
		int index = keys.IndexOf(name);
		return index < 0 ? null : list[index];
	}
}
