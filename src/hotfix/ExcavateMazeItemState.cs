namespace hotfix
{
    /// <summary>
    /// States of a maze cell.
    /// </summary>
    public enum ExcavateMazeItemState
    {
        Barrier,
        Box,
        BoxReceived,
        Door,
        ItemNoReceived,
        Key,
        Normal,
        OFFING,
        Received
    }
}
