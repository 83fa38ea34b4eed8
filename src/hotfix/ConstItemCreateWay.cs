namespace Hotfix
{
	/// <summary>
	/// Ways an item or currency is created, as the logs record them.
	/// </summary>
	public static class ConstItemCreateWay
	{
		public const int Fromp = 1;
	}
}
