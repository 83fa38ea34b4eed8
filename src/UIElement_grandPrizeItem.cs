/*
 * Builds eight children by position from the exports of obj's UIElementComponent: texts, a button,
 * images, a UIObject and one nested UIElement_itemCommon2 at index 4. Each is named, initialised
 * on its exported object and registered in index order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// grandPrizeItem
/// </summary>
public class UIElement_grandPrizeItem:UIElement
{
	public UIText Text_stage;
	public UIText Text_name;
	public UIButton Button_box;
	public UIText Text_have;
	public UIElement_itemCommon2 itemCommon2;
	public UIImage Image_mask;
	public UIImage Image_receive;
	public UIObject Effect_current;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_stage=new UIText();
		Text_stage.name="Text_stage";
		Text_stage.init(infos[0].obj);
		registChild(Text_stage);
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[1].obj);
		registChild(Text_name);
		Button_box=new UIButton();
		Button_box.name="Button_box";
		Button_box.init(infos[2].obj);
		registChild(Button_box);
		Text_have=new UIText();
		Text_have.name="Text_have";
		Text_have.init(infos[3].obj);
		registChild(Text_have);
		// The nested itemCommon2 finishes its own init before Image_mask at index 5 is created, so
		// a failure inside it leaves indices 5–7 null.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(infos[4].obj);
		registChild(itemCommon2);
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(infos[5].obj);
		registChild(Image_mask);
		Image_receive=new UIImage();
		Image_receive.name="Image_receive";
		Image_receive.init(infos[6].obj);
		registChild(Image_receive);
		Effect_current=new UIObject();
		Effect_current.name="Effect_current";
		Effect_current.init(infos[7].obj);
		registChild(Effect_current);
	}
}
