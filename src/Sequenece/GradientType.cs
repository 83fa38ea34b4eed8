namespace Sequenece
{
    /// <summary>
    /// Kinds of colour gradient.
    /// </summary>
    public enum GradientType
    {
        Hide,
        Show
    }
}
