/*
 * Wires nineteen exported prefab nodes into typed fields. init reads the UIElementComponent
 * exports of the root and binds entries 0 to 18, in order, to buttons, texts, images, image
 * loaders, a plain object and a skin scroll view. Every entry follows the same steps: create,
 * name, init on exports[i].obj, then registChild. A field is usable only after init has reached
 * it.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_holidayActivityUI : UIModel
{
	public UIButton Image_close;
	public UIButton Image_info;
	public UISScrollView<UIElement_holidaySkinItem> bottom_Scroll_skins;
	public UIText Node_key_Text_num;
	public UIButton bottom_play;
	public UIText Node_time_Text_num;
	public UIImage Image_title;
	public UIImageLoader Image_icon;
	public UIImageLoader Node_key_Image_key;
	public UIButton Node_key_Button;
	public UIText Text_info;
	public UIImage brandnew_bg;
	public UIObject tips;
	public UIText tips_Text;
	public UIImage tips_Image_hide;
	public UIButton Button_preview;
	public UIButton Button_adTicket;
	public UIButton Button_joinActivity;
	public UIText Text_joinActivity;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Positions are fixed, with exports[0] as Image_close and exports[18] as
		// Text_joinActivity. The prefab's export list must therefore hold at least nineteen
		// entries in this order, or init throws IndexOutOfRangeException at the first missing
		// index.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Image_close = new UIButton();
		Image_close.name = "Image_close";
		Image_close.init(exports[0].obj);
		base.registChild(Image_close);
		Image_info = new UIButton();
		Image_info.name = "Image_info";
		Image_info.init(exports[1].obj);
		base.registChild(Image_info);
		bottom_Scroll_skins = new UISScrollView<UIElement_holidaySkinItem>();
		// The skin item factory is set before init, so it is already present when the scroll view
		// initialises, and each call builds a new UIElement_holidaySkinItem.
		bottom_Scroll_skins.setCreateFunc((() => { return new UIElement_holidaySkinItem(); }));
		bottom_Scroll_skins.name = "bottom_Scroll_skins";
		bottom_Scroll_skins.init(exports[2].obj);
		base.registChild(bottom_Scroll_skins);
		// The Node_key_ fields sit at non-adjacent indices: text at 3, image loader at 8 and
		// button at 9. Their positions must each be kept in step with the prefab when it changes.
		Node_key_Text_num = new UIText();
		Node_key_Text_num.name = "Node_key_Text_num";
		Node_key_Text_num.init(exports[3].obj);
		base.registChild(Node_key_Text_num);
		bottom_play = new UIButton();
		bottom_play.name = "bottom_play";
		bottom_play.init(exports[4].obj);
		base.registChild(bottom_play);
		Node_time_Text_num = new UIText();
		Node_time_Text_num.name = "Node_time_Text_num";
		Node_time_Text_num.init(exports[5].obj);
		base.registChild(Node_time_Text_num);
		Image_title = new UIImage();
		Image_title.name = "Image_title";
		Image_title.init(exports[6].obj);
		base.registChild(Image_title);
		Image_icon = new UIImageLoader();
		Image_icon.name = "Image_icon";
		Image_icon.init(exports[7].obj);
		base.registChild(Image_icon);
		Node_key_Image_key = new UIImageLoader();
		Node_key_Image_key.name = "Node_key_Image_key";
		Node_key_Image_key.init(exports[8].obj);
		base.registChild(Node_key_Image_key);
		Node_key_Button = new UIButton();
		Node_key_Button.name = "Node_key_Button";
		Node_key_Button.init(exports[9].obj);
		base.registChild(Node_key_Button);
		Text_info = new UIText();
		Text_info.name = "Text_info";
		Text_info.init(exports[10].obj);
		base.registChild(Text_info);
		brandnew_bg = new UIImage();
		brandnew_bg.name = "brandnew_bg";
		brandnew_bg.init(exports[11].obj);
		base.registChild(brandnew_bg);
		// tips, tips_Text and tips_Image_hide take consecutive indices 12 to 14, and each one is
		// registered directly on this model rather than under tips.
		tips = new UIObject();
		tips.name = "tips";
		tips.init(exports[12].obj);
		base.registChild(tips);
		tips_Text = new UIText();
		tips_Text.name = "tips_Text";
		tips_Text.init(exports[13].obj);
		base.registChild(tips_Text);
		tips_Image_hide = new UIImage();
		tips_Image_hide.name = "tips_Image_hide";
		tips_Image_hide.init(exports[14].obj);
		base.registChild(tips_Image_hide);
		Button_preview = new UIButton();
		Button_preview.name = "Button_preview";
		Button_preview.init(exports[15].obj);
		base.registChild(Button_preview);
		Button_adTicket = new UIButton();
		Button_adTicket.name = "Button_adTicket";
		Button_adTicket.init(exports[16].obj);
		base.registChild(Button_adTicket);
		Button_joinActivity = new UIButton();
		Button_joinActivity.name = "Button_joinActivity";
		Button_joinActivity.init(exports[17].obj);
		base.registChild(Button_joinActivity);
		Text_joinActivity = new UIText();
		Text_joinActivity.name = "Text_joinActivity";
		Text_joinActivity.init(exports[18].obj);
		base.registChild(Text_joinActivity);
	}
}
