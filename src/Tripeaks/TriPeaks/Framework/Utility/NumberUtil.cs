namespace TriPeaks.Framework.Utility
{
	/// <summary>
	/// Number formatting under the TriPeaks spelling; hands on to Tripeaks.Framework.Utility.NumberUtil.
	/// </summary>
	public static class NumberUtil
	{
		/// <summary>The number as text of at most maxLength digits (see Tripeaks.Framework.Utility.NumberUtil).</summary>
		public static string SimplifyNumberLength(long number, int maxLength = 4)
		{
			return Tripeaks.Framework.Utility.NumberUtil.SimplifyNumberLength(number, maxLength);
		}
	}
}
