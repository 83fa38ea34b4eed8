using UnityEngine;

namespace EngineCore
{
	/// <summary>
	/// Helpers for game objects and for turning positions from one space into another.
	/// </summary>
	public static class GameObjectUtil
	{
		/// <summary>The component of a type on the object, added when it has none (also an extension of GameObject).</summary>
		public static T GetOrAddComponent<T>(this GameObject go) where T : Component
		{
			T component = go.GetComponent<T>();
			if (component == null)
			{
				component = go.AddComponent<T>();
			}
			return component;
		}

		/// <summary>
		/// A local position under one transform as a local position under another.
		/// </summary>
		public static Vector3 TransLocalToOtherLocalPos(Vector3 localPosition, Transform from, RectTransform to)
		{
			Vector3 world = from.TransformPoint(localPosition);
			return to.InverseTransformPoint(world);
		}

		/// <summary>
		/// A local position under a 3D transform, seen through a camera, as a local position in a
		/// UI rectangle (which is laid out over the whole screen).
		/// </summary>
		public static Vector3 Trans3DLocalPosToUILocalPos(Vector3 localPosition, Camera camera, Transform from, RectTransform to)
		{
			Vector3 world = from.TransformPoint(localPosition);
			Vector3 screen = camera.WorldToScreenPoint(world);
			Vector2 local;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(to, screen, null, out local);
			return local;
		}
	}
}
