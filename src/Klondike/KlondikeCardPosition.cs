namespace Klondike
{
    /// <summary>
    /// Where a Klondike card lies: the kind of pile, which list of that kind, and the index in the
    /// list. A value type, so a copy can be moved on (index changed) without moving the card.
    /// </summary>
    public struct KlondikeCardPosition
    {
        /// <summary>The kind of pile.</summary>
        public KlondikeCardType Type;
        /// <summary>Which list of that kind (the tableau column or foundation pile).</summary>
        public int List;
        /// <summary>The index in the list.</summary>
        public int Index;
    }
}
