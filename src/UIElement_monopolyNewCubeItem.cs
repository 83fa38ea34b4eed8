/*
 * Reads slots 0 and 1 of the exports, a floating image loader and a floating text. These have the
 * same types and indices as the first two bindings in UIElement_monopolyCubeItem.
 */
using ShineEngine;


public class UIElement_monopolyNewCubeItem:UIElement
{
	/** 浮动棋子 */
	public UIImageLoader Image_float;
	/** 浮动文本 */
	public UIText Text_float;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_float=new UIImageLoader();
		Image_float.name="Image_float";
		Image_float.init(list[0].obj);
		registChild(Image_float);
		Text_float=new UIText();
		Text_float.name="Text_float";
		Text_float.init(list[1].obj);
		registChild(Text_float);
	}
}
