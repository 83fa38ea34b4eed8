namespace Hotfix
{
    /// <summary>
    /// States the game state machine can change to.
    /// </summary>
    public static class EnumGameState
    {
        /// <summary>The building scene of the limited-time event.</summary>
        public const int ToLteFbArchitecture = 1;
    }
}
