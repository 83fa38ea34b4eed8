namespace hotfix
{
	/// <summary>
	/// Kinds of barrier of the maze.
	/// </summary>
	public enum ExcavateMazeBarrierType
	{
		BlackHole,
		blackHole,
		Chain,
		chain,
		Stone,
		stone
	}
}
