/*
 * Wraps five exports of obj's UIElementComponent, taken at indices 0–4, as a button, an image, two
 * texts and a raw image. Each is named, initialised and registered as a child in index order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// giftPackageButton
/// </summary>
public class UIElement_giftPackageButton:UIElement
{
	public UIButton Button;
	public UIImage Image_rmb;
	public UIText Text_rmb;
	public UIText Text_sold;
	public UIRawImage liuguang;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// The array needs five or more entries, because index 4 (liuguang) is the last one read.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);
		Image_rmb=new UIImage();
		Image_rmb.name="Image_rmb";
		Image_rmb.init(infos[1].obj);
		registChild(Image_rmb);
		Text_rmb=new UIText();
		Text_rmb.name="Text_rmb";
		Text_rmb.init(infos[2].obj);
		registChild(Text_rmb);
		Text_sold=new UIText();
		Text_sold.name="Text_sold";
		Text_sold.init(infos[3].obj);
		registChild(Text_sold);
		liuguang=new UIRawImage();
		liuguang.name="liuguang";
		liuguang.init(infos[4].obj);
		registChild(liuguang);
	}
}
