/*
 * Binds eight exported prefab nodes to typed fields, including two list views: init calls
 * base.init, reads the UIElementComponent exports and wraps entries 0 to 7 in order, naming each
 * wrapper and registering it as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_decorateShopUI:UIModel
{
	public UISCustomScrollView<UIElement_decorateItem> sScroll;
	public UIButton button_close;
	public UIText text_title;
	public UISScrollView<UIElement_decorateTabItem> tabRoot;
	public UIObject sortRoot;
	public UIDropdown Dropdown;
	public UIToggle Toggle;
	public UIText Text_has;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		// The item list is a UISCustomScrollView. Its factory returns a new UIElement_decorateItem
		// on each call and is set before init, so it is already in place when the view
		// initialises.
		sScroll=new UISCustomScrollView<UIElement_decorateItem>();
		sScroll.setCreateFunc(()=>new UIElement_decorateItem());
		sScroll.name="sScroll";
		sScroll.init(infos[0].obj);
		registChild(sScroll);

		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(infos[1].obj);
		registChild(button_close);

		text_title=new UIText();
		text_title.name="text_title";
		text_title.init(infos[2].obj);
		registChild(text_title);

		tabRoot=new UISScrollView<UIElement_decorateTabItem>();
		// The tab list follows the same order: factory first, then name, init and registration.
		tabRoot.setCreateFunc(()=>new UIElement_decorateTabItem());
		tabRoot.name="tabRoot";
		tabRoot.init(infos[3].obj);
		registChild(tabRoot);

		sortRoot=new UIObject();
		sortRoot.name="sortRoot";
		sortRoot.init(infos[4].obj);
		registChild(sortRoot);

		Dropdown=new UIDropdown();
		Dropdown.name="Dropdown";
		Dropdown.init(infos[5].obj);
		registChild(Dropdown);

		Toggle=new UIToggle();
		Toggle.name="Toggle";
		Toggle.init(infos[6].obj);
		registChild(Toggle);

		Text_has=new UIText();
		Text_has.name="Text_has";
		Text_has.init(infos[7].obj);
		registChild(Text_has);

	}
}
/// GENERATE EXPORT END
