/*
 * Wraps two exported widgets after the base setup: a gift button from infos[0] and a
 * finished-state image from infos[1]. Both fields start null and are filled by init.
 */
using ShineEngine;

/// <summary>
/// 自动生成
/// </summary>
public class UIElement_personalAdventureGift:UIElement
{
	///<summary>
	///button
	///</summary>
	public UIButton Button_gift;
	///<summary>
	///Image
	///</summary>
	public UIImage Image_giftFinish;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The prefab needs at least two export entries, in this order.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(infos[0].obj);
		registChild(Button_gift);
		
		Image_giftFinish=new UIImage();
		Image_giftFinish.name="Image_giftFinish";
		Image_giftFinish.init(infos[1].obj);
		registChild(Image_giftFinish);
		
	}
}
