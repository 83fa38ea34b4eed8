namespace Hotfix
{
    /// <summary>
    /// State of a resident of the limited-time event.
    /// </summary>
    public enum LteResidentState
    {
        None,
        Awarded,
        Lock,
        NotGot,
        OnGoing,
        Unlock
    }
}
