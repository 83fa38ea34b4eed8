/// <summary>
/// Recent record kinds (the type argument of getRecentRecordDataIntValue). The code shows no numbers
/// for them: they are numbered in name order from 1.
/// </summary>
public class RecentRecord
{
	/// <summary>
	/// Record types
	/// </summary>
	public class TYPE
	{
		/// <summary>
		/// Levels won with a vest (a free loss that counts as a win)
		/// </summary>
		public const int LEVEL_VEST_WIN=1;
		
		/// <summary>
		/// Levels won
		/// </summary>
		public const int LEVEL_WIN=2;
	}
}
