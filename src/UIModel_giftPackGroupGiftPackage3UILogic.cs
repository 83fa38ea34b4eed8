/*
 * Binds a gift-package panel to fifteen typed fields: two package items, tips entries, a gold
 * counter, a background and two images. init runs base.init, reads the exports array once and
 * fills fields by index 0 to 14. Each wrapper is created, named, initialized on its entry's
 * GameObject and registered through registChild before the next one.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupGiftPackage3UILogic:UIModel
{
	public UIButton Button_close;
	public UIElement_giftPackage3Item item_giftPackage3Item;
	public UIElement_giftPackage3Item item_giftPackage3Item2;
	public UIButton tips_tips_bg;
	public UIButton Node_gold_Button_gold;
	public UIRawImageLoader Image_bg;
	public UIText Text_time;
	public UIObject tips;
	public UIObject animator;
	public UIObject tips_tips_item_template;
	public UIObject tips_tips_item;
	public UIImage tips_tips_Image_bg;
	public UIText Node_gold_Text_num;
	public UIImage Image_yeller;
	public UIImage Image_green;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		// Exports 1 and 2 both become UIElement_giftPackage3Item; only their names and GameObjects
		// differ.
		item_giftPackage3Item=new UIElement_giftPackage3Item();
		item_giftPackage3Item.name="item_giftPackage3Item";
		item_giftPackage3Item.init(exports[1].obj);
		registChild(item_giftPackage3Item);
		item_giftPackage3Item2=new UIElement_giftPackage3Item();
		item_giftPackage3Item2.name="item_giftPackage3Item2";
		item_giftPackage3Item2.init(exports[2].obj);
		registChild(item_giftPackage3Item2);
		// Export 3 is bound as a UIButton, while export 11, which has a similar name, is bound as
		// a UIImage.
		tips_tips_bg=new UIButton();
		tips_tips_bg.name="tips_tips_bg";
		tips_tips_bg.init(exports[3].obj);
		registChild(tips_tips_bg);
		Node_gold_Button_gold=new UIButton();
		Node_gold_Button_gold.name="Node_gold_Button_gold";
		Node_gold_Button_gold.init(exports[4].obj);
		registChild(Node_gold_Button_gold);
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[5].obj);
		registChild(Image_bg);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(exports[6].obj);
		registChild(Text_time);
		tips=new UIObject();
		tips.name="tips";
		tips.init(exports[7].obj);
		registChild(tips);
		animator=new UIObject();
		animator.name="animator";
		animator.init(exports[8].obj);
		registChild(animator);
		// The tips entries are not contiguous: tips_tips_bg is 3, tips is 7, the item template 9,
		// the item 10 and the image 11. Any change to the export order needs all of them checked.
		tips_tips_item_template=new UIObject();
		tips_tips_item_template.name="tips_tips_item_template";
		tips_tips_item_template.init(exports[9].obj);
		registChild(tips_tips_item_template);
		tips_tips_item=new UIObject();
		tips_tips_item.name="tips_tips_item";
		tips_tips_item.init(exports[10].obj);
		registChild(tips_tips_item);
		tips_tips_Image_bg=new UIImage();
		tips_tips_Image_bg.name="tips_tips_Image_bg";
		tips_tips_Image_bg.init(exports[11].obj);
		registChild(tips_tips_Image_bg);
		Node_gold_Text_num=new UIText();
		Node_gold_Text_num.name="Node_gold_Text_num";
		Node_gold_Text_num.init(exports[12].obj);
		registChild(Node_gold_Text_num);
		// Image_yeller and Image_green are the last two exports, 13 and 14, so the array needs
		// fifteen entries.
		Image_yeller=new UIImage();
		Image_yeller.name="Image_yeller";
		Image_yeller.init(exports[13].obj);
		registChild(Image_yeller);
		Image_green=new UIImage();
		Image_green.name="Image_green";
		Image_green.init(exports[14].obj);
		registChild(Image_green);
	}
}
