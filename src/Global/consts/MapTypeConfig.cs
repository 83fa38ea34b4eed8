/// <summary>
/// Card scene types of map levels (GMapLevelConfig.cardSceneType). The vertical game is the scene
/// MoveVCardScene plays, the one that scales its desk by ConstData.VerticleGameScale.
/// </summary>
public class MapTypeConfig
{
	/// <summary>
	/// Vertical game
	/// </summary>
	public const int VERTICAL_GAME=(int)TriPeaks.CardSceneType.MOVE_VORIZONTAL;
}
