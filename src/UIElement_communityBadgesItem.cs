/*
 * Binds four exported objects by index: a title text at 0, two buttons at 1 and 2, and an image
 * loader at 3. Each is named, initialized and registered as a child in that order.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_communityBadgesItem
/// </summary>
public class UIElement_communityBadgesItem:UIElement
{
	public UIText Text_title;
	public UIButton Button_left;
	public UIButton Button_right;
	public UIImageLoader Image_mid;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[0].obj);
		registChild(Text_title);
		// Button_left and Button_right are only wrapped here; this init attaches no click handling
		// to them.
		Button_left=new UIButton();
		Button_left.name="Button_left";
		Button_left.init(exports[1].obj);
		registChild(Button_left);
		Button_right=new UIButton();
		Button_right.name="Button_right";
		Button_right.init(exports[2].obj);
		registChild(Button_right);
		Image_mid=new UIImageLoader();
		Image_mid.name="Image_mid";
		Image_mid.init(exports[3].obj);
		registChild(Image_mid);
	}
}
