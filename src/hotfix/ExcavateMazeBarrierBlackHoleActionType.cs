namespace hotfix
{
    /// <summary>
    /// Actions of a black hole barrier of the maze.
    /// </summary>
    public enum ExcavateMazeBarrierBlackHoleActionType
    {
        Add,
        Remove
    }
}
