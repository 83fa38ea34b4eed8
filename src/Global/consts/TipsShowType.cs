/// <summary>
/// How long a tip shows (HTipsUI.showText delay, in milliseconds): the feed result text shows 1200, as
/// its name says.
/// </summary>
public class TipsShowType
{
	public const int feedResultText1200=1200;
}
