/// <summary>
/// Player save keys.
/// </summary>
public class SaveConst
{
	public const string BUNDLE_NEXT_PUSH_TIME="bundle_next_push_time";
}
