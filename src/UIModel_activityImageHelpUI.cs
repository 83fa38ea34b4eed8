/*
 * Binds the activityImageHelpUI prefab to typed ShineEngine widgets. init reads the export list
 * from the root object's UIElementComponent and wraps each entry, by fixed position, in a new
 * widget. Each widget is named, initialised on its exported GameObject and registered as a child
 * of this model. The mapping runs from index 0 to 7 and is purely positional, so the prefab's
 * export order and the order of steps here must match.
 */
using ShineEngine;

/// <summary>
/// UI模板(activityImageHelpUI)
/// </summary>
public class UIModel_activityImageHelpUI:UIModel
{
	/// <summary>
	/// 蒙版(按钮)组件
	/// </summary>
	public UIButton Image;

	/// <summary>
	/// 标题(文本框)组件
	/// </summary>
	public UIText Text_title;

	/// <summary>
	/// 物品(容器)组件
	/// </summary>
	public UIObject items;

	/// <summary>
	/// 文本(文本框)组件
	/// </summary>
	public UIText Text_word;

	/// <summary>
	/// 箭头1(图片)组件
	/// </summary>
	public UIImage Image_arrow1;

	/// <summary>
	/// 箭头1(图片)组件
	/// </summary>
	public UIImage Image_arrow2;

	/// <summary>
	/// 继续(文本框)组件
	/// </summary>
	public UIText Text_continue;

	/// <summary>
	/// (自定义)主界面引导按钮收集(UIElement_activityHelpCollect)组件
	/// </summary>
	public UIElement_activityHelpCollect activityHelpCollect;

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// Base initialisation runs first, so the model is set up on obj before any child is
		// registered with it.
		base.init(obj);

		// Unity's GetComponent returns null when the root has no UIElementComponent, and reading
		// exports then throws. An array with fewer than eight entries throws at the first missing
		// index and leaves the later fields null.
		ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;
		Image=new UIButton();
		Image.name="Image";
		Image.init(exports[0].obj);
		registChild(Image);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[1].obj);
		registChild(Text_title);
		items=new UIObject();
		items.name="items";
		items.init(exports[2].obj);
		registChild(items);
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[3].obj);
		registChild(Text_word);
		Image_arrow1=new UIImage();
		Image_arrow1.name="Image_arrow1";
		Image_arrow1.init(exports[4].obj);
		registChild(Image_arrow1);
		Image_arrow2=new UIImage();
		Image_arrow2.name="Image_arrow2";
		Image_arrow2.init(exports[5].obj);
		registChild(Image_arrow2);
		Text_continue=new UIText();
		Text_continue.name="Text_continue";
		Text_continue.init(exports[6].obj);
		registChild(Text_continue);
		activityHelpCollect=new UIElement_activityHelpCollect();
		activityHelpCollect.name="activityHelpCollect";
		activityHelpCollect.init(exports[7].obj);
		registChild(activityHelpCollect);
	}
}
