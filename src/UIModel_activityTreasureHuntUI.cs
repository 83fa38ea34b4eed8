/*
 * Wires the activityTreasureHuntUI prefab's twenty-five exports, indices 0 to 24, to public widget
 * fields. These include a scroll list of UIElement_activityTreasure, a group of progress-related
 * images and containers, two custom time elements, image loaders, buttons and texts. init obtains
 * the export array after base setup and visits every slot in ascending order. For each it creates
 * the widget, names it, initialises it on that GameObject and registers it with this model.
 * Because binding is positional, any insertion or removal in the prefab's export list shifts every
 * later field onto a different object.
 */
using ShineEngine;

/// <summary>
/// UI模板(activityTreasureHuntUI)
/// </summary>
public class UIModel_activityTreasureHuntUI:UIModel
{
	/// <summary>
	/// 关闭(按钮)组件
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// 底部物品(滚动列表)组件
	/// </summary>
	public UISScrollView<UIElement_activityTreasure> bottom_Scroll_skins;

	/// <summary>
	/// 前往(按钮)组件
	/// </summary>
	public UIButton BtnGo;

	/// <summary>
	/// 标题(文本框)组件
	/// </summary>
	public UIText Text_title;

	/// <summary>
	/// 进度(图片)组件
	/// </summary>
	public UIImage current_process;

	/// <summary>
	/// 当前进度(文本框)组件
	/// </summary>
	public UIText current_count;

	/// <summary>
	/// 滚动条Group(容器)组件
	/// </summary>
	public UIObject ScrollProgress;

	/// <summary>
	/// 把手(容器)组件
	/// </summary>
	public UIObject progress_handle;

	/// <summary>
	/// 进度条(容器)组件
	/// </summary>
	public UIObject progress;

	/// <summary>
	/// 背景(图片)组件
	/// </summary>
	public UIImage progress_Background;

	/// <summary>
	/// 滑块(容器)组件
	/// </summary>
	public UIObject progress_slider;

	/// <summary>
	/// 图标(图片)组件
	/// </summary>
	public UIImage progress_Img;

	/// <summary>
	/// 前景(容器)组件
	/// </summary>
	public UIObject front;

	/// <summary>
	/// 前景中(容器)组件
	/// </summary>
	public UIObject front_middle;

	/// <summary>
	/// 层级问题(容器)组件
	/// </summary>
	public UIObject front_middle_left;

	/// <summary>
	/// 帮助按钮(按钮)组件
	/// </summary>
	public UIButton Button_help;

	/// <summary>
	/// 预览时间(UIElement_node_time2)组件
	/// </summary>
	public UIElement_node_time2 node_time2;

	/// <summary>
	/// 预览图片(图片读取器)组件
	/// </summary>
	public UIImageLoader Image_icon2_show;

	/// <summary>
	/// 背景(图片)组件
	/// </summary>
	public UIImage bg;

	/// <summary>
	/// 首充动画(容器)组件
	/// </summary>
	public UIObject firstAnim;

	/// <summary>
	/// 兑换(按钮)组件
	/// </summary>
	public UIButton BtnOk;

	/// <summary>
	/// 运营时间(UIElement_node_time)组件
	/// </summary>
	public UIElement_node_time node_time;

	/// <summary>
	/// (图片)组件
	/// </summary>
	public UIImage bg_first;

	/// <summary>
	/// (图片读取器)组件
	/// </summary>
	public UIImageLoader current_image;

	/// <summary>
	/// (文本框)组件
	/// </summary>
	public UIText Text_desc;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// Base init precedes every child registration, because the children are attached to this
		// model.
		base.init(obj);

		// At least 25 exports are required. With 20, for example, slots 0 to 19 bind, exports[20]
		// throws, and BtnOk, node_time, bg_first, current_image and Text_desc remain null.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		// The item factory is installed before init, so each UIElement_activityTreasure entry the
		// list needs can be created from the moment it is initialised on slot 1.
		bottom_Scroll_skins=new UISScrollView<UIElement_activityTreasure>();
		bottom_Scroll_skins.setCreateFunc(()=>
		{
			return new UIElement_activityTreasure();
		});
		bottom_Scroll_skins.name="bottom_Scroll_skins";
		bottom_Scroll_skins.init(exports[1].obj);
		registChild(bottom_Scroll_skins);
		BtnGo=new UIButton();
		BtnGo.name="BtnGo";
		BtnGo.init(exports[2].obj);
		registChild(BtnGo);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[3].obj);
		registChild(Text_title);
		current_process=new UIImage();
		current_process.name="current_process";
		current_process.init(exports[4].obj);
		registChild(current_process);
		current_count=new UIText();
		current_count.name="current_count";
		current_count.init(exports[5].obj);
		registChild(current_count);
		// ScrollProgress, progress_handle, progress, progress_Background, progress_slider and
		// progress_Img occupy slots 6 to 11. Each is registered directly on this model, not on one
		// another.
		ScrollProgress=new UIObject();
		ScrollProgress.name="ScrollProgress";
		ScrollProgress.init(exports[6].obj);
		registChild(ScrollProgress);
		progress_handle=new UIObject();
		progress_handle.name="progress_handle";
		progress_handle.init(exports[7].obj);
		registChild(progress_handle);
		progress=new UIObject();
		progress.name="progress";
		progress.init(exports[8].obj);
		registChild(progress);
		progress_Background=new UIImage();
		progress_Background.name="progress_Background";
		progress_Background.init(exports[9].obj);
		registChild(progress_Background);
		progress_slider=new UIObject();
		progress_slider.name="progress_slider";
		progress_slider.init(exports[10].obj);
		registChild(progress_slider);
		progress_Img=new UIImage();
		progress_Img.name="progress_Img";
		progress_Img.init(exports[11].obj);
		registChild(progress_Img);
		front=new UIObject();
		front.name="front";
		front.init(exports[12].obj);
		registChild(front);
		front_middle=new UIObject();
		front_middle.name="front_middle";
		front_middle.init(exports[13].obj);
		registChild(front_middle);
		front_middle_left=new UIObject();
		front_middle_left.name="front_middle_left";
		front_middle_left.init(exports[14].obj);
		registChild(front_middle_left);
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[15].obj);
		registChild(Button_help);
		// node_time2 at slot 16 and node_time at slot 21 are different custom element types, so
		// each gets its own field and export.
		node_time2=new UIElement_node_time2();
		node_time2.name="node_time2";
		node_time2.init(exports[16].obj);
		registChild(node_time2);
		Image_icon2_show=new UIImageLoader();
		Image_icon2_show.name="Image_icon2_show";
		Image_icon2_show.init(exports[17].obj);
		registChild(Image_icon2_show);
		bg=new UIImage();
		bg.name="bg";
		bg.init(exports[18].obj);
		registChild(bg);
		firstAnim=new UIObject();
		firstAnim.name="firstAnim";
		firstAnim.init(exports[19].obj);
		registChild(firstAnim);
		BtnOk=new UIButton();
		BtnOk.name="BtnOk";
		BtnOk.init(exports[20].obj);
		registChild(BtnOk);
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[21].obj);
		registChild(node_time);
		bg_first=new UIImage();
		bg_first.name="bg_first";
		bg_first.init(exports[22].obj);
		registChild(bg_first);
		current_image=new UIImageLoader();
		current_image.name="current_image";
		current_image.init(exports[23].obj);
		registChild(current_image);
		// Slot 24 is the highest index read, so the prefab must export 25 objects.
		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(exports[24].obj);
		registChild(Text_desc);
	}
}
