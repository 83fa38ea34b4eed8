/*
 * Binds six exported children of one entry to typed wrappers in init: a name text, a root button,
 * a level text and three image loaders. init reads the UIElementComponent export array by position
 * and passes each wrapper to registChild.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityChatHelpItem:UIElement
{
	public UIText Text_name;
	public UIButton root;
	public UIText level;
	public UIImageLoader headBg;
	public UIImageLoader headIcon;
	public UIImageLoader itemIcon;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// The export array must hold at least six entries in the order used below (slots 0 to 5);
		// root sits at slot 1, between the two texts.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[0].obj);
		registChild(Text_name);
		
		root=new UIButton();
		root.name="root";
		root.init(infos[1].obj);
		registChild(root);
		
		level=new UIText();
		level.name="level";
		level.init(infos[2].obj);
		registChild(level);
		
		headBg=new UIImageLoader();
		headBg.name="headBg";
		headBg.init(infos[3].obj);
		registChild(headBg);
		
		headIcon=new UIImageLoader();
		headIcon.name="headIcon";
		headIcon.init(infos[4].obj);
		registChild(headIcon);
		
		itemIcon=new UIImageLoader();
		itemIcon.name="itemIcon";
		itemIcon.init(infos[5].obj);
		registChild(itemIcon);
	}
}
