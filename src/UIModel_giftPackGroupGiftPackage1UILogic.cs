/*
 * Binds a gift-package panel with nineteen exported elements to typed fields, which callers use
 * only after init has run. init runs base.init and reads the root's exports array once. It then
 * walks the array from index 0 to 18, creating one wrapper per entry with the type its field
 * declares, naming it, initializing it on that entry's GameObject and passing it to registChild.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupGiftPackage1UILogic:UIModel
{
	public UIButton Button_close;
	public UIButton Button_Button;
	public UIButton Node_gold_Button_gold;
	public UIRawImageLoader Image_bg;
	public UIText clockTime;
	public UIText Node_gold_Text_num;
	public UIText Button_Text;
	public UIImage Button_Image_icon;
	public UIImage Button_Image_rmb;
	public UIText Text_mast;
	public UIText Button_Text_revertTime;
	public UISkeletonGraphic spineAnim;
	public UIText btn_discont;
	public UIText tag_discount;
	public UIButton ButtonTips;
	public UIObject itemTips;
	public UIText itemTips_desc;
	public UIObject item;
	public UIText itemNumber;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		// At least nineteen entries are required, because exports[18], bound to itemNumber, is the
		// last one read.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Button_Button=new UIButton();
		Button_Button.name="Button_Button";
		Button_Button.init(exports[1].obj);
		registChild(Button_Button);
		Node_gold_Button_gold=new UIButton();
		Node_gold_Button_gold.name="Node_gold_Button_gold";
		Node_gold_Button_gold.init(exports[2].obj);
		registChild(Node_gold_Button_gold);
		// Image_bg is a UIRawImageLoader, not a UIRawImage, so export 3 gets that type's init.
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[3].obj);
		registChild(Image_bg);
		clockTime=new UIText();
		clockTime.name="clockTime";
		clockTime.init(exports[4].obj);
		registChild(clockTime);
		Node_gold_Text_num=new UIText();
		Node_gold_Text_num.name="Node_gold_Text_num";
		Node_gold_Text_num.init(exports[5].obj);
		registChild(Node_gold_Text_num);
		Button_Text=new UIText();
		Button_Text.name="Button_Text";
		Button_Text.init(exports[6].obj);
		registChild(Button_Text);
		Button_Image_icon=new UIImage();
		Button_Image_icon.name="Button_Image_icon";
		Button_Image_icon.init(exports[7].obj);
		registChild(Button_Image_icon);
		Button_Image_rmb=new UIImage();
		Button_Image_rmb.name="Button_Image_rmb";
		Button_Image_rmb.init(exports[8].obj);
		registChild(Button_Image_rmb);
		Text_mast=new UIText();
		Text_mast.name="Text_mast";
		Text_mast.init(exports[9].obj);
		registChild(Text_mast);
		Button_Text_revertTime=new UIText();
		Button_Text_revertTime.name="Button_Text_revertTime";
		Button_Text_revertTime.init(exports[10].obj);
		registChild(Button_Text_revertTime);
		// Export 11 is wrapped as a UISkeletonGraphic. The other exports here use button, text,
		// image, loader or plain object wrappers.
		spineAnim=new UISkeletonGraphic();
		spineAnim.name="spineAnim";
		spineAnim.init(exports[11].obj);
		registChild(spineAnim);
		btn_discont=new UIText();
		btn_discont.name="btn_discont";
		btn_discont.init(exports[12].obj);
		registChild(btn_discont);
		tag_discount=new UIText();
		tag_discount.name="tag_discount";
		tag_discount.init(exports[13].obj);
		registChild(tag_discount);
		// ButtonTips (14), itemTips (15) and itemTips_desc (16) are consecutive exports, so these
		// three indices must keep matching the prefab's order together.
		ButtonTips=new UIButton();
		ButtonTips.name="ButtonTips";
		ButtonTips.init(exports[14].obj);
		registChild(ButtonTips);
		itemTips=new UIObject();
		itemTips.name="itemTips";
		itemTips.init(exports[15].obj);
		registChild(itemTips);
		itemTips_desc=new UIText();
		itemTips_desc.name="itemTips_desc";
		itemTips_desc.init(exports[16].obj);
		registChild(itemTips_desc);
		item=new UIObject();
		item.name="item";
		item.init(exports[17].obj);
		registChild(item);
		itemNumber=new UIText();
		itemNumber.name="itemNumber";
		itemNumber.init(exports[18].obj);
		registChild(itemNumber);
	}
}
