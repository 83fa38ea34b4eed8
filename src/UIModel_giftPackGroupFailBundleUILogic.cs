/*
 * Wraps the fourteen exported elements of a two-sided bundle panel into typed fields: a close
 * button, mirrored left and right groups, and a title. init calls base.init, reads the exports
 * array once and fills fields strictly by index. The prefab's export order is therefore the
 * contract: 0 is the close button, 1 to 6 the left group, 7 to 12 the right group and 13 the
 * title.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupFailBundleUILogic:UIModel
{
	public UIButton Button_close;
	public UIObject left;
	public UIRawImage Button_left_liuguang;
	public UIButton Button_left_Button;
	public UIText Button_left_Text;
	public UIObject sale_left;
	public UIText sale_left_Text_sale1;
	public UIObject right;
	public UIRawImage Button_right_liuguang;
	public UIButton Button_right_Button;
	public UIText Button_right_Text;
	public UIObject sale_right;
	public UIText sale_right_Text_sale1;
	public UIText title_txt;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		// If the root has no UIElementComponent, GetComponent returns null and this line throws.
		// An exports array shorter than fourteen entries throws at the first index past its end.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		// Left and right groups share a six-entry layout (container, raw image, button, text, sale
		// container, sale text) offset by six, so Button_left_Button is export 3 and
		// Button_right_Button is export 9.
		left=new UIObject();
		left.name="left";
		left.init(exports[1].obj);
		registChild(left);
		Button_left_liuguang=new UIRawImage();
		Button_left_liuguang.name="Button_left_liuguang";
		Button_left_liuguang.init(exports[2].obj);
		registChild(Button_left_liuguang);
		Button_left_Button=new UIButton();
		Button_left_Button.name="Button_left_Button";
		Button_left_Button.init(exports[3].obj);
		registChild(Button_left_Button);
		Button_left_Text=new UIText();
		Button_left_Text.name="Button_left_Text";
		Button_left_Text.init(exports[4].obj);
		registChild(Button_left_Text);
		sale_left=new UIObject();
		sale_left.name="sale_left";
		sale_left.init(exports[5].obj);
		registChild(sale_left);
		sale_left_Text_sale1=new UIText();
		sale_left_Text_sale1.name="sale_left_Text_sale1";
		sale_left_Text_sale1.init(exports[6].obj);
		registChild(sale_left_Text_sale1);
		// The right group starts here at export 7, one past the left group's last entry,
		// sale_left_Text_sale1 at 6.
		right=new UIObject();
		right.name="right";
		right.init(exports[7].obj);
		registChild(right);
		Button_right_liuguang=new UIRawImage();
		Button_right_liuguang.name="Button_right_liuguang";
		Button_right_liuguang.init(exports[8].obj);
		registChild(Button_right_liuguang);
		Button_right_Button=new UIButton();
		Button_right_Button.name="Button_right_Button";
		Button_right_Button.init(exports[9].obj);
		registChild(Button_right_Button);
		Button_right_Text=new UIText();
		Button_right_Text.name="Button_right_Text";
		Button_right_Text.init(exports[10].obj);
		registChild(Button_right_Text);
		sale_right=new UIObject();
		sale_right.name="sale_right";
		sale_right.init(exports[11].obj);
		registChild(sale_right);
		sale_right_Text_sale1=new UIText();
		sale_right_Text_sale1.name="sale_right_Text_sale1";
		sale_right_Text_sale1.init(exports[12].obj);
		registChild(sale_right_Text_sale1);
		// The title is the final export, 13, so it comes after both groups in the prefab's list.
		title_txt=new UIText();
		title_txt.name="title_txt";
		title_txt.init(exports[13].obj);
		registChild(title_txt);
	}
}
