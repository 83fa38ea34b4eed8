namespace Sequenece
{
    /// <summary>
    /// Kinds of screen transition.
    /// </summary>
    public enum TransitionType
    {
        Cross,
        DayNight
    }
}
