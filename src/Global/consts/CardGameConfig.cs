/// <summary>
/// Constants of the card game. CardTestCase imports it with using static; none of its code reads a
/// member of it.
/// </summary>
public static class CardGameConfig
{
}
