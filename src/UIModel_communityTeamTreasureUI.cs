/*
 * Binds the 27 widgets of a team treasure panel to the objects exported by its Unity prefab. init
 * wraps each exported GameObject in a typed UI wrapper, names it, initialises it and registers it
 * as a child of the model. Fields are matched to exports only by position, so export[0] to
 * export[26] must appear in the prefab in the same order as the assignments below. The ranking
 * list builds its rows through a factory, while selfItem is a single row of the same element type
 * bound directly.
 */
using ShineEngine;

public class UIModel_communityTeamTreasureUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_help;
	public UIObject node_time;
	public UISScrollView<UIElement_communityTeamTreasureRankingitem> ranking;
	public UIImage startRoot;
	public UIButton Button_start;
	public UIText Text_start;
	public UIText Text_desc;
	public UIImage Image_icon;
	public UIText Image_title;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public UISlider Slider;
	public UIText Text_total;
	public UIText Text_community_name;
	public UIObject top;
	public UIObject bottom;
	public UIElement_communityBadgesView communityBadgesView;
	public UIElement_communityTeamTreasureRankingitem selfItem;
	public UIObject rewardRoot;
	public UIElement_communityTeamTreasureRewardItem communityTeamTreasureRewardItem;
	public UIElement_klondikeScoreGift klondikeScoreGift;
	public UIObject slider_groupScore;
	public UIObject progress_groupScore;
	public UIText Text_groupScore;
	public UIObject Effect_score_up;
	public UIObject Effect_score_keep;
	public UIObject Integral;
	/// <summary>
	/// Must run with the panel's root GameObject before any field is read. base.init runs first,
	/// ahead of every registChild call on this model.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Reads the export table from the root's UIElementComponent. If that component is absent,
		// GetComponent returns null and the exports access throws; a table with fewer than 27
		// entries makes a later index throw.
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		// The name string repeats the field name. Every widget below follows the same sequence of
		// create, name, init and registChild.
		Button_close.name="Button_close";
		Button_close.init(export[0].obj);
		registChild(Button_close);
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(export[1].obj);
		registChild(Button_help);
		node_time=new UIObject();
		node_time.name="node_time";
		node_time.init(export[2].obj);
		registChild(node_time);
		// Scroll view whose rows are UIElement_communityTeamTreasureRankingitem instances.
		ranking=new UISScrollView<UIElement_communityTeamTreasureRankingitem>();
		// The row factory is attached before init, so it is already present when init is called on
		// the view.
		ranking.setCreateFunc(()=> { return new UIElement_communityTeamTreasureRankingitem();});
		ranking.name="ranking";
		ranking.init(export[3].obj);
		registChild(ranking);
		startRoot=new UIImage();
		startRoot.name="startRoot";
		startRoot.init(export[4].obj);
		registChild(startRoot);
		Button_start=new UIButton();
		Button_start.name="Button_start";
		Button_start.init(export[5].obj);
		registChild(Button_start);
		Text_start=new UIText();
		Text_start.name="Text_start";
		Text_start.init(export[6].obj);
		registChild(Text_start);
		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(export[7].obj);
		registChild(Text_desc);
		Image_icon=new UIImage();
		Image_icon.name="Image_icon";
		Image_icon.init(export[8].obj);
		registChild(Image_icon);
		// Image_title is bound as a UIText, not a UIImage.
		Image_title=new UIText();
		Image_title.name="Image_title";
		Image_title.init(export[9].obj);
		registChild(Image_title);
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(export[10].obj);
		registChild(enterLevelBtnView);
		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(export[11].obj);
		registChild(Slider);
		Text_total=new UIText();
		Text_total.name="Text_total";
		Text_total.init(export[12].obj);
		registChild(Text_total);
		Text_community_name=new UIText();
		Text_community_name.name="Text_community_name";
		Text_community_name.init(export[13].obj);
		registChild(Text_community_name);
		top=new UIObject();
		top.name="top";
		top.init(export[14].obj);
		registChild(top);
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(export[15].obj);
		registChild(bottom);
		communityBadgesView=new UIElement_communityBadgesView();
		communityBadgesView.name="communityBadgesView";
		communityBadgesView.init(export[16].obj);
		registChild(communityBadgesView);
		// Same element type as the ranking rows, but bound once to its own export rather than
		// produced by the ranking factory.
		selfItem=new UIElement_communityTeamTreasureRankingitem();
		selfItem.name="selfItem";
		selfItem.init(export[17].obj);
		registChild(selfItem);
		rewardRoot=new UIObject();
		rewardRoot.name="rewardRoot";
		rewardRoot.init(export[18].obj);
		registChild(rewardRoot);
		communityTeamTreasureRewardItem=new UIElement_communityTeamTreasureRewardItem();
		communityTeamTreasureRewardItem.name="communityTeamTreasureRewardItem";
		communityTeamTreasureRewardItem.init(export[19].obj);
		registChild(communityTeamTreasureRewardItem);
		klondikeScoreGift=new UIElement_klondikeScoreGift();
		klondikeScoreGift.name="klondikeScoreGift";
		klondikeScoreGift.init(export[20].obj);
		registChild(klondikeScoreGift);
		slider_groupScore=new UIObject();
		slider_groupScore.name="slider_groupScore";
		slider_groupScore.init(export[21].obj);
		registChild(slider_groupScore);
		progress_groupScore=new UIObject();
		progress_groupScore.name="progress_groupScore";
		progress_groupScore.init(export[22].obj);
		registChild(progress_groupScore);
		Text_groupScore=new UIText();
		Text_groupScore.name="Text_groupScore";
		Text_groupScore.init(export[23].obj);
		registChild(Text_groupScore);
		Effect_score_up=new UIObject();
		Effect_score_up.name="Effect_score_up";
		Effect_score_up.init(export[24].obj);
		registChild(Effect_score_up);
		Effect_score_keep=new UIObject();
		Effect_score_keep.name="Effect_score_keep";
		Effect_score_keep.init(export[25].obj);
		registChild(Effect_score_keep);
		Integral=new UIObject();
		Integral.name="Integral";
		// Index 26 is the highest used, so the prefab must export at least 27 objects. Inserting
		// an export earlier in the list would shift every later binding.
		Integral.init(export[26].obj);
		registChild(Integral);
	}
}
