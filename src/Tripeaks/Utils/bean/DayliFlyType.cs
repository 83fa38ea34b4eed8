namespace Tripeaks.Utils.bean
{
	/// <summary>
	/// Where the daily reward flies to.
	/// </summary>
	public static class DayliFlyType
	{
		public const string Group = "Group";
		public const string Prop = "Prop";
	}
}
