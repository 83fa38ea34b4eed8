/// <summary>
/// Gm types checked by the player util: the card playback type follows TestDataCenter.GM_TYPE's (0 and
/// 1).
/// </summary>
public class PlayerType
{
	public const int CardsPlayBack=2;
}
