/*
 * Binds a free-ad purchase panel's five exported elements to fields by export index, after
 * base.init. Each wrapper is named, initialized on its entry's GameObject and handed to
 * registChild before the next one is created.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIModel_giftPackGroupFreeAdUILogic:UIModel
{
	public UIRawImage Image_bg;
	public UIObject freeAd;
	public UIElement_freeAdViewItem freeAdViewItem;
	public UIButton buyBtn;
	public UIText rmbText;

	public override void init(GameObject obj)
	{
		base.init(obj);
	
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_bg=new UIRawImage();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[0].obj);
		registChild(Image_bg);
		freeAd=new UIObject();
		freeAd.name="freeAd";
		freeAd.init(exports[1].obj);
		registChild(freeAd);
		// Export 2 is wrapped in the nested element type UIElement_freeAdViewItem rather than a
		// plain UIObject, so it gets that type's init on the same GameObject.
		freeAdViewItem=new UIElement_freeAdViewItem();
		freeAdViewItem.name="freeAdViewItem";
		freeAdViewItem.init(exports[2].obj);
		registChild(freeAdViewItem);
		buyBtn=new UIButton();
		buyBtn.name="buyBtn";
		buyBtn.init(exports[3].obj);
		registChild(buyBtn);
		rmbText=new UIText();
		rmbText.name="rmbText";
		rmbText.init(exports[4].obj);
		registChild(rmbText);
	}
}
