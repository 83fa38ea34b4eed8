/// <summary>
/// 引导事件(GuideControl.triggerEvent的类型)
/// </summary>
public static class GGuideEventKind
{
	/// <summary>
	/// 新大富翁引导
	/// </summary>
	public const int MonopolyNewGuideKind = 9506;
}
