/*
 * Binds the exported objects of one screen prefab to typed wrapper fields. The init method reads
 * the exports array from the root's UIElementComponent and takes 44 entries by fixed position.
 * These cover the main and edge containers, the join and track views, the score and prop progress
 * pieces, the reward-claim group, and the anchor points and flying objects used for effects. Each
 * wrapper is created, named after its field, bound to its exported object and registered as a
 * child of this model. None of the fields is usable before init has run.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新pve提交道具活动(UIModel)
/// </summary>
public class UIModel_newPveCommitPropsUI : UIModel
{
	/// <summary>
	/// mainView
	/// </summary>
	public UIObject mainView;
	/// <summary>
	/// top
	/// </summary>
	public UIObject top;
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public UIButton Button_close;
	/// <summary>
	/// 道具容器
	/// </summary>
	public UIElement_commonResourceColumnItem ColumnItem;
	/// <summary>
	/// 积分容器
	/// </summary>
	public UIElement_commonResourceColumnItem2 ColumnItem2;
	/// <summary>
	/// 时间
	/// </summary>
	public UIElement_node_time node_time;
	/// <summary>
	/// 规则按钮
	/// </summary>
	public UIButton Button_help;
	/// <summary>
	/// joinView
	/// </summary>
	public UIElement_newPveCommitPropsJoinView joinView;
	/// <summary>
	/// 加入
	/// </summary>
	public UIButton Button_join;
	/// <summary>
	/// 加入提示
	/// </summary>
	public UIText Text_joinContent;
	/// <summary>
	/// 积分进度条
	/// </summary>
	public UIImage Img_progress;
	/// <summary>
	/// 积分奖励
	/// </summary>
	public UIElement_klondikeScoreGift klondikeScoreGift;
	/// <summary>
	/// 总积分
	/// </summary>
	public UIText Text_Integral;
	/// <summary>
	/// giftRoot
	/// </summary>
	public UIObject giftRoot;
	/// <summary>
	/// 积分获取特效
	/// </summary>
	public UIObject Effect_score;
	/// <summary>
	/// 特效持续物体
	/// </summary>
	public UIObject Effect_score_keep;
	/// <summary>
	/// 积分slider父级
	/// </summary>
	public UIObject slider_groupScore;
	/// <summary>
	/// 角色
	/// </summary>
	public UIElement_enterLevelBtnView enterLevelBtnView;
	/// <summary>
	/// 人物spine
	/// </summary>
	public UISkeletonGraphicLoader spine_npc;
	/// <summary>
	/// 防点击
	/// </summary>
	public UIImage Image_spineClick;
	/// <summary>
	/// 道具数量
	/// </summary>
	public UIText Text_npcPropNum;
	/// <summary>
	/// 道具进度条
	/// </summary>
	public UISlider Slider_npcProp;
	/// <summary>
	/// 文字loop
	/// </summary>
	public UIText Text_npcTalk;
	/// <summary>
	/// 人物进度条父级
	/// </summary>
	public UIObject npcProgress;
	/// <summary>
	/// 赛道视图
	/// </summary>
	public UIElement_newPveCommitPropsTrackView trackView;
	/// <summary>
	/// trackRoot
	/// </summary>
	public UIObject trackRoot;
	/// <summary>
	/// 活动已结束
	/// </summary>
	public UIImage activity_end;
	/// <summary>
	/// 结束文本
	/// </summary>
	public UIText Text_endContent;
	/// <summary>
	/// 奖励可领取容器
	/// </summary>
	public UIObject rankRewardReceiveView;
	/// <summary>
	/// 可领取奖励提示
	/// </summary>
	public UIText Text_rankRewardContent;
	/// <summary>
	/// 领取奖励按钮文本
	/// </summary>
	public UIText Text_rankRewardBtn;
	/// <summary>
	/// rankReward
	/// </summary>
	public UIImage Image_rankReward;
	/// <summary>
	/// 领取奖励
	/// </summary>
	public UIButton Button_rankReward;
	/// <summary>
	/// 道具数量动效落点
	/// </summary>
	public UIObject itemPoint;
	/// <summary>
	/// npc等级动效落点
	/// </summary>
	public UIObject npcPoint;
	/// <summary>
	/// npc好感动效落点
	/// </summary>
	public UIObject likabilityPoint;
	/// <summary>
	/// 累计积分动效落点
	/// </summary>
	public UIObject scorePoint;
	/// <summary>
	/// 提交道具
	/// </summary>
	public UIObject fly_item;
	/// <summary>
	/// 提升npc等级
	/// </summary>
	public UIObject fly_xin;
	/// <summary>
	/// npc好感增加
	/// </summary>
	public UIObject fly_likability;
	/// <summary>
	/// bottom
	/// </summary>
	public UIObject bottom;
	/// <summary>
	/// left
	/// </summary>
	public UIObject left;
	/// <summary>
	/// right
	/// </summary>
	public UIObject right;
	/// <summary>
	/// 增加总积分
	/// </summary>
	public UIObject fly_score;

	/// <summary>
	/// Expects the prefab root whose export list has at least 44 entries in the order below. A
	/// shorter list throws an IndexOutOfRangeException at the first missing index. Any wrappers
	/// built before that point are already registered by then.
	/// </summary>
	public override void init(GameObject obj)
	{
		// The base setup on the root runs first, before any of the 44 child wrappers is created.
		base.init(obj);

		// Positions here are fixed slots that must line up with the prefab's export order.
		// Inserting an export at index 10 would bind Img_progress to the wrong object, and every
		// later field would then be one slot off unless its index is raised.
		ElementInfo[] elements=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Each block constructs the wrapper, sets its name to the field name, binds it to its
		// slot's object, and then registers it as a child.
		mainView=new UIObject();
		mainView.name="mainView";
		mainView.init(elements[0].obj);
		registChild(mainView);
		
		top=new UIObject();
		top.name="top";
		top.init(elements[1].obj);
		registChild(top);
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(elements[2].obj);
		registChild(Button_close);
		
		ColumnItem=new UIElement_commonResourceColumnItem();
		ColumnItem.name="ColumnItem";
		ColumnItem.init(elements[3].obj);
		registChild(ColumnItem);
		
		// ColumnItem and ColumnItem2 use different wrapper types at slots 3 and 4. If their
		// exports were swapped, each wrapper would be bound to the other's object.
		ColumnItem2=new UIElement_commonResourceColumnItem2();
		ColumnItem2.name="ColumnItem2";
		ColumnItem2.init(elements[4].obj);
		registChild(ColumnItem2);
		
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(elements[5].obj);
		registChild(node_time);
		
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(elements[6].obj);
		registChild(Button_help);
		
		// The join view is at slot 7. Button_join and Text_joinContent are separate fields at 8
		// and 9, not parts of joinView.
		joinView=new UIElement_newPveCommitPropsJoinView();
		joinView.name="joinView";
		joinView.init(elements[7].obj);
		registChild(joinView);
		
		Button_join=new UIButton();
		Button_join.name="Button_join";
		Button_join.init(elements[8].obj);
		registChild(Button_join);
		
		Text_joinContent=new UIText();
		Text_joinContent.name="Text_joinContent";
		Text_joinContent.init(elements[9].obj);
		registChild(Text_joinContent);
		
		Img_progress=new UIImage();
		Img_progress.name="Img_progress";
		Img_progress.init(elements[10].obj);
		registChild(Img_progress);
		
		klondikeScoreGift=new UIElement_klondikeScoreGift();
		klondikeScoreGift.name="klondikeScoreGift";
		klondikeScoreGift.init(elements[11].obj);
		registChild(klondikeScoreGift);
		
		Text_Integral=new UIText();
		Text_Integral.name="Text_Integral";
		Text_Integral.init(elements[12].obj);
		registChild(Text_Integral);
		
		giftRoot=new UIObject();
		giftRoot.name="giftRoot";
		giftRoot.init(elements[13].obj);
		registChild(giftRoot);
		
		Effect_score=new UIObject();
		Effect_score.name="Effect_score";
		Effect_score.init(elements[14].obj);
		registChild(Effect_score);
		
		Effect_score_keep=new UIObject();
		Effect_score_keep.name="Effect_score_keep";
		Effect_score_keep.init(elements[15].obj);
		registChild(Effect_score_keep);
		
		slider_groupScore=new UIObject();
		slider_groupScore.name="slider_groupScore";
		slider_groupScore.init(elements[16].obj);
		registChild(slider_groupScore);
		
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(elements[17].obj);
		registChild(enterLevelBtnView);
		
		spine_npc=new UISkeletonGraphicLoader();
		spine_npc.name="spine_npc";
		spine_npc.init(elements[18].obj);
		registChild(spine_npc);
		
		Image_spineClick=new UIImage();
		Image_spineClick.name="Image_spineClick";
		Image_spineClick.init(elements[19].obj);
		registChild(Image_spineClick);
		
		Text_npcPropNum=new UIText();
		Text_npcPropNum.name="Text_npcPropNum";
		Text_npcPropNum.init(elements[20].obj);
		registChild(Text_npcPropNum);
		
		// Slot 21 is the only position this model wraps as a UISlider. Moving it in the export
		// list changes which object gets the slider wrapper.
		Slider_npcProp=new UISlider();
		Slider_npcProp.name="Slider_npcProp";
		Slider_npcProp.init(elements[21].obj);
		registChild(Slider_npcProp);
		
		Text_npcTalk=new UIText();
		Text_npcTalk.name="Text_npcTalk";
		Text_npcTalk.init(elements[22].obj);
		registChild(Text_npcTalk);
		
		npcProgress=new UIObject();
		npcProgress.name="npcProgress";
		npcProgress.init(elements[23].obj);
		registChild(npcProgress);
		
		trackView=new UIElement_newPveCommitPropsTrackView();
		trackView.name="trackView";
		trackView.init(elements[24].obj);
		registChild(trackView);
		
		trackRoot=new UIObject();
		trackRoot.name="trackRoot";
		trackRoot.init(elements[25].obj);
		registChild(trackRoot);
		
		// The end-state image and its text occupy slots 26 and 27, just before the reward-claim
		// group.
		activity_end=new UIImage();
		activity_end.name="activity_end";
		activity_end.init(elements[26].obj);
		registChild(activity_end);
		
		Text_endContent=new UIText();
		Text_endContent.name="Text_endContent";
		Text_endContent.init(elements[27].obj);
		registChild(Text_endContent);
		
		// The reward-claim group runs from slot 28 to slot 32 in this order: container, prompt
		// text, button label text, image, then the button itself.
		rankRewardReceiveView=new UIObject();
		rankRewardReceiveView.name="rankRewardReceiveView";
		rankRewardReceiveView.init(elements[28].obj);
		registChild(rankRewardReceiveView);
		
		Text_rankRewardContent=new UIText();
		Text_rankRewardContent.name="Text_rankRewardContent";
		Text_rankRewardContent.init(elements[29].obj);
		registChild(Text_rankRewardContent);
		
		Text_rankRewardBtn=new UIText();
		Text_rankRewardBtn.name="Text_rankRewardBtn";
		Text_rankRewardBtn.init(elements[30].obj);
		registChild(Text_rankRewardBtn);
		
		Image_rankReward=new UIImage();
		Image_rankReward.name="Image_rankReward";
		Image_rankReward.init(elements[31].obj);
		registChild(Image_rankReward);
		
		Button_rankReward=new UIButton();
		Button_rankReward.name="Button_rankReward";
		Button_rankReward.init(elements[32].obj);
		registChild(Button_rankReward);
		
		// Slots 33 to 36 hold four anchor points: item, npc, likability and score. Slots 37 to 39
		// hold three fly objects, in the order item, xin, likability. The score fly object is not
		// next to them; it sits at the final slot.
		itemPoint=new UIObject();
		itemPoint.name="itemPoint";
		itemPoint.init(elements[33].obj);
		registChild(itemPoint);
		
		npcPoint=new UIObject();
		npcPoint.name="npcPoint";
		npcPoint.init(elements[34].obj);
		registChild(npcPoint);
		
		likabilityPoint=new UIObject();
		likabilityPoint.name="likabilityPoint";
		likabilityPoint.init(elements[35].obj);
		registChild(likabilityPoint);
		
		scorePoint=new UIObject();
		scorePoint.name="scorePoint";
		scorePoint.init(elements[36].obj);
		registChild(scorePoint);
		
		fly_item=new UIObject();
		fly_item.name="fly_item";
		fly_item.init(elements[37].obj);
		registChild(fly_item);
		
		fly_xin=new UIObject();
		fly_xin.name="fly_xin";
		fly_xin.init(elements[38].obj);
		registChild(fly_xin);
		
		fly_likability=new UIObject();
		fly_likability.name="fly_likability";
		fly_likability.init(elements[39].obj);
		registChild(fly_likability);
		
		// bottom, left and right take slots 40 to 42. They come after the fly objects rather than
		// next to top at slot 1.
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(elements[40].obj);
		registChild(bottom);
		
		left=new UIObject();
		left.name="left";
		left.init(elements[41].obj);
		registChild(left);
		
		right=new UIObject();
		right.name="right";
		right.init(elements[42].obj);
		registChild(right);
		
		// fly_score takes slot 43, the last index read, so the export list must hold at least 44
		// entries.
		fly_score=new UIObject();
		fly_score.name="fly_score";
		fly_score.init(elements[43].obj);
		registChild(fly_score);
	}
}
