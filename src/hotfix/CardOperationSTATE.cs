namespace hotfix
{
    /// <summary>
    /// States of a card operation.
    /// </summary>
    public enum CardOperationSTATE
    {
        AddConnect,
        TimeUp
    }
}
