/*
 * Coordinates the in-level tutorial hints for the current card scene. It owns one instance of each
 * guide class and forwards clicks, UI openings and per-frame delay to them. It also routes "no
 * match" dialogs through EliminateNotMatchGuide. Several one-off guides are limited by counters
 * kept in player storage through getKeepString and saveKeepStringOffLine, so each fires only while
 * its stored count is below a limit. The +5 guide waits on a TimeDriver timeout, which dispose
 * cancels.
 */
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// 卡牌引导
/// </summary>
public class CardSceneGuide
{
    private HPlayer _hme
    {
        get { return HGameC.player; }
    }

    /// <summary>
    /// 桌面听牌指引
    /// </summary>
    private NoOperateMatchGuide _noOperateMatchGuide;

    /// <summary>
    /// 正常关卡桌面无听牌指引
    /// </summary>
    private EliminateNotMatchGuide _eliminateNotMatchGuide;

    /// <summary>
    /// 百搭点击牌堆无可匹配指引
    /// </summary>
    private WildClickSpareGuide _wildClickSpareGuide;

    private GMapLevelConfig _mapLevelConfig;

    private CardSceneBase _scene;

    private int guideUndoLevel;

    /// <summary>
    /// Reads the scene from HGameC.card, so a card scene must exist when this is built; the three
    /// guides read the same scene in their own constructors.
    /// </summary>
    public CardSceneGuide()
    {
        _scene = HGameC.card.GetCardSceneBase();
        _mapLevelConfig = _scene.getGMapLevelConfig();

        _noOperateMatchGuide = new NoOperateMatchGuide();
        _eliminateNotMatchGuide = new EliminateNotMatchGuide();
        _wildClickSpareGuide = new WildClickSpareGuide();
    }

    public void showDialogWild()
    {
        _wildClickSpareGuide.showDialogWild();
    }


    /// <summary>
    /// Every click reaches all three guides in this fixed order.
    /// </summary>
    public void operateClick()
    {
        _noOperateMatchGuide.operateClick();
        _eliminateNotMatchGuide.operateClick();
        _wildClickSpareGuide.operateClick();
    }

    /// <summary>
    /// Only the match guide reacts to opening the desk or drawer.
    /// </summary>
    public void OpenOtherUI()
    {
        _noOperateMatchGuide.OpenOtherUI();
    }

    public void onFrameCheckGuide(int delay)
    {
        _noOperateMatchGuide.onFrameCheckGuide(delay);
        _eliminateNotMatchGuide.onFrameCheckGuide(delay);
        _wildClickSpareGuide.onFrameCheckGuide(delay);
    }

    /// <summary>
    /// Plays sound 58 on every call. It then fires the undo tutorial at most once per level value,
    /// and only while the stored count is below GGlobal.guideUndoCount. Example: with a limit of 2
    /// and a stored count of 1, the event fires and the count becomes 2, so later levels skip it.
    /// </summary>
    public void checkUndoGuide()
    {
        GMainC.audio.playSoundByID(58, true);

        //触发撤回指引
        int curtimes = System.Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_UNDO_COUNT));

        // guideUndoLevel holds the level the guide last fired on; 0 means it has not fired yet,
        // and repeat calls on that same level are skipped.
        if (guideUndoLevel == 0 || guideUndoLevel != HGameC.player.hrole.getCurLevelLevel2())
        {
            if (curtimes < GGlobal.guideUndoCount)
            {
                guideUndoLevel = HGameC.player.hrole.getCurLevelLevel2();
                GameC.guide.triggerEvent(GuideEventType.Wzh_Tutorial_Game_5);

                HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_UNDO_COUNT, (++curtimes).ToString());
            }
        }
    }

    #region +5引导

    /// <summary>
    /// -1 means no pending timeout; clearAdd5Tag treats any value above 0 as a live handle.
    /// </summary>
    int add5Tag = -1;

    /** 消除+5 */
    public void checkAdd5Guide()
    {
        // Runs only on levels with useType 1. Each call cancels the previous pending timeout
        // before scheduling a new one, so rapid calls end in a single Wzh_AddGuide5_0 event 500
        // units after the last call.
        if (_scene.getGMapLevelConfig().useType != 1)
            return;

        GameC.guide.triggerEvent(GuideEventType.Wzh_Add5GuideToBack);

        clearAdd5Tag();

        // 每张卡片动画畅通后(不然会频繁出现指引)
        add5Tag = TimeDriver.instance.setTimeOut(() =>
        {
            GameC.guide.triggerEvent(GuideEventType.Wzh_AddGuide5_0);
        }, 500);
    }

    private void clearAdd5Tag()
    {
        if (add5Tag > 0)
        {
            TimeDriver.instance.clearTimeOut(add5Tag);
            add5Tag = -1;
        }
    }

    #endregion

    #region 桌面/stack指引

    /** 桌面是否有卡片没有匹配 */
    public void checkGuideSpare(CardBaseNode node)
    {
        // Skipped when deskHasMatchedCard1 reports a match for this node, or when tutorial level 1
        // is not current. The stored counter lets the event fire only once, moving it from 0 to 1.
        if (_scene.deskHasMatchedCard1(node))
            return;
        if (HGameC.tutorial.IsNowTutorLevel(1) == false)
            return;

        int curtimes = System.Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_NO_DESK_MATCH));
        if (curtimes == 0)
        {
            GameC.guide.triggerEvent(GuideEventType.Wzh_NO_DeskMatch);
            HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_NO_DESK_MATCH, (++curtimes).ToString());
        }
    }

    /** 桌面是否没有匹配的牌, 没有点击stack指引 */
    public void checkGuideWild()
    {
        // Uses its own counter, separate from checkGuideSpare, so the two guides fire
        // independently.
        if (_scene.deskHasMatchedCard())
            return;

        int curtimes = System.Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_CLICK_SPARE_NO_DESK_MATCH));
        if (curtimes == 0)
        {
            GameC.guide.triggerEvent(GuideEventType.Wzh_NO_DeskMatch2);
            HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_CLICK_SPARE_NO_DESK_MATCH, (++curtimes).ToString());
        }
    }

    /**  加减号匹配 */
    public void checkGuidePlusMinusNode()
    {
        // Runs only at tutor level 39 and while its counter is 0. The event is counted only when a
        // playable plus or minus card is found; otherwise the guide stays armed for a later call.
        if (HGameC.tutorial.IsNowTutorLevel(39))
        {
            int curtimes = System.Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_PLUS_MINUS_MATCH));
            if (curtimes == 0)
            {

                // -1 means no card found; otherwise it holds the first matching card's instanceID,
                // which goes with the event.
                int id = -1;
                // 需要先判断匹配，否则很容易触发
                foreach (int handID in _scene.DesktopSets)
                {
                    CardBaseNode node = _scene.getCardNode(handID);
                    if (node != null)
                    {
                        if (node.nodeType == TriPeaks.EnumDeclare.NodeType.Plus || node.nodeType == TriPeaks.EnumDeclare.NodeType.Minus)
                        {
                            // Same playable test as NoOperateMatchGuide.deskHasMatchedCardTip: on
                            // top, without buff statuses 4, 5 or 8, and matching the top hand
                            // card.
                            if (node.isTop() && !node.hasActivationBuffStatus(4) && !node.hasActivationBuffStatus(5) && !node.hasActivationBuffStatus(8))
                            {
                                if (node.matchClear(_scene.getTopHandNode()))
                                {
                                    id = node.instanceID;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (id != -1)
                {
                    GameC.guide.triggerEvent(GuideEventType.wzh_plus_minus_guide, id);
                    HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_PLUS_MINUS_MATCH, (++curtimes).ToString());
                }
            }
        }
    }

    #endregion

    #region 新弹窗引导

    /// <summary>
    /// 后台配置对话指引
    /// </summary>
    /// <param name="node">牌堆上的卡牌</param>
    /// <param name="source">牌堆下的卡牌</param>
    public void clickNotMatchGuide(CardBaseNode node, CardBaseNode source = null, bool checkBuff = true)
    {
        // Picks one config, with later choices overriding earlier ones. Order: the node's own
        // config, then the source's if it is one of the three listed card types, then the
        // activation-buff entry (type 3) when checkBuff is true, and finally the under-card entry
        // (type 4). Example: a node with a buff and underCardType 2 ends with getIDByTypeParam(4,
        // 2).
        GGameLevelItemConfig config = node.getGuideConfig();
        // 查找是不是牌堆下的卡牌
        if (source != null)
        {
            // cell
            CardNumSmallNode obj_cell = source as CardNumSmallNode;
            if (obj_cell != null)
            {
                config = obj_cell.getGuideConfig();
            }

            CardSuitWildNode obj_Suit = source as CardSuitWildNode;
            if (obj_Suit != null)
            {
                config = obj_Suit.getGuideConfig();
            }

            CardJokerNode obj_Joker = source as CardJokerNode;
            if (obj_Joker != null)
            {
                config = obj_Joker.getGuideConfig();
            }
        }

        // 特殊牌对话
        int bufftype = node.getActivationBuff();
        if (bufftype != -1 && checkBuff)
        {
            config = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(3, bufftype));
        }

        // 子牌对话
        if (node.nodeData.underCardType > 0)
        {
            config = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(4, (int)node.nodeData.underCardType));
        }

        clickNotMatchGuide(config);
    }

    /// <summary>
    /// 打开抽屉、死局
    /// </summary>
    public void clickNotMatchGuide(int levelItemType, int param)
    {
        // Looks up type and param the same way as the buff and under-card cases above.
        GGameLevelItemConfig config = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(levelItemType, param));
        clickNotMatchGuide(config);
    }

    /// <summary>
    /// A null config or a dialogId of 0 means no dialog is shown.
    /// </summary>
    private void clickNotMatchGuide(GGameLevelItemConfig gameLevelItemConfig)
    {
        // 不需要触发
        if (gameLevelItemConfig == null)
        {
            return;
        }

        if (gameLevelItemConfig.dialogId == 0)
        {
            return;
        }

        triggerDialog(gameLevelItemConfig.dialogId);
    }

    // 触发点击无匹配对话
    public void triggerDialog(int dialogId)
    {
        // 已有对话时不触发
        if (HGameC.tutorial.hasDialog())
        {
            return;
        }

        // Dialogs do not queue: a request made while any tutorial dialog is open is dropped.
        _eliminateNotMatchGuide.trigger(dialogId);
    }

    #endregion

    /// <summary>
    /// Cancels a pending +5 timeout so it cannot fire after the scene is gone.
    /// </summary>
    public void dispose()
    {
        clearAdd5Tag();
    }
}
