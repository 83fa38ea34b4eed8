/*
 * Three login platform ids, numbered 1 to 3, kept as int constants.
 */
namespace TriPeaks.Controller
{
	/// <summary>
	/// Login platforms.
	/// </summary>
	public static class EnumLoadPlat
	{
		public const int BI3_BIMG = 1;
		public const int BI9_WAFFLE = 2;
		public const int Com_BI_LOADINGBEGIN = 3;
	}
}
