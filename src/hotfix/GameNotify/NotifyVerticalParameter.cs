namespace hotfix.GameNotify
{
    /// <summary>
    /// What a vertical notification shows.
    /// </summary>
    public class NotifyVerticalParameter
    {
        /// <summary>The text of the notification.</summary>
        public string Content;
    }
}
