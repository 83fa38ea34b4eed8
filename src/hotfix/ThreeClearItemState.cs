namespace hotfix
{
    /// <summary>
    /// States of a three-clear item. A tile on the desk that nothing covers is set Normal by the game controls and
    /// taken by a tap as Active: the two name one state. A covered tile is set Freeze by the controls and None by the
    /// tool's refresh, which the mask and the coverage map read: the two name one state too (placed last, so that no
    /// member counts on from it).
    /// </summary>
    public enum ThreeClearItemState
    {
        None,
        Active,
        Destroy,
        Selected,
        Normal=Active,
        Freeze=None
    }
}
