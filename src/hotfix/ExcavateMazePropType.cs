namespace hotfix
{
    /// <summary>
    /// Props of the maze.
    /// </summary>
    public enum ExcavateMazePropType
    {
        Column,
        Row,
        Three
    }
}
