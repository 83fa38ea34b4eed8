/// <summary>
/// Binds ten named objects of a Unity UI hierarchy to typed wrappers: a close button, a background,
/// a title text, four arrow images, two grouping objects and one UIElement_itemCommon2 element.
/// init reads the exports array of the UIElementComponent on the given GameObject and takes slots 0
/// to 9 in order. For each slot it creates, names, initialises and passes the wrapper to
/// registChild, so every field is null before init.
/// </summary>
public class UIModel_commonItemTipsUI:ShineEngine.UIModel
{
	///<summary>页面关闭</summary>
	public ShineEngine.UIButton closeBtn;
	///<summary>背景</summary>
	public ShineEngine.UIImage Image_bg;
	///<summary>物品</summary>
	public ShineEngine.UIObject item;
	///<summary>物品简介版</summary>
	public UIElement_itemCommon2 itemCommon2;
	///<summary>箭头向下</summary>
	public ShineEngine.UIImage Image_arrowDown;
	///<summary>箭头向上</summary>
	public ShineEngine.UIImage Image_arrowUp;
	///<summary>物品名称</summary>
	public ShineEngine.UIText Text_title;
	///<summary>物品直接展示</summary>
	public ShineEngine.UIObject commonItemView;
	///<summary>箭头向左</summary>
	public ShineEngine.UIImage Image_arrowLeft;
	///<summary>箭头向右</summary>
	public ShineEngine.UIImage Image_arrowRight;
    /// <summary>
    /// The exports array must have at least ten entries; a shorter one throws
    /// IndexOutOfRangeException at the first missing slot.
    /// </summary>
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        //创建
        closeBtn=new ShineEngine.UIButton();
        closeBtn.name="closeBtn";
        closeBtn.init(exports[0].obj);
        registChild(closeBtn);
        //创建
        Image_bg=new ShineEngine.UIImage();
        Image_bg.name="Image_bg";
        Image_bg.init(exports[1].obj);
        registChild(Image_bg);
        //创建
        item=new ShineEngine.UIObject();
        item.name="item";
        item.init(exports[2].obj);
        registChild(item);
        //创建
        itemCommon2=new UIElement_itemCommon2();
        itemCommon2.name="itemCommon2";
        itemCommon2.init(exports[3].obj);
        registChild(itemCommon2);
        //创建
        Image_arrowDown=new ShineEngine.UIImage();
        Image_arrowDown.name="Image_arrowDown";
        Image_arrowDown.init(exports[4].obj);
        registChild(Image_arrowDown);
        //创建
        Image_arrowUp=new ShineEngine.UIImage();
        Image_arrowUp.name="Image_arrowUp";
        Image_arrowUp.init(exports[5].obj);
        registChild(Image_arrowUp);
        //创建
        Text_title=new ShineEngine.UIText();
        Text_title.name="Text_title";
        Text_title.init(exports[6].obj);
        registChild(Text_title);
        //创建
        commonItemView=new ShineEngine.UIObject();
        commonItemView.name="commonItemView";
        commonItemView.init(exports[7].obj);
        // commonItemView is slot 7, placed between the up arrow at 5 and the left arrow at 8.
        registChild(commonItemView);
        //创建
        Image_arrowLeft=new ShineEngine.UIImage();
        Image_arrowLeft.name="Image_arrowLeft";
        Image_arrowLeft.init(exports[8].obj);
        registChild(Image_arrowLeft);
        //创建
        Image_arrowRight=new ShineEngine.UIImage();
        Image_arrowRight.name="Image_arrowRight";
        Image_arrowRight.init(exports[9].obj);
        // Slot 9 is the last read.
        registChild(Image_arrowRight);
    }
}
