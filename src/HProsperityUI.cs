/*
 * Runs a Unity screen with two parts: a paged track of prosperity levels with their rewards and a
 * buyable special gift, and a leaderboard with the player's own row pinned over it. onEnter calls
 * RefreshProsperity to size the progress bar, which may start the recursive AutoLevelUp animation.
 * It then calls ShowProsperity to bind the level list to a three-slot recycled scroll drawn by
 * UpdateProsperityList, and ShowRanking to start loading leaderboard pages. Player events tie the
 * steps together: PROSPERITY_LEVEL reaches OnLevelUp, whose reward popup later dispatches
 * SHOW_LEVEUP, and ShowLevelUp stamps the received mark. Saved function ints under FunctionId keep
 * the last prosperity total shown (key 2) and the best rank shown (key 1).
 */
using System;
using System.Linq;
using DG.Tweening;
using GameFramework.Localization;
using GamePlus.Analysis;
using Google.Protobuf.Collections;
using EvsatixNetwork.Proto.Role;
using ShineEngine;
using src.hotfix.logUtils;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// 繁荣度界面
/// </summary>
public class HProsperityUI : HGameUIBase
{
    /// <summary>
    /// Player object that every method reads building, system, role and bag data from; it is taken
    /// from HGameC.player when the instance is created.
    /// </summary>
    public HPlayer hme = HGameC.player;
    UIModel_prosperityUI _model;
    /// <summary>
    /// One entry per configured level, sorted by config id; scroll data indexes point into this
    /// list.
    /// </summary>
    SList<ProsperityLevel> _prosperityLevelList;
    /// <summary>
    /// Level whose page is shown; ShowLevel sets it, and the left/right buttons read it.
    /// </summary>
    int _currentShowLevel;
    /// <summary>
    /// Set on each update of the animated page tween and cleared by ActiveLevel; while it is true,
    /// further animated ShowLevel calls are ignored.
    /// </summary>
    bool _isSwitchingLevel = false;
    /// <summary>
    /// Set when the prosperity-way window is opened from here, so the next onEnter calls
    /// checkOnline once and then resets it.
    /// </summary>
    bool _needCheckOnline = false;

    /// <summary>
    /// Fill width is rate times this value, so a half-full bar is 350.5 wide.
    /// </summary>
    private const float ProsperityBarFullWidth = 701f;
    /// <summary>
    /// Scroll offset per level page: level n sits at (n-1)*1000, so level 3 is at 2000.
    /// </summary>
    private const float ProsperityScrollItemWidth = 1000f;
    private const float ScrollPageTime = 0.5f;
    private const int FunctionId = 259;

    /// <summary>
    /// Added to the rank-up scroll speed each second while the scroll accelerates, in scroll units
    /// per second squared.
    /// </summary>
    private const float RANK_UP_SCROLL_A = 4000f;
    /// <summary>
    /// Deceleration begins once the remaining distance drops below this fraction of the whole
    /// distance, here once less than half remains.
    /// </summary>
    private const float RANK_UP_SCROLL_DELAY = 0.5f;
    /// <summary>
    /// Ranking rows are 100 high, matching the -100f row multipliers below; a rank-2 pinned row is
    /// moved to this y.
    /// </summary>
    private const float CHARTS_ITEM_HEIGHT = 100f;
    private const float SELF_ITEM_TOP_Y = 200f;
    private const float SELF_ITEM_MIDDLE_Y = -0f;
    /// <summary>
    /// Also used as the y position of the LTE reward list in ShowRewardLte.
    /// </summary>
    private const float SELF_ITEM_BOTTOM_Y = -200f;
    private const float SELF_ITEM_FINAL_SCALE = 1.02f;
    /// <summary>
    /// The pinned row pulses up to this scale before the rank-up scroll, then settles to
    /// SELF_ITEM_FINAL_SCALE.
    /// </summary>
    private const float SELF_ITEM_BIG_SCALE = 1.04f;

    /// <summary>
    /// Scroll data wrapper holding one configured level id.
    /// </summary>
    private class ProsperityLevel
    {
        public int Level;
    }

    #region 排行
    /// <summary>
    /// One leaderboard row built from robot data, player data, or the local player; Avatar is used
    /// only when Role is null.
    /// </summary>
    private class RankingItem
    {
        public bool IsSelf;
        public int Rank;
        public HRoleShowData Role;
        public string Avatar;
        public string Nickname;
        public long Count;
    }
    readonly Vector2 avatarSize = new Vector2(200, 200);
    /// <summary>
    /// Size used for the local player on the facebook platform and for any role whose portraitID is
    /// 0.
    /// </summary>
    readonly Vector2 avatarFbSize = new Vector2(140, 140);
    /// <summary>
    /// Cleared and rebuilt from the rank tool on every page refresh.
    /// </summary>
    readonly SList<RankingItem> _rankingList = new SList<RankingItem>();
        
    #endregion

    protected override ShineEngine.UIModel createModel()
    {
        // Keeps the model in _model, which all other methods use.
        return _model = new UIModel_prosperityUI();
    }

    /// <summary>
    /// Wires buttons and player-event listeners once; the refresh work happens in onEnter.
    /// </summary>
    protected override void init()
    {
        base.init();

        _model.Button_close.click = hide;
        registPlayerEventListener(PlayerEvent.PROSPERITY_LEVEL, OnLevelUp);
        // 礼包2点击
        _model.Prosperity_scroll.gridForEach(grid =>
        {
            grid.Button_gift2.gridClick = index =>
            {
                // Grid slots are recycled, so the clicked slot index is mapped to its data index
                // before it reaches OnGift2Click.
                int gridIndex = _model.Prosperity_scroll.getGridDataIndex(index);
                OnGift2Click(gridIndex);
            };
        });
        // 切换繁荣度界面按钮
        _model.Button_left.click = OnClickLeft;
        _model.Button_right.click = OnClickRight;
        _model.Button_up.click = OnLevelUpTipsClick;
        
        // SHOW_LEVEUP is dispatched by ShowProsperityReward when the reward popup finishes hiding.
        registPlayerEventListener(PlayerEvent.SHOW_LEVEUP, ShowLevelUp);
        // Raised when a ranking page finishes loading; it redraws the leaderboard.
        registPlayerEventListener(PlayerEvent.FUNC_REFRESH_SUBSECTION_PAGE_SHOW, OnFuncRefreshSubsectionPageShow);
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Two telemetry events on entry with the total prosperity, one of them also carrying the
        // current level.
        EventTracker.Instance().Add("player_total_prosperity", hme.building.GetProsperity()).LogEvent("enter_prosperity");
        EventTracker.Instance().Add("prosperity_sum", hme.building.GetProsperity()).Add("prosperity_level", hme.building.getHPartData().curProsperityLv).LogEventThinkData("prosperity_click");

        if (_needCheckOnline)
        {
            hme.hsystem.checkOnline();
        }
        _needCheckOnline = false;

        // Resets overlays that an earlier visit may have left visible in the middle of an
        // animation.
        _model.lteUp.setActive(false);
        _isSwitchingLevel = false;
        _model.Effect_bar.setActive(false);

        // Must run before ShowProsperity: it may start AutoLevelUp, and the later ShowLevel sets
        // the page it starts from.
        RefreshProsperity();
        ShowProsperity();

        // Dragging is locked, so pages change only through the left/right buttons and ShowLevel.
        _model.Prosperity_scroll.scrollView.lockScroll = true;
        
        // 需要跳转
        if (_showArgs.Length != 0)
        {
            object arg = _showArgs[0];
            if (arg is int)
            {
                int lv = (int) arg;
                if (lv > 0)
                {
                    ShowLevel(lv);
                }
            }
        }

        // Blocks LoadNewRanking until the first page refresh clears the flag.
        isLoadingRanking = true;
        rankingIndex = 0;
        isFirstShowRanking = true;
        ShowRanking();
    }

    protected override void onExit()
    {
        base.onExit();
        // Re-enables touch in case an auto level-up or LTE animation disabled it and was cut short
        // by closing the screen.
        GGameC.touch.SetBuildingAndUITouchEnable(true);
        hme.func.getPageShowTool(FunctionId).closePage();
    }

    /// <summary>
    /// Fill rate is current in-level prosperity over the next level's exp, capped at 1; exp 200 and
    /// current 50 give 0.25, which is width 175.25. The text instead shows the total against the
    /// level threshold.
    /// </summary>
    void RefreshProsperity()
    {
        BuildingPartData data = hme.building.getHPartData();
        long currentProsperity = hme.building.GetCurrentProsperity();
        long prosperity = hme.building.GetProsperity();
        long levelProsperity = hme.building.GetLevelProsperity(-1);
        int level = data.curProsperityLv;

        // 繁荣度
        _model.Text_title.setString(GTextEnum.ProsperityToggleProsperity);
        _model.Text_level.setString(string.Format("{0}", level));
        
        Vector2 barSize = _model.Image_bar2.transform.sizeDelta;
        // Config for the next level holds the exp needed to reach it; null means no further level,
        // so the max-level branch runs.
        GProsperityConfig config = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), level + 1);
        if (config != null)
        {
            float rate = currentProsperity / (float) config.exp;
            rate = Math.Min(rate, 1);

            _model.Text_bar.setString(string.Format("{0}/{1}", prosperity, levelProsperity));
            _model.Image_bar2.transform.sizeDelta = new Vector2(ProsperityBarFullWidth * rate, barSize.y);
            // Once the total reaches the threshold, touch is locked and, if online, the bar
            // animates level by level from the saved total. The completion callback saves the new
            // total and unlocks touch.
            if (prosperity >= levelProsperity)
            {
                GGameC.touch.SetBuildingAndUITouchEnable(false);
                if (hme.hsystem.checkOnline())
                {
                    // Key 2 holds the total saved after the last animation, so the fill starts
                    // where the player last saw it.
                    int originalProsperity = hme.hsystem.getFuncSaveKeepIntInt(FunctionId, 2);
                    AutoLevelUp(level + 1, originalProsperity, () =>
                    {
                        hme.hsystem.setFuncSaveKeepIntInt(FunctionId, 2, (int) hme.building.GetProsperity());
                        GGameC.touch.SetBuildingAndUITouchEnable(true);
                    });
                }
                else
                {
                    GGameC.touch.SetBuildingAndUITouchEnable(true);
                }
            }
        }
        else
        {
            _model.Text_bar.setString(GTextEnum.ProsperityLevelMax);
            _model.Image_bar2.transform.sizeDelta = new Vector2(ProsperityBarFullWidth, barSize.y);
            
            // At max level the saved total is still refreshed, so a later animation does not
            // replay old progress.
            hme.hsystem.setFuncSaveKeepIntInt(FunctionId, 2, (int) hme.building.GetProsperity());
        }
    }
    
    /// <summary>
    /// Builds the level list from every config, binds it to the scroll, and shows the current level
    /// clamped to 1..count: level 0 shows page 1, and a level past the last config shows the last
    /// page.
    /// </summary>
    void ShowProsperity()
    {
        int level = hme.building.getHPartData().curProsperityLv;
        _prosperityLevelList = new SList<ProsperityLevel>();
        foreach (GProsperityConfig config in GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).OrderBy(c => c.id))
        {
            ProsperityLevel levelData = new ProsperityLevel()
            {
                Level = config.id,
            };
            _prosperityLevelList.add(levelData);
        }

        // 设置奖励列表
        _model.Prosperity_scroll.setDataAction(UpdateProsperityList);
        _model.Prosperity_scroll.setDataList(_prosperityLevelList);

        int show = level;
        int total = _prosperityLevelList.Count();
        if (show > total)
        {
            show = total;
        }
        if (show == 0)
        {
            show = 1;
        }
        
        ShowLevel(show);
    }

    /// <summary>
    /// Animates the fill toward aimLevel starting from the total prevPro, then recurses with the
    /// next level or finishes. acc sums exp for levels 1..aimLevel-1, up is aimLevel's exp, next is
    /// acc+up. With exps 100,200,300, aimLevel 3, real 450 and prevPro 350: acc 300, next 600, the
    /// fill goes from 50 to 150 with text 350/600 up to 450/600, then RequestLevelUp(2) runs.
    /// </summary>
    void AutoLevelUp(int aimLevel, int prevPro, Action callback)
    {
        // Shows the level being left while its bar fills.
        _model.Text_level.setString(string.Format("{0}", aimLevel - 1));
        Vector2 barSize = _model.Image_bar2.transform.sizeDelta;
        int real = (int) hme.building.GetProsperity();
        GProsperityConfig config = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), aimLevel);
        // No config for aimLevel means the top level is reached: fill the bar, request rewards up
        // to aimLevel-1 and finish.
        if (config == null)
        {
            _model.Text_bar.setString(GTextEnum.ProsperityLevelMax);
            _model.Image_bar2.transform.sizeDelta = new Vector2(ProsperityBarFullWidth, barSize.y);
            RequestLevelUp(aimLevel - 1);
            if (callback != null)
            {
                callback.Invoke();
            }

            return;
        }

        int up = config.exp;
        int acc = 0;
        // Stops summing at the first missing config.
        for (int i = 1; i <= aimLevel - 1; i++)
        {
            config = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), i);
            if (config == null)
            {
                break;
            }

            acc += config.exp;
        }

        int exist = prevPro - acc;
        // A saved start below this level's base, or already past its exp, is stale, so the fill
        // starts empty.
        if (exist < 0 || exist >= up)
        {
            exist = 0;
        }
        
        int next = up + acc;
        int upgrade = up;
        // If the player does not reach next, the fill stops at real-acc instead of filling the
        // whole level.
        if (real < next)
        {
            upgrade = real - acc;
        }
        // Keeps the effect's current y so only its x follows the fill.
        float xpos = _model.Effect_bar.transform.anchoredPosition.y;
        var tarpos = Math.Min(exist / (float) up, 1) * ProsperityBarFullWidth;
        _model.Effect_bar.transform.anchoredPosition = new Vector2(tarpos, xpos);

        // Tweens the integer in-level progress over 1 second, updating the text, the fill width
        // and the effect position on each step.
        DOTween.To(() => exist, (s) =>
        {
            exist = s;
            float rate = Math.Min(s / (float) up, 1);
            float barpos = rate * ProsperityBarFullWidth;
            _model.Text_bar.setString(string.Format("{0}/{1}", exist + acc, next));
            _model.Effect_bar.transform.anchoredPosition = new Vector2(barpos - 26, xpos);
            _model.Image_bar2.transform.sizeDelta = new Vector2(barpos, barSize.y);
            // The bar effect appears only once the fill rate passes GGlobal.progressFlashMin.
            if (rate >= GGlobal.progressFlashMin)
            {
                _model.Effect_bar.setActive(true);
            }
        }, upgrade, 1).OnComplete(() =>
        {
            _model.Effect_bar.setActive(false);
            if (real >= next)
            {
                PlaySoundByID(SoundConfig.SOUND_ProgressEnd);
                // The level was fully reached, so the page track animates over to it.
                ShowLevel(aimLevel, true);
            }

            // Waits 500 ms between steps so each level's fill is seen on its own.
            setTimeOut(() =>
            {
                if (real >= next)
                {
                    // Passes up+acc, exactly the new level's base, so the next fill starts from 0.
                    AutoLevelUp(aimLevel + 1, up + acc, callback);
                }
                else
                {
                    RequestLevelUp(aimLevel - 1);
                    if (callback != null)
                    {
                        callback.Invoke();
                    }
                }
            }, 500);
        });
    }

    /// <summary>
    /// Only acts while online: asks the building data for level rewards up to aimLevel and
    /// dispatches REQ_GETPROSPERITY.
    /// </summary>
    void RequestLevelUp(int aimLevel)
    {
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        hme.building.getProsLvReward(aimLevel);
        hme.dispatch(PlayerEvent.REQ_GETPROSPERITY, null);
    }

    void OnClickLeft()
    {
        // Level 1 is the first page; there is nothing to its left.
        if (_currentShowLevel <= 1)
        {
            return;
        }

        PlaySoundByID(SoundConfig.SOUND_Click_v2);
        ShowLevel(_currentShowLevel - 1, true);
    }

    /// <summary>
    /// Refuses to move past the last configured level, or when the shown level is already more than
    /// one above the player's level; the button's visibility is set separately by
    /// ShowLevelSwitchButton.
    /// </summary>
    void OnClickRight()
    {
        int maxLevel = GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).Count;
        if (_currentShowLevel >= maxLevel)
        {
            return;
        }

        BuildingPartData data = hme.building.getHPartData();
        int currentLevel = data.curProsperityLv;
        if (_currentShowLevel > currentLevel + 1)
        {
            return;
        }

        PlaySoundByID(SoundConfig.SOUND_Click_v2);
        ShowLevel(_currentShowLevel + 1, true);
    }

    /// <summary>
    /// Marks that the next onEnter must check online, since the player leaves to another window.
    /// </summary>
    void OnLevelUpTipsClick()
    {
        HGameUI.prosperityWay.Open();
        _needCheckOnline = true;
    }

    /// <summary>
    /// Handles SHOW_LEVEUP with an int level: finds which visible slot shows that level, stamps its
    /// level-reward received mark from scale 4 down to 2, then rebinds the list so every slot
    /// reflects the new data.
    /// </summary>
    void ShowLevelUp(object obj)
    {
        if (obj is int)
        {
        }
        else
        {
            return;
        }
        int level = (int) obj;
        
        BuildingPartData data = hme.building.getHPartData();
        int currentLevel = data.curProsperityLv;
        int gridIndex = -1;
        // The scroll has three grid slots; a negative data index means the slot holds no data.
        for (int i = 0; i < 3; i++)
        {
            int dataIndex = _model.Prosperity_scroll.getGridDataIndex(i);
            if (dataIndex < 0)
            {
                continue;
            }

            ProsperityLevel dataLevel = _prosperityLevelList[dataIndex];
            if (dataLevel.Level == level)
            {
                gridIndex = i;
            }
        }

        // Nothing to animate if the level is not on a visible slot.
        if (gridIndex < 0)
        {
            return;
        }

        UIElement_prosperityItem element = _model.Prosperity_scroll.getGrid(gridIndex);
        if (element == null)
        {
            return;
        }

        element.Image_receive1.setActive(true);
        element.Image_receive1.transform.localScale = Vector2.one * 4;
        element.Image_receive1.transform.DOScale(2, 0.2f).OnComplete(() =>
        {
            element.Image_receive1.transform.localScale = Vector2.one * 2;
            element.Image_mask1.setActive(true);
            // Rebinding redraws every slot from the current part data, including the newly
            // received state.
            _model.Prosperity_scroll.setDataList(_prosperityLevelList);
            
            ShowLevelSwitchButton();
        });
    }

    void OnGift1Click(int index)
    { }

    /// <summary>
    /// Buys the special gift for the clicked level. This needs an online connection, a level
    /// already reached and a gift not yet charged; each failed check shows a tip and stops.
    /// </summary>
    void OnGift2Click(int index)
    {
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        
        ProsperityLevel gridLevel = _prosperityLevelList[index];
        
        BuildingPartData data = hme.building.getHPartData();
        int level = gridLevel.Level;
        GProsperityConfig prosperityConfig = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), level);
        int rmbGiftId = prosperityConfig.rmbGift;
        if (level > data.curProsperityLv)
        {
            HGameUI.getTips().showText(GTextEnum.ProsperitySpecialDisableTips);
            return;
        }
        if (data.chargedProsGift.contains(rmbGiftId))
        {
            HGameUI.getTips().showText(GTextEnum.ProsperitySpecialBoughtTips);
            return;
        }
        
        hme.hrole.delayRefreshCoin.reStart();
        // The callback's flag reports success; on false nothing changes.
        hme.building.BuySpecialGift(rmbGiftId, (bool flag) =>
        {
            if (!flag)
            {
                return;
            }

            var config = GRmbShopConfig.getG(prosperityConfig.rmbGift);
            // Logs the purchase twice, the second event also carrying the level and iOS price.
            EventTracker.Instance().Add("prosperity_special_reward_id", prosperityConfig.rmbGift).LogEvent("prosperity_buy_special");
            EventTracker.Instance().Add("prosperity_special_reward_id", prosperityConfig.rmbGift)
                .Add("prosperity_level", level)
                .Add("prosperity_special_price", config.iosPrice)
                .LogEventThinkData("prosperity_buy_special");

            var itemObject = RewardConfig.get(config.rewardID).getShowItems();
            // Runs when the reward popup closes: touch is locked, and 500 ms later the screen
            // either stamps the gift on its own slot or, if it is no longer shown, reopens at this
            // level.
            HGameUI.awesomeItem.setHideOverCall(() =>
            {
                TimeDriver.instance.callLater(() =>
                {
                    GGameC.touch.SetBuildingAndUITouchEnable(false);
                }); // 锁定触控

                // If this screen hides during the 500 ms wait, its own hide callback keeps touch
                // locked.
                setHideOverCall(() =>
                {
                    GGameC.touch.SetBuildingAndUITouchEnable(false);
                }); // 锁定触控
                TimeDriver.instance.setTimeOut(() =>
                {
                    // Clears the temporary hide callback so later normal closes leave touch alone.
                    setHideOverCall(null);
                    if (isShow)
                    {
                        GGameC.touch.SetBuildingAndUITouchEnable(true);
                        // 繁荣度界面显示
                        ShowGiftReceive(level);
                    }
                    else
                    {
                        // The screen was closed, so after 2 seconds touch is unlocked and the
                        // screen is reopened at the bought level, unless a tutorial is running.
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            GGameC.touch.SetBuildingAndUITouchEnable(true);
                            if (!HGameUI.awesomeItem.isShow)
                            {
                                if (!HGameC.tutorial.isTutorial())
                                {
                                    // Opening with the level as show arg makes onEnter jump to
                                    // that page; the stamp runs 100 ms later, after the slots are
                                    // bound.
                                    Open(true, new object[] { level });
                                    setTimeOut(() =>
                                    {
                                        ShowGiftReceive(level);
                                    }, 100);
                                }
                            }
                            else
                            {
                                // If the reward popup is showing again, the reopen waits until it
                                // closes.
                                HGameUI.awesomeItem.setHideOverCall(() =>
                                {
                                    if (!HGameC.tutorial.isTutorial())
                                    {
                                        Open(true, new object[] { level });
                                        setTimeOut(() =>
                                        {
                                            ShowGiftReceive(level);
                                        }, 100);
                                    }
                                });
                            }
                        }, 2000);
                    }
                }, 500);
            }); // 领取界面的动画完成
                 
            HGameUI.awesomeItem.show(itemObject);
        });
    }
    
    /// <summary>
    /// Finds the visible slot showing level, hides its buy button and stamps the special-gift
    /// received mark from scale 4 down to 2, showing the mask at the end.
    /// </summary>
    void ShowGiftReceive(int level)
    {
        int finalGridIndex = -1;
        for (int i = 0; i < 3; i++)
        {
            int dataIndex = _model.Prosperity_scroll.getGridDataIndex(i);
            if (dataIndex < 0)
            {
                continue;
            }

            ProsperityLevel dataLevel = _prosperityLevelList[dataIndex];
            if (dataLevel.Level == level)
            {
                finalGridIndex = i;
            }
        }

        if (finalGridIndex < 0)
        {
            return;
        }

        UIElement_prosperityItem element = _model.Prosperity_scroll.getGrid(finalGridIndex);
        if (element == null)
        {
            return;
        }
        element.Image_receive2.setActive(true);
        element.Button_gift2.setActive(false);
        element.Image_mask2.setActive(false);

        element.Image_receive2.transform.localScale = Vector2.one * 4;
        element.Image_receive2.transform.DOScale(2, 0.2f).OnComplete(() =>
        {
            element.Image_receive2.transform.localScale = Vector2.one * 2;
            element.Image_mask2.setActive(true);
        });
    }

    void OnGift2ImageClick(int index)
    {
        UIElement_prosperityItem element = _model.Prosperity_scroll.getGrid(index);
        int gridIndex = _model.Prosperity_scroll.getGridDataIndex(index);
        ProsperityLevel gridLevel = _prosperityLevelList[gridIndex];
        int level = gridLevel.Level;
        GProsperityConfig prosperityConfig = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), level);
        int viewId = GRmbShopConfig.getG(prosperityConfig.rmbGift).rewardID;
        RewardConfig config = RewardConfig.get(viewId);
    }

    /// <summary>
    /// Centers the page for level. The animated path ignores calls during a running switch, shows
    /// every slot while tweening the scroll to (level-1)*1000 over 0.5 seconds, then keeps only the
    /// target slot active. The direct path jumps at once. _currentShowLevel changes immediately in
    /// both paths.
    /// </summary>
    void ShowLevel(int level, bool anim = false)
    {
        if (anim)
        {
            if (_isSwitchingLevel)
            {
                return;
            }

            float nowPosition = _model.Prosperity_scroll.scrollView.getScrollPosion;
            float targetPosition = (level - 1) * ProsperityScrollItemWidth;
            // Called with no level, it activates every slot so neighboring pages are visible while
            // the scroll moves.
            ActiveLevel();
            
            DOTween.To(() => nowPosition, (p) =>
            {
                nowPosition = p;
                _model.Prosperity_scroll.scrollView.setScrollPosion(p);
                _isSwitchingLevel = true;
            }, targetPosition, ScrollPageTime).OnComplete(() => { ActiveLevel(level); });
        }
        else
        {
            _model.Prosperity_scroll.scrollView.setScrollPosion((level - 1) * ProsperityScrollItemWidth);
            ActiveLevel(level);
        }
        _currentShowLevel = level;

        ShowLevelSwitchButton();

        GProsperityConfig progressData = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), level);
        bool bougth = hme.building.IsProsperityGiftBuy(progressData.rmbGift);
        // A view-content event is logged only for a level whose gift id is above 0 and not yet
        // bought.
        if (progressData.rmbGift > 0 && !bougth)
        {
            GRmbShopConfig rmbData = GRmbShopConfig.getG(progressData.rmbGift);
            FbEventLog.Instance.log_view_content(rmbData.id);
        }
    }

    /// <summary>
    /// Left shows above level 1. Right shows only while the shown page is below player level + 1
    /// and below the config count, so at player level 4 the right button hides on page 5.
    /// </summary>
    void ShowLevelSwitchButton()
    {
        BuildingPartData data = hme.building.getHPartData();
        _model.Button_left.setActive(_currentShowLevel > 1);
        
        _model.Button_right.setActive(_currentShowLevel < data.curProsperityLv + 1 && _currentShowLevel < GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).Count);
    }

    /// <summary>
    /// Clears the switching flag. With no level it activates every child named "g0".."gN"; with a
    /// level it activates only the slot whose data level matches, and skips empty slots.
    /// </summary>
    void ActiveLevel(int level = -1)
    {
        _isSwitchingLevel = false;
        int childCount = _model.Prosperity_scroll.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform childGrid = _model.Prosperity_scroll.transform.Find("g" + i);
            if (level < 0)
            {
                childGrid.gameObject.SetActive(true);
            }
            else
            {
                int dataIndex = _model.Prosperity_scroll.getGridDataIndex(i);
                if (dataIndex < 0)
                {
                    continue;
                }

                ProsperityLevel dataLevel = _prosperityLevelList[dataIndex];
                if (childGrid != null)
                {
                    childGrid.gameObject.SetActive(dataLevel.Level == level);
                }
            }
        }
    }

    /// <summary>
    /// Draws one slot. For a reached level it shows received marks from receivedProsperity and
    /// chargedProsGift, or the buy button with a platform price and an optional discount. For a
    /// level not yet reached it hides every mark and the button. Base rewards use the LTE layout
    /// when lteCoin is above 0.
    /// </summary>
    void UpdateProsperityList(int itemIndex, int dataIndex)
    {
        BuildingPartData data = hme.building.getHPartData();
        int currentLevel = data.curProsperityLv;
        int configLevel = _prosperityLevelList[dataIndex].Level;
        
        UIElement_prosperityItem element = _model.Prosperity_scroll.getGrid(itemIndex);
        GProsperityConfig config = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), configLevel);
        
        GRmbShopConfig rmbData = GRmbShopConfig.getG(config.rmbGift);

        element.Text_title.setString(string.Format(GTextEnum.ProsperityLevelTitle, configLevel));

        element.Text_gift1_title.setString(GTextEnum.ProsperityGiftTitle);
        element.Text_gift2_title.setString(GTextEnum.ProsperitySpecialTitle);
        element.Text_gift2_title1.setString(GTextEnum.ProsperitySpecialSubtitle);
        
        if (configLevel <= currentLevel)
        {
            if (data.receivedProsperity.contains(configLevel))
            {
                element.Image_receive1.setActive(true);
                element.Image_mask1.setActive(true);
            }
            else
            {
                element.Image_receive1.setActive(false);
                element.Image_mask1.setActive(false);
            }

            if (data.chargedProsGift.contains(config.rmbGift))
            {
                element.Button_gift2.setActive(false);
                element.Image_receive2.setActive(true);
                element.Image_mask2.setActive(true);
            }
            else
            {
                element.Button_gift2.setActive(true);
                element.Image_receive2.setActive(false);
                element.Image_mask2.setActive(false);
                // Price is taken from the iOS or Android field by platform.
                float price = Tripeaks.Utils.OsUtil.IsIos()? rmbData.iosPrice: rmbData.androidPrice;
                element.Text_gift2.setString(string.Format("{0}", price));
                element.Image_gift2.setActive(true);
                float oriPrice = GGlobal.prosperityGoodOriginPrice;
                // A discount shows only when the global origin price is above the real price; the
                // button node then shifts to x -36 to make room for the struck price.
                if (oriPrice > price)
                {
                    element.gift2_off.setActive(true);
                    Vector3 nodeLocalPosition = element.Button_gift2_node.transform.localPosition;
                    element.Button_gift2_node.transform.localPosition = new Vector3(-36f,
                        nodeLocalPosition.y);
                    element.Text_gift2_price.setActive(true);
                    element.Text_gift2_price.setString(string.Format("${0}", oriPrice));
                    // Percent off is truncated toward zero: price 4.99 against origin 9.99 gives
                    // 50.05, shown as 50.
                    int off = (int) ((1 - price / oriPrice) * 100.0f);
                    element.Text_gift2_off.setString(string.Format("{0}", off));
                }
                else
                {
                    element.gift2_off.setActive(false);
                    Vector3 nodeLocalPosition = element.Button_gift2_node.transform.localPosition;
                    element.Button_gift2_node.transform.localPosition =
                        new Vector3(0, nodeLocalPosition.y);
                    element.Text_gift2_price.setActive(false);
                }
            }
        }
        else
        {
            element.Button_gift2.setActive(false);
            element.Image_receive1.setActive(false);
            element.Image_receive2.setActive(false);
            element.Image_mask1.setActive(false);
            element.Image_mask2.setActive(false);
        }
        if (config.lteCoin > 0)
        {
            ShowRewardLte(element.List_gift1, config.lvReward);
            element.Image_lteUp.setActive(true);
            element.Text_lteUpGold.setString( string.Format("+{0}", config.lteCoin));
            element.Text_lteUpTitle.setString(GTextEnum.ProsperityLteUp);
        }
        else
        {
            ShowReward(element.List_gift1, config.lvReward);
            element.Image_lteUp.setActive(false);
        }
        ShowReward(element.List_gift2, rmbData.rewardID);
    }
    
    /// <summary>
    /// The list needs at least two children, a left and a right container; an optional third is
    /// hidden. Each slot's second child is the icon. All slots are hidden, then the first
    /// min(items, slots) are filled, left container first, and their parents shown. Three items
    /// over two left and two right slots show both left slots and the first right one.
    /// </summary>
    void ShowReward(UIObject uiList, int rewardId)
    {
        SList<src.game.view.tool.ItemCommonShowTool> rewardTool = new SList<src.game.view.tool.ItemCommonShowTool>();

        if (uiList.transform.childCount < 2)
        {
            ShineEngine.Ctrl.errorLog("繁荣度奖励UI错误");
            return;
        }
        // Places the list at y -75 before the vertical-center alignment at the end.
        uiList.transform.localPosition = new Vector3(uiList.transform.localPosition.x, -75);
        
        Transform left = uiList.transform.GetChild(0);
        Transform right = uiList.transform.GetChild(1);
        if (uiList.transform.childCount >= 3)
        {
            var child = uiList.transform.GetChild(2);
            child.gameObject.SetActive(false);
        }

        SList<Transform> showList = new SList<Transform>();
        
        for (int i = 0; i < left.transform.childCount; i++)
        {
            Transform item = left.transform.GetChild(i);
            showList.add(item);

            UIElement_itemCommon2 icon = new UIElement_itemCommon2();
            icon.init(item.GetChild(1).gameObject);

            rewardTool.add(new src.game.view.tool.ItemCommonShowTool(icon, src.game.view.tool.CommonTextPosition.UP, true, true, true));
        }

        for (int i = 0; i < right.transform.childCount; i++)
        {
            Transform item = right.transform.GetChild(i);
            showList.add(item);
            
            UIElement_itemCommon2 icon = new UIElement_itemCommon2();
            icon.init(item.GetChild(1).gameObject);
            
            rewardTool.add(new src.game.view.tool.ItemCommonShowTool(icon, src.game.view.tool.CommonTextPosition.UP, true, true, true));
        }

        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        foreach (Transform child in showList)
        {
            child.gameObject.SetActive(false);
        }

        RewardConfig reward = RewardConfig.get(rewardId);
        
        if (reward == null)
        {
            return;
        }

        SList<ItemData> list = reward.getShowItems();

        for (int i = 0; i < Math.Min(list.Count, rewardTool.Count); i++)
        {
            ItemData itemData = list[i];
            src.game.view.tool.ItemCommonShowTool itemTool = rewardTool[i];
            Transform item = showList[i];

            itemTool.itemData(itemData);
            item.gameObject.SetActive(true);
            item.parent.gameObject.SetActive(true);
        }
        
        uiList.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
    }
    
    
    /// <summary>
    /// Same fill as ShowReward, but only the third container is used, the left and right ones stay
    /// hidden, and the list sits at y -200; fewer than three children is logged as an error.
    /// </summary>
    void ShowRewardLte(UIObject uiList, int rewardId)
    {
        SList<src.game.view.tool.ItemCommonShowTool> rewardTool = new SList<src.game.view.tool.ItemCommonShowTool>();

        if (uiList.transform.childCount < 3)
        {
            ShineEngine.Ctrl.errorLog("繁荣度奖励UI错误");
            return;
        }

        uiList.transform.localPosition = new Vector3(uiList.transform.localPosition.x, SELF_ITEM_BOTTOM_Y);

        Transform left = uiList.transform.GetChild(0);
        Transform right = uiList.transform.GetChild(1);
        Transform up = uiList.transform.GetChild(2);

        SList<Transform> showList = new SList<Transform>();
        
        for (int i = 0; i < up.transform.childCount; i++)
        {
            Transform item = up.transform.GetChild(i);
            showList.add(item);

            UIElement_itemCommon2 icon = new UIElement_itemCommon2();
            icon.init(item.GetChild(1).gameObject);

            rewardTool.add(new src.game.view.tool.ItemCommonShowTool(icon, src.game.view.tool.CommonTextPosition.UP, true, true, true));
        }
        
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        foreach (Transform child in showList)
        {
            child.gameObject.SetActive(false);
        }

        RewardConfig reward = RewardConfig.get(rewardId);
        
        if (reward == null)
        {
            return;
        }

        SList<ItemData> list = reward.getShowItems();

        for (int i = 0; i < Math.Min(list.Count, rewardTool.Count); i++)
        {
            ItemData itemData = list[i];
            src.game.view.tool.ItemCommonShowTool itemTool = rewardTool[i];
            Transform item = showList[i];

            itemTool.itemData(itemData);
            item.gameObject.SetActive(true);
            item.parent.gameObject.SetActive(true);
        }
        uiList.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
    }

    /// <summary>
    /// Handles PROSPERITY_LEVEL with int[]{previous, new} levels. It sums level rewards over levels
    /// previous+1..new, merging items with the same id, and adds up the LTE coin. With 2 and 4,
    /// levels 3 and 4 are summed.
    /// </summary>
    void OnLevelUp(object args)
    {
        if (args is int[]) { }
        else { return; }
        int[] input = (int[])args;
        if (input == null) { return; }
        if (input.Length < 2) { return; }
        int now = input[0];
        int lv = input[1];
        
        SList<ItemData> reward = new SList<ItemData>();
        int lte = 0;
        for (int i = now + 1; i <= lv; i++)
        {
            GProsperityConfig localLvConfig = GProsperityConfig.getG(HGameC.player.hrole.getNewAbnTestType(), i);
            // 主奖励
            foreach (ItemData item in RewardConfig.get(localLvConfig.lvReward).getShowItems())
            {
                bool flag = false;
                foreach (ItemData itemData in reward)
                {
                    // Items with an id already in the list add their count to it; the first
                    // occurrence is created through hbag.createItem.
                    if (itemData.id == item.id)
                    {
                        itemData.num += item.num;
                        flag = true;
                    }
                }

                if (!flag)
                {
                    reward.add(hme.hbag.createItem(item.id, item.num));
                }
            }

            // lte
            lte += localLvConfig.lteCoin;
            
            EventTracker.Instance().Add("prosperity_reward_id", localLvConfig.lvReward).Add("prosperity_lv", i).LogEvent("prosperity_receive_reward");
            EventTracker.Instance().Add("reward_id", localLvConfig.lvReward).Add("reward_array", ItemLogUtils.GetItemArrayByReward(localLvConfig.lvReward)).Add("prosperity_level", i).LogEventThinkData("prosperity_reward");
        }
        
        HGameC.redPoint.refreshOne(RedPointConfig.PROSPERITY_LEVEL);
        
        // LTE coin gained shows a 2-second popup with touch locked before the item rewards appear.
        if (lte > 0)
        {
            GGameC.touch.SetBuildingAndUITouchEnable(false);
            _model.lteUp.setActive(true);
            _model.Text_lteUp.setString(string.Format("+{0}", lte));
            _model.Image_lteUp.transform.localScale = Vector3.zero;
            _model.Image_lteUp.transform.DOScale(1, 0.5f).SetEase(Ease.OutQuart);

            _model.Effect_lteUp.transform.localScale = Vector3.zero;
            _model.Effect_lteUp.transform.DOScale(1, 0.5f).SetEase(Ease.OutQuart);

            setTimeOut(() =>
            {
                _model.lteUp.setActive(false);
                ShowProsperityReward(lv, now, reward);
            }, 2000);
        }
        else
        {
            ShowProsperityReward(lv, now, reward);
        }
    }

    /// <summary>
    /// Unlocks touch and shows the merged rewards, using the multi-level popup when more than one
    /// level was gained. When the popup closes, SHOW_LEVEUP is dispatched with the new level, and
    /// some other map windows are hidden.
    /// </summary>
    void ShowProsperityReward(int aim, int now, SList<ItemData> reward)
    {
        GGameC.touch.SetBuildingAndUITouchEnable(true);
        if (aim - now > 1)
        {
            HGameUI.awesomeItem.show(reward, true, now, aim);
        }
        else
        {
            HGameUI.awesomeItem.show(reward);
        }

        HGameUI.awesomeItem.setHideOverCall(() =>
                // 奖励动画期间：繁荣度等级升级事件，向地图中其他功能传递信息
                hme.dispatch(PlayerEvent.SHOW_LEVEUP, aim)
        ); // 领取界面的动画完成
        
        HGameUI.functionGroupRoomUnLock.hide();
        HGameUI.prosperityWay.hide();
        HGameUI.activityTreasureHunt.hide();
        HGameUI.functionGroupTaskInMap.hide();
    }

    #region 排行逻辑

    /// <summary>
    /// If a ranking list is cached, it resumes at page (count-1)/pageMax and redraws at once.
    /// Otherwise it shows a placeholder self row with rank -1 ("--") at -500. It then requests
    /// pages 0..rankingIndex. With 45 entries and 20 per page, index 2 requests pages 0 to 2, and
    /// loadingPage 2 makes the handler skip two refresh events before redrawing.
    /// </summary>
    void ShowRanking()
    {
        bool isFB = "facebook".Equals(me.role.getPartData().platform);
        // The local player's head uses the smaller size on the facebook platform.
        _curPlayerSize = isFB ? avatarFbSize : avatarSize;
        
        PlayerPageShowTool toolRank = hme.func.getRankTool(FunctionId).getPageShowTool();
        SList<KeyData> playerRankList = toolRank.getList();
        if (playerRankList != null && playerRankList.Count > 0)
        {
            rankingIndex = (playerRankList.Count - 1) / toolRank.getEachPageShowMax();
            
            OnFuncRefreshSubsectionPageShow();
        }
        else
        {
            _selfData = new RankingItem
            {
                IsSelf = true,
                Rank = -1,
                Role = hme.hrole.createRoleShowData() as HRoleShowData,
                Nickname = hme.role.name,
                Count = hme.building.GetProsperity()
            };
            ShowRankingItem(_model.self, _selfData, true);
            _selfPosition = -500f;
            OnRankingScroll(0);
            _model.Ranking_scroll.scrollView.setScrollPosChangeAction(OnRankingScroll);
        }

        toolRank.closePage();
        // A cached list cannot make the index negative, but the clamp keeps the page loop valid.
        if (rankingIndex < 0)
        {
            rankingIndex = 0;
        }
        
        loadingPage = rankingIndex;
        for (int i = 0; i <= rankingIndex; i++)
        {
            toolRank.setCurrentPage(i);
        }
    }

    bool isLoadingRanking = false;
    bool isFirstShowRanking = false;
    int rankingIndex = 0;
    int loadingPage = 0;

    /// <summary>
    /// Requests the next page unless one is already loading. A list shorter than full pages up to
    /// rankingIndex means no more pages: with 20 per page, index 0 and 15 entries it stops, and the
    /// loading flag stays set.
    /// </summary>
    void LoadNewRanking()
    {
        if (isLoadingRanking)
        {
            return;
        }

        isLoadingRanking = true;

        PlayerPageShowTool toolRank = hme.func.getRankTool(FunctionId).getPageShowTool();
        SList<KeyData> playerRankList = toolRank.getList();
        if (playerRankList != null && playerRankList.Count < toolRank.getEachPageShowMax() * (rankingIndex + 1))
        {
            return;
        }
        
        rankingIndex++;
        toolRank.setCurrentPage(rankingIndex);
    }

    private float rankUpScrollSpeed = 0;
    /// <summary>
    /// With args, only events whose first int is FunctionId count, and events matched by
    /// loadingPage are skipped. It rebuilds the rows from robot or player data, marks the local
    /// player by playerID, then pins the self row and scrolls, or appends a self row when the
    /// player is not in the loaded pages.
    /// </summary>
    void OnFuncRefreshSubsectionPageShow(object args = null)
    {
        if (args != null)
        {
            if (((int[]) args)[0] != FunctionId)
            {
                return;
            }

            if (loadingPage > 0)
            {
                loadingPage--;
                return;
            }
        }
        isLoadingRanking = false;
        
        PlayerRankTool rankTool = hme.func.getRankTool(FunctionId);
        SList<KeyData> playerRankList = rankTool.getPageShowTool().getList();
        _rankingList.clear();
        foreach (KeyData data in playerRankList)
        {
            RankingItem d = new RankingItem
            {
                IsSelf = false,
            };
            // Robot rows take name and avatar from GRobotRankConfig; player rows take them from
            // showData.
            if (data is RobotPlayerRankData)
            {
                RobotPlayerRankData robotData = (RobotPlayerRankData) data;
                GRobotRankConfig config = GRobotRankConfig.getG(robotData.id);
                d.Rank = robotData.rank;
                d.Count = robotData.value;
                d.Nickname = config.name;
                d.Avatar = config.avatar;
            }
            else if (data is PlayerRankData)
            {
                PlayerRankData playerData = (PlayerRankData) data;
                if (playerData.showData.playerID == hme.hrole.playerID)
                {
                    d.IsSelf = true;
                }

                d.Rank = playerData.rank;
                d.Count = playerData.value;
                HRoleShowData s = playerData.showData as HRoleShowData;
                if (s != null)
                {
                    d.Nickname = s.name;
                    d.Role = s;
                }
            }

            _rankingList.add(d);
        }

        var scrollList = _model.Ranking_scroll;
        scrollList.setDataAction(UpdateList);

        var self = _model.self;

        _selfData = _rankingList.FirstOrDefault(d => d.IsSelf);
        if (_selfData != null)
        {
            ShowRankingItem(self, _selfData, true);
            // Self position is rank times -100, so rank 7 sits at -700.
            _selfPosition = _selfData.Rank * -100f;
            scrollList.setDataList(_rankingList);

            ScrollShowList();
        }
        else
        {
            // The player is not in the loaded pages, so a self row with the tool's rank is
            // appended at the end and positioned after the last row.
            _selfData = new RankingItem
            {
                IsSelf = true,
                Rank = rankTool.getRank(),
                Role = hme.hrole.createRoleShowData() as HRoleShowData,
                Nickname = hme.role.name,
                Count = hme.building.GetProsperity(),
            };
            _rankingList.add(_selfData);
            ShowRankingItem(self, _selfData, true);
            _selfPosition = _rankingList.Count * -100f;
            OnRankingScroll(0);
            scrollList.scrollView.setScrollPosChangeAction(OnRankingScroll);
            scrollList.setDataList(_rankingList);
        }
    }

    Vector2 _curPlayerSize;
    RankingItem _selfData;
    float _selfPosition;

    /// <summary>
    /// The self row is hidden inside the list because the pinned element shows it.
    /// </summary>
    void UpdateList(int itemIndex, int dataIndex)
    {
        UIElement_prosperityRank element = _model.Ranking_scroll.getGrid(itemIndex);
        RankingItem data = _rankingList[dataIndex];
        if (data.IsSelf)
        {
            element.setActive(false);
            return;
        }

        ShowRankingItem(element, data, false);
    }

    /// <summary>
    /// Fills a row; a rank of 0 or less shows "--".
    /// </summary>
    private void ShowRankingItem(UIElement_prosperityRank element, RankingItem data, bool isSelf)
    {
        element.setActive(false);
        if (data == null)
        {
            return;
        }
        element.setActive(true);

        if (isSelf)
        {
            element.Image_other.setActive(false);
            element.Image_self.setActive(true);
        }
        else
        {
            element.Image_other.setActive(true);
            element.Image_self.setActive(false);
        }

        element.Text_rank.setString(data.Rank > 0 ? string.Format("{0}", data.Rank) : "--");

        // for Head
        Vector2 fbSize = data.Role != null && data.Role.portraitID == 0 ? avatarFbSize : avatarSize;
        Vector2 headSize = isSelf ? _curPlayerSize : fbSize;
        // Starts at the full size; rows without a role switch to headSize only once their image
        // has loaded.
        element.Image_head.transform.sizeDelta = avatarSize;
        if (data.Role != null)
        {
            HGameC.playerUtil.SetHeadImg(element.Image_head.imageLoader, data.Role, headSize);
            element.Image_border.load(GRoleSkinConfig.getG(FrameSkinConfig.type, data.Role.frameID).iconPath);
        }
        else
        {
            element.Image_head.imageLoader.load(data.Avatar);
            element.Image_head.imageLoader.setOverFunc(() =>
            {
                element.Image_head.transform.sizeDelta = headSize;
            });
            element.Image_border.load(GRoleSkinConfig.getG(FrameSkinConfig.type,
                GRoleSkinConfig.defalutDecorationId).iconPath);
        }

        string name = data.Nickname;
        if (name != null && name.Length > 10)
        {
            // Names over 10 characters become 8 characters plus "...", so a 12-character name
            // shows 11.
            name = name.Substring(0, 8) + "...";
        }
        element.Text_nickname.setString(name);
        element.Text_number.setString(string.Format("{0}", data.Count));
    }

    private DG.Tweening.Tweener _currentTween;
    /// <summary>
    /// Starts the view near the list bottom, or no lower than the saved best rank minus 3, capped
    /// at 0. The target puts self on the third visible row. With 50 rows, self rank 20 and no saved
    /// rank, the start is -4500 and the target -1700, so it animates. The rank is then saved as key
    /// 1.
    /// </summary>
    void ScrollShowList()
    {
        var scrollList = _model.Ranking_scroll;
        int topRank = hme.hsystem.getFuncSaveKeepIntInt(FunctionId, 1);  //玩家显示光效达到过第几名
        
        // The listener is removed so the pinned row stays put during the animation.
        scrollList.scrollView.setScrollPosChangeAction(null);
        var curPos = (_rankingList.Count - 5) * -100f;
        if (topRank > 0)
        {
            // 如果之前滚动到过其他名次，会强制滚到只滚动到上一次的名次
            curPos = Math.Max(curPos, (topRank - 3) * -100f);
        }
        curPos = Math.Min(0, curPos);
        scrollList.scrollView.setScrollPosion(curPos);
        float finalPos;
        // Top ranks or short lists need no scroll; ranks in the last three rows scroll to the list
        // bottom.
        if (_selfData.Rank < 3 || _rankingList.Count < 5)
        {
            finalPos = 0;
        }
        else if (_selfData.Rank > _rankingList.Count - 3)
        {
            finalPos = (_rankingList.Count - 5) * -100f;
        }
        else
        {
            finalPos = (_selfData.Rank - 3) * -100f;
        }

        // Animates when the target is above the start or the rank beats the saved best; otherwise
        // it jumps straight to the target.
        if (curPos < finalPos || _selfData.Rank < topRank)
        {
            // Prevents a second animation when refreshes overlap.
            if (_isScrolling)
            {
                return;
            }

            _isScrolling = true;
            // 动态调整滚动速度
            void ChangeSpeed()
            {
                int timer = 0;
                float distance = finalPos - curPos;
                rankUpScrollSpeed = 0;
                setTimeOut(() =>
                {
                    timer = setUpdate(() =>
                    {
                        curPos += Time.deltaTime * rankUpScrollSpeed;
                        // 如果已经滚动半程，开始反向扣减速度
                        if (finalPos - curPos < distance * RANK_UP_SCROLL_DELAY)
                        {
                            // Deceleration v²/(2d) would bring the speed to zero exactly over the
                            // remaining distance d.
                            float reverseSpeed = -rankUpScrollSpeed * rankUpScrollSpeed / (finalPos - curPos) / 2;
                            rankUpScrollSpeed += Time.deltaTime * reverseSpeed;
                        }
                        else
                        {
                            rankUpScrollSpeed += Time.deltaTime * RANK_UP_SCROLL_A;
                        }

                        // 滚动到终点停止
                        if (finalPos - curPos > 1 && rankUpScrollSpeed >= 1)
                        {
                            scrollList.scrollView.setScrollPosion(curPos);
                            return;
                        }

                        curPos = finalPos;
                        clearUpdate(timer);
                        
                        var rank = _selfData.Rank;
                        switch (rank)
                        {
                            // Ranks 1 and 2 slide the pinned row up to their real row (y 200 or
                            // 100) before settling its scale.
                            case 1:
                                _currentTween = _model.self.transform.DOLocalMoveY(SELF_ITEM_TOP_Y, 0.2f)
                                    .OnComplete(() =>
                                    {
                                        _currentTween = _model.self.transform.DOScale(Vector3.one * SELF_ITEM_FINAL_SCALE, 0.1f).SetEase(Ease.InQuart)
                                            .OnComplete(() =>
                                            {
                                                _isScrolling = false;
                                            });
                                        // The scroll listener returns only after the slide, so
                                        // OnRankingScroll does not move the row mid-tween.
                                        scrollList.scrollView.setScrollPosChangeAction(OnRankingScroll);
                                    });
                                break;
                            case 2:
                                _currentTween = _model.self.transform.DOLocalMoveY(CHARTS_ITEM_HEIGHT, 0.2f)
                                    .OnComplete(() =>
                                    {
                                        _currentTween = _model.self.transform.DOScale(Vector3.one * SELF_ITEM_FINAL_SCALE, 0.1f).SetEase(Ease.InQuart)
                                            .OnComplete(() =>
                                            {
                                                _isScrolling = false;
                                            });
                                        scrollList.scrollView.setScrollPosChangeAction(OnRankingScroll);
                                    });
                                break;
                            default:
                                _currentTween = _model.self.transform.DOScale(Vector3.one * SELF_ITEM_FINAL_SCALE, 0.1f).SetEase(Ease.InQuart)
                                    .OnComplete(() =>
                                    {
                                        _isScrolling = false;
                                    });
                                scrollList.scrollView.setScrollPosChangeAction(OnRankingScroll);
                                break;
                        }

                        scrollList.scrollView.setScrollPosion(curPos);
                    });
                }, 500);
            }

            // The pinned row is centered and pulsed for 0.8 seconds; the scroll starts 500 ms
            // after the pulse ends.
            _model.self.transform.localPosition = new Vector3(0, SELF_ITEM_MIDDLE_Y, 0);
            _model.self.transform.localScale = Vector3.one * SELF_ITEM_FINAL_SCALE;
            _currentTween = _model.self.transform.DOScale(Vector3.one * SELF_ITEM_BIG_SCALE, 0.8f).SetEase(Ease.InOutQuart)
                .OnComplete(ChangeSpeed);
            
        }
        else
        {
            scrollList.scrollView.setScrollPosChangeAction(OnRankingScroll);
            scrollList.scrollView.setScrollPosion(finalPos);
            _model.self.transform.localScale = Vector3.one * SELF_ITEM_FINAL_SCALE;
        }

        hme.hsystem.setFuncSaveKeepIntInt(FunctionId, 1, _selfData.Rank);
    }

    bool _isScrolling = false;

    /// <summary>
    /// Moves the pinned self row with the list: y is self position minus scroll plus 300, clamped
    /// to ±200, so rank 5 (-500) at scroll -300 sits at 100. Scrolling past (count-6)*100, which is
    /// 1400 for 20 rows, loads the next page.
    /// </summary>
    void OnRankingScroll(float position)
    {
        // 因为隐藏的是裁剪后的面板，因此需要单独计算各个数字的变化
        if (_selfData != null)
        {
            float newPos = _selfPosition - position + 300;

            if (newPos > 200)
            {
                newPos = 200;
            }

            if (newPos < -200)
            {
                newPos = -200;
            }

            _model.self.transform.localPosition = new Vector3(0, newPos, 0);
        }

        {
            // -position是滚动列表上移的距离，可以用它和总高度对比，加载新的
            float pageHeight = (_rankingList.Count - 6) * 100;
            if (-position >= pageHeight)
            {
                LoadNewRanking();
            }
        }
    }
    #endregion
}
