/// <summary>
/// Binds six children to exports 0 to 5 of a GameObject's UIElementComponent, creating, naming,
/// initialising and registering each in turn. The child at index 2 is a UIElement_itemCommon2,
/// whose init performs that class's own binding on the entry it receives.
/// </summary>
public class UIElement_threeClearAdPanel:ShineEngine.UIElement
{
    public ShineEngine.UIButton Button_close;
    public ShineEngine.UIText Text_title;
    public UIElement_itemCommon2 itemCommon2_1;
    public ShineEngine.UIButton Button_buy;
    public ShineEngine.UIText Text_buyCount;
    public ShineEngine.UIText Text_content;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// At least six exports are needed, since indices 0 through 5 are read in order. A missing
	// component makes this line throw.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	Button_close=new ShineEngine.UIButton();
	Button_close.name="Button_close";
	Button_close.init(infos[0].obj);
	registChild(Button_close);
	Text_title=new ShineEngine.UIText();
	Text_title.name="Text_title";
	Text_title.init(infos[1].obj);
	registChild(Text_title);
	itemCommon2_1=new UIElement_itemCommon2();
	itemCommon2_1.name="itemCommon2_1";
	itemCommon2_1.init(infos[2].obj);
	registChild(itemCommon2_1);
	Button_buy=new ShineEngine.UIButton();
	Button_buy.name="Button_buy";
	Button_buy.init(infos[3].obj);
	registChild(Button_buy);
	Text_buyCount=new ShineEngine.UIText();
	Text_buyCount.name="Text_buyCount";
	Text_buyCount.init(infos[4].obj);
	registChild(Text_buyCount);
	Text_content=new ShineEngine.UIText();
	Text_content.name="Text_content";
	Text_content.init(infos[5].obj);
	registChild(Text_content);
}
}
