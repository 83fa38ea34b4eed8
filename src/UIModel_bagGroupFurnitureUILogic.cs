/*
 * Binds eight exported prefab nodes, indices 0 to 7, to typed fields after base.init, and creates,
 * names, initialises and registers each one in declaration order; one of them is a scroll view
 * whose cells are UIElement_drawingSkinItem.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面
/// </summary>
public class UIModel_bagGroupFurnitureUILogic:ShineEngine.UIModel
{
	public ShineEngine.UIButton tips_Button_end;
	public ShineEngine.UISScrollView<UIElement_drawingSkinItem> sScrollS;
	public ShineEngine.UISlider Slider;
	public ShineEngine.UIObject tips;
	public ShineEngine.UIText tips_Text_title;
	public ShineEngine.UIObject mask;
	public ShineEngine.UIImage empty;
	public ShineEngine.UIText empty_txt;

	/// <summary>
	/// 构造函数
	/// </summary>
	public UIModel_bagGroupFurnitureUILogic() : base()
	{
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// tips_Button_end takes index 0, even though tips, the object its name starts with, is
		// only bound at 3.
		tips_Button_end=new ShineEngine.UIButton();
		tips_Button_end.name="tips_Button_end";
		tips_Button_end.init(exports[0].obj);
		this.registChild(tips_Button_end);
		
		sScrollS=new ShineEngine.UISScrollView<UIElement_drawingSkinItem>();
		// The cell factory is set before init, so it is already in place when the scroll view is
		// initialised on exports[1].obj; each call returns a new UIElement_drawingSkinItem.
		sScrollS.setCreateFunc(() => new UIElement_drawingSkinItem());
		sScrollS.name="sScrollS";
		sScrollS.init(exports[1].obj);
		this.registChild(sScrollS);
		
		Slider=new ShineEngine.UISlider();
		Slider.name="Slider";
		Slider.init(exports[2].obj);
		this.registChild(Slider);
		
		tips=new ShineEngine.UIObject();
		tips.name="tips";
		tips.init(exports[3].obj);
		this.registChild(tips);
		
		tips_Text_title=new ShineEngine.UIText();
		tips_Text_title.name="tips_Text_title";
		tips_Text_title.init(exports[4].obj);
		this.registChild(tips_Text_title);
		
		mask=new ShineEngine.UIObject();
		mask.name="mask";
		mask.init(exports[5].obj);
		this.registChild(mask);
		
		empty=new ShineEngine.UIImage();
		empty.name="empty";
		empty.init(exports[6].obj);
		this.registChild(empty);
		
		empty_txt=new ShineEngine.UIText();
		empty_txt.name="empty_txt";
		empty_txt.init(exports[7].obj);
		this.registChild(empty_txt);
	}
}
