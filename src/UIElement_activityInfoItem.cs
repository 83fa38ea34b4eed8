/*
 * Binds the activity info item to twenty-nine exported children at indices 0 to 28, in the same
 * pattern used by the other elements: base.init runs, then each export is wrapped, named,
 * initialized and registered in index order. Many slots are composite elements. Among them are
 * UIElement_activityInfoCardCollect, UIElement_activityInfoAddCardPortalCommon and
 * UIElement_activityInfoItemActivityBoxCommon, whose own init reads a further exports array from
 * the object it receives, so one call here builds a whole subtree. Each field stays null until
 * init reaches it.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityInfoItem
/// </summary>
public class UIElement_activityInfoItem:UIElement
{
	/// <summary>
	/// Fields are declared in export-index order with no gaps, from center at 0 to
	/// activityInfoItemPKCommon at 28. A slot added at the end of the prefab needs a field and an
	/// init block using index 29; inserting one in the middle shifts every later index.
	/// </summary>
	public UIObject center;
	public UIButton btn;
	public UIText time;
	/// <summary>
	/// These composite children each receive one exported GameObject, and their own init builds
	/// their children from that object's UIElementComponent.
	/// </summary>
	public UIElement_activityInfoCardCollect activityInfoCardCollect;
	public UIElement_activityInfoItemCommon activityInfoItemCommon;
	public UIElement_activityInfoItemBigCommon activityInfoItemBigCommon;
	public UIElement_activityInfoItemEscapeCommon activityInfoItemEscapeCommon;
	public UIElement_activityInfoItemEmigratedCommon activityInfoItemEmigratedCommon;
	public UIImage red;
	public UIElement_activityInfoItemTreasureHuntCommon activityInfoItemTreasureHuntCommon;
	public UIElement_activityInfoItemStarAddCommon activityInfoItemStarAddCommon;
	public UIElement_activityInfoItemMonopolyCommon activityInfoItemMonopolyCommon;
	public UIElement_activityInfoItemKiteCommon activityInfoItemKiteCommon;
	public UIText winst_score;
	public UIText winst_num;
	public UIObject winst;
	public UIButton Button_winst;
	public UIImage winstFailBg;
	public UIImage winstWinBg;
	public UIElement_activityInfoAddCardPortalCommon activityInfoAddCardPortalCommon;
	public UIObject ani;
	public UIObject winst_Fx;
	public UIText winst_score_new;
	public UIObject winst_Fx_Guangdian;
	public UIElement_activityInfoItemActivityBoxCommon activityInfoItemActivityBoxCommon;
	public UIImage winst_bg_win;
	public UIImage winst_bg_fail;
	public UIElement_activityInfoItemWinningCardCommon activityInfoItemWinningCardCommon;
	public UIElement_activityInfoItemPKCommon activityInfoItemPKCommon;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    // The component must be present and its exports must hold at least 29 entries. Otherwise
	    // this line or a later index read throws partway through, and the children initialized
	    // before that point are already registered.
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    center = new UIObject();
	    center.name = "center";
	    center.init(exports[0].obj);
	    this.registChild(center);
	    btn = new UIButton();
	    btn.name = "btn";
	    btn.init(exports[1].obj);
	    this.registChild(btn);
	    time = new UIText();
	    time.name = "time";
	    time.init(exports[2].obj);
	    this.registChild(time);
	    // This calls UIElement_activityInfoCardCollect.init on exports[3], which reads indices 0
	    // to 4 of that object's own exports.
	    activityInfoCardCollect = new UIElement_activityInfoCardCollect();
	    activityInfoCardCollect.name = "activityInfoCardCollect";
	    activityInfoCardCollect.init(exports[3].obj);
	    this.registChild(activityInfoCardCollect);
	    activityInfoItemCommon = new UIElement_activityInfoItemCommon();
	    activityInfoItemCommon.name = "activityInfoItemCommon";
	    activityInfoItemCommon.init(exports[4].obj);
	    this.registChild(activityInfoItemCommon);
	    activityInfoItemBigCommon = new UIElement_activityInfoItemBigCommon();
	    activityInfoItemBigCommon.name = "activityInfoItemBigCommon";
	    activityInfoItemBigCommon.init(exports[5].obj);
	    this.registChild(activityInfoItemBigCommon);
	    activityInfoItemEscapeCommon = new UIElement_activityInfoItemEscapeCommon();
	    activityInfoItemEscapeCommon.name = "activityInfoItemEscapeCommon";
	    activityInfoItemEscapeCommon.init(exports[6].obj);
	    this.registChild(activityInfoItemEscapeCommon);
	    activityInfoItemEmigratedCommon = new UIElement_activityInfoItemEmigratedCommon();
	    activityInfoItemEmigratedCommon.name = "activityInfoItemEmigratedCommon";
	    activityInfoItemEmigratedCommon.init(exports[7].obj);
	    this.registChild(activityInfoItemEmigratedCommon);
	    red = new UIImage();
	    red.name = "red";
	    red.init(exports[8].obj);
	    this.registChild(red);
	    activityInfoItemTreasureHuntCommon = new UIElement_activityInfoItemTreasureHuntCommon();
	    activityInfoItemTreasureHuntCommon.name = "activityInfoItemTreasureHuntCommon";
	    activityInfoItemTreasureHuntCommon.init(exports[9].obj);
	    this.registChild(activityInfoItemTreasureHuntCommon);
	    activityInfoItemStarAddCommon = new UIElement_activityInfoItemStarAddCommon();
	    activityInfoItemStarAddCommon.name = "activityInfoItemStarAddCommon";
	    activityInfoItemStarAddCommon.init(exports[10].obj);
	    this.registChild(activityInfoItemStarAddCommon);
	    activityInfoItemMonopolyCommon = new UIElement_activityInfoItemMonopolyCommon();
	    activityInfoItemMonopolyCommon.name = "activityInfoItemMonopolyCommon";
	    activityInfoItemMonopolyCommon.init(exports[11].obj);
	    this.registChild(activityInfoItemMonopolyCommon);
	    activityInfoItemKiteCommon = new UIElement_activityInfoItemKiteCommon();
	    activityInfoItemKiteCommon.name = "activityInfoItemKiteCommon";
	    activityInfoItemKiteCommon.init(exports[12].obj);
	    this.registChild(activityInfoItemKiteCommon);
	    // Indices 13 to 18 hold a run of winst-named parts: two texts, a container, a button and
	    // two background images. More winst-named parts appear at 21 to 23 and at 25 to 26, so
	    // this group is not contiguous in the export list.
	    winst_score = new UIText();
	    winst_score.name = "winst_score";
	    winst_score.init(exports[13].obj);
	    this.registChild(winst_score);
	    winst_num = new UIText();
	    winst_num.name = "winst_num";
	    winst_num.init(exports[14].obj);
	    this.registChild(winst_num);
	    winst = new UIObject();
	    winst.name = "winst";
	    winst.init(exports[15].obj);
	    this.registChild(winst);
	    Button_winst = new UIButton();
	    Button_winst.name = "Button_winst";
	    Button_winst.init(exports[16].obj);
	    this.registChild(Button_winst);
	    winstFailBg = new UIImage();
	    winstFailBg.name = "winstFailBg";
	    winstFailBg.init(exports[17].obj);
	    this.registChild(winstFailBg);
	    winstWinBg = new UIImage();
	    winstWinBg.name = "winstWinBg";
	    winstWinBg.init(exports[18].obj);
	    this.registChild(winstWinBg);
	    // exports[19] must carry its own UIElementComponent with at least ten exports, because
	    // UIElement_activityInfoAddCardPortalCommon.init reads indices 0 to 9.
	    activityInfoAddCardPortalCommon = new UIElement_activityInfoAddCardPortalCommon();
	    activityInfoAddCardPortalCommon.name = "activityInfoAddCardPortalCommon";
	    activityInfoAddCardPortalCommon.init(exports[19].obj);
	    this.registChild(activityInfoAddCardPortalCommon);
	    ani = new UIObject();
	    ani.name = "ani";
	    ani.init(exports[20].obj);
	    this.registChild(ani);
	    winst_Fx = new UIObject();
	    winst_Fx.name = "winst_Fx";
	    winst_Fx.init(exports[21].obj);
	    this.registChild(winst_Fx);
	    winst_score_new = new UIText();
	    winst_score_new.name = "winst_score_new";
	    winst_score_new.init(exports[22].obj);
	    this.registChild(winst_score_new);
	    winst_Fx_Guangdian = new UIObject();
	    winst_Fx_Guangdian.name = "winst_Fx_Guangdian";
	    winst_Fx_Guangdian.init(exports[23].obj);
	    this.registChild(winst_Fx_Guangdian);
	    // exports[24] must carry its own UIElementComponent with at least nine exports, because
	    // UIElement_activityInfoItemActivityBoxCommon.init reads indices 0 to 8.
	    activityInfoItemActivityBoxCommon = new UIElement_activityInfoItemActivityBoxCommon();
	    activityInfoItemActivityBoxCommon.name = "activityInfoItemActivityBoxCommon";
	    activityInfoItemActivityBoxCommon.init(exports[24].obj);
	    this.registChild(activityInfoItemActivityBoxCommon);
	    winst_bg_win = new UIImage();
	    winst_bg_win.name = "winst_bg_win";
	    winst_bg_win.init(exports[25].obj);
	    this.registChild(winst_bg_win);
	    winst_bg_fail = new UIImage();
	    winst_bg_fail.name = "winst_bg_fail";
	    winst_bg_fail.init(exports[26].obj);
	    this.registChild(winst_bg_fail);
	    activityInfoItemWinningCardCommon = new UIElement_activityInfoItemWinningCardCommon();
	    activityInfoItemWinningCardCommon.name = "activityInfoItemWinningCardCommon";
	    activityInfoItemWinningCardCommon.init(exports[27].obj);
	    this.registChild(activityInfoItemWinningCardCommon);
	    // This is the last slot. Once it is registered, every public field holds a new wrapper,
	    // provided no earlier step threw.
	    activityInfoItemPKCommon = new UIElement_activityInfoItemPKCommon();
	    activityInfoItemPKCommon.name = "activityInfoItemPKCommon";
	    activityInfoItemPKCommon.init(exports[28].obj);
	    this.registChild(activityInfoItemPKCommon);
	}
}
