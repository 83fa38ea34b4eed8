/*
 * Binds a four-option gift-package panel to fourteen typed fields by export index, after
 * base.init. The options left, middle_1, middle_2 and right each start with a
 * UIElement_giftPackageButton followed by a reward container. The first three options also have a
 * sale text, so each of them takes three export slots and the right option takes two.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupGiftPackage4SummerUILogic:UIModel
{
	public UIText Text_title;
	public UIElement_giftPackageButton Button_left;
	public UIObject left_reward;
	public UIText left_sale_Text;
	public UIElement_giftPackageButton Button_middle_1;
	public UIObject middle_1_reward;
	public UIText middle_1_sale_Text;
	public UIElement_giftPackageButton Button_middle_2;
	public UIObject middle_2_reward;
	public UIText middle_2_sale_Text;
	public UIElement_giftPackageButton Button_right;
	public UIObject right_reward;
	public UIImage Image_mask;
	public UIRawImageLoader Image_bg;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[0].obj);
		registChild(Text_title);
		// Option buttons sit at exports 1, 4, 7 and 10, because each group after the title at 0 is
		// three exports long.
		Button_left=new UIElement_giftPackageButton();
		Button_left.name="Button_left";
		Button_left.init(exports[1].obj);
		registChild(Button_left);
		left_reward=new UIObject();
		left_reward.name="left_reward";
		left_reward.init(exports[2].obj);
		registChild(left_reward);
		left_sale_Text=new UIText();
		left_sale_Text.name="left_sale_Text";
		left_sale_Text.init(exports[3].obj);
		registChild(left_sale_Text);
		Button_middle_1=new UIElement_giftPackageButton();
		Button_middle_1.name="Button_middle_1";
		Button_middle_1.init(exports[4].obj);
		registChild(Button_middle_1);
		middle_1_reward=new UIObject();
		middle_1_reward.name="middle_1_reward";
		middle_1_reward.init(exports[5].obj);
		registChild(middle_1_reward);
		middle_1_sale_Text=new UIText();
		middle_1_sale_Text.name="middle_1_sale_Text";
		middle_1_sale_Text.init(exports[6].obj);
		registChild(middle_1_sale_Text);
		Button_middle_2=new UIElement_giftPackageButton();
		Button_middle_2.name="Button_middle_2";
		Button_middle_2.init(exports[7].obj);
		registChild(Button_middle_2);
		middle_2_reward=new UIObject();
		middle_2_reward.name="middle_2_reward";
		middle_2_reward.init(exports[8].obj);
		registChild(middle_2_reward);
		middle_2_sale_Text=new UIText();
		middle_2_sale_Text.name="middle_2_sale_Text";
		middle_2_sale_Text.init(exports[9].obj);
		registChild(middle_2_sale_Text);
		Button_right=new UIElement_giftPackageButton();
		Button_right.name="Button_right";
		Button_right.init(exports[10].obj);
		registChild(Button_right);
		// The right group has no sale text, so right_reward at 11 is followed directly by
		// Image_mask at 12 and Image_bg at 13.
		right_reward=new UIObject();
		right_reward.name="right_reward";
		right_reward.init(exports[11].obj);
		registChild(right_reward);
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(exports[12].obj);
		registChild(Image_mask);
		// Image_bg is a UIRawImageLoader. The exports array must hold fourteen entries, since
		// index 13 is the last one read.
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[13].obj);
		registChild(Image_bg);
	}
}
