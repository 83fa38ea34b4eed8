/// <summary>
/// 广告位(ShowAd的广告位)
/// </summary>
public static class GAEnumFrom
{
	/// <summary>
	/// 角色
	/// </summary>
	public const int Character = 1;
}
