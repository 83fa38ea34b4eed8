namespace GEnum
{
	/// <summary>
	/// Activity ids the hall checks before it shows an entrance. The hall's last win entry is the streak
	/// activity 412 (the last win part waits for it). Activity ids of several classes meet in the same
	/// calls (checkCanJoinActivity, GActivityConfig.getG, joinFunc), so the ones the code shows no number
	/// for are numbered in this class's own range from 70301, clear of every literal activity id of the
	/// code.
	/// </summary>
	public static class ActivityItem
	{
		public const int Hall_Last_Win = 412;
		public const int Hall_WildHunt = 70301;
	}
}
