/// <summary>
/// 进入场景的方式(进入场景参数的第一项)
/// </summary>
public static class EnterSceneType
{
	/// <summary>
	/// 登录进入
	/// </summary>
	public const int Login = 1;
}
