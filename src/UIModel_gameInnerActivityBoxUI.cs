/*
 * Binds a box win-streak activity panel. init reads the root's exports and attaches a container,
 * an image loader, a slider and a text from slots 0 to 3, in field order. Each wrapper is named,
 * initialised and registered as a child.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerActivityBoxUI:UIModel
{
	/** 盒子胜场活动 */
	public UIObject activityBoxWinst;
	/** 图片 */
	public UIImageLoader Image_activityBoxWinst;
	/** 滑动条 */
	public UISlider Slider_activityBoxWinst;
	/** 文本 */
	public UIText Text_BoxWinst;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Binding is by index, so reordering the prefab's exports moves these fields onto
		// different objects.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		activityBoxWinst=new UIObject();
		activityBoxWinst.name="activityBoxWinst";
		activityBoxWinst.init(arr[0].obj);
		registChild(activityBoxWinst);
		Image_activityBoxWinst=new UIImageLoader();
		Image_activityBoxWinst.name="Image_activityBoxWinst";
		Image_activityBoxWinst.init(arr[1].obj);
		registChild(Image_activityBoxWinst);
		Slider_activityBoxWinst=new UISlider();
		Slider_activityBoxWinst.name="Slider_activityBoxWinst";
		Slider_activityBoxWinst.init(arr[2].obj);
		registChild(Slider_activityBoxWinst);
		Text_BoxWinst=new UIText();
		Text_BoxWinst.name="Text_BoxWinst";
		Text_BoxWinst.init(arr[3].obj);
		registChild(Text_BoxWinst);
	}
	
	public UIModel_gameInnerActivityBoxUI()
	{
		
	}
}
