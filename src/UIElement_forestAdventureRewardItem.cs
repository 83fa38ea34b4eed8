/*
 * Binds five exported objects to an item image loader, a number text, a button, a root object and
 * a tag image. The forest adventure card item nests this element and runs this init on one of its
 * own exported objects.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_forestAdventureRewardItem : UIElement
{
	public UIImageLoader Image_item;
	public UIText Text_num;
	public UIButton Button;
	public UIObject Root;
	public UIImage Image_tag;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Reads slots 0 to 4, so an array shorter than five entries throws at the first missing
		// index.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(a[0].obj);
		registChild(Image_item);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(a[1].obj);
		registChild(Text_num);
		Button=new UIButton();
		Button.name="Button";
		Button.init(a[2].obj);
		registChild(Button);
		Root=new UIObject();
		Root.name="Root";
		Root.init(a[3].obj);
		registChild(Root);
		Image_tag=new UIImage();
		Image_tag.name="Image_tag";
		Image_tag.init(a[4].obj);
		registChild(Image_tag);
	}
}
