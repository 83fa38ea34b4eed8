namespace Shine
{
	/// <summary>
	/// Item action types.
	/// </summary>
	public static class ItemAction
	{
		public const int GrandPrixMoney = 1;
	}
}
