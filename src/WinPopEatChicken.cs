/// <summary>
/// Declares no members, so it behaves exactly as WinPopBase does.
/// </summary>
public class WinPopEatChicken : WinPopBase
{
}
