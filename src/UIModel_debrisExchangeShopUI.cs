/*
 * Binds fifteen exported prefab nodes to typed fields for a panel that pairs a scrolling list of
 * UIElement_debrisExchangeShop entries with an exchange section of add, minus, max, slider, no and
 * yes controls. init runs base.init, reads the UIElementComponent exports and binds indices 0 to
 * 14 in declaration order, naming each wrapper and registering it as a child. Fields are null
 * until init has run.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_debrisExchangeShopUI:UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	/// <summary>
	/// Generic scroll view whose entries are built by the factory passed to setCreateFunc in init.
	/// </summary>
	public UISScrollView<UIElement_debrisExchangeShop> sScroll;
	public UIText Text_unlock;
	public UIObject exchange;
	public UIText Text_exchangeName;
	public UIImageLoader Image_exchangeDebris;
	public UIText Text_exchangeDebris;
	public UIButton Button_add;
	public UIButton Button_minus;
	public UIButton Button_max;
	public UISlider Slider;
	public UIButton Button_no;
	public UIButton Button_yes;
	public UIText Text_exchangeNum;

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

		sScroll=new UISScrollView<UIElement_debrisExchangeShop>();
		// The entry factory is set before init, so it is already in place when the scroll view
		// initialises on its node; each call yields a new UIElement_debrisExchangeShop.
		sScroll.setCreateFunc(()=>new UIElement_debrisExchangeShop());
		sScroll.name="sScroll";
		sScroll.init(infos[2].obj);
		registChild(sScroll);

		Text_unlock=new UIText();
		Text_unlock.name="Text_unlock";
		Text_unlock.init(infos[3].obj);
		registChild(Text_unlock);

		// From index 4 on, the bindings cover the exchange controls, and the export list must keep
		// this order through index 14.
		exchange=new UIObject();
		exchange.name="exchange";
		exchange.init(infos[4].obj);
		registChild(exchange);

		Text_exchangeName=new UIText();
		Text_exchangeName.name="Text_exchangeName";
		Text_exchangeName.init(infos[5].obj);
		registChild(Text_exchangeName);

		Image_exchangeDebris=new UIImageLoader();
		Image_exchangeDebris.name="Image_exchangeDebris";
		Image_exchangeDebris.init(infos[6].obj);
		registChild(Image_exchangeDebris);

		Text_exchangeDebris=new UIText();
		Text_exchangeDebris.name="Text_exchangeDebris";
		Text_exchangeDebris.init(infos[7].obj);
		registChild(Text_exchangeDebris);

		Button_add=new UIButton();
		Button_add.name="Button_add";
		Button_add.init(infos[8].obj);
		registChild(Button_add);

		Button_minus=new UIButton();
		Button_minus.name="Button_minus";
		Button_minus.init(infos[9].obj);
		registChild(Button_minus);

		Button_max=new UIButton();
		Button_max.name="Button_max";
		Button_max.init(infos[10].obj);
		registChild(Button_max);

		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(infos[11].obj);
		registChild(Slider);

		Button_no=new UIButton();
		Button_no.name="Button_no";
		Button_no.init(infos[12].obj);
		registChild(Button_no);

		Button_yes=new UIButton();
		Button_yes.name="Button_yes";
		Button_yes.init(infos[13].obj);
		registChild(Button_yes);

		// This is the last binding, at index 14, so the export list needs at least fifteen entries
		// or this read throws IndexOutOfRangeException.
		Text_exchangeNum=new UIText();
		Text_exchangeNum.name="Text_exchangeNum";
		Text_exchangeNum.init(infos[14].obj);
		registChild(Text_exchangeNum);

	}
}
/// GENERATE EXPORT END
