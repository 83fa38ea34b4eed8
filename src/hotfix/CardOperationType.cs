namespace hotfix
{
    /// <summary>
    /// Kinds of card operation.
    /// </summary>
    public enum CardOperationType
    {
        AddConnect
    }
}
