/// <summary>
/// 引导事件(GuideControl.triggerEvent的类型)
/// </summary>
public static class ConstGuideEvent
{
	/// <summary>
	/// 第1028关
	/// </summary>
	public const int LEVEL_1028 = 9504;
}
