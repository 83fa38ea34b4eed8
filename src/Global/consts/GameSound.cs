/// <summary>
/// 音效id
/// </summary>
public static class GameSound
{
	/// <summary>
	/// 点击音效0073
	/// </summary>
	public const int CLICK_0073 = 73;
}
