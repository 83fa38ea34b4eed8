/*
 * Serializable record of one wardrobe item, holding its Id and whether it is worn, which starts
 * false.
 */
using System;
using Newtonsoft.Json;
using TriPeaks.Global;
using UnityEngine;

namespace hotfix
{
	[System.Serializable]
	public class WardrobeItemNew
	{
		[SerializeField]
		public int Id;
		[SerializeField]
		public bool IsPutOn;

		public WardrobeItemNew()
		{
			this.IsPutOn = false;
		}
	}
}
