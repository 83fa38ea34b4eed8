/*
 * Binds a help screen's prefab to typed wrappers. init takes the export list from the root's
 * UIElementComponent and works through its sixteen slots. For each slot it creates a wrapper,
 * names it, initialises it on the exported object and registers it as a child. Slots are matched
 * by position, so field k receives exports[k] whatever that object is called. The three scroll
 * views get an item factory before their init. Every field stays null until init has run, since
 * the constructor does no work.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameHelpUI:UIModel
{
	/** 关闭按钮 */
	public UIButton Button_close;
	/** 2D对象 */
	public UIToggle label_left_toggle1;
	/** 2D对象 */
	public UIToggle label_left_toggle2;
	/** 2D对象 */
	public UIObject label_left;
	/** 等级S滚动框 */
	public UISScrollView<UIElement_itemHelp> level_sScrollView;
	/** 2D对象 */
	public UISlider level_Slider;
	/** 2D对象 */
	public UISlider prop_Slider;
	/** 魔法物品S滚动框 */
	public UISScrollView<UIElement_itemHelp> prop_sScrollView;
	/** 问题说明标题 */
	public UIText Text_Title;
	/** 魔法物品2D组 */
	public UIObject prop;
	/** 游戏攻略2D组 */
	public UIObject level;
	/** 按键 */
	public UIToggle label_left_toggle0;
	/** 视频列表S滚动框 */
	public UISScrollView<UIElement_video> guide_sScrollView;
	/** 底部提示文本=无匹配中的视频列表 */
	public UIText guide_Text_empty;
	/** 视频列表2D组 */
	public UIObject guide;
	/** 元件占位 */
	public UIElement_videoComponent videoComponent;
	
	/// <summary>
	/// The base init runs before any child wrapper is created or registered.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The exports array must hold at least sixteen entries in the order the fields are read
		// below. A shorter array makes a read such as arr[15] throw IndexOutOfRangeException.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(arr[0].obj);
		registChild(Button_close);
		label_left_toggle1=new UIToggle();
		label_left_toggle1.name="label_left_toggle1";
		label_left_toggle1.init(arr[1].obj);
		registChild(label_left_toggle1);
		label_left_toggle2=new UIToggle();
		label_left_toggle2.name="label_left_toggle2";
		label_left_toggle2.init(arr[2].obj);
		registChild(label_left_toggle2);
		label_left=new UIObject();
		label_left.name="label_left";
		label_left.init(arr[3].obj);
		registChild(label_left);
		level_sScrollView=new UISScrollView<UIElement_itemHelp>();
		// The factory is registered before init, so it is already in place when init runs. Each
		// call returns a fresh UIElement_itemHelp.
		level_sScrollView.setCreateFunc(()=>
		{
			return new UIElement_itemHelp();
		});
		level_sScrollView.name="level_sScrollView";
		level_sScrollView.init(arr[4].obj);
		registChild(level_sScrollView);
		level_Slider=new UISlider();
		level_Slider.name="level_Slider";
		level_Slider.init(arr[5].obj);
		registChild(level_Slider);
		prop_Slider=new UISlider();
		prop_Slider.name="prop_Slider";
		prop_Slider.init(arr[6].obj);
		registChild(prop_Slider);
		prop_sScrollView=new UISScrollView<UIElement_itemHelp>();
		// This list uses the same item type as the level list, but it is a separate wrapper bound
		// to arr[7] rather than arr[4].
		prop_sScrollView.setCreateFunc(()=>
		{
			return new UIElement_itemHelp();
		});
		prop_sScrollView.name="prop_sScrollView";
		prop_sScrollView.init(arr[7].obj);
		registChild(prop_sScrollView);
		Text_Title=new UIText();
		Text_Title.name="Text_Title";
		Text_Title.init(arr[8].obj);
		registChild(Text_Title);
		prop=new UIObject();
		prop.name="prop";
		prop.init(arr[9].obj);
		registChild(prop);
		level=new UIObject();
		level.name="level";
		level.init(arr[10].obj);
		registChild(level);
		label_left_toggle0=new UIToggle();
		label_left_toggle0.name="label_left_toggle0";
		label_left_toggle0.init(arr[11].obj);
		registChild(label_left_toggle0);
		guide_sScrollView=new UISScrollView<UIElement_video>();
		// The video list builds UIElement_video items, unlike the two help lists.
		guide_sScrollView.setCreateFunc(()=>
		{
			return new UIElement_video();
		});
		guide_sScrollView.name="guide_sScrollView";
		guide_sScrollView.init(arr[12].obj);
		registChild(guide_sScrollView);
		guide_Text_empty=new UIText();
		guide_Text_empty.name="guide_Text_empty";
		guide_Text_empty.init(arr[13].obj);
		registChild(guide_Text_empty);
		guide=new UIObject();
		guide.name="guide";
		guide.init(arr[14].obj);
		registChild(guide);
		// videoComponent is an element type, yet it goes through the same name, init and register
		// steps as the basic controls. It is bound to the last slot, arr[15].
		videoComponent=new UIElement_videoComponent();
		videoComponent.name="videoComponent";
		videoComponent.init(arr[15].obj);
		registChild(videoComponent);
	}
	
	/// <summary>
	/// The constructor does no work, so the model is usable only after init.
	/// </summary>
	public UIModel_gameHelpUI()
	{
		
	}
}
