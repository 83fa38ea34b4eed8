/*
 * Binds an exchange shop screen: init reads three exports in order, wiring a close button, a title
 * text and a scroll view whose items are UIElement_exchangeShopStage.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_exchangeShopUI:UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	public UISScrollView<UIElement_exchangeShopStage> sScroll;

	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[1].obj);
		registChild(Text_title);
		
		sScroll=new UISScrollView<UIElement_exchangeShopStage>();
		// The item factory is set before init, so it is already in place when init runs; each call
		// of the lambda returns a new element.
		sScroll.setCreateFunc(()=>new UIElement_exchangeShopStage());
		sScroll.name="sScroll";
		sScroll.init(infos[2].obj);
		registChild(sScroll);
		
	}
}
