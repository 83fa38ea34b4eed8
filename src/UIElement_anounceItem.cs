/*
 * Wraps the three exports of an announcement item by index 0 to 2 of the UIElementComponent
 * exports array: a title text, an end button and an image named scroll.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 公告单元
/// </summary>
public class UIElement_anounceItem:UIElement
{
	public UIText Text_title;
	public UIButton Button_end;
	public UIImage scroll;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[0].obj);
		registChild(Text_title);

		Button_end=new UIButton();
		Button_end.name="Button_end";
		Button_end.init(infos[1].obj);
		registChild(Button_end);

		scroll=new UIImage();
		scroll.name="scroll";
		scroll.init(infos[2].obj);
		registChild(scroll);
	}
}
