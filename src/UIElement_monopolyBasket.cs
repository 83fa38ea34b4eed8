/*
 * Binds a basket element's two exports: slot 0 as a generic UIObject and slot 1 as a spine
 * skeleton graphic. Each is named, initialized and registered as a child.
 */
using ShineEngine;


public class UIElement_monopolyBasket:UIElement
{
	public UIObject Image_basket;
	/** 这是个spine */
	public UISkeletonGraphic spine;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_basket=new UIObject();
		Image_basket.name="Image_basket";
		Image_basket.init(list[0].obj);
		registChild(Image_basket);
		spine=new UISkeletonGraphic();
		spine.name="spine";
		spine.init(list[1].obj);
		registChild(spine);
	}
}
