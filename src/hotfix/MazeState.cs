namespace hotfix
{
    /// <summary>
    /// States of the maze game's input.
    /// </summary>
    public enum MazeState
    {
        Nor,
        Excavate,
        UseProp,
        UsePropAction,
        BarrierAction
    }
}
