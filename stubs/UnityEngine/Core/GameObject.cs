// Stand-in for the Unity engine: UnityEngine.GameObject, a named node with an active flag, a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal bool m_ActiveSelf = true;
		[NonSerialized] internal bool m_DontDestroyOnLoad;
		/// <summary>A blank stand-in for a prefab or asset the host does not have: it hands out the components and children asked for.</summary>
		[NonSerialized] internal bool m_Placeholder;
		/// <summary>A loaded prefab asset: it lives in no scene, so it and its children are never active in the hierarchy.</summary>
		[NonSerialized] internal bool m_IsAsset;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			init(name, null);
		}

		public GameObject(string name, params Type[] components)
		{
			init(name, components);
		}

		internal GameObject(string name, bool rectTransform, bool placeholder)
		{
			m_Placeholder = placeholder;
			this.name = name;
			createTransform(rectTransform ? typeof(RectTransform) : typeof(Transform));
			Host.registerGameObject(this);
		}

		private void init(string name, Type[] components)
		{
			this.name = name;
			bool rect = false;
			if (components != null)
			{
				foreach (Type t in components)
				{
					if (t == typeof(RectTransform)) rect = true;
				}
			}
			createTransform(rect ? typeof(RectTransform) : typeof(Transform));
			Host.registerGameObject(this);
			if (components != null)
			{
				foreach (Type t in components)
				{
					if (typeof(Transform).IsAssignableFrom(t)) continue;
					AddComponent(t);
				}
			}
		}

		internal void createTransform(Type type)
		{
			Transform tr = (Transform)Activator.CreateInstance(type, true);
			tr.m_GameObject = this;
			m_Transform = tr;
			m_Components.Insert(0, tr);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return m_Transform; } }

		public int layer { get; set; }

		public string tag { get; set; } = "Untagged";

		public bool CompareTag(string tag) { return this.tag == tag; }

		public bool isStatic { get; set; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf || m_IsAsset) return false;
				Transform p = m_Transform.m_Parent;
				return (object)p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		/// <summary>Activates or deactivates; behaviours get Awake/OnEnable or OnDisable as the hierarchy's active state changes.</summary>
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			bool after = activeInHierarchy;
			if (before != after) Host.onActiveChanged(this, after);
		}

		public Component AddComponent(Type componentType)
		{
			return addComponent(componentType, true);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)addComponent(typeof(T), true);
		}

		internal Component addComponent(Type componentType, bool lifecycle)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
				{
					m_Transform.replaceWithRectTransform();
					return m_Transform;
				}
				return null;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			foreach (object attr in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent req = (RequireComponent)attr;
				foreach (Type t in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 })
				{
					if (t == null) continue;
					if (t == typeof(RectTransform) && !(m_Transform is RectTransform)) m_Transform.replaceWithRectTransform();
					else if (GetComponent(t, false) == null && isCreatable(t)) addComponent(t, lifecycle);
				}
			}
			if (lifecycle) Host.onComponentAdded(c);
			return c;
		}

		private Component GetComponent(Type type, bool create)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			if (!create || !m_Placeholder) return null;
			//an abstract graphic asked of a placeholder is the plainest one, a blank Image
			Type made = type.IsAbstract && typeof(UI.Graphic).IsAssignableFrom(type) ? typeof(UI.Image) : type;
			if (!isCreatable(made)) return null;
			Component re = addComponent(made, true);
			//a placeholder's button has its graphic, as a prefab's has
			if (re is UI.Selectable s && s.targetGraphic == null) s.targetGraphic = (UI.Graphic)GetComponent(typeof(UI.Graphic), true);
			//a placeholder's sprite renderer has its sprite and material, as a prefab's has
			if (re is SpriteRenderer r)
			{
				r.sprite = Sprite.placeholder(name);
				r.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
			}
			return re;
		}

		internal static bool isCreatable(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters && type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		/// <summary>The component of that type if there is one; unlike GetComponent it never makes one on a placeholder.</summary>
		internal T findComponent<T>() where T : class
		{
			return GetComponent(typeof(T), false) as T;
		}

		public Component GetComponent(Type type)
		{
			return GetComponent(type, true);
		}

		public T GetComponent<T>()
		{
			object c = GetComponent(typeof(T), true);
			return c == null ? default(T) : (T)c;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T t) results.Add(t);
			}
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			object c = GetComponentInChildren(typeof(T), includeInactive);
			return c == null ? default(T) : (T)c;
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component found = findInChildren(type, includeInactive);
			if (found == null && m_Placeholder && isCreatable(type)) found = addComponent(type, true);
			return found;
		}

		private Component findInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component own = GetComponent(type, false);
			if (own != null) return own;
			foreach (Transform child in m_Transform.m_Children)
			{
				Component c = child.m_GameObject.findInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			collectInChildren(includeInactive, results);
		}

		private void collectInChildren<T>(bool includeInactive, List<T> results)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T t) results.Add(t);
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				child.m_GameObject.collectInChildren(includeInactive, results);
			}
		}

		public T GetComponentInParent<T>()
		{
			return GetComponentInParent<T>(false);
		}

		public T GetComponentInParent<T>(bool includeInactive)
		{
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				GameObject go = t.m_GameObject;
				if (!includeInactive && !go.activeInHierarchy) continue;
				object c = go.GetComponent(typeof(T), false);
				if (c != null) return (T)c;
			}
			//a placeholder hands out the component asked for, on itself
			if (m_Placeholder && isCreatable(typeof(T))) return (T)(object)addComponent(typeof(T), true);
			return default(T);
		}

		public T[] GetComponentsInParent<T>()
		{
			return GetComponentsInParent<T>(false);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				GameObject go = t.m_GameObject;
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && c is T x) list.Add(x);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Finds an active GameObject by name, or by a path from a root ("a/b/c"). The game finds objects of its Unity scene,
		/// which the host does not have: a path whose root no object has, or a name no object has ever had, is such a scene
		/// object, made at the first lookup as a blank placeholder (the path's root with the path under it, or a root of
		/// that name).
		/// </summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') >= 0)
			{
				string path = name.StartsWith("/") ? name.Substring(1) : name;
				int slash = path.IndexOf('/');
				string rootName = path.Substring(0, slash);
				bool hasRoot = false;
				foreach (GameObject root in Host.rootGameObjects())
				{
					if (root.name != rootName) continue;
					hasRoot = true;
					if (!root.activeInHierarchy) continue;
					Transform t = root.m_Transform.findPath(path.Substring(slash + 1), root.m_Placeholder && s_SceneNames.Contains(rootName));
					if ((object)t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
				}
				if (hasRoot || !s_SceneNames.Add(rootName)) return null;
				return new GameObject(rootName, true, true).m_Transform.findPath(path.Substring(slash + 1), true).m_GameObject;
			}
			bool hasName = false;
			foreach (GameObject go in Host.allGameObjects())
			{
				if (go.name != name) continue;
				hasName = true;
				if (go.activeInHierarchy) return go;
			}
			if (hasName || !s_SceneNames.Add(name)) return null;
			return new GameObject(name, true, true);
		}

		/// <summary>Names of scene objects made as placeholders by Find.</summary>
		private static readonly HashSet<string> s_SceneNames = new HashSet<string>();

		/// <summary>
		/// The first active GameObject with the tag. The game tags objects of its Unity scene, which the host does not have:
		/// the first lookup of a tag nothing carries makes that scene object as a blank placeholder (a root, active, tagged).
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.allGameObjects())
			{
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			if (!s_SceneTags.Add(tag)) return null;
			GameObject placeholder = new GameObject(tag, false, true);
			placeholder.tag = tag;
			return placeholder;
		}

		/// <summary>Tags whose scene object has been made as a placeholder.</summary>
		private static readonly HashSet<string> s_SceneTags = new HashSet<string>();
	}
}
