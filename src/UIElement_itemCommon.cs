/*
 * Binds fourteen exported objects of a UI prefab to typed wrapper fields. init reads the exports
 * list from the GameObject's UIElementComponent. It then constructs each wrapper, sets its name to
 * the field name, initialises it with the export at its fixed index and hands it to registChild.
 * Every field stays null until init has run.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemCommon:UIElement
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
	public UIImage Image_select;
	public UIImage bg_mask;
	public UIObject buff;
	public UIButton Button;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The object must carry a UIElementComponent whose exports list has at least fourteen
		// entries, indexes 0 to 13. Otherwise this line or a later index throws.
		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		// The export order, not the field names, decides which object each wrapper gets.
		// Node_num_Text_num takes index 0, while Node_num itself takes index 9.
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

		Image_select=new UIImage();
		Image_select.name="Image_select";
		Image_select.init(a[10].obj);
		registChild(Image_select);

		bg_mask=new UIImage();
		bg_mask.name="bg_mask";
		bg_mask.init(a[11].obj);
		registChild(bg_mask);

		buff=new UIObject();
		buff.name="buff";
		buff.init(a[12].obj);
		registChild(buff);

		// Button is bound last, from index 13. Reordering the prefab's exports would silently
		// rebind it to another object.
		Button=new UIButton();
		Button.name="Button";
		Button.init(a[13].obj);
		registChild(Button);
	}
}
