namespace hotfix
{
	/// <summary>
	/// UI event ids.
	/// </summary>
	public static class UIEventName
	{
		public const int BattlePassEnter = 1;
	}
}
