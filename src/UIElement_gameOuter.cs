/*
 * Binds six exported prefab nodes, indices 0 to 5, to wrapper fields: a button, three images, a
 * loader image and a skeleton graphic. init reads the UIElementComponent exports, then constructs,
 * names, initialises and registers each one in order.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameOuter:UIElement
{
	public UIButton Button;
	public UIImage Image_item;
	public UIImage Image_red;
	public UIImage freeAd;
	public UIImageLoader Image_item2;
	public UISkeletonGraphic spine_guide;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);

		Image_item=new UIImage();
		Image_item.name="Image_item";
		Image_item.init(infos[1].obj);
		registChild(Image_item);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(infos[2].obj);
		registChild(Image_red);

		freeAd=new UIImage();
		freeAd.name="freeAd";
		freeAd.init(infos[3].obj);
		registChild(freeAd);

		Image_item2=new UIImageLoader();
		Image_item2.name="Image_item2";
		Image_item2.init(infos[4].obj);
		registChild(Image_item2);

		// spine_guide is the only UISkeletonGraphic slot, so the node exported at index 5 is
		// wrapped for skeleton display rather than as an image.
		spine_guide=new UISkeletonGraphic();
		spine_guide.name="spine_guide";
		spine_guide.init(infos[5].obj);
		registChild(spine_guide);

	}
}
