/// <summary>
/// ViewNameIds constants: the main level view is the hall scene (SceneType.HALL, scene 2), where the
/// outer UI's play button is.
/// </summary>
public class ViewNameIds
{
	public const int MainLevel_ID=SceneType.HALL;
}
