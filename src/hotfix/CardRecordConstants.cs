namespace hotfix
{
    /// <summary>
    /// Values the card record stores.
    /// </summary>
    public static class CardRecordConstants
    {
        public const int GAMEITEMWILD = 1;
    }
}
