/*
 * On init, wraps export 0 of the object's UIElementComponent as the Button_receive button and
 * registers it as a child.
 */
using ShineEngine;

/// <summary>
/// 复习界面UI
/// </summary>
public class UIElement_achievementItem:UIElement
{
	/// <summary>
	/// itemb/IconItem(NoCount)
	/// </summary>
	public UIButton Button_receive;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_receive=new UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(infos[0].obj);
		this.registChild(Button_receive);
	}
}
