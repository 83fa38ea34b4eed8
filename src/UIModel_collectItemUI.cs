/// <summary>
/// Binds named objects of a Unity UI hierarchy to typed ShineEngine wrappers: a scroll list of
/// UIElement_collect entries, two sliders, several buttons, texts, image loaders and grouping
/// objects. All binding happens in init. It reads the exports array from the UIElementComponent on
/// the given GameObject and fills exports slots 0 through 23, one per field, in the same order as
/// the fields are declared. For each field it creates the wrapper, sets its name, calls init on the
/// exported object and passes it to registChild. Each field keeps its default null until init has
/// run.
/// </summary>
public class UIModel_collectItemUI:ShineEngine.UIModel
{
	///<summary>滑动</summary>
	public ShineEngine.UISScrollView<UIElement_collect> sScrollView;
	///<summary>UISlider</summary>
	public ShineEngine.UISlider Slider;
	///<summary>Button</summary>
	public ShineEngine.UIButton detailUI_Button_Ex;
	///<summary>滑动</summary>
	public ShineEngine.UISlider detailUI_Slider;
	///<summary>+</summary>
	public ShineEngine.UIButton detailUI_Button_add;
	///<summary>-</summary>
	public ShineEngine.UIButton detailUI_Button_minus;
	/// <summary>
	/// init fills this from exports[6]; until then it is null.
	/// </summary>
	public ShineEngine.UIButton detailUI_Button_bg;
	///<summary>关闭</summary>
	public ShineEngine.UIButton Button;
	///<summary>说明</summary>
	public ShineEngine.UIButton Button_help;
	///<summary>倒计时</summary>
	public ShineEngine.UIText timeText;
	/// <summary>
	/// Bound from exports[10], the first image loader in the sequence.
	/// </summary>
	public ShineEngine.UIImageLoader detailUI_Image_item;
	/// <summary>
	/// Bound from exports[11], just before the detailUI object itself.
	/// </summary>
	public ShineEngine.UIText detailUI_Text_name;
	///<summary>详细界面</summary>
	public ShineEngine.UIObject detailUI;
	/// <summary>
	/// Bound from exports[13], right after detailUI.
	/// </summary>
	public ShineEngine.UIText detailUI_Text_total;
	///<summary>解锁提示</summary>
	public ShineEngine.UIObject unlock_tips;
	///<summary>等级文本</summary>
	public ShineEngine.UIText unlock_tips_Text_level;
	///<summary>背景</summary>
	public ShineEngine.UIImage unlock_tips_Image_bg;
	///<summary>奖励提示</summary>
	public ShineEngine.UIObject tips;
	///<summary>奖励展示</summary>
	public ShineEngine.UIObject tips_tips;
	///<summary>图标</summary>
	public ShineEngine.UIImageLoader tips_tips_Image;
	///<summary>名称</summary>
	public ShineEngine.UIText tips_tips_title;
	///<summary>描述</summary>
	public ShineEngine.UIText tips_tips_content;
	///<summary>剩余时间</summary>
	public ShineEngine.UIText lastTime;
	///<summary>文字</summary>
	public ShineEngine.UIText titleDesc;
    /// <summary>
    /// obj must carry a UIElementComponent whose exports array has at least 24 entries, because the
    /// highest slot read is 23. A shorter array throws IndexOutOfRangeException at the first
    /// missing slot, and any earlier fields are already assigned by then. Entries past slot 23 are
    /// ignored.
    /// </summary>
    public override void init(UnityEngine.GameObject obj)
    {
        // The base model is initialised on obj before any child wrapper is created or passed to
        // registChild.
        base.init(obj);
        // The array is fetched once and every field takes a fixed slot from it. Inserting,
        // removing or reordering an export on the component moves every later field onto a
        // different object.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        //创建
        sScrollView=new ShineEngine.UISScrollView<UIElement_collect>();
		// Each call returns a new UIElement_collect rather than a shared one. The factory is in
		// place before the scroll view's own init runs.
		sScrollView.setCreateFunc(()=>
		{
			return new UIElement_collect();
		});
        // Every wrapper gets its name before init, so the name is already set while init runs.
        sScrollView.name="sScrollView";
        sScrollView.init(exports[0].obj);
        registChild(sScrollView);
        //创建
        Slider=new ShineEngine.UISlider();
        Slider.name="Slider";
        Slider.init(exports[1].obj);
        registChild(Slider);
        //创建
        detailUI_Button_Ex=new ShineEngine.UIButton();
        detailUI_Button_Ex.name="detailUI_Button_Ex";
        detailUI_Button_Ex.init(exports[2].obj);
        registChild(detailUI_Button_Ex);
        //创建
        detailUI_Slider=new ShineEngine.UISlider();
        detailUI_Slider.name="detailUI_Slider";
        detailUI_Slider.init(exports[3].obj);
        registChild(detailUI_Slider);
        //创建
        detailUI_Button_add=new ShineEngine.UIButton();
        detailUI_Button_add.name="detailUI_Button_add";
        detailUI_Button_add.init(exports[4].obj);
        registChild(detailUI_Button_add);
        //创建
        detailUI_Button_minus=new ShineEngine.UIButton();
        detailUI_Button_minus.name="detailUI_Button_minus";
        detailUI_Button_minus.init(exports[5].obj);
        registChild(detailUI_Button_minus);
        //创建
        detailUI_Button_bg=new ShineEngine.UIButton();
        detailUI_Button_bg.name="detailUI_Button_bg";
        detailUI_Button_bg.init(exports[6].obj);
        registChild(detailUI_Button_bg);
        //创建
        Button=new ShineEngine.UIButton();
        Button.name="Button";
        Button.init(exports[7].obj);
        registChild(Button);
        //创建
        Button_help=new ShineEngine.UIButton();
        Button_help.name="Button_help";
        Button_help.init(exports[8].obj);
        registChild(Button_help);
        //创建
        timeText=new ShineEngine.UIText();
        timeText.name="timeText";
        timeText.init(exports[9].obj);
        registChild(timeText);
        //创建
        detailUI_Image_item=new ShineEngine.UIImageLoader();
        detailUI_Image_item.name="detailUI_Image_item";
        detailUI_Image_item.init(exports[10].obj);
        registChild(detailUI_Image_item);
        //创建
        detailUI_Text_name=new ShineEngine.UIText();
        detailUI_Text_name.name="detailUI_Text_name";
        detailUI_Text_name.init(exports[11].obj);
        registChild(detailUI_Text_name);
        //创建
        detailUI=new ShineEngine.UIObject();
        detailUI.name="detailUI";
        // The detailUI_ fields share this name as a prefix, but detailUI itself takes slot 12. It
        // comes after detailUI_Button_Ex at slot 2 and detailUI_Text_name at slot 11, so slot
        // order does not follow the naming.
        detailUI.init(exports[12].obj);
        registChild(detailUI);
        //创建
        detailUI_Text_total=new ShineEngine.UIText();
        detailUI_Text_total.name="detailUI_Text_total";
        detailUI_Text_total.init(exports[13].obj);
        registChild(detailUI_Text_total);
        //创建
        unlock_tips=new ShineEngine.UIObject();
        unlock_tips.name="unlock_tips";
        unlock_tips.init(exports[14].obj);
        registChild(unlock_tips);
        //创建
        unlock_tips_Text_level=new ShineEngine.UIText();
        unlock_tips_Text_level.name="unlock_tips_Text_level";
        unlock_tips_Text_level.init(exports[15].obj);
        registChild(unlock_tips_Text_level);
        //创建
        unlock_tips_Image_bg=new ShineEngine.UIImage();
        unlock_tips_Image_bg.name="unlock_tips_Image_bg";
        unlock_tips_Image_bg.init(exports[16].obj);
        registChild(unlock_tips_Image_bg);
        //创建
        tips=new ShineEngine.UIObject();
        tips.name="tips";
        tips.init(exports[17].obj);
        registChild(tips);
        //创建
        tips_tips=new ShineEngine.UIObject();
        tips_tips.name="tips_tips";
        tips_tips.init(exports[18].obj);
        registChild(tips_tips);
        //创建
        tips_tips_Image=new ShineEngine.UIImageLoader();
        tips_tips_Image.name="tips_tips_Image";
        tips_tips_Image.init(exports[19].obj);
        registChild(tips_tips_Image);
        //创建
        tips_tips_title=new ShineEngine.UIText();
        tips_tips_title.name="tips_tips_title";
        tips_tips_title.init(exports[20].obj);
        registChild(tips_tips_title);
        //创建
        tips_tips_content=new ShineEngine.UIText();
        tips_tips_content.name="tips_tips_content";
        tips_tips_content.init(exports[21].obj);
        registChild(tips_tips_content);
        //创建
        lastTime=new ShineEngine.UIText();
        lastTime.name="lastTime";
        lastTime.init(exports[22].obj);
        registChild(lastTime);
        //创建
        titleDesc=new ShineEngine.UIText();
        titleDesc.name="titleDesc";
        titleDesc.init(exports[23].obj);
        // Slot 23 is the last and highest index read here, which is why the exports array needs 24
        // entries.
        registChild(titleDesc);
    }
}
