/*
 * Binds six exported objects, indices 0 to 5, to a scroll view of UIElement_cardOuterPlaybackItem
 * elements, a close button, an input field, a search button, and a toggle with its label. Each is
 * created, named, initialized and registered, and the scroll view also gets an item factory.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_cardOuterPlaybackUI:UIModel
{
	public UISScrollView<UIElement_cardOuterPlaybackItem> scroll;
	public UIButton Button_close;
	public UIInputField InputField;
	public UIButton Button_search;
	public UIToggle Toggle;
	public UIText Toggle_Label;
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		scroll=new UISScrollView<UIElement_cardOuterPlaybackItem>();
		// The factory is set before the scroll view's name and init. It returns a new
		// UIElement_cardOuterPlaybackItem on each call, so no item instance is shared between
		// calls.
		scroll.setCreateFunc((()=>
		{
			return new UIElement_cardOuterPlaybackItem();
		})
		 );
		scroll.name="scroll";
		scroll.init(exports[0].obj);
		registChild(scroll);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		registChild(Button_close);
		InputField=new UIInputField();
		InputField.name="InputField";
		InputField.init(exports[2].obj);
		registChild(InputField);
		Button_search=new UIButton();
		Button_search.name="Button_search";
		Button_search.init(exports[3].obj);
		registChild(Button_search);
		Toggle=new UIToggle();
		Toggle.name="Toggle";
		Toggle.init(exports[4].obj);
		registChild(Toggle);
		Toggle_Label=new UIText();
		Toggle_Label.name="Toggle_Label";
		Toggle_Label.init(exports[5].obj);
		registChild(Toggle_Label);
	}
}
