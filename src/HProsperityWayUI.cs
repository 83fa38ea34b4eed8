/*
 * Builds the prosperity panel: a small list of ways to earn prosperity, a progress bar toward the
 * next prosperity level, and buttons that jump to other screens. onEnter reads every enabled
 * config entry in priority order, splits them into unlocked and locked, and keeps at most four in
 * _wayList with unlocked ones first. The scroll list then calls ItemDataDeal for each visible slot
 * to fill it in. A red dot is placed on at most one slot per opening, using the hasRedDot and
 * isShowed flags that onEnter resets. Clicking a slot looks up the same _wayList, checks again
 * that the target is open, and routes to the matching screen.
 */
using System;
using System.Linq;
using DG.Tweening;
using Game;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Game;
using UnityEngine;
using UnityEngine.UI;

public class HProsperityWayUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_prosperityWayUI _model;
    
    
    /// <summary>
    /// Full bar width taken from the layout in init, so onEnter can scale the bar as a fraction of
    /// it.
    /// </summary>
    private float ProsperityUpgradeBarFullWidth;
    
    
    protected override UIModel createModel()
    {
        return _model = new UIModel_prosperityWayUI();
    }

    /// <summary>
    /// Entries currently shown, in display order; the click handler and ItemDataDeal both index
    /// into it, so it must not change between setDataList and later clicks.
    /// </summary>
    SList<GProsperityWayConfig> _wayList=new SList<GProsperityWayConfig>();





    protected override void init()
    {
        base.init();
        // Must be read before onEnter ever resizes the bar, or the stored full width would be a
        // shrunk value.
        ProsperityUpgradeBarFullWidth = _model.upgrade_imgBar.transform.sizeDelta.x;
        this._model.upgrade_close.click=hide;
        this._model.upgrade_scroll.gridForEach(InitJumpItem);
    }
    
    private void InitJumpItem(UIElement_prosperityJumpItem grid)
    {
        // The grid slot index is mapped to a data index so clicks still hit the right entry after
        // the scroll list recycles slots.
        grid.Button.gridClick = delegate(int index)
        {
            int pos = _model.upgrade_scroll.getGridDataIndex(index);
            GProsperityWayConfig gProsperityWayConfig = _wayList[pos];
            int[] jumpUiArgs = gProsperityWayConfig.jumpUIArgs;
            // jumpUIArgs holds the type first and an optional id second; with a single element the
            // id stays -1.
            if (jumpUiArgs == null || jumpUiArgs.Length < 1) return;
            int type = jumpUiArgs[0];
            int funActId = -1;
            if (jumpUiArgs.Length > 1) funActId = jumpUiArgs[1];
            bool canJump = false;
            // Same rule as CheckUnlock: type 1 asks whether a function is open and type 2 whether
            // an activity can be joined; any other type leaves canJump false and shows the tip.
            switch (type)
            {
                case 1:
                    canJump = hme.hfunc.isFunctionOpen(funActId);
                    break;
                case 2:
                    canJump = hme.hactivity.checkCanJoinActivityForG(funActId);
                    break;
            }
            if (!canJump)
            {
                HGameUI.getTips().showText(GTextEnum.ProsperityWayCannotJump, Vector3.zero);
                return;
            }
            // Config ids 1 and 6 use their own entry points instead of the generic jump; each path
            // hides this panel after routing.
            if (gProsperityWayConfig.id == 1)
            {
                hotfix.BuildingTaskUtil.ShowRandomProsperityView();
                base.hide();
                return;
            }
            if (gProsperityWayConfig.id == 6)
            {
                HGameC.player.dlc.enterDlcUI();
                base.hide();
                return;
            }
            // All other entries pass their whole jumpUIArgs array to the generic screen opener.
            HGameC.ui.showUIByTypeArgs(gProsperityWayConfig.jumpUIArgs);
            base.hide();
        };
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        //通知引导
        GameC.guide.triggerEvent(1147);
        EventTracker.Instance().LogEventThinkData("prosperity_unlock");
        hasRedDot = false;
        isShowed = false;
        // Null entries are dropped, and OrderBy sorts by priority while keeping ties in dictionary
        // order, so that order decides which four entries survive the cap.
        var prosperityWayList=GProsperityWayConfig.getGDic().Where(c=>c!=null).OrderBy(c=>c.priority);
        //跳转列表解锁的
        var unlockList=new SList<GProsperityWayConfig>();
        //跳转列表未解锁
        var lockList=new SList<GProsperityWayConfig>();
        foreach (var item in prosperityWayList)
        {
            if(item.isShow==1)
            {
                var jumpUiArgs = item.jumpUIArgs;
                if (jumpUiArgs == null || jumpUiArgs.Length < 1) continue;
                var type = jumpUiArgs[0];
                var funActId = -1;
                if (jumpUiArgs.Length > 1) funActId = jumpUiArgs[1];
                // Entries whose id is 218 are left out while the player is inside the DLC, or once
                // the first DLC building's data is marked rewarded. This is the same record
                // CheckDlc reads.
                if (funActId == 218)
                {
                    if (Singleton<DlcControl>.Instance.isInDlc) continue;
                    var gb = GDlcBuildingConfig.getGDic().getValueList()[0];
                    var db = this.hme.dlc.getDlcData(gb.id);
                    if (db != null && db.rewarded) continue;
                }
                if (CheckUnlock(type,funActId))
                {
                    unlockList.add(item);
                }
                else
                {
                    lockList.add(item);
                }
            }
           
        }

        // Unlocked entries fill the list first and locked ones only fill the remaining places. For
        // example, 2 unlocked and 5 locked give the 2 unlocked plus the first 2 locked.
        _wayList = new SList<GProsperityWayConfig>();
        foreach (var item in unlockList)
        {
            if (_wayList.Count < 4)
            {
                _wayList.add(item);
            }
        }
        foreach (var item in lockList)
        {
            if (_wayList.Count < 4)
            {
                _wayList.add(item);
            }
        }

        // The data callback is set before the list so the scroll view can fill each slot as soon
        // as it gets data.
        _model.upgrade_scroll.setDataAction(ItemDataDeal);
        _model.upgrade_scroll.setDataList(_wayList);
        if (_wayList.Count <= 4)
        {
            _model.upgrade_scroll.scrollView.lockScroll = true;
            // With a fixed 120-unit step per missing slot, fewer entries move the list right: 1
            // entry gives x 360, 2 give 240, 3 give 120 and 4 give 0. An empty list matches no
            // case and keeps its old position.
            switch (_wayList.Count)
            {
                case 1:
                    _model.upgrade_scroll.transform.localPosition =
                        new Vector3(360, _model.upgrade_scroll.transform.localPosition.y);
                    break;
                case 2:
                    _model.upgrade_scroll.transform.localPosition =
                        new Vector3(240, _model.upgrade_scroll.transform.localPosition.y);
                    break;
                case 3:
                    _model.upgrade_scroll.transform.localPosition =
                        new Vector3(120, _model.upgrade_scroll.transform.localPosition.y);
                    break;
                case 4:
                    _model.upgrade_scroll.transform.localPosition =
                        new Vector3(0, _model.upgrade_scroll.transform.localPosition.y);
                    break;
            }
        }
        else
        {
            _model.upgrade_scroll.scrollView.lockScroll = false;
            _model.upgrade_scroll.transform.localPosition =
                new Vector3(0, _model.upgrade_scroll.transform.localPosition.y);
        }
        _model.upgrade_title.setString(GTextEnum.ProsperityUpgradeTitle);
        _model.upgrade_content.setString(GTextEnum.ProsperityWay);
        var prosperity = hme.building.GetCurrentProsperity();
        var hasProsperity = hme.building.GetProsperity();
        var totalProsperity = hme.building.GetLevelProsperity();
        var curLevel = hme.building.getHPartData().curProsperityLv;
        _model.upgrade_level1.setString($"{curLevel}");
        _model.upgrade_level2.setString($"{curLevel + 1}");
        var sizeDelta = _model.upgrade_imgBar.transform.sizeDelta;
        // The config for the next level decides the bar: when it exists, the bar shows progress
        // toward it; when it is null, the player is at max level.
        var gProsperityConfig = GProsperityConfig.getG(hme.hrole.getNewAbnTestType(), curLevel + 1);
        if (gProsperityConfig != null)
        {
            float targetExp = prosperity;
            var all = gProsperityConfig.exp;
            // The bar uses the current prosperity over the next level's exp, capped at 1, while
            // the text shows a separate owned/required pair. For example, 30 of 120 gives 0.25,
            // which is 100 units of a 400-unit bar.
            var curPer = targetExp / all;
            curPer=Math.Min(curPer, 1);
            _model.upgrade_imgBar.transform.sizeDelta = new Vector2(ProsperityUpgradeBarFullWidth * curPer, sizeDelta.y);
            _model.upgrade_txtBar.setString($"{hasProsperity}/{totalProsperity}");
            _model.upgrade_imgLevel2.setActive(true);
        }
        else
        {
            _model.upgrade_txtBar.setString(GTextEnum.ProsperityLevelMax);
            _model.upgrade_imgBar.transform.sizeDelta = new Vector2(ProsperityUpgradeBarFullWidth, sizeDelta.y);
            _model.upgrade_imgLevel2.setActive(false);
        }
    }

    /// <summary>
    /// Returns false for any type other than 1 or 2, so such entries always count as locked.
    /// </summary>
    private bool CheckUnlock(int type,int funActId)
    {
        bool a = false;
        switch (type)
        {
            case 1:
                a                                = hme.hfunc.isFunctionOpen(funActId);
                break;
            case 2:
                a                                = hme.hactivity.checkCanJoinActivityForG(funActId);
                break;
        }
        return a;
    }
    /// <summary>
    /// Called by the scroll view with the visible slot and the _wayList position it should show.
    /// </summary>
    void ItemDataDeal(int itemIndex, int dataIndex)
    {
        var wayData = _wayList[dataIndex];
        
        var wayItem = _model.upgrade_scroll.getGrid(itemIndex);
        wayItem.Image_icon.load(wayData.icon);
        wayItem.Text.setString(wayData.text);
        // The button is reset to non-gray for every slot, since recycled slots may carry earlier
        // state.
        GGameUtils.setGrayButton(wayItem.Button,false);
        var jumpUiArgs = wayData.jumpUIArgs;
        // Entries without jump args keep the icon and text but skip the lock and red-dot updates.
        if (jumpUiArgs == null || jumpUiArgs.Length < 1) return;
        var type = jumpUiArgs[0];
        var funActId = -1;
        if (jumpUiArgs.Length > 1) funActId = jumpUiArgs[1];
        bool lockRet = CheckUnlock(type,funActId);
        wayItem.Image_lock.setActive(!lockRet);
        // Once one unlocked entry has found pending work, no more checks run during this opening.
        // Only entries with ids 323, 91, 90, 262 and 218 have a check.
        if (!hasRedDot&&lockRet)
        {
            switch (funActId)
            {
                case 323:
                    hasRedDot = CheckBuildingItem();
                    break;
                case 91:
                    hasRedDot = CheckWardobe();
                    break;
                case 90:
                    hasRedDot = CheckStory();
                    break;
                case 262:
                    hasRedDot = CheckFunctionBuilding();
                    break;
                case 218:
                    hasRedDot = CheckDlc();
                    break;
            }
        }
        // The dot is drawn on the first slot filled after hasRedDot turns true; every other slot
        // is turned off, so at most one dot shows per opening.
        if (!isShowed&&hasRedDot)
        {
            wayItem.Image_red.setActive(true);
            isShowed = true;
        }
        else
        {
            wayItem.Image_red.setActive(false);
        }
    }

    /// <summary>
    /// Opens the level-up screen when owned prosperity has reached the level requirement, and
    /// otherwise opens this panel. taskId is not read.
    /// </summary>
    public void ShowWayOrLevelUp(int taskId)
    {
        var hasProsperity = hme.building.GetProsperity();
        var totalProsperity = hme.building.GetLevelProsperity();
        if (hasProsperity >= totalProsperity)
        {
            HGameUI.prosperity.Open();
        }
        else
        {
            this.Open();
        }
    }
    

    public bool CheckBuildingItem()
    {
        if (hotfix.BuildingTaskUtil.BIsCanShowTaskView())
        {
            return true;
        }

        return false;

    }

    /// <summary>
    /// True when some unowned wardrobe item from the non-recommended shop list, with sellType other
    /// than 3, gives prosperity above zero. The item variant is picked by whether the new role is
    /// in use.
    /// </summary>
    private bool CheckWardobe()
    {
        var wardrobePartData = hme.wardrobe.getHPartData();
        var list = GWardrobeShopConfig.getGDic().getValueList();
        GWardrobeShopConfig gWardrobeShopConfig = null;
        for (int i = 0; i < list.Count; i++)
        {
            gWardrobeShopConfig = list[i];
            if (gWardrobeShopConfig != null)
            {
                //推荐栏位和商城栏位的衣柜购买项是重复的，因此此处不通过推荐栏位判定是否已完成收集，而采用选择对最低解锁等级项的收集判定
                if (!gWardrobeShopConfig.recommend && gWardrobeShopConfig.sellType != 3)
                {
                    GWardrobeItemConfig gWardrobeItemConfig =
                        GWardrobeItemConfig.GetGToB(gWardrobeShopConfig.wardrobeItemId,
                            HGameC.player.hrole.IsUseNewRole());

                    if (!wardrobePartData.ownIDsMap.contains(gWardrobeItemConfig.id))
                    {
                        if (gWardrobeItemConfig.prosperity > 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    

    

    /// <summary>
    /// Only NPCs already present in the player's branch data are checked. A chapter counts as
    /// available when it is not yet unlocked, needs stars, is within GGlobal.loopLevelMax, has its
    /// earlier chapter (if any) done, and the player's normal level is strictly above its unlockLv.
    /// For example, unlockLv 10 needs level 11.
    /// </summary>
    private bool CheckStory()
    {
        var gNPCBranchPlotConfigs = GNPCBranchPlotConfig.getGDic().getValueList();
        NpcBranchPartData hPartData = hme.npcBranch.getHPartData();
        for (int i = 0; i < gNPCBranchPlotConfigs.Count; i++)
        {
            int npcId = gNPCBranchPlotConfigs[i].npcId;
            if (hPartData.npcs.contains(npcId))
            {
                NpcBranchData npcBranchData = hme.npcBranch.getHPartData().npcs.get(npcId);
                GNPCBranchPlotConfig gNPCBranchPlotConfig = GNPCBranchPlotConfig.getG(npcId);
                for (int j = 0; j < gNPCBranchPlotConfig.chapters.Length; j++)
                {
                    int chapterId = gNPCBranchPlotConfig.chapters[j];
                    var chapterConfig = GNPCBranchChapterConfig.getG(chapterId);
                    bool isChapterUnlock = hme.npcBranch.IsChapterUnlock(npcId, chapterId);
                    bool lockPre = chapterConfig.preChapter > 0 &&
                                   !npcBranchData.chapters.contains(chapterConfig.preChapter);
                    bool lockLv = chapterConfig.unlockLv > GGlobal.loopLevelMax;
                    bool senLv = hme.hrole.getNormalLeveLevel() > chapterConfig.unlockLv;
                    if (!isChapterUnlock)
                    {
                        if (chapterConfig.unlockStar > 0)
                        {
                            if (!lockLv && !lockPre)
                            {
                                if (senLv)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                
            }
        }

        return false;
    }

    /// <summary>
    /// Both flags are reset in onEnter. hasRedDot means a pending item was found, and isShowed
    /// means a dot has already been drawn.
    /// </summary>
    bool hasRedDot = false;
    bool isShowed = false;
    /// <summary>
    /// Walks the old building ids listed in building main config 300. It returns true on the first
    /// building that has guide and level-1 configs and is either not unlocked yet or has a next
    /// level configured.
    /// </summary>
    private bool CheckFunctionBuilding()
    {
        var gFunctionBuildingMain = GBuildingMainConfig.getG(300);
        for (int i = 0; i < gFunctionBuildingMain.oldBuildItem.Length; i++)
        {
            int id = gFunctionBuildingMain.oldBuildItem[i];
            //生产力为0的不算棋盘家园功能建筑
            var oldBuilding = GBuildingItemConfig.getG(id);
            // When the building config is missing, `?.` yields null and the lifted comparison is
            // false, so the id is not skipped here.
            if (oldBuilding?.prosperity <= 0)
            {
                continue;
            }
            
            GFunctionBuildingGuideConfig gFunctionBuildingGuideConfig = GFunctionBuildingGuideConfig.getG(id);
            if (gFunctionBuildingGuideConfig == null)
            {
                continue;
            }
            //没开启不需要检查
            var openLevelUp = GFunctionBuildingLevelUPConfig.getG(id, 1);
            if (openLevelUp == null)
            {
                continue;
            }

            FunctionBuildingLevelUPOneData functionBuildingLevelUPOneData = null;
            if (HGameC.player.functionBuildingLevelUP.IsUnLock(id))
            {
                functionBuildingLevelUPOneData = HGameC.player.functionBuildingLevelUP.GetLevelUpDataById(id);
            }
            // A building that is not unlocked, or has no level data, counts as having something to
            // do.
            if (functionBuildingLevelUPOneData == null)
            {
                return true;
            }
            else
            {
                int level = functionBuildingLevelUPOneData.level;
                var nextLevelUp = GFunctionBuildingLevelUPConfig.getG(id, level + 1);
                if (nextLevelUp != null)
                {
                    return true;
                }
            }
        }
        return false;

    }
    /// <summary>
    /// True while the first DLC building has no data yet or has not been rewarded, which is the
    /// reverse of the skip rule in onEnter.
    /// </summary>
    private bool CheckDlc()
    {
        var gb = GDlcBuildingConfig.getGDic().getValueList()[0];
        var db = this.hme.dlc.getDlcData(gb.id);
        return db == null || (!db.rewarded );
    }

}
