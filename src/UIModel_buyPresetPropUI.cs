/*
 * Binds the exported objects of a prefab's UIElementComponent to typed UI wrapper fields by fixed
 * index, 0 through 20. The exports array is read once. For each field, init creates the wrapper,
 * sets its name to the field's own name, calls init on the exported object and passes the wrapper
 * to registChild. The fields stay null until init has run. The export order in the prefab must
 * match these indices.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_buyPresetPropUI:UIModel
{
	public UIObject more;
	public UIText more_frame_Text_title;
	public UIText more_frame_Text_word;
	public UIElement_bg_shop more_frame_bg_shop;
	public UIButton more_adRoot_Button;
	public UIImageLoader more_adRoot_img_item;
	public UIImage more_adRoot_process_Image_blue;
	public UIText more_adRoot_process_Text;
	public UIText more_adRoot_Text_time;
	public UIButton more_itemRoot_Button;
	public UIImageLoader more_itemRoot_img_item;
	public UIText more_itemRoot_gold_Text;
	public UIText more_betNum;
	public UIObject one;
	public UIImageLoader one_item;
	public UIButton ont_close_btn;
	public UIText one_Text_title;
	public UIText noe_Text_word;
	public UIButton one_buy_btn;
	public UIText one_buy_coin;
	public UIText one_buy_betNum;
	/// <summary>
	/// base.init runs before any binding. At least 21 exports are needed: with fewer, the first
	/// missing index throws IndexOutOfRangeException partway through, and every field after it
	/// stays null.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Unity's GetComponent returns null when obj has no UIElementComponent, so reading exports
		// then throws before any field is set.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		more=new UIObject();
		more.name="more";
		more.init(exports[0].obj);
		registChild(more);
		// Indices 1 to 12 follow the more root at 0 and fill the fields prefixed more_. Changing
		// the export order in the prefab would bind controls to the wrong fields.
		more_frame_Text_title=new UIText();
		more_frame_Text_title.name="more_frame_Text_title";
		more_frame_Text_title.init(exports[1].obj);
		registChild(more_frame_Text_title);
		more_frame_Text_word=new UIText();
		more_frame_Text_word.name="more_frame_Text_word";
		more_frame_Text_word.init(exports[2].obj);
		registChild(more_frame_Text_word);
		// more_frame_bg_shop is a composite UIElement_bg_shop rather than a basic wrapper, but it
		// is bound the same way, from exports[3].
		more_frame_bg_shop=new UIElement_bg_shop();
		more_frame_bg_shop.name="more_frame_bg_shop";
		more_frame_bg_shop.init(exports[3].obj);
		registChild(more_frame_bg_shop);
		more_adRoot_Button=new UIButton();
		more_adRoot_Button.name="more_adRoot_Button";
		more_adRoot_Button.init(exports[4].obj);
		registChild(more_adRoot_Button);
		more_adRoot_img_item=new UIImageLoader();
		more_adRoot_img_item.name="more_adRoot_img_item";
		more_adRoot_img_item.init(exports[5].obj);
		registChild(more_adRoot_img_item);
		more_adRoot_process_Image_blue=new UIImage();
		more_adRoot_process_Image_blue.name="more_adRoot_process_Image_blue";
		more_adRoot_process_Image_blue.init(exports[6].obj);
		registChild(more_adRoot_process_Image_blue);
		more_adRoot_process_Text=new UIText();
		more_adRoot_process_Text.name="more_adRoot_process_Text";
		more_adRoot_process_Text.init(exports[7].obj);
		registChild(more_adRoot_process_Text);
		more_adRoot_Text_time=new UIText();
		more_adRoot_Text_time.name="more_adRoot_Text_time";
		more_adRoot_Text_time.init(exports[8].obj);
		registChild(more_adRoot_Text_time);
		more_itemRoot_Button=new UIButton();
		more_itemRoot_Button.name="more_itemRoot_Button";
		more_itemRoot_Button.init(exports[9].obj);
		registChild(more_itemRoot_Button);
		more_itemRoot_img_item=new UIImageLoader();
		more_itemRoot_img_item.name="more_itemRoot_img_item";
		more_itemRoot_img_item.init(exports[10].obj);
		registChild(more_itemRoot_img_item);
		more_itemRoot_gold_Text=new UIText();
		more_itemRoot_gold_Text.name="more_itemRoot_gold_Text";
		more_itemRoot_gold_Text.init(exports[11].obj);
		registChild(more_itemRoot_gold_Text);
		more_betNum=new UIText();
		more_betNum.name="more_betNum";
		more_betNum.init(exports[12].obj);
		registChild(more_betNum);
		// The fields prefixed one_ start with this root at index 13 and run through index 20.
		one=new UIObject();
		one.name="one";
		one.init(exports[13].obj);
		registChild(one);
		one_item=new UIImageLoader();
		one_item.name="one_item";
		one_item.init(exports[14].obj);
		registChild(one_item);
		// The name string matches the field name exactly, ont_close_btn, as it does for every
		// field here.
		ont_close_btn=new UIButton();
		ont_close_btn.name="ont_close_btn";
		ont_close_btn.init(exports[15].obj);
		registChild(ont_close_btn);
		one_Text_title=new UIText();
		one_Text_title.name="one_Text_title";
		one_Text_title.init(exports[16].obj);
		registChild(one_Text_title);
		noe_Text_word=new UIText();
		noe_Text_word.name="noe_Text_word";
		noe_Text_word.init(exports[17].obj);
		registChild(noe_Text_word);
		one_buy_btn=new UIButton();
		one_buy_btn.name="one_buy_btn";
		one_buy_btn.init(exports[18].obj);
		registChild(one_buy_btn);
		one_buy_coin=new UIText();
		one_buy_coin.name="one_buy_coin";
		one_buy_coin.init(exports[19].obj);
		registChild(one_buy_coin);
		one_buy_betNum=new UIText();
		one_buy_betNum.name="one_buy_betNum";
		one_buy_betNum.init(exports[20].obj);
		registChild(one_buy_betNum);
	}
}
