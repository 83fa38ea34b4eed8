/// <summary>
/// Reasons written with rewards (bag addReward way). The code shows no numbers: they are numbered from
/// a range that no other reason class uses.
/// </summary>
public enum PopType
{
	POP_TYPE_RATE=500501,
}
