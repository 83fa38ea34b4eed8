/*
 * Binds two exported objects to the Text_title and Text_context text wrappers, at indexes 0 and 1,
 * and registers each as a child.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_communityActiveViewBg
/// </summary>
public class UIElement_communityActiveViewBg:UIElement
{
	public UIText Text_title;
	public UIText Text_context;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// Text_title must be the first export and Text_context the second.
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[0].obj);
		registChild(Text_title);
		Text_context=new UIText();
		Text_context.name="Text_context";
		Text_context.init(exports[1].obj);
		registChild(Text_context);
	}
}
