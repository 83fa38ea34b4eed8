/// <summary>
/// Binds ten named objects of a Unity UI hierarchy to typed wrappers: two buttons, three
/// UIElement_communityBadgesItem elements, a UIElement_communityBadgesView, a toggle, a grouping
/// object and two images. init reads the exports array of the UIElementComponent on the given
/// GameObject and takes slots 0 to 9 in order. Each wrapper is created, named, initialised and
/// passed to registChild.
/// </summary>
public class UIModel_communityBadgesUI:ShineEngine.UIModel
{
	///<summary>关闭按钮</summary>
	public ShineEngine.UIButton button_close;
	/// <summary>
	/// Filled from exports[1], after button_close.
	/// </summary>
	public ShineEngine.UIButton Button_save;
	///<summary>框框</summary>
	public UIElement_communityBadgesItem frame;
	///<summary>图片</summary>
	public UIElement_communityBadgesItem icon;
	///<summary>背景</summary>
	public UIElement_communityBadgesItem bg;
	/// <summary>
	/// Filled from exports[5] with a UIElement_communityBadgesView.
	/// </summary>
	public UIElement_communityBadgesView communityBadgesView;
	/// <summary>
	/// Filled from exports[6] as a plain UIObject.
	/// </summary>
	public ShineEngine.UIObject ToggleGroup;
	/// <summary>
	/// Filled from exports[7], directly after ToggleGroup.
	/// </summary>
	public ShineEngine.UIToggle Toggle;
	/// <summary>
	/// Filled from exports[8].
	/// </summary>
	public ShineEngine.UIImage icon_color;
	/// <summary>
	/// Filled from exports[9], the last slot read.
	/// </summary>
	public ShineEngine.UIImage bg_color;
    /// <summary>
    /// At least ten exports are required, since slot 9 is the highest index read.
    /// </summary>
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        //创建
        button_close=new ShineEngine.UIButton();
        button_close.name="button_close";
        button_close.init(exports[0].obj);
        registChild(button_close);
        //创建
        Button_save=new ShineEngine.UIButton();
        Button_save.name="Button_save";
        Button_save.init(exports[1].obj);
        registChild(Button_save);
        //创建
        frame=new UIElement_communityBadgesItem();
        frame.name="frame";
        frame.init(exports[2].obj);
        registChild(frame);
        //创建
        icon=new UIElement_communityBadgesItem();
        icon.name="icon";
        icon.init(exports[3].obj);
        registChild(icon);
        //创建
        bg=new UIElement_communityBadgesItem();
        bg.name="bg";
        bg.init(exports[4].obj);
        registChild(bg);
        //创建
        communityBadgesView=new UIElement_communityBadgesView();
        communityBadgesView.name="communityBadgesView";
        communityBadgesView.init(exports[5].obj);
        registChild(communityBadgesView);
        //创建
        ToggleGroup=new ShineEngine.UIObject();
        ToggleGroup.name="ToggleGroup";
        ToggleGroup.init(exports[6].obj);
        registChild(ToggleGroup);
        //创建
        Toggle=new ShineEngine.UIToggle();
        Toggle.name="Toggle";
        Toggle.init(exports[7].obj);
        registChild(Toggle);
        //创建
        icon_color=new ShineEngine.UIImage();
        icon_color.name="icon_color";
        icon_color.init(exports[8].obj);
        registChild(icon_color);
        //创建
        bg_color=new ShineEngine.UIImage();
        bg_color.name="bg_color";
        bg_color.init(exports[9].obj);
        registChild(bg_color);
    }
}
