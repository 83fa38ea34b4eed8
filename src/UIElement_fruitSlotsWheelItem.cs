/*
 * Binds nine exported objects to five images, two texts, an image loader and a nested itemCommon2
 * element, registering each as a child in slot order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_fruitSlotsWheelItem : UIElement
{
	public UIImage eff;
	public UIImage normal;
	public UIElement_itemCommon2 itemCommon2;
	public UIImage rare;
	public UIImage owned;
	public UIText Text_rare;
	public UIText owned_Text;
	public UIImageLoader Image_label;
	public UIImage Image_find;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots 0 to 8 map to the fields in the order below, so the exports array needs at least
		// nine entries.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		eff=new UIImage();
		eff.name="eff";
		eff.init(a[0].obj);
		registChild(eff);
		normal=new UIImage();
		normal.name="normal";
		normal.init(a[1].obj);
		registChild(normal);
		// The nested element takes slot 2, and the fields after it start at slot 3.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(a[2].obj);
		registChild(itemCommon2);
		rare=new UIImage();
		rare.name="rare";
		rare.init(a[3].obj);
		registChild(rare);
		owned=new UIImage();
		owned.name="owned";
		owned.init(a[4].obj);
		registChild(owned);
		Text_rare=new UIText();
		Text_rare.name="Text_rare";
		Text_rare.init(a[5].obj);
		registChild(Text_rare);
		owned_Text=new UIText();
		owned_Text.name="owned_Text";
		owned_Text.init(a[6].obj);
		registChild(owned_Text);
		Image_label=new UIImageLoader();
		Image_label.name="Image_label";
		Image_label.init(a[7].obj);
		registChild(Image_label);
		Image_find=new UIImage();
		Image_find.name="Image_find";
		Image_find.init(a[8].obj);
		registChild(Image_find);
	}
}
