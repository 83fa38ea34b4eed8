/// <summary>
/// Activity ids of the prop activities. The code shows no numbers for them: they are numbered in order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class HPropActivityConstData
{
	public const int STREAK_RANK_ID=1;
}
