/// <summary>
/// 游戏层的常量(以using static引用)
/// </summary>
public static class GGameControl
{
	/// <summary>
	/// 三消玩法的功能id(ThreeClearPart注释给出的792)
	/// </summary>
	public const int threeClearFunctionId = 792;
}
