/// <summary>
/// 角色资源的类型(GRoleSkinConfig的类型, 按int使用)
/// </summary>
public enum ERoleResType
{
	/// <summary>
	/// 头像框
	/// </summary>
	PICTURE = 1,
}
