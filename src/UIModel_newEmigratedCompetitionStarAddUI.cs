/*
 * Binds the 29 exported objects of a competition screen prefab to typed wrapper fields. These are
 * close and help buttons, a time node, a resource column, texts, a join view, a mask, containers,
 * a player element, a start button, three gift animations with matching buttons, a rank view, an
 * end tips image and a gift show element. init runs base.init, reads the UIElementComponent
 * exports array and binds each entry by position, from index 0 through 28. Each binding creates
 * the wrapper, names it after its field, initialises it with the exported object and registers it
 * as a child.
 */
using UnityEngine;
using SObject = ShineEngine.UIObject;
using ShineEngine;
using DG.Tweening;

public class UIModel_newEmigratedCompetitionStarAddUI:UIModel
{
	public UIButton btn_close;
	public UIButton Button_help;
	/// <summary>
	/// Fields typed UIElement_ wrap a nested exported element. This class only hands each one its
	/// exported object, and whatever that element contains is set up by its own type's init.
	/// </summary>
	public UIElement_node_time node_time;
	public UIObject top;
	public UIObject bottom;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIObject mainView;
	public UIText Text_explain;
	public UIText Text_lv;
	public UIText Text_title;
	public UIElement_newEmigratedCompetitionJoinView joinView;
	public UIImage maskRoot;
	public UIObject way;
	public UIObject players;
	public UIElement_newEmigratedCompetitionPlayer playerPrefab;
	public UIButton Button_start;
	public UIText Text_gaol;
	public UIText Text_score;
	/// <summary>
	/// The three spine_gift fields sit at indices 18 to 20 and Button_gift1 to Button_gift3 at 21
	/// to 23, so gift number n pairs index 17+n with 20+n; for n=2 that is 19 and 22.
	/// </summary>
	public UISkeletonGraphic spine_gift1;
	public UISkeletonGraphic spine_gift2;
	public UISkeletonGraphic spine_gift3;
	public UIButton Button_gift1;
	public UIButton Button_gift2;
	public UIButton Button_gift3;
	public UIObject fx_one;
	public UIElement_newEmigratedCompetitionRankView rankView;
	public UIObject endTipsRoot;
	public UIImage Image_endTips;
	public UIElement_btnGiftShow btnGiftShow;

	/// <summary>
	/// Every field stays null until this runs, so callers may touch them only after init.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Reading exports needs a UIElementComponent on the root object. The array must hold at
		// least 29 entries, or indexing past its end throws IndexOutOfRangeException.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		btn_close = new UIButton();
		btn_close.name = "btn_close";
		btn_close.init(exports[0].obj);
		registChild(btn_close);
		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(exports[1].obj);
		registChild(Button_help);
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(exports[2].obj);
		registChild(node_time);
		top = new UIObject();
		top.name = "top";
		top.init(exports[3].obj);
		registChild(top);
		bottom = new UIObject();
		bottom.name = "bottom";
		bottom.init(exports[4].obj);
		registChild(bottom);
		commonResourceColumn = new UIElement_commonResourceColumn();
		commonResourceColumn.name = "commonResourceColumn";
		commonResourceColumn.init(exports[5].obj);
		registChild(commonResourceColumn);
		mainView = new UIObject();
		mainView.name = "mainView";
		mainView.init(exports[6].obj);
		registChild(mainView);
		Text_explain = new UIText();
		Text_explain.name = "Text_explain";
		Text_explain.init(exports[7].obj);
		registChild(Text_explain);
		Text_lv = new UIText();
		Text_lv.name = "Text_lv";
		Text_lv.init(exports[8].obj);
		registChild(Text_lv);
		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[9].obj);
		registChild(Text_title);
		joinView = new UIElement_newEmigratedCompetitionJoinView();
		joinView.name = "joinView";
		joinView.init(exports[10].obj);
		registChild(joinView);
		maskRoot = new UIImage();
		maskRoot.name = "maskRoot";
		maskRoot.init(exports[11].obj);
		registChild(maskRoot);
		way = new UIObject();
		way.name = "way";
		way.init(exports[12].obj);
		registChild(way);
		players = new UIObject();
		players.name = "players";
		players.init(exports[13].obj);
		registChild(players);
		playerPrefab = new UIElement_newEmigratedCompetitionPlayer();
		playerPrefab.name = "playerPrefab";
		// playerPrefab is bound and registered like every other slot, at index 14 between players
		// and Button_start.
		playerPrefab.init(exports[14].obj);
		registChild(playerPrefab);
		Button_start = new UIButton();
		Button_start.name = "Button_start";
		Button_start.init(exports[15].obj);
		registChild(Button_start);
		Text_gaol = new UIText();
		Text_gaol.name = "Text_gaol";
		Text_gaol.init(exports[16].obj);
		registChild(Text_gaol);
		Text_score = new UIText();
		Text_score.name = "Text_score";
		Text_score.init(exports[17].obj);
		registChild(Text_score);
		spine_gift1 = new UISkeletonGraphic();
		spine_gift1.name = "spine_gift1";
		spine_gift1.init(exports[18].obj);
		registChild(spine_gift1);
		spine_gift2 = new UISkeletonGraphic();
		spine_gift2.name = "spine_gift2";
		spine_gift2.init(exports[19].obj);
		registChild(spine_gift2);
		spine_gift3 = new UISkeletonGraphic();
		spine_gift3.name = "spine_gift3";
		spine_gift3.init(exports[20].obj);
		registChild(spine_gift3);
		Button_gift1 = new UIButton();
		Button_gift1.name = "Button_gift1";
		Button_gift1.init(exports[21].obj);
		registChild(Button_gift1);
		Button_gift2 = new UIButton();
		Button_gift2.name = "Button_gift2";
		Button_gift2.init(exports[22].obj);
		registChild(Button_gift2);
		Button_gift3 = new UIButton();
		Button_gift3.name = "Button_gift3";
		Button_gift3.init(exports[23].obj);
		registChild(Button_gift3);
		fx_one = new UIObject();
		fx_one.name = "fx_one";
		fx_one.init(exports[24].obj);
		registChild(fx_one);
		rankView = new UIElement_newEmigratedCompetitionRankView();
		rankView.name = "rankView";
		rankView.init(exports[25].obj);
		registChild(rankView);
		endTipsRoot = new UIObject();
		endTipsRoot.name = "endTipsRoot";
		endTipsRoot.init(exports[26].obj);
		registChild(endTipsRoot);
		Image_endTips = new UIImage();
		Image_endTips.name = "Image_endTips";
		Image_endTips.init(exports[27].obj);
		registChild(Image_endTips);
		btnGiftShow = new UIElement_btnGiftShow();
		btnGiftShow.name = "btnGiftShow";
		btnGiftShow.init(exports[28].obj);
		// btnGiftShow takes the last slot, exports[28]; anything the prefab exports after it is
		// not bound by this model.
		registChild(btnGiftShow);
	}
}
