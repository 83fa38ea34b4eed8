/*
 * Binds the rate-us prefab's five exported objects to wrappers. init reads the root's
 * UIElementComponent exports and, in slot order 0 to 4, builds two buttons, a text and two
 * UISkeletonGraphic wrappers, naming each one and registering it as a child of this model.
 */
using UnityEngine;
using ShineEngine;

//generated begin
/// <summary>
/// UIModel_rateUsUI
/// </summary>
public class UIModel_rateUsUI:UIModel
{
	/// <summary>
	/// 按钮组件Button_like
	/// </summary>
	public UIButton Button_like;
	/// <summary>
	/// 按钮组件Button_nolike
	/// </summary>
	public UIButton Button_nolike;
	/// <summary>
	/// 文本组件Text_word
	/// </summary>
	public UIText Text_word;
	/// <summary>
	/// Spine动画组件title
	/// </summary>
	public UISkeletonGraphic title;
	/// <summary>
	/// Spine动画组件starEff
	/// </summary>
	public UISkeletonGraphic starEff;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_like=new UIButton();
		Button_like.name="Button_like";
		Button_like.init(export[0].obj);
		this.registChild(Button_like);

		Button_nolike=new UIButton();
		Button_nolike.name="Button_nolike";
		Button_nolike.init(export[1].obj);
		this.registChild(Button_nolike);

		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(export[2].obj);
		this.registChild(Text_word);

		// title and starEff, on slots 3 and 4, share the UISkeletonGraphic type. Swapping them in
		// the export list would still bind here without any type difference.
		title=new UISkeletonGraphic();
		title.name="title";
		title.init(export[3].obj);
		this.registChild(title);

		starEff=new UISkeletonGraphic();
		starEff.name="starEff";
		starEff.init(export[4].obj);
		this.registChild(starEff);
	}
}
//generated end
