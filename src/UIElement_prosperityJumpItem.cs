/*
 * Binds a jump button's five widgets to fields from exports 0 to 4 after the base setup: an icon
 * loader, a text, a button, a lock image and a red-dot image. Each is named, initialized and
 * registered as a child, and all start null until init runs.
 */
using ShineEngine;

/// <summary>
/// 富甲天下跳转按钮（自动生成）
/// </summary>
public class UIElement_prosperityJumpItem:UIElement
{
	///<summary>
	///图标
	///</summary>
	public UIImageLoader Image_icon;
	///<summary>
	///文本
	///</summary>
	public UIText Text;
	///<summary>
	///按钮
	///</summary>
	public UIButton Button;
	///<summary>
	///Image_lock
	///</summary>
	public UIImage Image_lock;
	///<summary>
	///Image_红点
	///</summary>
	public UIImage Image_red;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The prefab needs at least five export entries, in this order.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[0].obj);
		registChild(Image_icon);
		
		Text=new UIText();
		Text.name="Text";
		Text.init(infos[1].obj);
		registChild(Text);
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[2].obj);
		registChild(Button);
		
		Image_lock=new UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(infos[3].obj);
		registChild(Image_lock);
		
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(infos[4].obj);
		registChild(Image_red);
		
	}
}
