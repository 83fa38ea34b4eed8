/// <summary>
/// Scene ids: the hall and the game inner scene are SceneType's.
/// </summary>
public class SceneId
{
	public const int Hall=SceneType.HALL;
	
	public const int Inner=SceneType.GameInner;
}
