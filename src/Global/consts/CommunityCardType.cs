/// <summary>
/// 社团名片的牌面(CommunityControl.GetCardIcon的类型)
/// </summary>
public static class CommunityCardType
{
	/// <summary>
	/// 正面
	/// </summary>
	public const int front = 1;
	
	/// <summary>
	/// 背面
	/// </summary>
	public const int back = 2;
}
