/// <summary>
/// Activity ids of the prop activities. Activity ids of several classes meet in the same calls
/// (checkCanJoinActivity, GActivityConfig.getG, joinFunc), so the ones the code shows no number for are
/// numbered in this class's own range from 71101, clear of every literal activity id of the code.
/// </summary>
public class HPropActivityConstData
{
	public const int STREAK_RANK_ID=71101;
}
