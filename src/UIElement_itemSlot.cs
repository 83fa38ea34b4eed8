/*
 * Binds fifteen exported objects of a UI prefab to typed wrapper fields. The first ten share the
 * names, types and export indexes of UIElement_itemCommon's first ten. init reads the exports from
 * the GameObject's UIElementComponent. It then constructs, names, initialises and registers one
 * wrapper per field from its fixed index, and every field stays null until it runs.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemSlot:UIElement
{
	public UIText Node_num_Text_num;
	public UIImageLoader Image_item;
	public UIImage bg_white1;
	public UIImage bg_white2;
	public UIImage Image_fragment;
	public UIImage Image_yellow;
	public UIImage Node_num_Image_num;
	public UIText Node_num_Text_time;
	public UIImage Node_num_Image_infinite;
	public UIObject Node_num;
	public UIObject prop;
	public UIImageLoader prop_Image_item;
	public UIText downText;
	public UIObject buff;
	public UIText upText;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// A UIElementComponent must be present with at least fifteen exports, indexes 0 to 14.
		// Otherwise this line or a later index throws.
		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Node_num_Text_num=new UIText();
		Node_num_Text_num.name="Node_num_Text_num";
		Node_num_Text_num.init(a[0].obj);
		registChild(Node_num_Text_num);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(a[1].obj);
		registChild(Image_item);

		bg_white1=new UIImage();
		bg_white1.name="bg_white1";
		bg_white1.init(a[2].obj);
		registChild(bg_white1);

		bg_white2=new UIImage();
		bg_white2.name="bg_white2";
		bg_white2.init(a[3].obj);
		registChild(bg_white2);

		Image_fragment=new UIImage();
		Image_fragment.name="Image_fragment";
		Image_fragment.init(a[4].obj);
		registChild(Image_fragment);

		Image_yellow=new UIImage();
		Image_yellow.name="Image_yellow";
		Image_yellow.init(a[5].obj);
		registChild(Image_yellow);

		Node_num_Image_num=new UIImage();
		Node_num_Image_num.name="Node_num_Image_num";
		Node_num_Image_num.init(a[6].obj);
		registChild(Node_num_Image_num);

		Node_num_Text_time=new UIText();
		Node_num_Text_time.name="Node_num_Text_time";
		Node_num_Text_time.init(a[7].obj);
		registChild(Node_num_Text_time);

		Node_num_Image_infinite=new UIImage();
		Node_num_Image_infinite.name="Node_num_Image_infinite";
		Node_num_Image_infinite.init(a[8].obj);
		registChild(Node_num_Image_infinite);

		Node_num=new UIObject();
		Node_num.name="Node_num";
		Node_num.init(a[9].obj);
		registChild(Node_num);

		// Here prop is wrapped as a plain UIObject, not a UIButton as in UIElement_itemCommon2.
		// Only the UIObject members are available through this field.
		prop=new UIObject();
		prop.name="prop";
		prop.init(a[10].obj);
		registChild(prop);

		prop_Image_item=new UIImageLoader();
		prop_Image_item.name="prop_Image_item";
		prop_Image_item.init(a[11].obj);
		registChild(prop_Image_item);

		downText=new UIText();
		downText.name="downText";
		downText.init(a[12].obj);
		registChild(downText);

		buff=new UIObject();
		buff.name="buff";
		buff.init(a[13].obj);
		registChild(buff);

		// upText takes the last index, 14. An export added after it in the prefab is not bound.
		upText=new UIText();
		upText.name="upText";
		upText.init(a[14].obj);
		registChild(upText);
	}
}
