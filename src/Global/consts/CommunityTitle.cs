/// <summary>
/// 社团成员的职位(memberData.title), 1为社长
/// </summary>
public static class CommunityTitle
{
	/// <summary>
	/// 社长
	/// </summary>
	public const int Chief = 1;
}
