/*
 * Binds two texts and a button to the first three exported objects of this element, in that order,
 * and registers each of them as a child.
 */
using ShineEngine;

public class UIElement_cardOuterPlaybackItem:UIElement
{
	public UIText Text_time;
	public UIText Text_name;
	public UIButton Button;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_time=new UIText();Text_time.name="Text_time";Text_time.init(exports[0].obj);registChild(Text_time);
		Text_name=new UIText();Text_name.name="Text_name";Text_name.init(exports[1].obj);registChild(Text_name);
		Button=new UIButton();Button.name="Button";Button.init(exports[2].obj);registChild(Button);
	}
}
