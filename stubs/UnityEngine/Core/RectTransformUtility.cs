// Stand-in for the Unity engine: RectTransformUtility, LayerMask and Graphics (screen/rect conversions, layer names, texture copies).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>Screen position of a world point; without a camera (overlay canvas) world x/y are screen pixels.</summary>
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
			return cam.WorldToScreenPoint(worldPoint);
		}

		/// <summary>Where the ray through the screen point meets the rect's plane, in world space.</summary>
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector2.zero;
			Vector3 normal = rect.rotation * Vector3.back;
			Vector3 planePoint = rect.position;
			Ray ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
			float denom = Vector3.Dot(normal, ray.direction);
			if (Mathf.Abs(denom) < 1e-6f) return false;
			float enter = Vector3.Dot(planePoint - ray.origin, normal) / denom;
			if (cam != null && enter < 0f) return false;
			worldPoint = ray.GetPoint(enter);
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			Vector3 world;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector2 local;
			if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local)) return false;
			return rect.rect.Contains(local);
		}
	}

	/// <summary>The layer table: Unity's built-in layers, and each other name gets the next free user layer (8..31) when first asked.</summary>
	public struct LayerMask
	{
		private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			int layer;
			if (s_Layers.TryGetValue(layerName, out layer)) return layer;
			int next = 8;
			foreach (int used in s_Layers.Values) if (used >= next) next = used + 1;
			if (next > 31) return -1;
			s_Layers[layerName] = next;
			return next;
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer != -1) mask |= 1 << layer;
			}
			return mask;
		}
	}

	public static class Graphics
	{
		/// <summary>Copies source into dest (scaled); no shader runs, so the material has no effect. A null dest is the screen, which the host does not have.</summary>
		public static void Blit(Texture source, RenderTexture dest)
		{
			if (dest != null && source != null) dest.copyFrom(source);
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			Blit(source, dest);
		}
	}
}
