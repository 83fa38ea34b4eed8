namespace hotfix
{
    /// <summary>
    /// Actions of a chain barrier of the maze.
    /// </summary>
    public enum ExcavateMazeBarrierChainActionType
    {
        Add,
        OnTurn,
        Remove
    }
}
