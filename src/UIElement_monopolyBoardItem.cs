/*
 * Binds a board item's two exports, an icon image loader at slot 0 and a count text at slot 1,
 * naming, initializing and registering each as a child in that order.
 */
using ShineEngine;


public class UIElement_monopolyBoardItem:UIElement
{
	/** 道具图标 */
	public UIImageLoader Image_icon;
	/** 文本 */
	public UIText Text_num;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(list[0].obj);
		registChild(Image_icon);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(list[1].obj);
		registChild(Text_num);
	}
}
