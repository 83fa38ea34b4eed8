/*
 * Binds 16 nodes exported by one screen's prefab, indices 0 to 15, to typed fields: buttons,
 * texts, images, image loaders, a Spine title, plain objects and a raw image. init runs base.init
 * on the root, fetches the exports from the root's UIElementComponent, and then, in field
 * declaration order, creates each wrapper, names it after its field, initialises it on the
 * matching exported object and registers it as a child. The fields stay null until init runs.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面
/// </summary>
public class UIModel_awesomeSkinUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_receive;
	public ShineEngine.UIObject jianglilingqu;
	public ShineEngine.UIText Text_get;
	public ShineEngine.UIText Text_detail;
	public ShineEngine.UISkeletonGraphic title;
	public ShineEngine.UIImageLoader Image_item;
	public ShineEngine.UIObject head;
	public ShineEngine.UIObject card;
	public ShineEngine.UIText Text_num;
	public ShineEngine.UIImageLoader Image_prop;
	public ShineEngine.UIImageLoader head_Image_head;
	public ShineEngine.UIImageLoader card_Image_card;
	public ShineEngine.UIText card_Text;
	/// <summary>
	/// These are plain UIImage wrappers rather than image loaders; card_ImageLock and
	/// card_BlackCard bind at exports 13 and 14.
	/// </summary>
	public ShineEngine.UIImage card_ImageLock;
	public ShineEngine.UIImage card_BlackCard;
	public ShineEngine.UIRawImage texiao;

	/// <summary>
	/// 构造函数
	/// </summary>
	public UIModel_awesomeSkinUI() : base()
	{
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Index i here always pairs with the i-th declared field, ending with texiao at 15, so the
		// prefab has to export its nodes in exactly this order.
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_receive=new ShineEngine.UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(exports[0].obj);
		this.registChild(Button_receive);
		
		jianglilingqu=new ShineEngine.UIObject();
		jianglilingqu.name="jianglilingqu";
		jianglilingqu.init(exports[1].obj);
		this.registChild(jianglilingqu);
		
		Text_get=new ShineEngine.UIText();
		Text_get.name="Text_get";
		Text_get.init(exports[2].obj);
		this.registChild(Text_get);
		
		Text_detail=new ShineEngine.UIText();
		Text_detail.name="Text_detail";
		Text_detail.init(exports[3].obj);
		this.registChild(Text_detail);
		
		title=new ShineEngine.UISkeletonGraphic();
		title.name="title";
		title.init(exports[4].obj);
		this.registChild(title);
		
		Image_item=new ShineEngine.UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(exports[5].obj);
		this.registChild(Image_item);
		
		head=new ShineEngine.UIObject();
		head.name="head";
		head.init(exports[6].obj);
		this.registChild(head);
		
		// card is bound at 7, but the card_-named parts card_Image_card, card_Text, card_ImageLock
		// and card_BlackCard sit at 11 to 14, so a shared prefix does not mean adjacent indices.
		card=new ShineEngine.UIObject();
		card.name="card";
		card.init(exports[7].obj);
		this.registChild(card);
		
		Text_num=new ShineEngine.UIText();
		Text_num.name="Text_num";
		Text_num.init(exports[8].obj);
		this.registChild(Text_num);
		
		Image_prop=new ShineEngine.UIImageLoader();
		Image_prop.name="Image_prop";
		Image_prop.init(exports[9].obj);
		this.registChild(Image_prop);
		
		head_Image_head=new ShineEngine.UIImageLoader();
		head_Image_head.name="head_Image_head";
		head_Image_head.init(exports[10].obj);
		this.registChild(head_Image_head);
		
		card_Image_card=new ShineEngine.UIImageLoader();
		card_Image_card.name="card_Image_card";
		card_Image_card.init(exports[11].obj);
		this.registChild(card_Image_card);
		
		card_Text=new ShineEngine.UIText();
		card_Text.name="card_Text";
		card_Text.init(exports[12].obj);
		this.registChild(card_Text);
		
		card_ImageLock=new ShineEngine.UIImage();
		card_ImageLock.name="card_ImageLock";
		card_ImageLock.init(exports[13].obj);
		this.registChild(card_ImageLock);
		
		card_BlackCard=new ShineEngine.UIImage();
		card_BlackCard.name="card_BlackCard";
		card_BlackCard.init(exports[14].obj);
		this.registChild(card_BlackCard);
		
		texiao=new ShineEngine.UIRawImage();
		texiao.name="texiao";
		texiao.init(exports[15].obj);
		this.registChild(texiao);
	}
}
