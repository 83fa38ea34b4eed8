/// <summary>
/// Red point ids of RedPointConst, refreshed through the red point control. The box collect and fish
/// picture dots are the RedPointType ones counted for those parts; the lobby function dot shows no
/// number and is numbered from 30201, a range that no other red point class uses.
/// </summary>
public class RedPointConst
{
	public const int BOX_COLLECT=RedPointType.BoxCollect;
	
	public const int HAVE_FISH_PICTURE_REWARD=RedPointType.Fishing;
	
	public const int LOBBY_FUNC_ID=30203;
}
