/// <summary>
/// 界面逻辑的类型(construct的id) UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of several
/// classes meet there; the code shows no number for these, so they take their own range from 1051,
/// clear of each other and of the literal logic ids (33..63) of the code.
/// </summary>
public static class EGameUIType
{
	/// <summary>
	/// 主界面
	/// </summary>
	public const int Main = 1051;
}
