/*
 * Binds eight exported objects to typed wrappers by position. Indexes 0 to 5 match
 * UIElement_commonResourceColumnItem field for field, and Effect_streamer and Effect_boom take
 * indexes 6 and 7. init creates, names, initializes and registers each one in index order.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_commonResourceColumnItem2
/// </summary>
public class UIElement_commonResourceColumnItem2:UIElement
{
	public UIButton Button;
	public UIImageLoader Image_icon;
	public UIText Text_num;
	public UIText Text_addNum;
	public UIImage Image_red;
	public UIImage Image_add;
	public UIObject Effect_streamer;
	public UIObject Effect_boom;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Because binding is by position, the prefab's exports must hold at least eight entries in
		// this exact order. Otherwise init throws or attaches names to the wrong objects.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button=new UIButton();
		Button.name="Button";
		Button.init(exports[0].obj);
		registChild(Button);
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(exports[1].obj);
		registChild(Image_icon);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(exports[2].obj);
		registChild(Text_num);
		Text_addNum=new UIText();
		Text_addNum.name="Text_addNum";
		Text_addNum.init(exports[3].obj);
		registChild(Text_addNum);
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(exports[4].obj);
		registChild(Image_red);
		Image_add=new UIImage();
		Image_add.name="Image_add";
		Image_add.init(exports[5].obj);
		registChild(Image_add);
		// Effect_streamer and Effect_boom are wrapped as plain UIObject, with no image or text
		// wrapper type of their own.
		Effect_streamer=new UIObject();
		Effect_streamer.name="Effect_streamer";
		Effect_streamer.init(exports[6].obj);
		registChild(Effect_streamer);
		Effect_boom=new UIObject();
		Effect_boom.name="Effect_boom";
		Effect_boom.init(exports[7].obj);
		registChild(Effect_boom);
	}
}
