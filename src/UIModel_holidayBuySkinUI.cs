/*
 * Binds nine exported prefab nodes by index 0 to 8 to two buttons, three plain objects, two
 * images, a text and a scroll view of UIElement_itemUnlockSkin2, each named, initialised on its
 * exported GameObject and registered as a child of this model.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_holidayBuySkinUI : UIModel
{
	public UIButton bottom_Button_close;
	public UIButton bottom_Button_check;
	public UIObject bottom;
	public UIObject bottom_tips_skin;
	public UIObject bottom_tips;
	public UIImage bottom_tips_skin_Image_bg;
	public UIText bottom_tips_skin_Image_name;
	public UISScrollView<UIElement_itemUnlockSkin2> bottom_Scroll_skins;
	public UIImage bottom_Holiday_bg;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Index order must match the prefab's export list. A missing UIElementComponent throws
		// when .exports is read, and a list with fewer than nine entries throws at the first
		// absent index.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		bottom_Button_close = new UIButton();
		bottom_Button_close.name = "bottom_Button_close";
		bottom_Button_close.init(exports[0].obj);
		base.registChild(bottom_Button_close);
		bottom_Button_check = new UIButton();
		bottom_Button_check.name = "bottom_Button_check";
		bottom_Button_check.init(exports[1].obj);
		base.registChild(bottom_Button_check);
		bottom = new UIObject();
		bottom.name = "bottom";
		bottom.init(exports[2].obj);
		base.registChild(bottom);
		bottom_tips_skin = new UIObject();
		bottom_tips_skin.name = "bottom_tips_skin";
		bottom_tips_skin.init(exports[3].obj);
		base.registChild(bottom_tips_skin);
		bottom_tips = new UIObject();
		bottom_tips.name = "bottom_tips";
		bottom_tips.init(exports[4].obj);
		base.registChild(bottom_tips);
		bottom_tips_skin_Image_bg = new UIImage();
		bottom_tips_skin_Image_bg.name = "bottom_tips_skin_Image_bg";
		bottom_tips_skin_Image_bg.init(exports[5].obj);
		base.registChild(bottom_tips_skin_Image_bg);
		// The wrapper type, not the field name, decides how the node is driven: exports[6] is
		// wrapped as a UIText.
		bottom_tips_skin_Image_name = new UIText();
		bottom_tips_skin_Image_name.name = "bottom_tips_skin_Image_name";
		bottom_tips_skin_Image_name.init(exports[6].obj);
		base.registChild(bottom_tips_skin_Image_name);
		bottom_Scroll_skins = new UISScrollView<UIElement_itemUnlockSkin2>();
		// The factory is set before init and returns a new UIElement_itemUnlockSkin2 for each
		// call.
		bottom_Scroll_skins.setCreateFunc((() => { return new UIElement_itemUnlockSkin2(); }));
		bottom_Scroll_skins.name = "bottom_Scroll_skins";
		bottom_Scroll_skins.init(exports[7].obj);
		base.registChild(bottom_Scroll_skins);
		bottom_Holiday_bg = new UIImage();
		bottom_Holiday_bg.name = "bottom_Holiday_bg";
		bottom_Holiday_bg.init(exports[8].obj);
		base.registChild(bottom_Holiday_bg);
	}
}
