/*
 * Binds four exported children to typed wrappers in init and passes each to registChild: title and
 * context texts at slots 0 and 1, and left and right buttons at slots 2 and 3. The export array
 * therefore needs at least four entries.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityJoinItem:UIElement
{
	public UIText Text_title;
	public UIText Text_context;
	public UIButton Button_left;
	public UIButton Button_right;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[0].obj);
		registChild(Text_title);
		
		Text_context=new UIText();
		Text_context.name="Text_context";
		Text_context.init(infos[1].obj);
		registChild(Text_context);
		
		Button_left=new UIButton();
		Button_left.name="Button_left";
		Button_left.init(infos[2].obj);
		registChild(Button_left);
		
		Button_right=new UIButton();
		Button_right.name="Button_right";
		Button_right.init(infos[3].obj);
		registChild(Button_right);
	}
}
