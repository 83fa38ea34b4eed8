/*
 * Maps the 24 exported objects of a prefab's UIElementComponent onto typed fields by fixed index,
 * 0 through 23. init walks the indices in order. For each one it creates the wrapper, names it
 * after its field, initializes it from the exported object and registers it with registChild. Two
 * parallel tip groups, bottom_tips_skin2 and bottom_tips_skin, hold the same kinds of background,
 * name text and clock border, and skin2 also holds event fields. Fields are null until init
 * returns.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_buySkinUI:UIModel
{
	public UIObject bottom;
	public UIButton bottom_Button_close;
	public UIButton bottom_Button_check;
	public UIButton bottom_Button_checkVideo;
	public UIElement_itemUnlockSkin bottom_item_itemUnlockSkin0;
	public UIImage bottom_Image_bg;
	public UIObject bottom_item;
	public UIObject bottom_tips;
	public UIObject bottom_tips_skin2;
	public UIText bottom_tips_skin2_event1;
	public UIObject bottom_tips_skin2_event3;
	public UIText bottom_tips_skin2_event3_Text_num;
	public UIImageLoader bottom_tips_skin2_event3_Image_gold;
	public UIImage bottom_tips_skin2_Image_bg;
	public UIText bottom_tips_skin2_Image_name;
	public UIObject bottom_tips_skin2_clock_border;
	public UIText bottom_tips_skin2_clock_border_Text;
	public UIObject bottom_tips_skin;
	public UIImage bottom_tips_skin_Image_bg;
	public UIText bottom_tips_skin_Image_name;
	public UIObject bottom_tips_skin_clock_border;
	public UIText bottom_tips_skin_clock_border_Text;
	public UIObject itemContent;
	public UIImage ScrollView;
	/// <summary>
	/// base.init runs first, and then at least 24 exports are required. If the array is shorter,
	/// the first missing index throws and every field after it stays null.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(exports[0].obj);
		registChild(bottom);
		bottom_Button_close=new UIButton();
		bottom_Button_close.name="bottom_Button_close";
		bottom_Button_close.init(exports[1].obj);
		registChild(bottom_Button_close);
		bottom_Button_check=new UIButton();
		bottom_Button_check.name="bottom_Button_check";
		bottom_Button_check.init(exports[2].obj);
		registChild(bottom_Button_check);
		bottom_Button_checkVideo=new UIButton();
		bottom_Button_checkVideo.name="bottom_Button_checkVideo";
		bottom_Button_checkVideo.init(exports[3].obj);
		registChild(bottom_Button_checkVideo);
		// bottom_item_itemUnlockSkin0 is a UIElement_itemUnlockSkin composite, and only this one
		// instance, from exports[4], is bound here.
		bottom_item_itemUnlockSkin0=new UIElement_itemUnlockSkin();
		bottom_item_itemUnlockSkin0.name="bottom_item_itemUnlockSkin0";
		bottom_item_itemUnlockSkin0.init(exports[4].obj);
		registChild(bottom_item_itemUnlockSkin0);
		bottom_Image_bg=new UIImage();
		bottom_Image_bg.name="bottom_Image_bg";
		bottom_Image_bg.init(exports[5].obj);
		registChild(bottom_Image_bg);
		bottom_item=new UIObject();
		bottom_item.name="bottom_item";
		bottom_item.init(exports[6].obj);
		registChild(bottom_item);
		bottom_tips=new UIObject();
		bottom_tips.name="bottom_tips";
		bottom_tips.init(exports[7].obj);
		registChild(bottom_tips);
		// The skin2 tips group occupies indices 8 to 16: the group root, two event entries, a
		// number text with a gold image loader, a background, a name text, and a clock border with
		// its text.
		bottom_tips_skin2=new UIObject();
		bottom_tips_skin2.name="bottom_tips_skin2";
		bottom_tips_skin2.init(exports[8].obj);
		registChild(bottom_tips_skin2);
		bottom_tips_skin2_event1=new UIText();
		bottom_tips_skin2_event1.name="bottom_tips_skin2_event1";
		bottom_tips_skin2_event1.init(exports[9].obj);
		registChild(bottom_tips_skin2_event1);
		bottom_tips_skin2_event3=new UIObject();
		bottom_tips_skin2_event3.name="bottom_tips_skin2_event3";
		bottom_tips_skin2_event3.init(exports[10].obj);
		registChild(bottom_tips_skin2_event3);
		bottom_tips_skin2_event3_Text_num=new UIText();
		bottom_tips_skin2_event3_Text_num.name="bottom_tips_skin2_event3_Text_num";
		bottom_tips_skin2_event3_Text_num.init(exports[11].obj);
		registChild(bottom_tips_skin2_event3_Text_num);
		bottom_tips_skin2_event3_Image_gold=new UIImageLoader();
		bottom_tips_skin2_event3_Image_gold.name="bottom_tips_skin2_event3_Image_gold";
		bottom_tips_skin2_event3_Image_gold.init(exports[12].obj);
		registChild(bottom_tips_skin2_event3_Image_gold);
		bottom_tips_skin2_Image_bg=new UIImage();
		bottom_tips_skin2_Image_bg.name="bottom_tips_skin2_Image_bg";
		bottom_tips_skin2_Image_bg.init(exports[13].obj);
		registChild(bottom_tips_skin2_Image_bg);
		// bottom_tips_skin2_Image_name is bound as a UIText despite its name, and the same holds
		// for bottom_tips_skin_Image_name.
		bottom_tips_skin2_Image_name=new UIText();
		bottom_tips_skin2_Image_name.name="bottom_tips_skin2_Image_name";
		bottom_tips_skin2_Image_name.init(exports[14].obj);
		registChild(bottom_tips_skin2_Image_name);
		bottom_tips_skin2_clock_border=new UIObject();
		bottom_tips_skin2_clock_border.name="bottom_tips_skin2_clock_border";
		bottom_tips_skin2_clock_border.init(exports[15].obj);
		registChild(bottom_tips_skin2_clock_border);
		bottom_tips_skin2_clock_border_Text=new UIText();
		bottom_tips_skin2_clock_border_Text.name="bottom_tips_skin2_clock_border_Text";
		bottom_tips_skin2_clock_border_Text.init(exports[16].obj);
		registChild(bottom_tips_skin2_clock_border_Text);
		// The skin tips group, indices 17 to 21, repeats the skin2 layout without event entries,
		// so the same field suffixes point at different exported objects.
		bottom_tips_skin=new UIObject();
		bottom_tips_skin.name="bottom_tips_skin";
		bottom_tips_skin.init(exports[17].obj);
		registChild(bottom_tips_skin);
		bottom_tips_skin_Image_bg=new UIImage();
		bottom_tips_skin_Image_bg.name="bottom_tips_skin_Image_bg";
		bottom_tips_skin_Image_bg.init(exports[18].obj);
		registChild(bottom_tips_skin_Image_bg);
		bottom_tips_skin_Image_name=new UIText();
		bottom_tips_skin_Image_name.name="bottom_tips_skin_Image_name";
		bottom_tips_skin_Image_name.init(exports[19].obj);
		registChild(bottom_tips_skin_Image_name);
		bottom_tips_skin_clock_border=new UIObject();
		bottom_tips_skin_clock_border.name="bottom_tips_skin_clock_border";
		bottom_tips_skin_clock_border.init(exports[20].obj);
		registChild(bottom_tips_skin_clock_border);
		bottom_tips_skin_clock_border_Text=new UIText();
		bottom_tips_skin_clock_border_Text.name="bottom_tips_skin_clock_border_Text";
		bottom_tips_skin_clock_border_Text.init(exports[21].obj);
		registChild(bottom_tips_skin_clock_border_Text);
		itemContent=new UIObject();
		itemContent.name="itemContent";
		itemContent.init(exports[22].obj);
		registChild(itemContent);
		// ScrollView is bound as a UIImage wrapper, so only what UIImage exposes is reachable
		// through this field.
		ScrollView=new UIImage();
		ScrollView.name="ScrollView";
		ScrollView.init(exports[23].obj);
		registChild(ScrollView);
	}
}
