namespace hotfix
{
	/// <summary>
	/// Kinds of chain barrier of the maze.
	/// </summary>
	public enum ExcavateMazeBarrierChainType
	{
		DieProcess
	}
}
