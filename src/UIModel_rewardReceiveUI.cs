/*
 * Binds eight exported objects of the reward receive prefab to wrappers, in slot order 0 to 7.
 * init reads the exports list from the root's UIElementComponent, then constructs, names,
 * initialises and registers an image, two buttons, four plain objects and a text. The slot order
 * mixes the lost and amazing groups, so field declaration order, not name grouping, decides which
 * slot each field reads.
 */
using UnityEngine;
using ShineEngine;

//generated begin
/// <summary>
/// UIModel_rewardReceiveUI
/// </summary>
public class UIModel_rewardReceiveUI:UIModel
{
	/// <summary>
	/// 图片组件amazing_cover
	/// </summary>
	public UIImage amazing_cover;
	/// <summary>
	/// 按钮组件lost_playon_Button_play
	/// </summary>
	public UIButton lost_playon_Button_play;
	/// <summary>
	/// 按钮组件lost_Button_give
	/// </summary>
	public UIButton lost_Button_give;
	/// <summary>
	/// 组件组件amazing_item
	/// </summary>
	public UIObject amazing_item;
	/// <summary>
	/// 组件组件lost
	/// </summary>
	public UIObject lost;
	/// <summary>
	/// 组件组件amazing
	/// </summary>
	public UIObject amazing;
	/// <summary>
	/// 组件组件amazing_eff
	/// </summary>
	public UIObject amazing_eff;
	/// <summary>
	/// 文本组件amazing_Text_word
	/// </summary>
	public UIText amazing_Text_word;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// The root must carry a UIElementComponent whose exports list holds at least eight
		// entries, since slot 7 is the highest read.
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		
		amazing_cover=new UIImage();
		amazing_cover.name="amazing_cover";
		amazing_cover.init(export[0].obj);
		this.registChild(amazing_cover);

		lost_playon_Button_play=new UIButton();
		lost_playon_Button_play.name="lost_playon_Button_play";
		lost_playon_Button_play.init(export[1].obj);
		this.registChild(lost_playon_Button_play);

		lost_Button_give=new UIButton();
		lost_Button_give.name="lost_Button_give";
		lost_Button_give.init(export[2].obj);
		this.registChild(lost_Button_give);

		// amazing_item, lost, amazing and amazing_eff on slots 3 to 6 are all plain UIObject
		// wrappers. This code gives no type check if their export order changes.
		amazing_item=new UIObject();
		amazing_item.name="amazing_item";
		amazing_item.init(export[3].obj);
		this.registChild(amazing_item);

		lost=new UIObject();
		lost.name="lost";
		lost.init(export[4].obj);
		this.registChild(lost);

		amazing=new UIObject();
		amazing.name="amazing";
		amazing.init(export[5].obj);
		this.registChild(amazing);

		amazing_eff=new UIObject();
		amazing_eff.name="amazing_eff";
		amazing_eff.init(export[6].obj);
		this.registChild(amazing_eff);

		amazing_Text_word=new UIText();
		amazing_Text_word.name="amazing_Text_word";
		amazing_Text_word.init(export[7].obj);
		this.registChild(amazing_Text_word);
	}
}
//generated end
