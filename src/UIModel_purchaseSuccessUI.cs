/*
 * Binds thirteen exported elements, slots 0 to 12, to the wrappers of a popup. These are one
 * button, detail text, a card area with two image loaders and a text, a prop area with its own
 * image, title and text, a raw image with two effect objects, and a title image loader. init
 * creates, names, attaches and registers each wrapper in export order.
 */
using ShineEngine;

/// <summary>
/// 确认弹窗
///</summary>
public class UIModel_purchaseSuccessUI:UIModel
{
	public UIButton Button;
	public UIText Text_detail;
	public UIText item_card_Text;
	public UIObject item_prop;
	public UIImageLoader item_card_Image_card1;
	public UIImageLoader item_card_Image_card2;
	public UIImageLoader item_prop_Image_item;
	public UIText item_prop_Text;
	public UIRawImage texiao;
	public UIObject texiao_yanhua;
	public UIObject texiao_caidai;
	public UIImageLoader title_purchase;
	public UIImageLoader item_prop_Image_title;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] es=obj.transform.GetComponent<UIElementComponent>().exports;

		// The field named Button is a UIButton bound to slot 0. As with every wrapper here, its
		// name string matches the field name.
		Button=new UIButton();
		Button.name="Button";
		Button.init(es[0].obj);
		registChild(Button);

		Text_detail=new UIText();
		Text_detail.name="Text_detail";
		Text_detail.init(es[1].obj);
		registChild(Text_detail);

		item_card_Text=new UIText();
		item_card_Text.name="item_card_Text";
		item_card_Text.init(es[2].obj);
		registChild(item_card_Text);

		item_prop=new UIObject();
		item_prop.name="item_prop";
		item_prop.init(es[3].obj);
		registChild(item_prop);

		item_card_Image_card1=new UIImageLoader();
		item_card_Image_card1.name="item_card_Image_card1";
		item_card_Image_card1.init(es[4].obj);
		registChild(item_card_Image_card1);

		item_card_Image_card2=new UIImageLoader();
		item_card_Image_card2.name="item_card_Image_card2";
		item_card_Image_card2.init(es[5].obj);
		registChild(item_card_Image_card2);

		item_prop_Image_item=new UIImageLoader();
		item_prop_Image_item.name="item_prop_Image_item";
		item_prop_Image_item.init(es[6].obj);
		registChild(item_prop_Image_item);

		item_prop_Text=new UIText();
		item_prop_Text.name="item_prop_Text";
		item_prop_Text.init(es[7].obj);
		registChild(item_prop_Text);

		// texiao is the only UIRawImage in these models. texiao_yanhua and texiao_caidai are plain
		// UIObject wrappers on their own slots, 9 and 10, not fetched from it.
		texiao=new UIRawImage();
		texiao.name="texiao";
		texiao.init(es[8].obj);
		registChild(texiao);

		texiao_yanhua=new UIObject();
		texiao_yanhua.name="texiao_yanhua";
		texiao_yanhua.init(es[9].obj);
		registChild(texiao_yanhua);

		texiao_caidai=new UIObject();
		texiao_caidai.name="texiao_caidai";
		texiao_caidai.init(es[10].obj);
		registChild(texiao_caidai);

		title_purchase=new UIImageLoader();
		title_purchase.name="title_purchase";
		title_purchase.init(es[11].obj);
		registChild(title_purchase);

		item_prop_Image_title=new UIImageLoader();
		item_prop_Image_title.name="item_prop_Image_title";
		item_prop_Image_title.init(es[12].obj);
		registChild(item_prop_Image_title);
	}
}
