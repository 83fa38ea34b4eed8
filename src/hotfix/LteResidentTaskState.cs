namespace Hotfix
{
    /// <summary>
    /// State of a resident task of the limited-time event.
    /// </summary>
    public enum LteResidentTaskState
    {
        None,
        Awarded,
        CanNotCD,
        Normal,
        OnGoing
    }
}
