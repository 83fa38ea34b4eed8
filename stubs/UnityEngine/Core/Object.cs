// Stand-in for the Unity engine: UnityEngine.Object, base of every engine object (identity, name, Destroy, Instantiate, Unity's null test).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private static int s_NextInstanceID = 0;

		[NonSerialized] internal int m_InstanceID;
		[NonSerialized] internal bool m_Destroyed;
		[NonSerialized] internal bool m_DestroyQueued;
		[NonSerialized] private string m_Name = "";

		public Object()
		{
			m_InstanceID = --s_NextInstanceID;
		}

		/// <summary>The name; a component shares its GameObject's name.</summary>
		public string name
		{
			get { return getNameInternal(); }
			set { setNameInternal(value); }
		}

		internal virtual string getNameInternal() { return m_Name; }
		internal virtual void setNameInternal(string value) { m_Name = value ?? ""; }

		public int GetInstanceID() { return m_InstanceID; }

		public override int GetHashCode() { return m_InstanceID; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return CompareBaseObjects(this, o);
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		private static bool CompareBaseObjects(Object lhs, Object rhs)
		{
			bool lhsNull = (object)lhs == null || lhs.m_Destroyed;
			bool rhsNull = (object)rhs == null || rhs.m_Destroyed;
			if (lhsNull && rhsNull) return true;
			if (lhsNull || rhsNull) return false;
			return ReferenceEquals(lhs, rhs);
		}

		/// <summary>Unity's equality: a destroyed object equals null.</summary>
		public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
		public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }

		public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

		/// <summary>Destroys the object at the end of the current frame (or after t seconds of game time).</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Host.queueDestroy(obj, t);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Destroys the object at once.</summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (obj == null) return;
			Host.destroyNow(obj);
		}

		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }

		/// <summary>Keeps the root GameObject when a scene is unloaded.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component c) go = c.gameObject;
			if ((object)go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		internal virtual void onDestroyInternal()
		{
			m_Destroyed = true;
		}

		/// <summary>Clones an object; a GameObject or Component clones its whole hierarchy with components.</summary>
		public static Object Instantiate(Object original)
		{
			return Cloner.instantiate(original, null, false, null, null);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.instantiate(original, parent, false, null, null);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.instantiate(original, null, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Cloner.instantiate(original, parent, false, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Cloner.instantiate(original, parent, worldPositionStays, null, null);
		}

		/// <summary>First live, active component of the type in the loaded scenes.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Host.findObjects(type, false)) return o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Host.findObjects(typeof(T), false)) list.Add((T)o);
			return list.ToArray();
		}
	}
}
