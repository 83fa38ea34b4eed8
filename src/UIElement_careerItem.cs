/*
 * Binds an image loader, two texts, a container object and another text to export slots 0 through
 * 4 and registers each one.
 */
using ShineEngine;

public class UIElement_careerItem:UIElement
{
	public UIImageLoader icon;
	public UIText num;
	public UIText desc;
	public UIObject icon_root;
	public UIText num2;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Slot order is fixed by position: swapping entries on the object would hand a text slot
		// to the image loader.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(exports[0].obj);registChild(icon);
		num=new UIText();num.name="num";num.init(exports[1].obj);registChild(num);
		desc=new UIText();desc.name="desc";desc.init(exports[2].obj);registChild(desc);
		icon_root=new UIObject();icon_root.name="icon_root";icon_root.init(exports[3].obj);registChild(icon_root);
		num2=new UIText();num2.name="num2";num2.init(exports[4].obj);registChild(num2);
	}
}
