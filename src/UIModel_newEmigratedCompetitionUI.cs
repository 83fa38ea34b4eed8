/*
 * Binds the exported objects of one screen prefab to typed wrapper fields. The init method reads
 * the exports array from the root's UIElementComponent. It turns each entry, by its fixed
 * position, into a button, text, image, plain object, skeleton graphic or nested element wrapper,
 * and then registers it as a child of this model. Every field stays unset until init has run, so
 * callers must run init before they use any of them. The whole contract with the prefab is the
 * mapping from position to field: position 0 is btn_close and position 27 is btnGiftShow.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 移民竞速(UIModel)
/// </summary>
public class UIModel_newEmigratedCompetitionUI : UIModel
{
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public UIButton btn_close;
	/// <summary>
	/// 规则按钮
	/// </summary>
	public UIButton Button_help;
	/// <summary>
	/// 倒计时
	/// </summary>
	public UIElement_node_time node_time;
	/// <summary>
	/// 进度root
	/// </summary>
	public UIObject top;
	/// <summary>
	/// bottom
	/// </summary>
	public UIObject bottom;
	/// <summary>
	/// mainView
	/// </summary>
	public UIObject mainView;
	/// <summary>
	/// 目标分说明
	/// </summary>
	public UIText Text_explain;
	/// <summary>
	/// 当前关卡
	/// </summary>
	public UIText Text_lv;
	/// <summary>
	/// 标题
	/// </summary>
	public UIText Text_title;
	/// <summary>
	/// joinView
	/// </summary>
	public UIElement_newEmigratedCompetitionJoinView joinView;
	/// <summary>
	/// 规则弹窗模糊节点
	/// </summary>
	public UIImage maskRoot;
	/// <summary>
	/// way
	/// </summary>
	public UIObject way;
	/// <summary>
	/// 玩家组
	/// </summary>
	public UIObject players;
	/// <summary>
	/// playerPrefab
	/// </summary>
	public UIElement_newEmigratedCompetitionPlayer playerPrefab;
	/// <summary>
	/// start按钮
	/// </summary>
	public UIButton Button_start;
	/// <summary>
	/// 达成目标
	/// </summary>
	public UIText Text_gaol;
	/// <summary>
	/// 目标分
	/// </summary>
	public UIText Text_score;
	/// <summary>
	/// 礼包1
	/// </summary>
	public UISkeletonGraphic spine_gift1;
	/// <summary>
	/// 礼包2
	/// </summary>
	public UISkeletonGraphic spine_gift2;
	/// <summary>
	/// 礼包3
	/// </summary>
	public UISkeletonGraphic spine_gift3;
	/// <summary>
	/// 领取按钮1
	/// </summary>
	public UIButton Button_gift1;
	/// <summary>
	/// 领取按钮2
	/// </summary>
	public UIButton Button_gift2;
	/// <summary>
	/// 领取按钮3
	/// </summary>
	public UIButton Button_gift3;
	/// <summary>
	/// 领取特效1
	/// </summary>
	public UIObject fx_one;
	/// <summary>
	/// rankView
	/// </summary>
	public UIElement_newEmigratedCompetitionRankView rankView;
	/// <summary>
	/// endTipsRoot
	/// </summary>
	public UIObject endTipsRoot;
	/// <summary>
	/// 结束提示
	/// </summary>
	public UIImage Image_endTips;
	/// <summary>
	/// btnGiftShow
	/// </summary>
	public UIElement_btnGiftShow btnGiftShow;

	/// <summary>
	/// Expects the prefab root whose export list matches the order used below. If there are fewer
	/// than 28 exports, an IndexOutOfRangeException is thrown at the first missing index, and the
	/// wrappers built before it stay registered.
	/// </summary>
	public override void init(GameObject obj)
	{
		// Runs the base model setup on the same root before any child wrapper is created or
		// registered.
		base.init(obj);

		// Each position in this array is a fixed slot. For example, if a new export is inserted at
		// index 5, mainView's object moves to 6, and every later index below must be raised by one
		// to match. Entries past 27 are never read.
		ElementInfo[] elements=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every block follows the same steps in the same order: construct the wrapper, give it the
		// field's name, bind it to its exported object, then register it as a child.
		btn_close=new UIButton();
		btn_close.name="btn_close";
		btn_close.init(elements[0].obj);
		registChild(btn_close);
		
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(elements[1].obj);
		registChild(Button_help);
		
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(elements[2].obj);
		registChild(node_time);
		
		top=new UIObject();
		top.name="top";
		top.init(elements[3].obj);
		registChild(top);
		
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(elements[4].obj);
		registChild(bottom);
		
		mainView=new UIObject();
		mainView.name="mainView";
		mainView.init(elements[5].obj);
		registChild(mainView);
		
		Text_explain=new UIText();
		Text_explain.name="Text_explain";
		Text_explain.init(elements[6].obj);
		registChild(Text_explain);
		
		Text_lv=new UIText();
		Text_lv.name="Text_lv";
		Text_lv.init(elements[7].obj);
		registChild(Text_lv);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(elements[8].obj);
		registChild(Text_title);
		
		joinView=new UIElement_newEmigratedCompetitionJoinView();
		joinView.name="joinView";
		joinView.init(elements[9].obj);
		registChild(joinView);
		
		maskRoot=new UIImage();
		maskRoot.name="maskRoot";
		maskRoot.init(elements[10].obj);
		registChild(maskRoot);
		
		way=new UIObject();
		way.name="way";
		way.init(elements[11].obj);
		registChild(way);
		
		players=new UIObject();
		players.name="players";
		players.init(elements[12].obj);
		registChild(players);
		
		// playerPrefab is bound and registered here like any other export. Nothing in this method
		// copies or instantiates it.
		playerPrefab=new UIElement_newEmigratedCompetitionPlayer();
		playerPrefab.name="playerPrefab";
		playerPrefab.init(elements[13].obj);
		registChild(playerPrefab);
		
		Button_start=new UIButton();
		Button_start.name="Button_start";
		Button_start.init(elements[14].obj);
		registChild(Button_start);
		
		Text_gaol=new UIText();
		Text_gaol.name="Text_gaol";
		Text_gaol.init(elements[15].obj);
		registChild(Text_gaol);
		
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(elements[16].obj);
		registChild(Text_score);
		
		// The gift graphics and gift buttons fill slots 17 to 22 as two numbered runs. Gift 1's
		// graphic is at 17 and its button at 20, so graphic n sits at 16+n and button n at 19+n.
		spine_gift1=new UISkeletonGraphic();
		spine_gift1.name="spine_gift1";
		spine_gift1.init(elements[17].obj);
		registChild(spine_gift1);
		
		spine_gift2=new UISkeletonGraphic();
		spine_gift2.name="spine_gift2";
		spine_gift2.init(elements[18].obj);
		registChild(spine_gift2);
		
		spine_gift3=new UISkeletonGraphic();
		spine_gift3.name="spine_gift3";
		spine_gift3.init(elements[19].obj);
		registChild(spine_gift3);
		
		Button_gift1=new UIButton();
		Button_gift1.name="Button_gift1";
		Button_gift1.init(elements[20].obj);
		registChild(Button_gift1);
		
		Button_gift2=new UIButton();
		Button_gift2.name="Button_gift2";
		Button_gift2.init(elements[21].obj);
		registChild(Button_gift2);
		
		Button_gift3=new UIButton();
		Button_gift3.name="Button_gift3";
		Button_gift3.init(elements[22].obj);
		registChild(Button_gift3);
		
		fx_one=new UIObject();
		fx_one.name="fx_one";
		fx_one.init(elements[23].obj);
		registChild(fx_one);
		
		rankView=new UIElement_newEmigratedCompetitionRankView();
		rankView.name="rankView";
		rankView.init(elements[24].obj);
		registChild(rankView);
		
		endTipsRoot=new UIObject();
		endTipsRoot.name="endTipsRoot";
		endTipsRoot.init(elements[25].obj);
		registChild(endTipsRoot);
		
		Image_endTips=new UIImage();
		Image_endTips.name="Image_endTips";
		Image_endTips.init(elements[26].obj);
		registChild(Image_endTips);
		
		// btnGiftShow takes the last slot read, 27, so the export list needs at least 28 entries
		// for init to finish.
		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(elements[27].obj);
		registChild(btnGiftShow);
	}
}
