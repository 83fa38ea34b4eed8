namespace hotfix
{
    /// <summary>
    /// Guides of the maze.
    /// </summary>
    public enum ExcavateMazeGuideType
    {
        None,
        Door,
        Key,
        showReward,
        Treasure
    }
}
