/*
 * Binds a playback screen that exposes only a close button, taken from the first export slot.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerPlaybackUI:UIModel
{
	/** 关闭按钮 */
	public UIButton Button_close;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The root needs at least one export for arr[0] to exist.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(arr[0].obj);
		registChild(Button_close);
	}
	
	public UIModel_gameInnerPlaybackUI()
	{
		
	}
}
