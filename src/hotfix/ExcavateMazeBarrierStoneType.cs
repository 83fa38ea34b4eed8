namespace hotfix
{
	/// <summary>
	/// Kinds of stone barrier of the maze.
	/// </summary>
	public enum ExcavateMazeBarrierStoneType
	{
		DieProcess
	}
}
