// Stand-in for the Unity engine: UnityEngine.Resources; files under the resources folders load for real (a ScriptableObject asset from a JSON file of its serialized fields, a video file .mp4 as a blank VideoClip of the length its JSON gives, a prefab's view file .prefab as a blank placeholder with the children its code reads), missing art and prefabs load as blank placeholders named after the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Loads from the folder $UNITY_RESOURCES_PATH, else, as Unity merges every folder named Resources of the project, from
	/// every folder named Resources under &lt;dataPath&gt; (&lt;dataPath&gt;/Resources first): a file "path.*" there loads
	/// as a TextAsset; a file "path.asset" (a ScriptableObject asset) holds the asset's serialized fields as JSON, as
	/// JsonUtility writes them, and "m_Script" the full name of its class, and loads as an instance of that class (or of
	/// the ScriptableObject type asked for); a file "path.prefab" (a prefab's view) names the children its code reads and
	/// loads as a blank placeholder with them (AssetFactory.prefabView). A typed load of anything the folders lack (prefab, sprite, texture, ...) hands back a blank placeholder of
	/// that type named after the path; the untyped Load returns null for a missing file, as Unity does for a missing asset.
	/// The same path and type give the same object until it is destroyed.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static string rootPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(Application.dataPath, "Resources") : path;
			}
		}

		private static string s_RootsOf;
		private static List<string> s_Roots;

		/// <summary>The folders searched, in order: $UNITY_RESOURCES_PATH, else every folder named Resources under dataPath.</summary>
		private static List<string> roots()
		{
			string root = rootPath;
			if (root == s_RootsOf) return s_Roots;
			List<string> list = new List<string> { root };
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH")) && Directory.Exists(Application.dataPath))
			{
				foreach (string d in Directory.GetDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories))
				{
					if (Path.GetFullPath(d) != Path.GetFullPath(root)) list.Add(d);
				}
			}
			s_RootsOf = root;
			s_Roots = list;
			return list;
		}

		internal static string findFile(string path)
		{
			foreach (string root in roots())
			{
				string file = findFile(root, path);
				if (file != null) return file;
			}
			return null;
		}

		private static string findFile(string root, string path)
		{
			string full = Path.Combine(root, path);
			string dir = Path.GetDirectoryName(full);
			if (dir == null || !Directory.Exists(dir)) return null;
			string stem = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir, stem + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")) return f;
			}
			return File.Exists(full) ? full : null;
		}

		public static Object Load(string path)
		{
			string file = findFile(path);
			if (file == null) return null;
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			Object cached;
			if (s_Loaded.TryGetValue(key, out cached) && cached != null) return cached;
			Object result = AssetFactory.create(path, systemTypeInstance, findFile(path));
			if (result != null) s_Loaded[key] = result;
			return result;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(s_Loaded))
			{
				if (ReferenceEquals(pair.Value, assetToUnload)) s_Loaded.Remove(pair.Key);
			}
		}
	}

	/// <summary>Makes the object a load hands back: a TextAsset from a file, or a blank placeholder of the asked type.</summary>
	internal static class AssetFactory
	{
		public static Object create(string path, Type type, string file)
		{
			string name = Path.GetFileName(path.TrimEnd('/'));
			if (file != null && file.EndsWith(".asset") && (type == typeof(Object) || typeof(ScriptableObject).IsAssignableFrom(type)))
			{
				ScriptableObject so = scriptableObject(File.ReadAllText(file), type);
				if (so != null)
				{
					so.name = name;
					return so;
				}
			}
			// a video file (.mp4) loads as a blank clip: no picture is decoded, its fields (m_Length, ...) are read from the file as JSON
			if (file != null && file.EndsWith(".mp4") && (type == typeof(Object) || type == typeof(Video.VideoClip)))
			{
				Video.VideoClip clip = new Video.VideoClip();
				JsonUtility.FromJsonOverwrite(File.ReadAllText(file), clip);
				clip.name = name;
				return clip;
			}
			// a prefab's view file (.prefab): the blank placeholder with the children the code reads
			if (file != null && file.EndsWith(".prefab") && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				GameObject view = prefabView(name, File.ReadAllText(file));
				return type == typeof(Object) || type == typeof(GameObject) ? view : view.GetComponent(type);
			}
			if (file != null && (type == typeof(TextAsset) || type == typeof(Object)))
			{
				TextAsset t = new TextAsset(File.ReadAllBytes(file));
				t.name = name;
				return t;
			}
			// Spine-Unity names its skeleton data assets <name>_SkeletonData: an untyped load of a missing one is a blank one
			if (file == null && type == typeof(Object) && name.EndsWith("_SkeletonData"))
			{
				ScriptableObject sd = ScriptableObject.CreateInstance(typeof(Spine.Unity.SkeletonDataAsset));
				sd.name = name;
				return sd;
			}
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				return placeholderGameObject(name);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = placeholderGameObject(name);
				return go.GetComponent(type);
			}
			if (type == typeof(Sprite)) return Sprite.placeholder(name);
			if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				Texture2D tex = new Texture2D(0, 0);
				tex.name = name;
				return tex;
			}
			if (type == typeof(TextAsset))
			{
				TextAsset t = new TextAsset("");
				t.name = name;
				return t;
			}
			if (type == typeof(Material))
			{
				Material m = new Material(Shader.Find("Standard"));
				m.name = name;
				return m;
			}
			if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
			{
				ScriptableObject so = ScriptableObject.CreateInstance(type);
				so.name = name;
				return so;
			}
			if (!type.IsAbstract && type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				Object o = (Object)Activator.CreateInstance(type, true);
				o.name = name;
				return o;
			}
			return null;
		}

		/// <summary>A ScriptableObject of the class named by "m_Script" (or of the type asked for) with the JSON's fields; null if neither names a class.</summary>
		private static ScriptableObject scriptableObject(string json, Type type)
		{
			Type soType = typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract ? type : null;
			if (soType == null)
			{
				string script = (string)Newtonsoft.Json.Linq.JObject.Parse(json)["m_Script"];
				foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type t = script != null ? a.GetType(script) : null;
					if (t != null && typeof(ScriptableObject).IsAssignableFrom(t) && !t.IsAbstract)
					{
						soType = t;
						break;
					}
				}
			}
			if (soType == null) return null;
			ScriptableObject so = ScriptableObject.CreateInstance(soType);
			JsonUtility.FromJsonOverwrite(json, so);
			return so;
		}

		/// <summary>
		/// A blank prefab asset with the children of its view file: a JSON object whose keys are child paths under the root
		/// ("" the root itself), made in that order (so in that sibling order), each holding {} or the components whose fields
		/// the code reads, by their class's full name, each with its fields as JsonUtility reads them (a field that refers to
		/// an asset gives the asset's path). The children are placeholders too: they make further parts as the code finds them.
		/// </summary>
		private static GameObject prefabView(string name, string json)
		{
			GameObject go = placeholderGameObject(name);
			foreach (Newtonsoft.Json.Linq.JProperty child in Newtonsoft.Json.Linq.JObject.Parse(json).Properties())
			{
				Transform t = go.m_Transform.findPath(child.Name, true);
				foreach (Newtonsoft.Json.Linq.JProperty component in ((Newtonsoft.Json.Linq.JObject)child.Value).Properties())
				{
					Type type = componentType(component.Name);
					if (type == null) throw new UnityException("no component class " + component.Name + " for " + name + "/" + child.Name);
					Component c = t.gameObject.GetComponent(type) ?? t.gameObject.AddComponent(type);
					JsonUtility.FromJsonOverwrite(component.Value.ToString(), c);
					// a field that refers to an asset (sprite atlas, texture, ...) names its path: the asset loaded from there
					foreach (Newtonsoft.Json.Linq.JProperty field in ((Newtonsoft.Json.Linq.JObject)component.Value).Properties())
					{
						System.Reflection.FieldInfo f = type.GetField(field.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
						if (f != null && typeof(Object).IsAssignableFrom(f.FieldType) && field.Value.Type == Newtonsoft.Json.Linq.JTokenType.String) f.SetValue(c, Resources.Load((string)field.Value, f.FieldType));
					}
				}
			}
			return go;
		}

		/// <summary>The class of that full name in the load context of the engine (a start in a test runs in a context of its own).</summary>
		private static Type componentType(string fullName)
		{
			foreach (System.Reflection.Assembly a in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Resources).Assembly).Assemblies)
			{
				Type t = a.GetType(fullName);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		/// <summary>A blank prefab asset (in no scene) with a RectTransform; it hands out the components and children asked for.</summary>
		public static GameObject placeholderGameObject(string name)
		{
			GameObject go = new GameObject(name, true, true);
			go.m_IsAsset = true;
			return go;
		}
	}
}
