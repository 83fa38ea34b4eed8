namespace Klondike
{
    /// <summary>
    /// Card suits of the Klondike game; a card number divided by 13 counts from Heart, in the order of
    /// the deal's card ids (KlondikeManager's LoadCardSuit: Heart, Diamond, Spade, Club). A suit's number
    /// is its sprite's (KlondikeCard loads "png/card/Card_1/{suit}.png"; the game loads sprites 53-56).
    /// </summary>
    public enum KlondikeCardSuit
    {
        Heart=53,
        Diamond,
        Spade,
        Club
    }
}
