namespace Klondike
{
    /// <summary>
    /// One move of the Klondike game, kept so that it can be undone.
    /// </summary>
    public class KlondikeOperation
    {
        /// <summary>The kind of move.</summary>
        public KlondikeOperationType Type;
        /// <summary>Where the moved card was.</summary>
        public KlondikeCardPosition Source;
        /// <summary>Where the moved card went.</summary>
        public KlondikeCardPosition Destination;
        /// <summary>Whether the move turned the card under the source face up.</summary>
        public bool IsTurnNextBackToFront;
        /// <summary>Whether the move turned the moved card itself face up.</summary>
        public bool IsTurnSelfBackToFront;
        /// <summary>The table as it was before a move that changes it whole (a shuffle).</summary>
        public KlondikeTableBackup TableBackup;
    }
}
