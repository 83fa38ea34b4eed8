namespace Sequenece
{
    /// <summary>
    /// Kinds of dialogue bubble.
    /// </summary>
    public enum BubbleBoxType
    {
        Default,
        Hide,
        Keep,
        Show
    }
}
