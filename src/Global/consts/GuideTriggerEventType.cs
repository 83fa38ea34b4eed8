/// <summary>
/// 引导事件(GuideControl.triggerEvent的类型)
/// </summary>
public static class GuideTriggerEventType
{
	/// <summary>
	/// 商店关闭
	/// </summary>
	public const int shopClosed = 9509;
	
	/// <summary>
	/// 逃脱
	/// </summary>
	public const int escape = 9510;
	
	/// <summary>
	/// 点击备用牌
	/// </summary>
	public const int clickSpare = 9511;
	
	/// <summary>
	/// 点击主牌(参数为牌)
	/// </summary>
	public const int mainCardClicked = 9512;
	
	/// <summary>
	/// 森林冒险复活
	/// </summary>
	public const int ForestAdventureResurrection = 9513;
	
	/// <summary>
	/// 森林冒险复活引导
	/// </summary>
	public const int ForestAdventureResurrectionGuide = 9514;
}
