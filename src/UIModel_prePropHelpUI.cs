/*
 * Binds a prefab's four exported elements, slots 0 to 3, to the close button, title text, items
 * container and continue text. Once init has run, screen code can reach them through these fields.
 */
using ShineEngine;

/// <summary>
/// 推荐道具
///</summary>
public class UIModel_prePropHelpUI:UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	public UIObject items;
	public UIText Text_continue;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] es=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(es[0].obj);
		registChild(Button_close);

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(es[1].obj);
		registChild(Text_title);

		items=new UIObject();
		items.name="items";
		items.init(es[2].obj);
		registChild(items);

		Text_continue=new UIText();
		Text_continue.name="Text_continue";
		Text_continue.init(es[3].obj);
		registChild(Text_continue);
	}
}
