namespace hotfix
{
    /// <summary>
    /// States of an escape way.
    /// </summary>
    public enum EscapeWayState
    {
        CurIndexOrOther,
        Finish,
        Next
    }
}
