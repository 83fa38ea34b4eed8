/*
 * Binds the 32 widgets of a continuous challenge panel to the prefab's exports by position,
 * wrapping each export in a typed UI wrapper, initialising it and registering it as a child.
 * Widgets with the prefixes level_cur, level_next and level_last are bound as separate flat fields
 * next to their parent objects, not looked up beneath them. Two scroll views get row factories,
 * one for UIElement_itemNumber and one for UIElement_continuous. node_time and
 * commonResourceColumnItem are element wrappers bound in the same way as the simple widgets.
 */
using ShineEngine;

public class UIModel_continuousChallengeUI:UIModel
{
	public UIText Text_word;
	public UIButton Button_close;
	public UIObject level_cur;
	public UIButton level_cur_Image_item;
	public UIButton level_cur_Button_collect;
	public UIText level_cur_Text_title;
	public UIText level_cur_Text_word;
	public UIImage level_cur_Image_process;
	public UISScrollView<UIElement_itemNumber> finishedScroll;
	public UIObject level_next;
	public UIText level_next_Text_level1;
	public UIText level_next_Text_level2;
	public UIText level_next_Text_word;
	public UIObject level_next_not_last;
	public UIImage process_Img;
	public UIObject gift;
	public UIButton gift_temp;
	public UIObject ScrollProgress;
	public UIButton Button_adTicket;
	public UIButton Button_info;
	public UIObject level_last;
	public UIText level_last_Text_title1;
	public UISScrollView<UIElement_continuous> level_last_finalReward;
	public UIElement_node_time node_time;
	public UISlider sliderPro;
	public UIObject effPro;
	public UIImage mask;
	public UIImageLoader image_reward_show;
	public UIObject image_root;
	public UIElement_commonResourceColumnItem commonResourceColumnItem;
	public UIButton Button_joinActivity;
	public UIText Text_joinActivity;
	/// <summary>
	/// Needs at least 32 exports, indices 0 to 31. A missing UIElementComponent or a shorter table
	/// throws.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(export[0].obj);
		registChild(Text_word);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(export[1].obj);
		registChild(Button_close);
		level_cur=new UIObject();
		level_cur.name="level_cur";
		level_cur.init(export[2].obj);
		registChild(level_cur);
		// level_cur_Image_item is bound as a UIButton rather than a UIImage.
		level_cur_Image_item=new UIButton();
		level_cur_Image_item.name="level_cur_Image_item";
		level_cur_Image_item.init(export[3].obj);
		registChild(level_cur_Image_item);
		level_cur_Button_collect=new UIButton();
		level_cur_Button_collect.name="level_cur_Button_collect";
		level_cur_Button_collect.init(export[4].obj);
		registChild(level_cur_Button_collect);
		level_cur_Text_title=new UIText();
		level_cur_Text_title.name="level_cur_Text_title";
		level_cur_Text_title.init(export[5].obj);
		registChild(level_cur_Text_title);
		level_cur_Text_word=new UIText();
		level_cur_Text_word.name="level_cur_Text_word";
		level_cur_Text_word.init(export[6].obj);
		registChild(level_cur_Text_word);
		level_cur_Image_process=new UIImage();
		level_cur_Image_process.name="level_cur_Image_process";
		level_cur_Image_process.init(export[7].obj);
		registChild(level_cur_Image_process);
		// Scroll view of UIElement_itemNumber rows. Its factory is set before init, so it is
		// already attached when init runs.
		finishedScroll=new UISScrollView<UIElement_itemNumber>();
		finishedScroll.setCreateFunc(()=> { return new UIElement_itemNumber();});
		finishedScroll.name="finishedScroll";
		finishedScroll.init(export[8].obj);
		registChild(finishedScroll);
		level_next=new UIObject();
		level_next.name="level_next";
		level_next.init(export[9].obj);
		registChild(level_next);
		level_next_Text_level1=new UIText();
		level_next_Text_level1.name="level_next_Text_level1";
		level_next_Text_level1.init(export[10].obj);
		registChild(level_next_Text_level1);
		level_next_Text_level2=new UIText();
		level_next_Text_level2.name="level_next_Text_level2";
		level_next_Text_level2.init(export[11].obj);
		registChild(level_next_Text_level2);
		level_next_Text_word=new UIText();
		level_next_Text_word.name="level_next_Text_word";
		level_next_Text_word.init(export[12].obj);
		registChild(level_next_Text_word);
		// level_next_not_last is a separate plain object at export 13, after the three level_next
		// labels at 10 to 12.
		level_next_not_last=new UIObject();
		level_next_not_last.name="level_next_not_last";
		level_next_not_last.init(export[13].obj);
		registChild(level_next_not_last);
		process_Img=new UIImage();
		process_Img.name="process_Img";
		process_Img.init(export[14].obj);
		registChild(process_Img);
		gift=new UIObject();
		gift.name="gift";
		gift.init(export[15].obj);
		registChild(gift);
		// gift_temp is a UIButton at export 16, directly after gift at 15.
		gift_temp=new UIButton();
		gift_temp.name="gift_temp";
		gift_temp.init(export[16].obj);
		registChild(gift_temp);
		ScrollProgress=new UIObject();
		ScrollProgress.name="ScrollProgress";
		ScrollProgress.init(export[17].obj);
		registChild(ScrollProgress);
		Button_adTicket=new UIButton();
		Button_adTicket.name="Button_adTicket";
		Button_adTicket.init(export[18].obj);
		registChild(Button_adTicket);
		Button_info=new UIButton();
		Button_info.name="Button_info";
		Button_info.init(export[19].obj);
		registChild(Button_info);
		level_last=new UIObject();
		level_last.name="level_last";
		level_last.init(export[20].obj);
		registChild(level_last);
		level_last_Text_title1=new UIText();
		level_last_Text_title1.name="level_last_Text_title1";
		level_last_Text_title1.init(export[21].obj);
		registChild(level_last_Text_title1);
		// Second scroll view, with UIElement_continuous rows. Like finishedScroll, it receives its
		// factory before init.
		level_last_finalReward=new UISScrollView<UIElement_continuous>();
		level_last_finalReward.setCreateFunc(()=> { return new UIElement_continuous();});
		level_last_finalReward.name="level_last_finalReward";
		level_last_finalReward.init(export[22].obj);
		registChild(level_last_finalReward);
		// Here node_time is a UIElement_node_time, unlike the plain UIObject of the same name in
		// the team treasure panel.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(export[23].obj);
		registChild(node_time);
		sliderPro=new UISlider();
		sliderPro.name="sliderPro";
		sliderPro.init(export[24].obj);
		registChild(sliderPro);
		effPro=new UIObject();
		effPro.name="effPro";
		effPro.init(export[25].obj);
		registChild(effPro);
		mask=new UIImage();
		mask.name="mask";
		mask.init(export[26].obj);
		registChild(mask);
		// image_reward_show is the only UIImageLoader in this panel.
		image_reward_show=new UIImageLoader();
		image_reward_show.name="image_reward_show";
		image_reward_show.init(export[27].obj);
		registChild(image_reward_show);
		image_root=new UIObject();
		image_root.name="image_root";
		image_root.init(export[28].obj);
		registChild(image_root);
		commonResourceColumnItem=new UIElement_commonResourceColumnItem();
		commonResourceColumnItem.name="commonResourceColumnItem";
		commonResourceColumnItem.init(export[29].obj);
		registChild(commonResourceColumnItem);
		Button_joinActivity=new UIButton();
		Button_joinActivity.name="Button_joinActivity";
		Button_joinActivity.init(export[30].obj);
		registChild(Button_joinActivity);
		Text_joinActivity=new UIText();
		// Text_joinActivity takes the last export, index 31. Inserting an export earlier in the
		// prefab would shift every later binding.
		Text_joinActivity.name="Text_joinActivity";
		Text_joinActivity.init(export[31].obj);
		registChild(Text_joinActivity);
	}
}
