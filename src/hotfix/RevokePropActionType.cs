namespace Hotfix
{
    /// <summary>
    /// Actions the revoke prop undoes.
    /// </summary>
    public enum RevokePropActionType
    {
        GridChangeAisle,
        JamChangeCanMove,
        JamMoveToOriginalGrid,
        JamMoveToStorageArea,
        JamMoveToWarehouse,
        Shuffle
    }
}
