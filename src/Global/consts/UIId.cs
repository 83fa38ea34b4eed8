/// <summary>
/// UI ids (HUIConfig): the ids of the screens HGameUI builds with HUIConstDefine.
/// </summary>
public class UIId
{
	public const int GameInner=(int)HUIConstDefine.UIGameInner;
}
