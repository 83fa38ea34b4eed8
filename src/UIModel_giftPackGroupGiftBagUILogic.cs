/*
 * Binds the seven exported elements of a gift-bag panel to typed fields by their position in the
 * exports array, after base.init has run. The elements are close and buy buttons, two texts, an
 * item container and two images.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupGiftBagUILogic:UIModel
{
	public UIButton Button_close;
	public UIText explains;
	public UIButton buy;
	public UIObject items;
	public UIImage Image_icon;
	public UIImage Image_rmb;
	public UIText title;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		// Seven entries are read, indices 0 to 6. A reordered exports list would bind the wrong
		// GameObject to a field, and a shorter one would throw.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		explains=new UIText();
		explains.name="explains";
		explains.init(exports[1].obj);
		registChild(explains);
		buy=new UIButton();
		buy.name="buy";
		buy.init(exports[2].obj);
		registChild(buy);
		items=new UIObject();
		items.name="items";
		items.init(exports[3].obj);
		registChild(items);
		Image_icon=new UIImage();
		Image_icon.name="Image_icon";
		Image_icon.init(exports[4].obj);
		registChild(Image_icon);
		Image_rmb=new UIImage();
		Image_rmb.name="Image_rmb";
		Image_rmb.init(exports[5].obj);
		registChild(Image_rmb);
		title=new UIText();
		title.name="title";
		title.init(exports[6].obj);
		registChild(title);
	}
}
