/// <summary>
/// Red point ids of RedPointConst, refreshed through the red point control. The code shows no numbers
/// for them: they are numbered in name order from 30201, a range that no other red point class
/// uses, so that no two share an id (a switch over them may hold cases of several classes).
/// </summary>
public class RedPointConst
{
	public const int BOX_COLLECT=30201;
	
	public const int HAVE_FISH_PICTURE_REWARD=30202;
	
	public const int LOBBY_FUNC_ID=30203;
}
