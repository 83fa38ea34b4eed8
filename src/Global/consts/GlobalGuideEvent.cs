/// <summary>
/// 引导事件(GuideControl.triggerEvent的类型)
/// </summary>
public static class GlobalGuideEvent
{
	/// <summary>
	/// 打开挖掘地图
	/// </summary>
	public const int OPEN_EXCAVATE_MAP = 9507;
	
	/// <summary>
	/// 挖掘地图
	/// </summary>
	public const int EXCAVATE_MAP = 9508;
}
