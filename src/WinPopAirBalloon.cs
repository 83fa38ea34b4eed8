/// <summary>
/// Adds no behaviour, so execute does nothing even after checkCondition passes.
/// </summary>
public class WinPopAirBalloon : WinPopBase
{
}
