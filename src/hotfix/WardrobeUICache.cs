/*
 * Holds three public flags about wardrobe view state, all starting false.
 */
using UnityEngine;

namespace hotfix
{
	public class WardrobeUICache
	{
		public bool IsFromSave;
		public bool IsSurpriseBoxViewOpen;
		public bool IsEndViewOpen;
	}
}
