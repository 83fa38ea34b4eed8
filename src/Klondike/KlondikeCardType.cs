namespace Klondike
{
    /// <summary>
    /// Where a Klondike card lies. The card's tap handler names the piles as the card scene does: Spare is the
    /// stock, Hand the waste, Fixed the tableau, Collect the foundation.
    /// </summary>
    public enum KlondikeCardType
    {
        Foundation,
        Stock,
        Tableau,
        Waste,
        Collect=Foundation,
        Spare=Stock,
        Fixed=Tableau,
        Hand=Waste
    }
}
