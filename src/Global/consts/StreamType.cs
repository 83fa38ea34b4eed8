/// <summary>
/// Client log types (HPlayer.log, GClientLogInfoConfig ids). The code shows no numbers: they are
/// numbered from a range that no other log type class uses.
/// </summary>
public class StreamType
{
	public const int PlayerItem=504101;
}
