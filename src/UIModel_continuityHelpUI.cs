/*
 * Binds one button and four labels of a help panel to the prefab's first five exports, in
 * declaration order.
 */
using ShineEngine;

public class UIModel_continuityHelpUI:UIModel
{
	public UIButton Button;
	public UIText Text;
	public UIText item0_text;
	public UIText item1_text;
	public UIText item2_text;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		Button=new UIButton();
		Button.name="Button";
		Button.init(export[0].obj);
		registChild(Button);
		Text=new UIText();
		Text.name="Text";
		Text.init(export[1].obj);
		registChild(Text);
		// item0_text, item1_text and item2_text take exports 2, 3 and 4. Their order in the prefab
		// decides which label each field controls.
		item0_text=new UIText();
		item0_text.name="item0_text";
		item0_text.init(export[2].obj);
		registChild(item0_text);
		item1_text=new UIText();
		item1_text.name="item1_text";
		item1_text.init(export[3].obj);
		registChild(item1_text);
		item2_text=new UIText();
		item2_text.name="item2_text";
		item2_text.init(export[4].obj);
		registChild(item2_text);
	}
}
