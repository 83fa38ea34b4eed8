/*
 * Binds ten exported objects, indices 0 to 9, to typed fields in declaration order, creating,
 * naming, initialising and registering each wrapper in turn. A missing UIElementComponent or a
 * shorter export list makes init throw.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_limitGiftUI:UIModel
{
	public UIElement_itemCommon2 item;
	public UIButton Button_close;
	public UIButton Button_buy;
	public UIImageLoader Image_left;
	public UIText Text_buy;
	public UIText Text_title;
	public UIText Text_word;
	public UIImage Image_rmb;
	public UIImage Image_coin;
	public UIRawImageLoader image_bg;
	
	public override void init(GameObject obj)
	{
		 base.init(obj);
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 // The composite item element comes first here and takes export 0, so Button_close reads
		 // export 1 rather than export 0 as in the klondike model.
		 item = new UIElement_itemCommon2();
		 item.name = "item";
		 item.init(infos[0].obj);
		 registChild(item);
		 Button_close = new UIButton();
		 Button_close.name = "Button_close";
		 Button_close.init(infos[1].obj);
		 registChild(Button_close);
		 Button_buy = new UIButton();
		 Button_buy.name = "Button_buy";
		 Button_buy.init(infos[2].obj);
		 registChild(Button_buy);
		 Image_left = new UIImageLoader();
		 Image_left.name = "Image_left";
		 Image_left.init(infos[3].obj);
		 registChild(Image_left);
		 Text_buy = new UIText();
		 Text_buy.name = "Text_buy";
		 Text_buy.init(infos[4].obj);
		 registChild(Text_buy);
		 Text_title = new UIText();
		 Text_title.name = "Text_title";
		 Text_title.init(infos[5].obj);
		 registChild(Text_title);
		 Text_word = new UIText();
		 Text_word.name = "Text_word";
		 Text_word.init(infos[6].obj);
		 registChild(Text_word);
		 Image_rmb = new UIImage();
		 Image_rmb.name = "Image_rmb";
		 Image_rmb.init(infos[7].obj);
		 registChild(Image_rmb);
		 Image_coin = new UIImage();
		 Image_coin.name = "Image_coin";
		 Image_coin.init(infos[8].obj);
		 registChild(Image_coin);
		 // image_bg is a raw image loader at export 9, the last index read.
		 image_bg = new UIRawImageLoader();
		 image_bg.name = "image_bg";
		 image_bg.init(infos[9].obj);
		 registChild(image_bg);
	}
}
