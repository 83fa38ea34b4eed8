/// <summary>
/// 引导触发事件(按int使用, GuideControl.triggerEvent的类型)
/// </summary>
public enum EGuideTriggerEventType
{
	/// <summary>
	/// 点击领取完成按钮
	/// </summary>
	CompleteRecivedBtnClick = 9505,
}
