// Stand-in for the Unity engine: JsonUtility (Unity's field rules: public or [SerializeField] fields, no properties), carried out by the served Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		/// <summary>Serializes the fields Unity serializes: public or [SerializeField], not [NonSerialized], not readonly, of serializable types.</summary>
		private sealed class UnityFieldsResolver : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				List<Type> chain = new List<Type>();
				for (Type t = objectType; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(Object); t = t.BaseType) chain.Insert(0, t);
				List<MemberInfo> members = new List<MemberInfo>();
				foreach (Type t in chain)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || Attribute.IsDefined(f, typeof(NonSerializedAttribute))) continue;
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						if (!isSerializableType(f.FieldType)) continue;
						members.Add(f);
					}
				}
				return members;
			}

			/// <summary>An engine object is read by its fields, as Unity reads it (a Transform, enumerable over its children, too).</summary>
			protected override JsonContract CreateContract(Type objectType)
			{
				return typeof(Object).IsAssignableFrom(objectType) ? CreateObjectContract(objectType) : base.CreateContract(objectType);
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty p = base.CreateProperty(member, memberSerialization);
				p.Readable = true;
				p.Writable = true;
				return p;
			}

			private static bool isSerializableType(Type t)
			{
				if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
				if (t.IsArray) return t.GetArrayRank() == 1 && isSerializableType(t.GetElementType());
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return isSerializableType(t.GetGenericArguments()[0]);
				if (typeof(Object).IsAssignableFrom(t)) return false;
				if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericTypeDefinition) return false;
				if (t.IsGenericType && t.Assembly == typeof(object).Assembly) return false;
				return t.IsDefined(typeof(SerializableAttribute), false);
			}
		}

		private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
		{
			ContractResolver = new UnityFieldsResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
			MaxDepth = 10
		};

		public static string ToJson(object obj)
		{
			return ToJson(obj, false);
		}

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
		}

		public static T FromJson<T>(string json)
		{
			return (T)FromJson(json, typeof(T));
		}

		/// <summary>
		/// A type derived from UnityEngine.Object, such as a MonoBehaviour or ScriptableObject, is
		/// deserialized here like any other type, unlike Unity, whose FromJson throws an
		/// ArgumentException for such a type and expects FromJsonOverwrite instead.
		/// </summary>
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			return JsonConvert.DeserializeObject(json, type, s_Settings);
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json)) return;
			JsonConvert.PopulateObject(json, objectToOverwrite, s_Settings);
		}
	}

	public static class ColorUtility
	{
		/// <summary>Parses "#RGB", "#RRGGBB", "#RGBA", "#RRGGBBAA" or a colour name Unity knows.</summary>
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = new Color(0f, 0f, 0f, 1f);
			if (string.IsNullOrEmpty(htmlString)) return false;
			string s = htmlString.Trim();
			if (!s.StartsWith("#"))
			{
				switch (s.ToLowerInvariant())
				{
					case "red": color = Color.red; return true;
					case "cyan": color = Color.cyan; return true;
					case "blue": color = Color.blue; return true;
					case "darkblue": color = new Color(0f, 0f, 160f / 255f, 1f); return true;
					case "lightblue": color = new Color(173f / 255f, 216f / 255f, 230f / 255f, 1f); return true;
					case "purple": color = new Color(128f / 255f, 0f, 128f / 255f, 1f); return true;
					case "yellow": color = new Color(1f, 1f, 0f, 1f); return true;
					case "lime": color = new Color(0f, 1f, 0f, 1f); return true;
					case "fuchsia":
					case "magenta": color = Color.magenta; return true;
					case "white": color = Color.white; return true;
					case "silver": color = new Color(192f / 255f, 192f / 255f, 192f / 255f, 1f); return true;
					case "grey":
					case "gray": color = new Color(128f / 255f, 128f / 255f, 128f / 255f, 1f); return true;
					case "black": color = Color.black; return true;
					case "orange": color = new Color(1f, 165f / 255f, 0f, 1f); return true;
					case "brown": color = new Color(165f / 255f, 42f / 255f, 42f / 255f, 1f); return true;
					case "maroon": color = new Color(128f / 255f, 0f, 0f, 1f); return true;
					case "green": color = new Color(0f, 128f / 255f, 0f, 1f); return true;
					case "olive": color = new Color(128f / 255f, 128f / 255f, 0f, 1f); return true;
					case "navy": color = new Color(0f, 0f, 128f / 255f, 1f); return true;
					case "teal": color = new Color(0f, 128f / 255f, 128f / 255f, 1f); return true;
					case "aqua": color = new Color(0f, 1f, 1f, 1f); return true;
					default: return false;
				}
			}
			string hex = s.Substring(1);
			if (hex.Length == 3 || hex.Length == 4)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				foreach (char c in hex) sb.Append(c).Append(c);
				hex = sb.ToString();
			}
			if (hex.Length != 6 && hex.Length != 8) return false;
			uint v;
			if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out v)) return false;
			if (hex.Length == 6) v = (v << 8) | 0xFF;
			color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
			return true;
		}
	}
}
