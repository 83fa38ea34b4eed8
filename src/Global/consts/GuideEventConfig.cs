/// <summary>
/// Guide trigger types sent through GameC.guide.triggerEvent. The code shows no numbers for them:
/// they are numbered in name order from 41101, a range that no other guide class uses.
/// </summary>
public class GuideEventConfig
{
	/// <summary>
	/// An activity notice was clicked (argument: the activity id as text)
	/// </summary>
	public const int CLICK_ACTIVITY_NOTICE=41101;
}
