/// <summary>
/// Binds six named objects of a Unity UI hierarchy to typed wrappers, including a scroll view of
/// UIElement_communityChatHelpItem entries. init reads slots 0 to 5 of the exports array on the
/// given GameObject. Each wrapper is created, named, initialised and passed to registChild.
/// </summary>
public class UIModel_communityChatHelpUI:ShineEngine.UIModel
{
	///<summary>关闭</summary>
	public ShineEngine.UIButton closebtn;
	///<summary>列表</summary>
	public ShineEngine.UISScrollView<UIElement_communityChatHelpItem> scrollview;
	///<summary>标题</summary>
	public ShineEngine.UIText title;
	public ShineEngine.UIButton btn_message;
	/// <summary>
	/// bg is typed UIButton and filled from exports[4].
	/// </summary>
	public ShineEngine.UIButton bg;
	public ShineEngine.UIText Text_info;
    /// <summary>
    /// The exports array needs at least six entries.
    /// </summary>
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        //创建
        closebtn=new ShineEngine.UIButton();
        closebtn.name="closebtn";
        closebtn.init(exports[0].obj);
        registChild(closebtn);
        //创建
        scrollview=new ShineEngine.UISScrollView<UIElement_communityChatHelpItem>();
		// The factory returns a fresh UIElement_communityChatHelpItem on each call. It is set
		// before the scroll view's init.
		scrollview.setCreateFunc(()=>
		{
			return new UIElement_communityChatHelpItem();
		});
        scrollview.name="scrollview";
        scrollview.init(exports[1].obj);
        registChild(scrollview);
        //创建
        title=new ShineEngine.UIText();
        title.name="title";
        title.init(exports[2].obj);
        registChild(title);
        //创建
        btn_message=new ShineEngine.UIButton();
        btn_message.name="btn_message";
        btn_message.init(exports[3].obj);
        registChild(btn_message);
        //创建
        bg=new ShineEngine.UIButton();
        bg.name="bg";
        bg.init(exports[4].obj);
        registChild(bg);
        //创建
        Text_info=new ShineEngine.UIText();
        Text_info.name="Text_info";
        Text_info.init(exports[5].obj);
        // Slot 5 is the last read.
        registChild(Text_info);
    }
}
