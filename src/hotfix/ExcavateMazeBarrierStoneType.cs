namespace hotfix
{
    /// <summary>
    /// Steps of a stone barrier of the maze: the stone dies with the Finish action (ExcavateMazeControl passes it as the action type).
    /// </summary>
    public enum ExcavateMazeBarrierStoneType
    {
        DieProcess = (int)ExcavateMazeBarrierStoneActionType.Finish
    }
}
