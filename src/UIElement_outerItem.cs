/*
 * Binds the gift-pack template's twelve exported widgets to typed fields. init runs the base setup
 * and fetches the exports array from the UIElementComponent on obj. For indices 0 to 11 it creates
 * the matching wrapper, names it after its field, initializes it on infos[i].obj and registers it
 * as a child. The fields start null and are filled only when init runs.
 */
using ShineEngine;

/// <summary>
/// 礼包基础模板(自动生成)
/// </summary>
public class UIElement_outerItem:UIElement
{
	///<summary>
	///倒计时
	///</summary>
	public UIText Text_countDown;
	///<summary>
	///热区
	///</summary>
	public UIButton Button;
	///<summary>
	///小红数字
	///</summary>
	public UIImage red;
	///<summary>
	///图标
	///</summary>
	public UIImageLoader Image_icon;
	/// <summary>
	/// Wrapped from exports[4] as a UIImage; it has no description of its own.
	/// </summary>
	public UIImage freeIcon;
	///<summary>
	///双倍礼包角标
	///</summary>
	public UIImage Image_double;
	///<summary>
	///百分比文本
	///</summary>
	public UIText Text_percent;
	///<summary>
	///百分比图标
	///</summary>
	public UIImage Image_percent;
	///<summary>
	///礼包新角标
	///</summary>
	public UIImage new_icon;
	///<summary>
	///存钱罐满了角标
	///</summary>
	public UIImage Image_pigSavingPotFull;
	///<summary>
	///存钱罐满了文本
	///</summary>
	public UIText Text_pigSavingPotFull;
	///<summary>
	///存钱罐满了框的特效
	///</summary>
	public UIObject Effect_pigSavingPotFull;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Index order must match the prefab's export list: Text_countDown is infos[0] and
		// Effect_pigSavingPotFull is infos[11]. The list therefore needs at least 12 entries or
		// init throws.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_countDown=new UIText();
		Text_countDown.name="Text_countDown";
		Text_countDown.init(infos[0].obj);
		registChild(Text_countDown);
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[1].obj);
		registChild(Button);
		
		red=new UIImage();
		red.name="red";
		red.init(infos[2].obj);
		registChild(red);
		
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[3].obj);
		registChild(Image_icon);
		
		freeIcon=new UIImage();
		freeIcon.name="freeIcon";
		freeIcon.init(infos[4].obj);
		registChild(freeIcon);
		
		Image_double=new UIImage();
		Image_double.name="Image_double";
		Image_double.init(infos[5].obj);
		registChild(Image_double);
		
		Text_percent=new UIText();
		Text_percent.name="Text_percent";
		Text_percent.init(infos[6].obj);
		registChild(Text_percent);
		
		Image_percent=new UIImage();
		Image_percent.name="Image_percent";
		Image_percent.init(infos[7].obj);
		registChild(Image_percent);
		
		new_icon=new UIImage();
		new_icon.name="new_icon";
		new_icon.init(infos[8].obj);
		registChild(new_icon);
		
		Image_pigSavingPotFull=new UIImage();
		Image_pigSavingPotFull.name="Image_pigSavingPotFull";
		Image_pigSavingPotFull.init(infos[9].obj);
		registChild(Image_pigSavingPotFull);
		
		Text_pigSavingPotFull=new UIText();
		Text_pigSavingPotFull.name="Text_pigSavingPotFull";
		Text_pigSavingPotFull.init(infos[10].obj);
		registChild(Text_pigSavingPotFull);
		
		// This is the only UIObject here; the other eleven fields use image, text or button
		// wrappers.
		Effect_pigSavingPotFull=new UIObject();
		Effect_pigSavingPotFull.name="Effect_pigSavingPotFull";
		Effect_pigSavingPotFull.init(infos[11].obj);
		registChild(Effect_pigSavingPotFull);
		
	}
}
