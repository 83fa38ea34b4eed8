/*
 * Binds the cover alert screen to its prefab. init runs base setup, then maps sixteen exports,
 * indices 0 to 15. They cover the close button, a confirm panel with title and word texts, a card
 * and a portrait, and a root button that carries its own text and an item with text and image.
 * Field names use underscores to mirror nesting, yet every control is registered directly on this
 * model, in export order.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_alertCoverUI : UIModel
{
	public UIButton bg_shops_Button_close;
	public UIText confirm_Text_title;
	public UIObject confirm;
	public UIButton root_btn;
	public UIText confirm_Text_word;
	public UIObject confirm_card;
	public UIObject confirm_portrait;
	public UIImage confirm_portrait_bg;
	public UIImageLoader confirm_portrait_frame;
	public UIImageLoader confirm_portrait_Image_item;
	public UIObject confirm_card_eff;
	public UIImageLoader confirm_card_Image_item;
	public UIText root_btn_Text;
	public UIObject root_btn_item;
	public UIText root_btn_item_Text;
	public UIImageLoader root_btn_item_Image;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		bg_shops_Button_close=new UIButton();
		bg_shops_Button_close.name="bg_shops_Button_close";
		bg_shops_Button_close.init(elements[0].obj);
		registChild(bg_shops_Button_close);
		
		confirm_Text_title=new UIText();
		confirm_Text_title.name="confirm_Text_title";
		confirm_Text_title.init(elements[1].obj);
		registChild(confirm_Text_title);
		
		confirm=new UIObject();
		confirm.name="confirm";
		confirm.init(elements[2].obj);
		registChild(confirm);
		
		root_btn=new UIButton();
		root_btn.name="root_btn";
		root_btn.init(elements[3].obj);
		registChild(root_btn);
		
		confirm_Text_word=new UIText();
		confirm_Text_word.name="confirm_Text_word";
		confirm_Text_word.init(elements[4].obj);
		registChild(confirm_Text_word);
		
		confirm_card=new UIObject();
		confirm_card.name="confirm_card";
		confirm_card.init(elements[5].obj);
		registChild(confirm_card);
		
		confirm_portrait=new UIObject();
		confirm_portrait.name="confirm_portrait";
		confirm_portrait.init(elements[6].obj);
		registChild(confirm_portrait);
		
		// Parent objects come before their parts in the exports. For example, confirm_portrait at
		// 6 precedes its background at 7, frame at 8 and item image at 9.
		confirm_portrait_bg=new UIImage();
		confirm_portrait_bg.name="confirm_portrait_bg";
		confirm_portrait_bg.init(elements[7].obj);
		registChild(confirm_portrait_bg);
		
		confirm_portrait_frame=new UIImageLoader();
		confirm_portrait_frame.name="confirm_portrait_frame";
		confirm_portrait_frame.init(elements[8].obj);
		registChild(confirm_portrait_frame);
		
		confirm_portrait_Image_item=new UIImageLoader();
		confirm_portrait_Image_item.name="confirm_portrait_Image_item";
		confirm_portrait_Image_item.init(elements[9].obj);
		registChild(confirm_portrait_Image_item);
		
		// confirm_card_eff and confirm_card_Image_item sit at 10 and 11, after the portrait parts,
		// even though confirm_card itself is at 5. Export indices are not grouped by parent.
		confirm_card_eff=new UIObject();
		confirm_card_eff.name="confirm_card_eff";
		confirm_card_eff.init(elements[10].obj);
		registChild(confirm_card_eff);
		
		confirm_card_Image_item=new UIImageLoader();
		confirm_card_Image_item.name="confirm_card_Image_item";
		confirm_card_Image_item.init(elements[11].obj);
		registChild(confirm_card_Image_item);
		
		root_btn_Text=new UIText();
		root_btn_Text.name="root_btn_Text";
		root_btn_Text.init(elements[12].obj);
		registChild(root_btn_Text);
		
		root_btn_item=new UIObject();
		root_btn_item.name="root_btn_item";
		root_btn_item.init(elements[13].obj);
		registChild(root_btn_item);
		
		root_btn_item_Text=new UIText();
		root_btn_item_Text.name="root_btn_item_Text";
		root_btn_item_Text.init(elements[14].obj);
		registChild(root_btn_item_Text);
		
		// root_btn_item_Image at 15 is the last export read, so the list needs at least sixteen
		// entries.
		root_btn_item_Image=new UIImageLoader();
		root_btn_item_Image.name="root_btn_item_Image";
		root_btn_item_Image.init(elements[15].obj);
		registChild(root_btn_item_Image);
	}
}
