/*
 * Binds two exported children in init, a name text at slot 0 and a root button at slot 1, to
 * wrappers and passes each to registChild.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityChatItem:UIElement
{
	public UIText Text_name;
	public UIButton root;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[0].obj);
		registChild(Text_name);
		
		root=new UIButton();
		root.name="root";
		root.init(infos[1].obj);
		registChild(root);
	}
}
