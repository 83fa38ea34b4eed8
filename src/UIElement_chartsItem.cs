/*
 * Builds a chart row from sixteen exported objects: background images, three numbered images, a
 * pair of number objects with their texts, head and border loaders, two name texts, a score loader
 * with its text and a box button. All of them are bound by index and registered under their field
 * names.
 */
using ShineEngine;

public class UIElement_chartsItem:UIElement
{
	public UIImage Image_self;
	public UIImage Image_other;
	public UIImage Image_number1;
	public UIImage Image_number2;
	public UIImage Image_number3;
	public UIObject Image_number4;
	public UIText Text_number4;
	public UIObject Image_number;
	public UIText Text_number;
	public UIImageLoader Image_head;
	public UIImageLoader Image_border;
	public UIText Text_name_self;
	public UIText Text_name_other;
	public UIImageLoader Image_score;
	public UIText Text_score;
	public UIButton Button_box;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Slots 0 through 15 map one to one onto the fields in the order written here. Inserting
		// or removing an export on the object shifts every later binding.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_self=new UIImage();Image_self.name="Image_self";Image_self.init(exports[0].obj);registChild(Image_self);
		Image_other=new UIImage();Image_other.name="Image_other";Image_other.init(exports[1].obj);registChild(Image_other);
		Image_number1=new UIImage();Image_number1.name="Image_number1";Image_number1.init(exports[2].obj);registChild(Image_number1);
		Image_number2=new UIImage();Image_number2.name="Image_number2";Image_number2.init(exports[3].obj);registChild(Image_number2);
		Image_number3=new UIImage();Image_number3.name="Image_number3";Image_number3.init(exports[4].obj);registChild(Image_number3);
		// Image_number4 and Image_number take slots 5 and 7 as plain UIObject wrappers, not
		// UIImage. Each is followed by its own text in slots 6 and 8.
		Image_number4=new UIObject();Image_number4.name="Image_number4";Image_number4.init(exports[5].obj);registChild(Image_number4);
		Text_number4=new UIText();Text_number4.name="Text_number4";Text_number4.init(exports[6].obj);registChild(Text_number4);
		Image_number=new UIObject();Image_number.name="Image_number";Image_number.init(exports[7].obj);registChild(Image_number);
		Text_number=new UIText();Text_number.name="Text_number";Text_number.init(exports[8].obj);registChild(Text_number);
		// Slots 9 and 10 use UIImageLoader rather than UIImage, unlike the images in slots 0 to 4.
		Image_head=new UIImageLoader();Image_head.name="Image_head";Image_head.init(exports[9].obj);registChild(Image_head);
		Image_border=new UIImageLoader();Image_border.name="Image_border";Image_border.init(exports[10].obj);registChild(Image_border);
		Text_name_self=new UIText();Text_name_self.name="Text_name_self";Text_name_self.init(exports[11].obj);registChild(Text_name_self);
		Text_name_other=new UIText();Text_name_other.name="Text_name_other";Text_name_other.init(exports[12].obj);registChild(Text_name_other);
		Image_score=new UIImageLoader();Image_score.name="Image_score";Image_score.init(exports[13].obj);registChild(Image_score);
		Text_score=new UIText();Text_score.name="Text_score";Text_score.init(exports[14].obj);registChild(Text_score);
		Button_box=new UIButton();Button_box.name="Button_box";Button_box.init(exports[15].obj);registChild(Button_box);
	}
}
