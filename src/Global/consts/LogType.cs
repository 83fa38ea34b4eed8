/// <summary>
/// The game's own log types: client log types for HPlayer.log (GClientLogInfoConfig ids) and the golden
/// flower reason written with a currency change. The code shows no numbers: they are numbered from a
/// range that no other log or reason class uses.
/// </summary>
public class LogType
{
	public const int Normal=520201;
	
	public const int log=520202;
	
	public const int GAME_INNER=520203;
	
	public const int GoldenFlower_WinNumGetItem=520204;
}
