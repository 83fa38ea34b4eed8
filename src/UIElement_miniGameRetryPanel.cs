/*
 * Binds twelve exported children of a retry dialog, slots 0 to 11: title, level and content texts,
 * give-up, retry and revive buttons, a level progress object, a group score slider, a currency
 * icon, buy texts and a tips image. init follows the same sequence for every field, in declaration
 * order: create the wrapper, name it, init it on its slot and register it.
 */
using ShineEngine;


public class UIElement_miniGameRetryPanel:UIElement
{
	/** 这是个文本 */
	public UIText Text_title;
	/** 放弃按钮 */
	public UIButton Button_giveUp;
	/** 重试按钮 */
	public UIButton Button_retry;
	/** 这是个文本 */
	public UIText Text_level;
	/** 这是个文本 */
	public UIText Text_content;
	/** 这是个UIObject */
	public UIObject level_progress;
	/** slider_groupScore */
	public UISlider slider_groupScore;
	/// <summary>
	/// These fields take slots 7 to 11 in the order listed: currency icon, buy text, revive button,
	/// revive buy text and revive tips loader.
	/// </summary>
	public UIImageLoader Image_currencyIcon;
	public UIText Text_buy;
	public UIButton Button_revive;
	/// <summary>
	/// Separate from Text_buy at slot 8; this one is bound from slot 10, after Button_revive.
	/// </summary>
	public UIText revive_Text_buy;
	public UIImageLoader Image_reviveTips;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// An exports array shorter than twelve entries throws on the first missing index. A
		// reordered prefab binds each field to whatever object now sits at its index.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(list[0].obj);
		registChild(Text_title);
		Button_giveUp=new UIButton();
		Button_giveUp.name="Button_giveUp";
		Button_giveUp.init(list[1].obj);
		registChild(Button_giveUp);
		Button_retry=new UIButton();
		Button_retry.name="Button_retry";
		Button_retry.init(list[2].obj);
		registChild(Button_retry);
		Text_level=new UIText();
		Text_level.name="Text_level";
		Text_level.init(list[3].obj);
		registChild(Text_level);
		Text_content=new UIText();
		Text_content.name="Text_content";
		Text_content.init(list[4].obj);
		registChild(Text_content);
		level_progress=new UIObject();
		level_progress.name="level_progress";
		level_progress.init(list[5].obj);
		registChild(level_progress);
		slider_groupScore=new UISlider();
		slider_groupScore.name="slider_groupScore";
		slider_groupScore.init(list[6].obj);
		registChild(slider_groupScore);
		Image_currencyIcon=new UIImageLoader();
		Image_currencyIcon.name="Image_currencyIcon";
		Image_currencyIcon.init(list[7].obj);
		registChild(Image_currencyIcon);
		Text_buy=new UIText();
		Text_buy.name="Text_buy";
		Text_buy.init(list[8].obj);
		registChild(Text_buy);
		Button_revive=new UIButton();
		Button_revive.name="Button_revive";
		Button_revive.init(list[9].obj);
		registChild(Button_revive);
		revive_Text_buy=new UIText();
		revive_Text_buy.name="revive_Text_buy";
		revive_Text_buy.init(list[10].obj);
		registChild(revive_Text_buy);
		Image_reviveTips=new UIImageLoader();
		Image_reviveTips.name="Image_reviveTips";
		Image_reviveTips.init(list[11].obj);
		registChild(Image_reviveTips);
	}
}
