/*
 * Binds six exported objects of a prefab to typed fields for the enterLevelIntroductionUI model.
 * init runs the base setup, reads the UIElementComponent exports and wraps indices 0 to 5 in
 * order, naming, initializing and registering each one as a child.
 */
using ShineEngine;

/// <summary>
/// UI_enterLevelIntroductionUI(UI)
/// </summary>
public class UIModel_enterLevelIntroductionUI:UIModel
{	/// <summary>
	///按钮（ScaleButton）
	/// </summary>
	public UIButton Button_close;
	/// <summary>
	///text_title
	/// </summary>
	public UIText Text_title;
	/// <summary>
	///items
	/// </summary>
	public UIObject items;
	/// <summary>
	///Image_arrow1
	/// </summary>
	public UIObject Image_arrow1;
	/// <summary>
	///Image_arrow2
	/// </summary>
	public UIObject Image_arrow2;
	/// <summary>
	///Text_continue
	/// </summary>
	public UIText Text_continue;
	/// <summary>
	/// Binding is by position, so the prefab's exports must list these six objects in the field
	/// order used here. If the array holds fewer than six entries, the first missing index throws
	/// and the remaining fields stay null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		ElementInfo[] eList=obj.transform.GetComponent<UIElementComponent>().exports;

		this.Button_close=new UIButton();
		this.Button_close.name="Button_close";
		this.Button_close.init(eList[0].obj);
		this.registChild(this.Button_close);


		this.Text_title=new UIText();
		this.Text_title.name="Text_title";
		this.Text_title.init(eList[1].obj);
		this.registChild(this.Text_title);


		this.items=new UIObject();
		this.items.name="items";
		this.items.init(eList[2].obj);
		this.registChild(this.items);


		this.Image_arrow1=new UIObject();
		this.Image_arrow1.name="Image_arrow1";
		this.Image_arrow1.init(eList[3].obj);
		this.registChild(this.Image_arrow1);


		this.Image_arrow2=new UIObject();
		this.Image_arrow2.name="Image_arrow2";
		this.Image_arrow2.init(eList[4].obj);
		this.registChild(this.Image_arrow2);


		this.Text_continue=new UIText();
		this.Text_continue.name="Text_continue";
		this.Text_continue.init(eList[5].obj);
		this.registChild(this.Text_continue);

	}
}
