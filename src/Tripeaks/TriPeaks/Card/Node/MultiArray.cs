using System;

namespace TriPeaks.Card.Node
{
	/// <summary>
	/// An array of ints, so that the level data can hold an array of arrays.
	/// </summary>
	[Serializable]
	public class MultiArray
	{
		public int[] IntArray = new int[0];
	}
}
