/// <summary>
/// Head frame skins. Their role skin type is 2 (the code reads frames with GRoleSkinConfig.getG(2, frameID)).
/// </summary>
public class FrameSkinConfig
{
	/// <summary>
	/// Role skin type of head frames
	/// </summary>
	public const int type=2;
}
