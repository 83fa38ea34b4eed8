/// <summary>
/// HActivityTopicType constants: the subsection rank reward score refresh is the player event the code
/// listens to for it (632, OnRefreshSubSectionRankRewardScore).
/// </summary>
public class HActivityTopicType
{
	public const int SubSectionRankRewardScore=632;
}
