namespace hotfix
{
    /// <summary>
    /// An activity that counts winning streaks of the main levels, as the level entrance shows it.
    /// </summary>
    public class LevelWinningActivityItem
    {
        /// <summary>The activity's function id.</summary>
        public int functionId;
        /// <summary>Whether the activity runs.</summary>
        public bool active;
        /// <summary>When it started (seconds).</summary>
        public long startTime;
        /// <summary>When it ends (seconds).</summary>
        public long endTime;
        /// <summary>The count the activity shows.</summary>
        public int num;
        /// <summary>How the count is shown.</summary>
        public string numFormat;
        /// <summary>The image shown.</summary>
        public string imageShow;
        /// <summary>The winning streak counted.</summary>
        public int winningStreakNum;
    }
}
