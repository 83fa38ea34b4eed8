namespace Klondike
{
    /// <summary>
    /// Kinds of move a Klondike operation records.
    /// </summary>
    public enum KlondikeOperationType
    {
        Draw,
        MagicStick,
        Move,
        Recycle,
        Shuffle
    }
}
