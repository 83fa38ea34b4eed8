/*
 * Wraps five exports of obj's UIElementComponent, indices 0–4, as a button, two texts, an image
 * and a UIObject. Each is named, initialised and registered in that order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// gridTaskBoxItem
/// </summary>
public class UIElement_gridTaskBoxItem:UIElement
{
	public UIButton Button;
	public UIText Text_num;
	public UIObject effectRoot;
	public UIImage Image_lock;
	public UIText Text_title;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// UIElement_gridTaskDayMapItem builds this element from its own exports[0], so this array
		// belongs to that child object and needs at least five entries.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[1].obj);
		registChild(Text_num);
		effectRoot=new UIObject();
		effectRoot.name="effectRoot";
		effectRoot.init(infos[2].obj);
		registChild(effectRoot);
		Image_lock=new UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(infos[3].obj);
		registChild(Image_lock);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[4].obj);
		registChild(Text_title);
	}
}
