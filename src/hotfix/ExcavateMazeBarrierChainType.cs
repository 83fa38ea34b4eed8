namespace hotfix
{
    /// <summary>
    /// Steps of a chain barrier of the maze: the chain dies with the Remove action (ExcavateMazeControl passes it as the action type).
    /// </summary>
    public enum ExcavateMazeBarrierChainType
    {
        DieProcess = (int)ExcavateMazeBarrierChainActionType.Remove
    }
}
