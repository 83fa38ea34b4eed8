/// <summary>
/// 功能id(FuncPart.isFunctionOpen) Function ids of several classes meet in the same calls
/// (isFunctionOpen, EnterFunction, the fun event group), so the ones the code shows no number for are
/// numbered in this class's own range from 61101, clear of every literal function id of the code.
/// </summary>
public static class FunctionOpenType
{
	/// <summary>
	/// 建筑宝藏
	/// </summary>
	public const int buildingTreasure = 61101;
}
