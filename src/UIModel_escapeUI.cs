/*
 * Binds the 29 exported objects of the escape screen's prefab to typed wrapper fields. The
 * UIElementComponent on the root GameObject holds an exports array, and init reads it strictly by
 * position: entry 0 becomes btn_close and entry 28 becomes escapeGoldElement. Each wrapper is
 * created, named, initialised on its GameObject and registered as a child of this model, in that
 * order. Once init returns, the model holds all of them.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// Escape(越狱)
/// </summary>
public class UIModel_escapeUI : UIModel
{
	/// <summary>
	/// Every public field is assigned only inside init, so each one is null until init has run.
	/// </summary>
	public UIButton btn_close;
	public UIButton Button_help;
	public UIElement_node_time node_time;
	public UIObject mainTop;
	public UIObject mainBottom;
	public UIObject mainView;
	public UIText Text_lv;
	public UIImage maskRoot;
	public UIObject players;
	/// <summary>
	/// playerPrefab is bound as one instance at export slot 9, exactly like the other fields; this
	/// class makes no copies of it.
	/// </summary>
	public UIElement_escapePlayer playerPrefab;
	public UIElement_enterLevelBtnView Button_start;
	public UIObject fx_one;
	public UIObject endTipsRoot;
	public UIImage Image_endTips;
	public UIElement_btnGiftShow btnGiftShow;
	public UIElement_escapeJoinView escapeJoinView;
	public UIImage playersInfo;
	public UIText Text_players_num;
	public UIElement_escapeWayItem escapeWayItem;
	public UIElement_escapeLodingView escapeLodingView;
	public UIImage Image_winEndTips;
	public UIImage failTipBg;
	public UIImage winTipBg;
	public UIObject mainLeft;
	public UIObject mainRight;
	public UIText Text_level;
	public UIText Text_players;
	public UIObject gameRoot;
	/// <summary>
	/// This last field matches the last export read, index 28, so the exports array needs at least
	/// 29 entries.
	/// </summary>
	public UIElement_escapeGoldView escapeGoldElement;

	/// <summary>
	/// The order of the field declarations has no effect on binding; only the index used in each
	/// step decides which GameObject a wrapper gets.
	/// </summary>
	public override void init(GameObject obj)
	{
		// Base initialisation runs first, so it is complete before the first registChild call.
		base.init(obj);
		// The exports array is consumed by position. If the prefab's exports are reordered without
		// changing these indices, wrappers get bound to the wrong GameObjects. If there are fewer
		// than 29 entries, an index past the end fails.
		var e = obj.transform.GetComponent<UIElementComponent>().exports;
		btn_close = new UIButton();
		// The name is set before init, so the wrapper already carries it while it initialises.
		btn_close.name = "btn_close";
		btn_close.init(e[0].obj);
		// registChild attaches the wrapper only after its init; all 29 wrappers follow this same
		// create, name, init, register sequence.
		registChild(btn_close);
		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(e[1].obj);
		registChild(Button_help);
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(e[2].obj);
		registChild(node_time);
		mainTop = new UIObject();
		mainTop.name = "mainTop";
		mainTop.init(e[3].obj);
		registChild(mainTop);
		mainBottom = new UIObject();
		mainBottom.name = "mainBottom";
		mainBottom.init(e[4].obj);
		registChild(mainBottom);
		mainView = new UIObject();
		mainView.name = "mainView";
		mainView.init(e[5].obj);
		registChild(mainView);
		Text_lv = new UIText();
		Text_lv.name = "Text_lv";
		Text_lv.init(e[6].obj);
		registChild(Text_lv);
		maskRoot = new UIImage();
		maskRoot.name = "maskRoot";
		maskRoot.init(e[7].obj);
		registChild(maskRoot);
		players = new UIObject();
		players.name = "players";
		players.init(e[8].obj);
		registChild(players);
		playerPrefab = new UIElement_escapePlayer();
		playerPrefab.name = "playerPrefab";
		playerPrefab.init(e[9].obj);
		registChild(playerPrefab);
		// Button_start uses the element type UIElement_enterLevelBtnView rather than a plain
		// UIButton; the excavate map screen binds the same type for its own Button_start.
		Button_start = new UIElement_enterLevelBtnView();
		Button_start.name = "Button_start";
		Button_start.init(e[10].obj);
		registChild(Button_start);
		fx_one = new UIObject();
		fx_one.name = "fx_one";
		fx_one.init(e[11].obj);
		registChild(fx_one);
		endTipsRoot = new UIObject();
		endTipsRoot.name = "endTipsRoot";
		endTipsRoot.init(e[12].obj);
		registChild(endTipsRoot);
		Image_endTips = new UIImage();
		Image_endTips.name = "Image_endTips";
		Image_endTips.init(e[13].obj);
		registChild(Image_endTips);
		btnGiftShow = new UIElement_btnGiftShow();
		btnGiftShow.name = "btnGiftShow";
		btnGiftShow.init(e[14].obj);
		registChild(btnGiftShow);
		escapeJoinView = new UIElement_escapeJoinView();
		escapeJoinView.name = "escapeJoinView";
		escapeJoinView.init(e[15].obj);
		registChild(escapeJoinView);
		playersInfo = new UIImage();
		playersInfo.name = "playersInfo";
		playersInfo.init(e[16].obj);
		registChild(playersInfo);
		Text_players_num = new UIText();
		Text_players_num.name = "Text_players_num";
		Text_players_num.init(e[17].obj);
		registChild(Text_players_num);
		escapeWayItem = new UIElement_escapeWayItem();
		escapeWayItem.name = "escapeWayItem";
		escapeWayItem.init(e[18].obj);
		registChild(escapeWayItem);
		escapeLodingView = new UIElement_escapeLodingView();
		escapeLodingView.name = "escapeLodingView";
		escapeLodingView.init(e[19].obj);
		registChild(escapeLodingView);
		Image_winEndTips = new UIImage();
		Image_winEndTips.name = "Image_winEndTips";
		Image_winEndTips.init(e[20].obj);
		registChild(Image_winEndTips);
		failTipBg = new UIImage();
		failTipBg.name = "failTipBg";
		failTipBg.init(e[21].obj);
		registChild(failTipBg);
		winTipBg = new UIImage();
		winTipBg.name = "winTipBg";
		winTipBg.init(e[22].obj);
		registChild(winTipBg);
		mainLeft = new UIObject();
		mainLeft.name = "mainLeft";
		mainLeft.init(e[23].obj);
		registChild(mainLeft);
		mainRight = new UIObject();
		mainRight.name = "mainRight";
		mainRight.init(e[24].obj);
		registChild(mainRight);
		Text_level = new UIText();
		Text_level.name = "Text_level";
		Text_level.init(e[25].obj);
		registChild(Text_level);
		Text_players = new UIText();
		Text_players.name = "Text_players";
		Text_players.init(e[26].obj);
		registChild(Text_players);
		gameRoot = new UIObject();
		gameRoot.name = "gameRoot";
		gameRoot.init(e[27].obj);
		registChild(gameRoot);
		// Index 28 is the final export read by this method.
		escapeGoldElement = new UIElement_escapeGoldView();
		escapeGoldElement.name = "escapeGoldElement";
		escapeGoldElement.init(e[28].obj);
		registChild(escapeGoldElement);
	}
}
