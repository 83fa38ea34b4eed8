/*
 * Binds four exported children to wrappers in init: a head button, border and head image loaders,
 * and a name text. They are taken from the UIElementComponent export array at slots 0 to 3 in that
 * order, and each is passed to registChild.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityGiftInfoItem:UIElement
{
	public UIButton Button_head;
	public UIImageLoader Image_border;
	public UIImageLoader Image_head;
	public UIText Text_name;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_head=new UIButton();
		Button_head.name="Button_head";
		Button_head.init(infos[0].obj);
		registChild(Button_head);
		
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(infos[1].obj);
		registChild(Image_border);
		
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(infos[2].obj);
		registChild(Image_head);
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[3].obj);
		registChild(Text_name);
	}
}
