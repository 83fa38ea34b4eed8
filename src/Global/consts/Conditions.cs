/// <summary>
/// 条件常量
/// </summary>
public static class Conditions
{
	/// <summary>
	/// 关卡使用类型(GMapLevelConfig.useType)
	/// </summary>
	public static class GameUesType
	{
		/// <summary>
		/// 加五张牌时可掉落收集物品的关卡类型:主线关卡(1),关卡掉落物品只在这类关卡里生成(CardSceneBase.initActivity)
		/// </summary>
		public const int FIVE_TYPE=1;
	}
}
