/*
 * Binds eight exported prefab nodes, indices 0 to 7, to typed fields: init initialises the base
 * model, reads the UIElementComponent exports and for each wrapper sets its name, initialises it
 * on its node and registers it as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_decorateBuyUI:UIModel
{
	public UIButton button_close;
	public UIText text_context;
	public UIObject costItem;
	public UIObject costRoot;
	public UIImageLoader Image_cost;
	public UIText Text_cost;
	public UIButton btn_yes;
	public UIText Text_yes;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(infos[0].obj);
		registChild(button_close);

		text_context=new UIText();
		text_context.name="text_context";
		text_context.init(infos[1].obj);
		registChild(text_context);

		// costItem and costRoot are plain UIObject wrappers at indices 2 and 3, bound before the
		// cost image and text at 4 and 5.
		costItem=new UIObject();
		costItem.name="costItem";
		costItem.init(infos[2].obj);
		registChild(costItem);

		costRoot=new UIObject();
		costRoot.name="costRoot";
		costRoot.init(infos[3].obj);
		registChild(costRoot);

		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(infos[4].obj);
		registChild(Image_cost);

		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(infos[5].obj);
		registChild(Text_cost);

		btn_yes=new UIButton();
		btn_yes.name="btn_yes";
		btn_yes.init(infos[6].obj);
		registChild(btn_yes);

		Text_yes=new UIText();
		Text_yes.name="Text_yes";
		Text_yes.init(infos[7].obj);
		registChild(Text_yes);

	}
}
/// GENERATE EXPORT END
