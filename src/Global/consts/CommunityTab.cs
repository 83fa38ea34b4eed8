/// <summary>
/// 社团界面的页签序号
/// </summary>
public static class CommunityTab
{
	/// <summary>
	/// 成员页
	/// </summary>
	public const int index_member = 1;
}
