// Small replacement for LitJson (not LitJson's code): the reader and mapper ATLAS calls,
// with the parsing handed on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace LitJson
{
	public enum JsonToken { None, ObjectStart, PropertyName, ObjectEnd, ArrayStart, ArrayEnd, Int, Long, Double, String, Boolean, Null }

	public class JsonReader
	{
		readonly List<KeyValuePair<JsonToken, object>> tokens = new List<KeyValuePair<JsonToken, object>>();
		int position = -1;

		public JsonReader(string json)
		{
			var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(json));
			while (reader.Read())
			{
				switch (reader.TokenType)
				{
					case JsonTokenType.StartObject: Add(JsonToken.ObjectStart, null); break;
					case JsonTokenType.EndObject: Add(JsonToken.ObjectEnd, null); break;
					case JsonTokenType.StartArray: Add(JsonToken.ArrayStart, null); break;
					case JsonTokenType.EndArray: Add(JsonToken.ArrayEnd, null); break;
					case JsonTokenType.PropertyName: Add(JsonToken.PropertyName, reader.GetString()); break;
					case JsonTokenType.String: Add(JsonToken.String, reader.GetString()); break;
					case JsonTokenType.True:
					case JsonTokenType.False: Add(JsonToken.Boolean, reader.GetBoolean()); break;
					case JsonTokenType.Null: Add(JsonToken.Null, null); break;
					case JsonTokenType.Number:
						if (reader.TryGetInt32(out int i)) Add(JsonToken.Int, i);
						else if (reader.TryGetInt64(out long l)) Add(JsonToken.Long, l);
						else Add(JsonToken.Double, reader.GetDouble());
						break;
				}
			}
		}

		void Add(JsonToken token, object value) { tokens.Add(new KeyValuePair<JsonToken, object>(token, value)); }

		public JsonToken Token { get { return position >= 0 && position < tokens.Count ? tokens[position].Key : JsonToken.None; } }
		public object Value { get { return position >= 0 && position < tokens.Count ? tokens[position].Value : null; } }

		public bool Read()
		{
			if (position < tokens.Count) position++;
			return position < tokens.Count;
		}
	}

	public static class JsonMapper
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString
		};

		public static T ToObject<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}
}
