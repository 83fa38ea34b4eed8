// Stand-in for the Facebook SDK's Facebook.MiniJSON.Json: reads JSON into Dictionary<string, object> / List<object> / string / long / double / bool / null, and writes those back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Facebook.MiniJSON
{
	/// <summary>Small JSON reader and writer, with MiniJSON's types: objects are Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, integers long, other numbers double.</summary>
	public static class Json
	{
		/// <summary>Parses a JSON text; null when the text is null or not valid JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			Parser parser = new Parser(json);
			return parser.ParseDocument();
		}

		/// <summary>Writes a value as JSON text.</summary>
		public static string Serialize(object obj)
		{
			StringBuilder builder = new StringBuilder();
			SerializeValue(obj, builder);
			return builder.ToString();
		}

		private sealed class Parser
		{
			private readonly string json;
			private int index;

			public Parser(string json)
			{
				this.json = json;
			}

			public object ParseDocument()
			{
				try
				{
					object value = ParseValue();
					SkipWhitespace();
					return value;
				}
				catch (FormatException)
				{
					return null;
				}
			}

			private void SkipWhitespace()
			{
				while (index < json.Length && char.IsWhiteSpace(json[index]))
				{
					index++;
				}
			}

			private char Peek()
			{
				SkipWhitespace();
				if (index >= json.Length)
				{
					throw new FormatException("unexpected end of JSON");
				}
				return json[index];
			}

			private object ParseValue()
			{
				char c = Peek();
				switch (c)
				{
					case '{':
						return ParseObject();
					case '[':
						return ParseArray();
					case '"':
						return ParseString();
					case 't':
						ExpectWord("true");
						return true;
					case 'f':
						ExpectWord("false");
						return false;
					case 'n':
						ExpectWord("null");
						return null;
					default:
						if (c == '-' || (c >= '0' && c <= '9'))
						{
							return ParseNumber();
						}
						throw new FormatException("unexpected character " + c);
				}
			}

			private void ExpectWord(string word)
			{
				if (string.CompareOrdinal(json, index, word, 0, word.Length) != 0)
				{
					throw new FormatException("expected " + word);
				}
				index += word.Length;
			}

			private Dictionary<string, object> ParseObject()
			{
				Dictionary<string, object> table = new Dictionary<string, object>();
				index++;
				if (Peek() == '}')
				{
					index++;
					return table;
				}
				while (true)
				{
					if (Peek() != '"')
					{
						throw new FormatException("expected a key");
					}
					string name = ParseString();
					if (Peek() != ':')
					{
						throw new FormatException("expected ':'");
					}
					index++;
					table[name] = ParseValue();
					char c = Peek();
					index++;
					if (c == '}')
					{
						return table;
					}
					if (c != ',')
					{
						throw new FormatException("expected ',' or '}'");
					}
				}
			}

			private List<object> ParseArray()
			{
				List<object> array = new List<object>();
				index++;
				if (Peek() == ']')
				{
					index++;
					return array;
				}
				while (true)
				{
					array.Add(ParseValue());
					char c = Peek();
					index++;
					if (c == ']')
					{
						return array;
					}
					if (c != ',')
					{
						throw new FormatException("expected ',' or ']'");
					}
				}
			}

			private string ParseString()
			{
				StringBuilder s = new StringBuilder();
				index++;
				while (true)
				{
					if (index >= json.Length)
					{
						throw new FormatException("unterminated string");
					}
					char c = json[index++];
					if (c == '"')
					{
						return s.ToString();
					}
					if (c != '\\')
					{
						s.Append(c);
						continue;
					}
					if (index >= json.Length)
					{
						throw new FormatException("unterminated string");
					}
					c = json[index++];
					switch (c)
					{
						case '"':
						case '\\':
						case '/':
							s.Append(c);
							break;
						case 'b':
							s.Append('\b');
							break;
						case 'f':
							s.Append('\f');
							break;
						case 'n':
							s.Append('\n');
							break;
						case 'r':
							s.Append('\r');
							break;
						case 't':
							s.Append('\t');
							break;
						case 'u':
							if (index + 4 > json.Length)
							{
								throw new FormatException("bad \\u escape");
							}
							s.Append((char)Convert.ToInt32(json.Substring(index, 4), 16));
							index += 4;
							break;
						default:
							throw new FormatException("bad escape");
					}
				}
			}

			private object ParseNumber()
			{
				int start = index;
				while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) != -1)
				{
					index++;
				}
				string number = json.Substring(start, index - start);
				if (number.IndexOf('.') == -1 && number.IndexOf('e') == -1 && number.IndexOf('E') == -1)
				{
					long parsedInt;
					if (long.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedInt))
					{
						return parsedInt;
					}
				}
				double parsedDouble;
				if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedDouble))
				{
					throw new FormatException("bad number " + number);
				}
				return parsedDouble;
			}
		}

		private static void SerializeValue(object value, StringBuilder builder)
		{
			if (value == null)
			{
				builder.Append("null");
			}
			else if (value is string str)
			{
				SerializeString(str, builder);
			}
			else if (value is bool b)
			{
				builder.Append(b ? "true" : "false");
			}
			else if (value is IDictionary dict)
			{
				SerializeObject(dict, builder);
			}
			else if (value is IList list)
			{
				SerializeArray(list, builder);
			}
			else if (value is char ch)
			{
				SerializeString(new string(ch, 1), builder);
			}
			else
			{
				SerializeOther(value, builder);
			}
		}

		private static void SerializeObject(IDictionary obj, StringBuilder builder)
		{
			bool first = true;
			builder.Append('{');
			foreach (object key in obj.Keys)
			{
				if (!first)
				{
					builder.Append(',');
				}
				SerializeString(key.ToString(), builder);
				builder.Append(':');
				SerializeValue(obj[key], builder);
				first = false;
			}
			builder.Append('}');
		}

		private static void SerializeArray(IList array, StringBuilder builder)
		{
			bool first = true;
			builder.Append('[');
			foreach (object obj in array)
			{
				if (!first)
				{
					builder.Append(',');
				}
				SerializeValue(obj, builder);
				first = false;
			}
			builder.Append(']');
		}

		private static void SerializeString(string str, StringBuilder builder)
		{
			builder.Append('"');
			foreach (char c in str)
			{
				switch (c)
				{
					case '"':
						builder.Append("\\\"");
						break;
					case '\\':
						builder.Append("\\\\");
						break;
					case '\b':
						builder.Append("\\b");
						break;
					case '\f':
						builder.Append("\\f");
						break;
					case '\n':
						builder.Append("\\n");
						break;
					case '\r':
						builder.Append("\\r");
						break;
					case '\t':
						builder.Append("\\t");
						break;
					default:
						if (c < ' ' || c > '~')
						{
							builder.Append("\\u");
							builder.Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
						}
						else
						{
							builder.Append(c);
						}
						break;
				}
			}
			builder.Append('"');
		}

		private static void SerializeOther(object value, StringBuilder builder)
		{
			if (value is float f)
			{
				builder.Append(f.ToString("R", CultureInfo.InvariantCulture));
			}
			else if (value is int || value is uint || value is long || value is sbyte || value is byte || value is short || value is ushort || value is ulong)
			{
				builder.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			else if (value is double || value is decimal)
			{
				builder.Append(Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
			}
			else
			{
				SerializeString(value.ToString(), builder);
			}
		}
	}
}
