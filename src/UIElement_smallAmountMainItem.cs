/// <summary>
/// Wires thirteen children onto the exported objects of a GameObject, reading the
/// UIElementComponent exports array by position from 0 to 12. Four of the children are
/// UIElement_itemCommon2 instances, so their init calls run that class's own binding on the entries
/// they receive, nesting one element's setup inside this one. Each child is created, named,
/// initialised and registered in turn, and the fields hold null until init has completed.
/// </summary>
public class UIElement_smallAmountMainItem:ShineEngine.UIElement
{
    public ShineEngine.UIObject items;
    public ShineEngine.UIButton button_box;
    public ShineEngine.UISkeletonGraphic spine_lock;
    public ShineEngine.UIText button_txt;
    public ShineEngine.UIButton button_buy;
    public UIElement_itemCommon2 itemCommon1;
    public ShineEngine.UIRawImage liuguang;
    public ShineEngine.UIImageLoader root;
    public UIElement_itemCommon2 itemCommon2;
    public UIElement_itemCommon2 itemCommon3;
    public UIElement_itemCommon2 itemCommon4;
    public ShineEngine.UIObject top;
    public ShineEngine.UIImage Image_rmb_left;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// Entries 0 through 12 are read. A missing component, or an exports array with fewer than 13
	// entries, throws before the later children exist.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	items=new ShineEngine.UIObject();
	items.name="items";
	items.init(infos[0].obj);
	registChild(items);
	button_box=new ShineEngine.UIButton();
	button_box.name="button_box";
	button_box.init(infos[1].obj);
	registChild(button_box);
	spine_lock=new ShineEngine.UISkeletonGraphic();
	spine_lock.name="spine_lock";
	spine_lock.init(infos[2].obj);
	registChild(spine_lock);
	button_txt=new ShineEngine.UIText();
	button_txt.name="button_txt";
	button_txt.init(infos[3].obj);
	registChild(button_txt);
	button_buy=new ShineEngine.UIButton();
	button_buy.name="button_buy";
	button_buy.init(infos[4].obj);
	registChild(button_buy);
	itemCommon1=new UIElement_itemCommon2();
	itemCommon1.name="itemCommon1";
	itemCommon1.init(infos[5].obj);
	registChild(itemCommon1);
	liuguang=new ShineEngine.UIRawImage();
	liuguang.name="liuguang";
	liuguang.init(infos[6].obj);
	registChild(liuguang);
	root=new ShineEngine.UIImageLoader();
	root.name="root";
	root.init(infos[7].obj);
	registChild(root);
	// itemCommon2 to itemCommon4 take entries 8 to 10, while itemCommon1 sits earlier at entry 5,
	// so the numbering of these fields does not follow their index order.
	itemCommon2=new UIElement_itemCommon2();
	itemCommon2.name="itemCommon2";
	itemCommon2.init(infos[8].obj);
	registChild(itemCommon2);
	itemCommon3=new UIElement_itemCommon2();
	itemCommon3.name="itemCommon3";
	itemCommon3.init(infos[9].obj);
	registChild(itemCommon3);
	itemCommon4=new UIElement_itemCommon2();
	itemCommon4.name="itemCommon4";
	itemCommon4.init(infos[10].obj);
	registChild(itemCommon4);
	top=new ShineEngine.UIObject();
	top.name="top";
	top.init(infos[11].obj);
	registChild(top);
	Image_rmb_left=new ShineEngine.UIImage();
	Image_rmb_left.name="Image_rmb_left";
	Image_rmb_left.init(infos[12].obj);
	registChild(Image_rmb_left);
}
}
