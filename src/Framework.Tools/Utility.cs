using System.Collections.Generic;
using UnityEngine;

namespace Framework.Tools
{
	/// <summary>
	/// Helpers for transforms, copies of arrays and lists, and weighted draws.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// Puts a transform under a parent at a local position (the parent's origin when none is
		/// given), unrotated and unscaled.
		/// </summary>
		public static void SetCusParent(Transform child, Transform parent, Vector3 localPosition = default(Vector3))
		{
			child.SetParent(parent, false);
			child.localPosition = localPosition;
			child.localRotation = Quaternion.identity;
			child.localScale = Vector3.one;
		}

		/// <summary>
		/// Puts a transform under a parent, keeping it where it is in the world, then moves it to a
		/// world position.
		/// </summary>
		public static void SetWorldParent(Transform child, Transform parent, Vector3 worldPosition)
		{
			child.SetParent(parent, true);
			child.position = worldPosition;
		}

		/// <summary>Destroys every child of a transform (also an extension of Transform).</summary>
		public static void ClearChild(this Transform parent)
		{
			if (parent == null)
			{
				return;
			}
			for (int i = parent.childCount - 1; i >= 0; i--)
			{
				Object.Destroy(parent.GetChild(i).gameObject);
			}
		}

		/// <summary>Empties a panel: destroys every child of its transform.</summary>
		public static void clearPanel(Transform panel)
		{
			ClearChild(panel);
		}

		/// <summary>A new array holding a copy of each element (null stays null).</summary>
		public static T[] CloneClassArray<T>(T[] array) where T : class, ISelfClone<T>
		{
			if (array == null)
			{
				return null;
			}
			T[] re = new T[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				re[i] = array[i] != null ? array[i].Clone() : null;
			}
			return re;
		}

		/// <summary>A new array with the same values (null stays null).</summary>
		public static T[] CloneStructArray<T>(T[] array) where T : struct
		{
			return array != null ? (T[])array.Clone() : null;
		}

		/// <summary>A new list with the same values (null stays null).</summary>
		public static List<T> CloneStructList<T>(List<T> list) where T : struct
		{
			return list != null ? new List<T>(list) : null;
		}

		/// <summary>
		/// Draws one of the values, each as likely as its weight (weights[i] belongs to values[i]).
		/// </summary>
		public static int RandomWithWeight(int[] values, float[] weights)
		{
			float total = 0;
			int n = Mathf.Min(values.Length, weights.Length);
			for (int i = 0; i < n; i++)
			{
				total += weights[i];
			}
			float r = Random.Range(0f, total);
			for (int i = 0; i < n; i++)
			{
				if (r < weights[i])
				{
					return values[i];
				}
				r -= weights[i];
			}
			return values[n - 1];
		}
	}
}
