namespace src.hotfix.view.ui.profile.gameouter
{
    /// <summary>
    /// A moving item that takes part in the prosperity animation state.
    /// </summary>
    public interface HIStateProsperity
    {
        /// <summary>Moves the item in the prosperity state.</summary>
        void moveStateProsperity();
    }
}
