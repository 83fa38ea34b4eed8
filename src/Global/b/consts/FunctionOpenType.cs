/// <summary>
/// 功能id(FuncPart.isFunctionOpen)
/// </summary>
public static class FunctionOpenType
{
	/// <summary>
	/// 建筑宝藏
	/// </summary>
	public const int buildingTreasure = 1;
}
