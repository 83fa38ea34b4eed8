// Stand-in for the Unity engine: what Object.Instantiate does, a copy of a hierarchy with its components and their serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Copies GameObject hierarchies as Unity does: a new GameObject per node, a new component per component, and the
	/// serialized fields copied (public or [SerializeField] fields; for the stand-ins' own types every field not marked
	/// [NonSerialized]). References to objects inside the copied hierarchy point to their copies; UnityEvents start without
	/// runtime listeners; other objects are newly made by the component's constructor.
	/// </summary>
	internal static class Cloner
	{
		private static readonly object Skip = new object();
		private const BindingFlags kFieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Assembly s_StubAssembly = typeof(Cloner).Assembly;

		public static Object instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject srcGo = original as GameObject;
			if ((object)srcGo == null && original is Component comp) srcGo = comp.m_GameObject;
			if ((object)srcGo == null)
			{
				Object copy;
				ConstructorInfo copyCtor = original.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { original.GetType() }, null);
				if (copyCtor != null) copy = (Object)copyCtor.Invoke(new object[] { original });
				else
				{
					copy = (Object)create(original.GetType());
					copyFields(original, copy, map, 0);
				}
				copy.name = original.name + "(Clone)";
				return copy;
			}

			GameObject root = cloneTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component) copyFields(pair.Key, pair.Value, map, 0);
			}

			Transform t = root.m_Transform;
			if (position.HasValue)
			{
				t.setParentInternal(parent);
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			else if ((object)parent != null)
			{
				if (worldPositionStays)
				{
					Transform src = srcGo.m_Transform;
					Vector3 p = src.position;
					Quaternion r = src.rotation;
					t.setParentInternal(parent);
					t.rotation = r;
					t.position = p;
				}
				else
				{
					t.setParentInternal(parent);
				}
			}

			foreach (object o in map.Values)
			{
				if (o is Behaviour b) Host.registerBehaviour(b);
			}
			if (root.activeInHierarchy) Host.onActiveChanged(root, true);
			return (Object)map[original];
		}

		private static GameObject cloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name, src.m_Transform is RectTransform, src.m_Placeholder);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.isStatic = src.isStatic;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed || c is Transform) continue;
				Component copy = (Component)create(c.GetType());
				copy.m_GameObject = dst;
				dst.m_Components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.m_Transform.m_Children)
			{
				if (child.m_Destroyed) continue;
				GameObject childCopy = cloneTree(child.m_GameObject, map);
				childCopy.m_Transform.setParentInternal(dst.m_Transform);
			}
			return dst;
		}

		private static object create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(type, true);
			}
			return RuntimeHelpers.GetUninitializedObject(type);
		}

		private static void copyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
			{
				bool stub = t.Assembly == s_StubAssembly;
				foreach (FieldInfo f in t.GetFields(kFieldFlags))
				{
					if (f.IsInitOnly || f.IsLiteral || Attribute.IsDefined(f, typeof(NonSerializedAttribute))) continue;
					if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value = copyValue(f.GetValue(src), map, depth);
					if (!ReferenceEquals(value, Skip)) f.SetValue(dst, value);
				}
			}
		}

		private static object copyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o)
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type type = v.GetType();
			// Any struct is copied whole here, whereas Unity copies a custom struct only if it is
			// marked Serializable.
			if (type.IsValueType || v is string) return v;
			if (v is Events.UnityEventBase) return Activator.CreateInstance(type, true);
			if (v is Delegate) return Skip;
			// Nesting stops at depth 7 here, where Unity's serializer goes ten levels deep; a
			// field that deep keeps its constructor value, an array slot its default and a list
			// item becomes null.
			if (depth >= 7) return Skip;
			if (type.IsArray)
			{
				Array a = (Array)v;
				if (a.Rank != 1) return Skip;
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = copyValue(a.GetValue(i), map, depth + 1);
					if (!ReferenceEquals(e, Skip)) copy.SetValue(e, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)v)
				{
					object e = copyValue(item, map, depth + 1);
					list.Add(ReferenceEquals(e, Skip) ? null : e);
				}
				return list;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
			{
				object copy = create(type);
				copyFields(v, copy, map, depth + 1);
				return copy;
			}
			return Skip;
		}
	}
}
