namespace hotfix
{
	/// <summary>
	/// Kinds of maze cell.
	/// </summary>
	public enum ExcavateMazeItemType
	{
		Box,
		Door,
		Exp,
		Item,
		Key,
		Reward,
		Treasure
	}
}
