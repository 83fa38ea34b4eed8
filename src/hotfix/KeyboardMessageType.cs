namespace hotfix
{
    /// <summary>
    /// Keyboard message ids.
    /// </summary>
    public static class KeyboardMessageType
    {
        public const int KeyDown = 1;
    }
}
