/*
 * Binds a vertical rank entry's prefab to typed wrappers. init runs the base setup, reads the
 * exports array from the object's UIElementComponent, and wraps each exported object in a fixed
 * order. Four number images, the index, name and value texts, a head button, loaded head and
 * border images, a background image, an icon loader and a self effect object each become
 * registered children.
 */
using ShineEngine;

/// <summary>
/// 竖排排行子项2(UIPart)
/// </summary>
public class UIElement_verticalRankItem2 : UIElement
{
	public UIImage Image_number1;
	public UIImage Image_number2;
	public UIImage Image_number3;
	public UIImage Image_number4;
	public UIText Text_index;
	public UIButton Button_head;
	public UIImageLoader Image_border;
	public UIImageLoader Image_head;
	public UIText Text_name;
	public UIImage Image_bg_other;
	public UIText Text_val;
	public UIImageLoader icon;
	public UIObject effect_self;

	/// <summary>
	/// The GameObject must carry a UIElementComponent with at least 13 exports. Fields are bound to
	/// infos[0] through infos[12] by position, so the prefab's export order and the order of these
	/// blocks must match. With fewer exports, init throws IndexOutOfRangeException partway through.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Unity's GetComponent returns null when the component is absent, so this line throws
		// before any child is built.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_number1=new UIImage();
		Image_number1.name="Image_number1";
		Image_number1.init(infos[0].obj);
		registChild(Image_number1);
		
		Image_number2=new UIImage();
		Image_number2.name="Image_number2";
		Image_number2.init(infos[1].obj);
		registChild(Image_number2);
		
		Image_number3=new UIImage();
		Image_number3.name="Image_number3";
		Image_number3.init(infos[2].obj);
		registChild(Image_number3);
		
		Image_number4=new UIImage();
		Image_number4.name="Image_number4";
		Image_number4.init(infos[3].obj);
		registChild(Image_number4);
		
		Text_index=new UIText();
		Text_index.name="Text_index";
		Text_index.init(infos[4].obj);
		registChild(Text_index);
		
		Button_head=new UIButton();
		Button_head.name="Button_head";
		Button_head.init(infos[5].obj);
		registChild(Button_head);
		
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(infos[6].obj);
		registChild(Image_border);
		
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(infos[7].obj);
		registChild(Image_head);
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[8].obj);
		registChild(Text_name);
		
		Image_bg_other=new UIImage();
		Image_bg_other.name="Image_bg_other";
		Image_bg_other.init(infos[9].obj);
		registChild(Image_bg_other);
		
		Text_val=new UIText();
		Text_val.name="Text_val";
		Text_val.init(infos[10].obj);
		registChild(Text_val);
		
		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(infos[11].obj);
		registChild(icon);
		
		effect_self=new UIObject();
		effect_self.name="effect_self";
		effect_self.init(infos[12].obj);
		registChild(effect_self);
	}
}
