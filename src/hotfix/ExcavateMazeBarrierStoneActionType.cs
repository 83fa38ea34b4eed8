namespace hotfix
{
    /// <summary>
    /// Actions of a stone barrier of the maze.
    /// </summary>
    public enum ExcavateMazeBarrierStoneActionType
    {
        Add_Remove,
        Finish,
        onTurn
    }
}
