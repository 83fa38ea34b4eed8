namespace GEnum
{
	/// <summary>
	/// Activity ids the hall checks before it shows an entrance.
	/// </summary>
	public static class ActivityItem
	{
		public const int Hall_Last_Win = 1;
		public const int Hall_WildHunt = 2;
	}
}
