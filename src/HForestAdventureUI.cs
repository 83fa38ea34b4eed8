/*
 * Runs a daily card-picking screen. Before joining, the player sees a join panel. After joining,
 * each level deals four face-down cards, and picking one either adds its reward to a running
 * reward list and moves on to the next level, or reveals a monster that opens the resurrection
 * screen. Progress (_index, _isResurrection, _rewardItems, MonsterIndex) lives on
 * hme.forestAdventure, so closing and reopening resumes the same level when HasCacheUIData is set.
 * The call order is onEnter, then InitTime and RefreshUI; RefreshUI runs RefreshActivityUI or
 * RefreshJoinUI, then InitLevelItems, then RefreshGrandPrize, which needs the level items already
 * built. Player event 772 ends the run: OnForestAdventureGotReward opens the result window and
 * clears the cached data.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using Tripeaks.Utils;
using src.hotfix.logUtils;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Random = UnityEngine.Random;

public class HForestAdventureUI : HGameUIBase
{
    /// <summary>
    /// Player reference captured when the field is initialized; every read and write of activity
    /// progress goes through its forestAdventure part.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private UIModel_forestAdventureUI _model;
    private GForestAdventureMainConfig _mainConfig;

    /// <summary>
    /// Level ids of the current run in play order; _index points into this list, and a null list on
    /// enter hides the screen.
    /// </summary>
    private IntList _levelIdList;
    private ForestAdventureLevelData _levelData;
    private GForestAdventureLevelConfig _levelConfig;
    private List<ForestAdventureCard> _cards;
    /// <summary>
    /// Built in reverse order of _levelIdList, so grid data index 0 is the last level of the run.
    /// </summary>
    private SList<LevelData> _LevelItems;
    /// <summary>
    /// Scroll position that shows level index 0; computed in RefreshGrandPrize and never above 0.
    /// </summary>
    private float _levelScrollMinRealPos;
    /// <summary>
    /// Base x of the reward strip captured in init; RefreshRewardList shifts from this value to
    /// center short lists.
    /// </summary>
    private float _scrollRewardNormalPosX;
    /// <summary>
    /// While a reward icon is flying, these hold its item id and amount so OnRenderRewardItem can
    /// subtract the amount not yet landed; both are reset to 0 when it lands.
    /// </summary>
    private int _flyRewardItemId;
    private int _flyRewardItemNum;
    private Sequence _rewardSeq;
    /// <summary>
    /// Click throttle shared by the join and get-and-leave buttons: a click is ignored until
    /// isOver, and reStart happens before any other check, so even a click that then fails the
    /// online check restarts the wait. Card clicks use the separate _cardPassData.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(500);
    private TimePassData _cardPassData = TimePassData.createForOver(500);
    /// <summary>
    /// Starts at 0, so the first level loaded counts as a type change.
    /// </summary>
    private int _lastLevelType;
    /// <summary>
    /// Level type whose sweep effect should play after the next deal; set to 0 once played, so it
    /// plays once per change of level type.
    /// </summary>
    private int _playLevelEffectType;
    /// <summary>
    /// Level index shown as current while the level scroll tween runs; -1 means use _index.
    /// </summary>
    private int _delayRefreshLevelIndex;
    private Canvas _spineCanvas;
    /// <summary>
    /// Anchored positions for the four cards' zheng objects, in card order, restored when reopening
    /// with cached progress.
    /// </summary>
    private List<Vector3> _cacheCardPos = new List<Vector3>();

    /// <summary>
    /// Proxies to the player's activity data, so progress outlives this UI instance.
    /// </summary>
    private int _index
    {
        get { return hme.forestAdventure.Index; }
        set { hme.forestAdventure.Index = value; }
    }

    private bool _isResurrection
    {
        get { return hme.forestAdventure.IsResurrection; }
        set { hme.forestAdventure.IsResurrection = value; }
    }

    private SList<ItemData> _rewardItems
    {
        get { return hme.forestAdventure.RewardItems; }
        set { hme.forestAdventure.RewardItems = value; }
    }

    protected override ShineEngine.UIModel createModel()
    {
        // Keeps the typed model so the rest of the class can reach its elements without casting.
        return (_model = new UIModel_forestAdventureUI());
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        _model.Button_close.click = OnClickBtnClose;
        _model.Button_help.click = OnClickBtnHelp;
        _model.Button_join.click = OnClickBtnJoin;
        _model.Button_getAndLeave.click = OnClickBtnGetAndLeave;

        // Event 772 ends the run with the result window; event 774 carries a bool that switches
        // the spine canvas sorting.
        registPlayerEventListener(772, OnForestAdventureGotReward);
        registPlayerEventListener(774, OnForestAdventureGuide);

        _cards = new List<ForestAdventureCard>();
        _cards.Add(new ForestAdventureCard(0, _model.card1));
        _cards.Add(new ForestAdventureCard(1, _model.card2));
        _cards.Add(new ForestAdventureCard(2, _model.card3));
        _cards.Add(new ForestAdventureCard(3, _model.card4));

        for (int i = 0; i < _cards.Count; i++)
        {
            // Copy of i so each click lambda captures its own card index rather than the loop
            // variable's final value.
            int index = i;
            _cards[i].element.Button.click = () => { OnClickBtnCard(index); };
        }

        _model.scrollReward.setDataAction(OnRenderRewardItem);
        ((UIGridContainer<UIElement_forestAdventureRewardItem>) _model.scrollReward).gridForEach((grid) => { grid.Button.gridClick = OnClickRewardItem; });
        _model.scrollLevel.setDataAction(OnRenderLevelItem);
        // The level column only moves by code: the join tween, the per-level tween and
        // RefreshGrandPrize.
        _model.scrollLevel.scrollView.lockScroll = true;
        _scrollRewardNormalPosX = _model.scrollReward.transform.anchoredPosition.x;
        _spineCanvas = _model.Image_spine.gameObject.GetComponent<Canvas>();

        _cacheCardPos.Clear();
        // One entry per card, matching the four cards created above.
        _cacheCardPos.Add(new Vector3(-422, 9f, 0f));
        _cacheCardPos.Add(new Vector3(-185, 9f, 0f));
        _cacheCardPos.Add(new Vector3(52, 9f, 0f));
        _cacheCardPos.Add(new Vector3(289, 9f, 0f));
    }

    protected override void dispose()
    {
        base.dispose();

        _mainConfig = null;
        _levelIdList = null;
        _levelData = null;
        _levelConfig = null;

        for (int i = 0; i < _cards.Count; i++)
        {
            _cards[i].Dispose();
        }

        _cards = null;
        _LevelItems = null;
        
        if (_rewardSeq != null)
        {
            // Kill(true) completes the sequence first, so its callbacks run before it is dropped.
            _rewardSeq.Kill(true);
        }

        _rewardSeq = null;
        _spineCanvas = null;
    }

    protected override void onEnter()
    {
        base.onEnter();

        // An offline player or a missing level list closes the screen before any UI is built.
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }

        _levelIdList = hme.forestAdventure.GetLevelIdList(efq);
        
        if (_levelIdList == null)
        {
            hide();
            return;
        }
        
        // The open event is logged only on a fresh open; _showArgs[1], when it is a bool, says
        // whether the screen was opened from a tab.
        if (!hme.forestAdventure.HasCacheUIData)
        {
            var fromTab = false;

            if (_showArgs.Length > 1 && _showArgs[1] is bool)
            {
                fromTab = (bool) _showArgs[1];
            }
            GamePlus.Analysis.EventTracker.Instance().Add("open_type", fromTab ? 1 : 0).LogEventThinkData("choose_open");
        }
        
        // The fly item starts hidden and is shown only by PlayRewardItemToListAnim.
        _model.flyRewardItem.Image_tag.setActive(false);
        _model.flyRewardItem.setActive(false);
        
        InitTime();
        RefreshUI();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    private void RefreshUI()
    {
        var isJoin = hme.forestAdventure.GetTodayIsJoin(efq);
        _model.activityRoot.setActive(isJoin);
        _model.joinRoot.setActive(!isJoin);

        // Only one of the two roots is visible; the level column and grand prize are rebuilt for
        // both, in this order because RefreshGrandPrize reads _LevelItems.Count.
        if (isJoin)
        {
            RefreshActivityUI();
        }
        else
        {
            RefreshJoinUI();
        }
        
        InitLevelItems();
        RefreshGrandPrize();
    }

    private void InitTime()
    {
        // Milliseconds left until the next daily reset; if none are left, the end handler runs at
        // once instead of starting a countdown.
        var deltTime = DateControl.getNextDailyTime() - DateControl.getTimeMillis();

        if (deltTime <= 0)
        {
            TimeEnd();
            return;
        }

        initTime(_model.node_time.transform, deltTime, TimeEnd);
    }

    private void TimeEnd()
    {
        // Only a player who has not joined today is told the activity ended and sent out; a joined
        // player keeps playing.
        if (!hme.forestAdventure.GetTodayIsJoin(efq))
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
        }
    }
    
    private void RefreshJoinUI()
    {
        _model.Text_join.setString(GTextEnum.Choose_tips1);
        _model.Button_join.setTextString(GTextEnum.Choose_start);

        // Touch stays disabled for the two chained one-second fades and is re-enabled in the
        // innermost callback, just before the join guide check.
        GUIControl.setTouchEnabled(false);
        
        _model.Image_LittleDevil.image.color = new Color(1, 1, 1,0);
        _model.Image_LittleDevil1.image.color = new Color(1, 1, 1,0);
        
        _model.Image_LittleDevil1.image.DOFade(1, 1).SetEase(Ease.Linear).onComplete += () =>
        {
            _model.Image_LittleDevil.image.DOFade(1, 1).SetEase(Ease.Linear).onComplete += () =>
            {
                // Image_LittleDevil1 is faded in first and then cleared once Image_LittleDevil is
                // fully visible.
                _model.Image_LittleDevil1.image.color = new Color(1, 1, 1,0);
                
                GUIControl.setTouchEnabled(true);
                CheckJoinGuide();
            };
        };
    }
    
    private void OnClickBtnJoin()
    {
        if (!_passData.isOver())
            return;
        
        _passData.reStart();
        
        if (!hme.hsystem.checkOnline(true))
            return;

        // A player who has already joined today cannot start again.
        if (hme.forestAdventure.GetTodayIsJoin(efq))
            return;

        hme.forestAdventure.Start(efq);
        GamePlus.Analysis.EventTracker.Instance().LogEventThinkData("choose_start");
        // Touch is re-enabled when the 0.6 second devil fade completes, and RefreshUI then
        // rebuilds the screen from GetTodayIsJoin.
        GUIControl.setTouchEnabled(false);

        var time = 0.6f;
        _model.Text_join.text.DOFade(0, time).SetEase(Ease.Linear);
        
        _model.Image_LittleDevil.image.DOFade(0, time).SetEase(Ease.Linear).onComplete += () =>
        {
            GUIControl.setTouchEnabled(true);
            RefreshUI();
        };
        
        // Tweens the level column's scroll progress from 0 to -1 over the same 0.6 seconds as the
        // fades.
        DOTween.To(() => 0, value =>
        {
            _model.scrollLevel.scrollView.setScrollProgress(value, false);
        }, -1, time);
    }
    
    private void RefreshActivityUI()
    {
        _model.Text_prompt.setString(GTextEnum.Choose_tips3);
        _model.Text_reward.setString(GTextEnum.Choose_reward);
        _model.Button_getAndLeave.setTextString(GTextEnum.Choose_leave);
        // False means a fresh run; true means reopening mid-run, which restores state instead of
        // resetting it.
        var hasCacheUIData = hme.forestAdventure.HasCacheUIData;

        // Must run before the card loop below, because it sets the _levelConfig whose card art is
        // loaded; the resurrection flag is reset only on a fresh run.
        InitLevelData(!hasCacheUIData);
        
        for (int i = 0; i < _cards.Count; i++)
        {
            _cards[i].RefreshCardRes(_levelConfig.cardBackRes, _levelConfig.cardFrontRes);
        }

        var rewardRootCG = _model.rewardRoot.gameObject.GetComponent<CanvasGroup>();
        
        if (!hasCacheUIData)
        {
            // A fresh run starts at level 0 with an empty reward list and marks the data as
            // cached, so a later reopen takes the restore path.
            _index = 0;
            _rewardItems = new SList<ItemData>();
            hme.forestAdventure.MonsterIndex = 0;
            hme.forestAdventure.HasCacheUIData = true;
            rewardRootCG.alpha = 0;
            
            DOTween.To(() => 0, x => { rewardRootCG.alpha = x; }, 1, 1);

            for (int i = 0; i < _cards.Count; i++)
            {
                _cards[i].SetHideState();
            }
            // Cards start hidden and are dealt after a 500 ms delay.
            setTimeOut(FaPai, 500);
        }

        if (hasCacheUIData)
        {
            rewardRootCG.alpha = 1;
            
            // Restores the dealt layout directly, without the deal animation.
            for (int i = 0; i < _cacheCardPos.Count; i++)
            {
                _cards[i].element.zheng.transform.anchoredPosition = _cacheCardPos[i];
            }

            for (int i = 0; i < _cards.Count; i++)
            {
                _cards[i].SetUnusedState();
                _cards[i].PlayShakeAnim();
            }

            // MonsterIndex is the card flipped on the monster path, so on reopen that card stays
            // used and hidden while the rest shake.
            _cards[hme.forestAdventure.MonsterIndex].SetUsedState();
            _cards[hme.forestAdventure.MonsterIndex].SetHideState();
        }
        
        RefreshRewardList();
        CheckGuide();
    }

    private void InitLevelData(bool resetResurrection)
    {
        // Requires _index to be below _levelIdList.Count; callers check that before advancing.
        var levelId = _levelIdList.get(_index);
        _levelData = hme.forestAdventure.GetLevelDataById(efq, levelId);
        _levelConfig = GForestAdventureLevelConfig.getG(_levelData.configId);

        if (resetResurrection)
        {
            _isResurrection = false;
        }
        
        // Example: moving from a type 1 level to a type 3 level sets _playLevelEffectType to 3,
        // and the effect plays after the next deal.
        if (_lastLevelType != _levelConfig.levelType)
        {
            _playLevelEffectType = _levelConfig.levelType;
            _lastLevelType = _levelConfig.levelType;
        }
    }

    private void InitLevelItems()
    {
        _LevelItems = new SList<LevelData>();
        // Example: ids [a, b, c] produce items [c, b, a], so the last level is at the top of the
        // column.
        for (int i = _levelIdList.Count - 1; i >= 0; i--)
        {
            LevelData levelData = new LevelData();
            var data = hme.forestAdventure.GetLevelDataById(efq, _levelIdList[i]);
            levelData.levelId = data.levelId;
            levelData.configId = data.configId;
            // representation info
            GForestAdventureLevelConfig cfg = GForestAdventureLevelConfig.getG(levelData.configId);
            levelData.icon = cfg.levelRes;
            levelData.levelType = cfg.levelType;

            _LevelItems.add(levelData);
        }
    }

    private void FaPai()
    {
        for (int i = 0; i < _cards.Count; i++)
        {
            _cards[i].FaPai();
        }
    }

    /// <summary>
    /// Collects every card with ShouPai. Only cards that are active count toward showCardCount, and
    /// when that many callbacks have arrived and needFaPai is set, the cards get the current
    /// _levelConfig art and are all dealt again. count is reset and reused to call faPaiCallback
    /// once all four FaPai callbacks arrive. ShouPai calls back only when its animator state has a
    /// length above 0.
    /// </summary>
    private void XiPai(bool needFaPai, Action faPaiCallback = null)
    {
        // All four sweep effects are turned off before the cards are collected, so only the effect
        // chosen after the next deal shows.
        _model.Fx_saoguang_tong.setActive(false);
        _model.Fx_saoguang_yin.setActive(false);
        _model.Fx_saoguang_zi.setActive(false);
        _model.Fx_saoguang_jin.setActive(false);

        var count = 0;
        var showCardCount = 0;
        for (int i = 0; i < _cards.Count; i++)
        {
            if (_cards[i].element.gameObject.activeSelf)
                showCardCount++;
        }
        
        for (int i = 0; i < _cards.Count; i++)
        {
            _cards[i].ShouPai((index) =>
            {
                count++;
                
                if (count == showCardCount && needFaPai)
                {
                    count = 0;
                    
                    for (int j = 0; j < _cards.Count; j++)
                    {
                        _cards[j].RefreshCardRes(_levelConfig.cardBackRes, _levelConfig.cardFrontRes);
                        _cards[j].FaPai((faPaiIndex) =>
                        {
                            count++;
                            if (count == _cards.Count)
                            {
                                faPaiCallback?.Invoke();
                            }

                        });
                    }
                }
            });
        }
    }

    private void OnClickBtnCard(int index)
    {
        if (!_cardPassData.isOver())
            return;
        _cardPassData.reStart();
        
        if (!hme.hsystem.checkOnline(true))
            return;

        if (index >= _cards.Count)
            return;

        GameC.guide.triggerEvent(1302);
        GUIControl.setTouchEnabled(false);
        // Making the card the last sibling draws it above the other cards while it flips.
        _cards[index].element.gameObject.transform.SetSiblingIndex(_cards[index].element.transform.parent.childCount);

        // A monster level, before resurrection, reveals the devil face (reward id 0) on the picked
        // card; after the flip the card is hidden, remembered in MonsterIndex, and the
        // resurrection screen opens with the current rewards.
        if (_levelData.isMonster && !_isResurrection)
        {
            GamePlus.Analysis.EventTracker.Instance().Add("level_num", _levelData.levelId).Add("level_result", 0).LogEventThinkData("choose_level");
            _cards[index].BackToFront(index, 0, () =>
            {
                GUIControl.setTouchEnabled(true);
                _cards[index].SetHideState();
                hme.forestAdventure.MonsterIndex = index;
                HGameUI.forestAdventureResurrection.Open(false, efq, _levelData, _rewardItems);
            });
        }
        else
        {
            GamePlus.Analysis.EventTracker.Instance().Add("level_num", _levelData.levelId).Add("level_result", ItemLogUtils.GetItemArrayByReward(_levelData.rewardId)).LogEventThinkData("choose_level");
            // Unused cards stop shaking and reset their rotation before the flips start.
            for (int i = 0; i < _cards.Count; i++)
            {
                if (_cards[i].unused)
                {
                    _cards[i].SetShakeNormalState();
                }
            }

            _cards[index].BackToFront(index, _levelData.rewardId, () =>
            {
                var levelConfig = GForestAdventureLevelConfig.getG(_levelData.configId);
                // Returns one id per card still unused: 3 on a normal level, or 2 on a monster
                // level after resurrection, where the monster card was already used.
                List<int> otherCardRewardIds = GetOtherCardRewardIds(levelConfig);

                // On a non-monster level whose config sets showMonster, one random other card gets
                // id 0, which BackToFront shows as the devil face.
                if (!_levelData.isMonster && levelConfig.showMonster)
                {
                    var rand = Random.Range(0, otherCardRewardIds.Count);
                    otherCardRewardIds[rand] = 0;
                }

                int count = 0;
                // The other cards flip with staggered delays: 10, 110, then 210 ms.
                int delay = 10;
                for (int i2 = 0; i2 < _cards.Count; i2++)
                {
                    if (_cards[i2].unused)
                    {
                        var rewardId = otherCardRewardIds[count];
                        var cardIndex = i2;
                        setTimeOut(() =>
                        {
                            _cards[cardIndex].BackToFront(index, rewardId);
                        }, delay);
                        count++;
                        delay += 100;
                    }
                }

                // One second after the picked card's flip finishes, the level's reward is merged
                // into the run list and the first reward item flies to the strip.
                setTimeOut(() =>
                {
                    RewardConfig config = RewardConfig.get(_levelData.rewardId);
                    // Only items[0] flies; its id and amount are stored before RefreshRewardList,
                    // so the strip keeps showing the old count until the icon lands.
                    _flyRewardItemId = config.items[0].key;
                    _flyRewardItemNum = config.items[0].value;
                    
                    IntIntMap rewardMap = new IntIntMap();
                    for (int i = 0; i < config.items.Length; i++)
                    {
                        rewardMap.addValue(config.items[i].key, config.items[i].value);
                    }

                    // Amounts for ids already in the list are added in place and removed from the
                    // map; what is left becomes new entries. Example: the list has id 5 with 20
                    // and the reward gives id 5 with 10 and id 9 with 1, giving 5 with 30 and a
                    // new entry for 9 with 1.
                    _rewardItems.forEach((data) =>
                    {
                        if (rewardMap.contains(data.id))
                        {
                            data.num += rewardMap.get(data.id);
                            rewardMap.remove(data.id);
                        }
                    });

                    if (rewardMap.Count > 0)
                    {
                        rewardMap.forEach((key, value) =>
                        {
                            ItemData data = new ItemData();
                            data.id = key;
                            data.num = value;
                            data.makeConfig();
                            _rewardItems.add(data);
                        });
                    }

                    // Sorted by ascending id, so a reward's position in the strip can move when a
                    // new id arrives.
                    _rewardItems.sort((a, b) => { return a.id < b.id ? -1 : 1; });
                    RefreshRewardList();
                    MoveToRewardTarget(_flyRewardItemId);
                    
                    // The highlight stays on the level just finished while _index moves ahead; the
                    // scroll tween's completion sets it back to -1.
                    _delayRefreshLevelIndex = _index;
                    _index++;
                    RefreshLevelList();
                    
                    // moveStartCallBack fires once the icon has risen and grown, before it flies.
                    // On the last level the cards are only collected; otherwise the next level is
                    // loaded with resurrection reset, and the cards are collected and dealt again.
                    PlayRewardItemToListAnim(index, config.items[0].key, config.items[0].value, moveStartCallBack: () =>
                    {
                        if (_index >= _levelIdList.Count)
                        {
                            XiPai(false);
                        }
                        else
                        {
                            InitLevelData(true);
                            XiPai(true, faPaiCallback: () =>
                            {
                                // Level types 2, 3 and 4 each choose their own sweep object, and
                                // any other type above 1 uses Fx_saoguang_tong.
                                if (_playLevelEffectType > 1)
                                {
                                    GameObject effect;
                                    switch (_playLevelEffectType)
                                    {
                                        case 2:
                                            effect = _model.Fx_saoguang_yin.gameObject;
                                            break;
                                        case 3:
                                            effect = _model.Fx_saoguang_jin.gameObject;
                                            break;
                                        case 4:
                                            effect = _model.Fx_saoguang_zi.gameObject;
                                            break;
                                        default:
                                            effect = _model.Fx_saoguang_tong.gameObject;
                                            break;
                                    }

                                    if (effect != null)
                                    {
                                        effect.SetActive(true);
                                    }

                                    _playLevelEffectType = 0;
                                }
                            });
                            // The column tweens from the previous level's position to the new one
                            // over 0.5 seconds. Example: with min -500 and a cell height of 120,
                            // going to index 2 moves from -380 to -260.
                            var currentPos = GetScrollLevelRealPos(_index - 1);
                            var targetPos = GetScrollLevelRealPos(_index);
                            var getterTween = DOTween.To(() => currentPos, value =>
                            {
                                _model.scrollLevel.scrollView.setScrollPosion(value);
                            }, targetPos, 0.5f);
                            getterTween.onComplete += () =>
                            {
                                _delayRefreshLevelIndex = -1;
                                RefreshLevelList();
                            };
                        }
                    }, callBack: () =>
                    {
                        GUIControl.setTouchEnabled(true);
                        GameC.guide.triggerEvent(1303);
                        
                        if (_index >= _levelIdList.Count)//打完所有牌
                        {
                            hme.forestAdventure.GotReward(efq, _levelData.levelId + 1);
                        }
                    });
                }, 1000);
            });
        }
    }

    /// <summary>
    /// Builds a pool of the level config's reward values that differ from this level's reward. With
    /// enough entries it picks values at random until count of them have been chosen; otherwise it
    /// shuffles the whole pool. Any shortfall is filled by inserting this level's reward id at
    /// random positions. Example: count 3 and pool [7, 8] give a shuffle such as [8, 7] plus one
    /// inserted id, such as [8, R, 7].
    /// </summary>
    private List<int> GetOtherCardRewardIds(GForestAdventureLevelConfig levelConfig)
    {
        List<int> allItemList = new List<int>();
        for (int i = 0; i < levelConfig.reward.Length; i++)
        {
            if (levelConfig.reward[i].value != _levelData.rewardId)
            {
                allItemList.Add(levelConfig.reward[i].value);
            }
        }

        // 2 on a monster level, because the monster card is already used, and 3 otherwise.
        int count = _levelData.isMonster ? 2 : 3;
        List<int> randItemList = new List<int>();
        if (allItemList.Count >= count)
        {
            while (randItemList.Count < count)
            {
                var rand = Random.Range(0, allItemList.Count);
                if (!randItemList.Contains(allItemList[rand]))
                {
                    randItemList.Add(allItemList[rand]);
                }
            }
        }
        else
        {
            //配置的随机物品数不够
            while (allItemList.Count > 0)
            {
                var rand = Random.Range(0, allItemList.Count);
                randItemList.Add(allItemList[rand]);
                allItemList.RemoveAt(rand);
            }
        }

        if (randItemList.Count < count)
        {
            var missing = count - randItemList.Count;
            for (int i = 0; i < missing; i++)
            {
                randItemList.Insert(Random.Range(0, randItemList.Count), _levelData.rewardId);
            }
        }

        return randItemList;
    }

    /// <summary>
    /// Animates the picked card's reward icon into the reward strip. A running sequence is first
    /// completed with its callbacks. The timeline is: 0 to 0.3 seconds, grow to 1.69 times size and
    /// rise 100; then moveStartCallBack; then 0.3 seconds along the curve while the text fades and
    /// the scale returns to 1; then a landing callback writes the new total; then a 0.2 second pop
    /// to 1.1 and back. callBack fires on completion.
    /// </summary>
    private void PlayRewardItemToListAnim(int cardIndex, int itemId, int num, Action moveStartCallBack = null, Action callBack = null)
    {
        if (_rewardSeq != null && _rewardSeq.IsPlaying())
        {
            _rewardSeq.Kill(true);
        }

        _rewardSeq = null;
        GItemConfig itemConfig = GItemConfig.getG(itemId);
        //初始化飞行道具
        _model.flyRewardItem.Image_item.load(itemConfig.icon);
        // Items for which isTargetCurrency(1) holds use FormatCoinShow; others show the plain
        // number.
        var itemNum = itemConfig.isTargetCurrency(1) ? GGameUtils.FormatCoinShow(num, 5) : num.ToString();
        _model.flyRewardItem.Text_num.setString("x" + itemNum);
        var color = _model.flyRewardItem.Text_num.text.color;
        _model.flyRewardItem.Text_num.text.color = new Color(color.r, color.g, color.b, 1);
        var initFlyItemScale = 1.3f;
        _model.flyRewardItem.transform.localScale = Vector3.one * initFlyItemScale;

        _model.flyRewardItem.transform.position = _cards[cardIndex].element.rewardItem.transform.position;
        // The card's own reward icon is hidden, so only the flying copy is visible.
        _cards[cardIndex].element.rewardItem.setActive(false);
        _model.flyRewardItem.setActive(true);

        //获取已领取的那个
        UIElement_forestAdventureRewardItem endElement = GetRewardListElement(itemId);
        int totalNum = GetRewardNum(itemId);
        endElement.Image_tag.setActive(false);
        // If the item is new to the strip (total minus this amount is 0), its grid stays hidden
        // until the icon lands.
        endElement.Root.setActive(totalNum - num != 0);
        var startPos = _model.flyRewardItem.transform.position;
        var endPos = endElement.Root.transform.position;
        float offsetX = startPos.x - endPos.x;
        offsetX *= 0.2f;
        // The curve's control point is offset by 20% of the horizontal distance; for example, a
        // start x of 100 and an end x of 0 give an x offset of 20.
        Vector3 faBezierOffset = new Vector3(offsetX, startPos.y);
        Vector3[] path = CardUtility.CalculateQuadraticParameter(startPos, endPos, faBezierOffset);

        _rewardSeq = DOTween.Sequence();
        _rewardSeq.Append(_model.flyRewardItem.transform.DOScale(Vector3.one * (initFlyItemScale * 1.3f), 0.3f));
        _rewardSeq.Insert(0, _model.flyRewardItem.transform.DOAnchorPosY(_model.flyRewardItem.transform.anchoredPosition.y + 100, 0.3f));
        _rewardSeq.AppendCallback(() => { moveStartCallBack?.Invoke(); });
        _rewardSeq.Append(_model.flyRewardItem.transform.DOPath(path, 0.3f, PathType.CatmullRom, PathMode.Full3D));
        _rewardSeq.Insert(0.3f, _model.flyRewardItem.Text_num.text.DOFade(0, 0.3f));
        _rewardSeq.Insert(0.3f, _model.flyRewardItem.transform.DOScale(Vector3.one * 1, 0.3f));
        _rewardSeq.AppendCallback(() =>
        {
            _model.flyRewardItem.setActive(false);
            endElement.Root.setActive(true);
            var totalNum2 = itemConfig.isTargetCurrency(1) ? GGameUtils.FormatCoinShow(totalNum, 5) : totalNum.ToString();
            endElement.Text_num.setString("x" + totalNum2);
            // Clearing these lets later renders of this grid show the full total.
            _flyRewardItemId = 0;
            _flyRewardItemNum = 0;
        });
        _rewardSeq.Append(endElement.Root.transform.DOScale(Vector3.one * 1.1f, 0.2f));
        _rewardSeq.Append(endElement.Root.transform.DOScale(Vector3.one, 0.2f));
        _rewardSeq.onComplete += () => { callBack?.Invoke(); };
    }

    /// <summary>
    /// Scans only the grid objects that exist and matches them through their data index, so it
    /// returns null when no visible grid holds itemId.
    /// </summary>
    UIElement_forestAdventureRewardItem GetRewardListElement(int itemId)
    {
        for (int i = 0; i < _model.scrollReward.scrollView.gridList.Length; i++)
        {
            var gridDataIndex = _model.scrollReward.scrollView.getGridDataIndex(i);
            if (gridDataIndex >= 0 && _rewardItems.Count > gridDataIndex)
            {
                var data = _rewardItems.get(gridDataIndex);
                if (data != null)
                {
                    if (data.id == itemId)
                    {
                        return _model.scrollReward.getGrid(i);
                    }
                }
            }
        }

        return null;
    }

    int GetRewardNum(int itemId)
    {
        for (int i = 0; i < _rewardItems.Count; i++)
        {
            if (_rewardItems[i].id == itemId)
            {
                return _rewardItems[i].num;
            }
        }

        // An id not in the reward list counts as 0.
        return 0;
    }

    /// <summary>
    /// Linear in the level index. Example: a minimum of -500 and a cell height of 120 give -260 for
    /// index 2.
    /// </summary>
    float GetScrollLevelRealPos(int index)
    {
        var cellHeight = _model.scrollLevel.scrollView.getGridCoverHeight();
        return _levelScrollMinRealPos + index * cellHeight;
    }

    void RefreshRewardList()
    {
        // An empty list keeps the strip's current x and only hides the get-and-leave button.
        _model.scrollReward.setDataList(_rewardItems);

        if (_rewardItems.Count > 0)
        {
            float posX = _scrollRewardNormalPosX;
            _model.scrollReward.scrollView.lockScroll = _rewardItems.Count < 9;
            
            // Fewer than 9 rewards locks scrolling and shifts the strip right by half a grid width
            // per missing slot, scaled by the strip's x scale. Example: 5 items with a grid width
            // of 100 and scale 1 give +200.
            if (_rewardItems.Count < 9)
            {
                var gridWidth = _model.scrollReward.scrollView.getGridWidth();
                posX += (9 - _rewardItems.Count) * (gridWidth / 2) * _model.scrollReward.transform.localScale.x;
            }
            
            _model.scrollReward.transform.anchoredPosition = new Vector2(posX, _model.scrollReward.transform.anchoredPosition.y);
        }

        _model.Button_getAndLeave.setActive(_rewardItems.Count > 0);
    }

    void MoveToRewardTarget(int itemId)
    {
        // An id not found leaves index at 0.
        var index = 0;
        for (int i = 0; i < _rewardItems.Count; i++)
        {
            if (_rewardItems[i].id == itemId)
            {
                index = (int) i;
                break;
            }
        }

        _model.scrollReward.scrollView.setScrollProgress((float) index / _rewardItems.Count - 1, false);
    }

    void OnRenderRewardItem(int index, int dataIndex)
    {
        var element = _model.scrollReward.getGrid(index);
        var data = _rewardItems.get(dataIndex);
        element.Image_tag.setActive(false);
        var config = GItemConfig.getG(data.id);
        element.Image_item.load(config.icon);
        var num = data.num;

        // Shows the total minus the amount still flying, so the number rises only when the icon
        // lands.
        if (_flyRewardItemId != 0 && _flyRewardItemId == data.id)// 飞行奖励还没到达目标
        {
            num -= _flyRewardItemNum;
        }
        
        if (config.isTargetCurrency(1))
            element.Text_num.setString("x" + GGameUtils.FormatCoinShow(num, 5));
        else
            element.Text_num.setString("x" + num.ToString());
    }

    void OnClickRewardItem(int gridIndex)
    {
        var dataIndex = _model.scrollReward.getGridDataIndex(gridIndex);
        var data = _rewardItems.get(dataIndex);
        // Shows the item's explain text from its config.
        HGameC.tutorial.ShowItemInfo(data.config.explain);
    }

    void RefreshGrandPrize()
    {
        // The final prize depends on the role's levelLevel; a value of 0 or less leaves the prize
        // text unchanged.
        var cardItemId = GForestAdventureMainConfig.getFinalRewardTool(efq, hme.hrole.getHPartData().levelLevel);

        if (cardItemId > 0)
        {
            RewardConfig config = RewardConfig.get(cardItemId);
            if (GItemConfig.getG(config.items[0].key).isTargetCurrency(1))
                _model.Text_grandPrizeNum.setString("x" + GGameUtils.FormatCoinShow(config.items[0].value, 5));
            else
                _model.Text_grandPrizeNum.setString("x" + config.items[0].value.ToString());
        }

        _delayRefreshLevelIndex = -1;
        RefreshLevelList();
        // The minimum scroll position lets the top of the column reach the view edge, capped at 0.
        // Example: 10 levels, a cell of 120, a vertical space of 10 and a view height of 600 give
        // -1200 + 10 + 600 = -590.
        _levelScrollMinRealPos = Math.Min(_LevelItems.Count * -_model.scrollLevel.scrollView.getGridCoverHeight() + _model.scrollLevel.scrollView.getVerticalSpace() + _model.scrollLevel.transform.sizeDelta.y, 0);
        // A joined player scrolls to the current level; otherwise the column rests at 0.
        var scrollPosion = hme.forestAdventure.GetTodayIsJoin(efq) ? GetScrollLevelRealPos(_index) : 0;
        _model.scrollLevel.scrollView.setScrollPosion(scrollPosion);
    }

    void RefreshLevelList()
    {
        _model.scrollLevel.setDataList(_LevelItems);
    }

    void OnRenderLevelItem(int index, int dataIndex)
    {
        var element = _model.scrollLevel.getGrid(index);
        var data = _LevelItems.get(dataIndex);
        element.Text_num.setString(data.levelId.ToString());
        element.Image_item.load(data.icon);
        // levelId - 1 is treated as the level's position, so levels before _index are grayed and
        // the one equal to refreshIndex gets the current marker.
        GGameUtils.setGrayImage(element.Image_item.image, _index > data.levelId - 1, true);
        var refreshIndex = _delayRefreshLevelIndex != -1 ? _delayRefreshLevelIndex : _index;
        element.currentRoot.setActive(refreshIndex == data.levelId - 1);
        // Level types 1, 2 and 3 each choose an outline color, and every other type shares the
        // last one.
        var colorStr = data.levelType == 1 ? "523849" : (data.levelType == 2 ? "942D0D" : ( data.levelType == 3 ? "C04B00": "660D94"));
        element.Text_num.gameObject.GetComponent<NicerOutline>().effectColor = GGameUtils.HexToColor(colorStr);

        // Tags cycle every three rows, while the row offset, line flip and tag side alternate
        // every two rows, giving a zigzag path.
        element.Image_tag1.setActive(dataIndex % 3 == 0);
        element.Image_tag2.setActive(dataIndex % 3 == 1);
        element.Image_tag3.setActive(dataIndex % 3 == 2);

        float posX;
        var rootPosY = element.root.transform.anchoredPosition.y;
        float scaleX;
        float tagPosX;
        var tagPosY = element.tagRoot.transform.anchoredPosition.y;

        if (dataIndex % 2 == 0)
        {
            posX = 21f;
            scaleX = -1;
            tagPosX = -70;
        }
        else
        {
            posX = -21;
            scaleX = 1;
            tagPosX = 70;
        }

        element.root.transform.anchoredPosition = new Vector2(posX, rootPosY);
        element.Image_line.transform.localScale = new Vector3(scaleX, 1, 1);
        element.tagRoot.transform.anchoredPosition = new Vector2(tagPosX, tagPosY);
    }

    private void OnClickBtnGetAndLeave()
    {
        if (!_passData.isOver())
            return;
        
        _passData.reStart();

        if (!hme.hsystem.checkOnline(true))
            return;
        
        // Claims with the current level's config id; the result screen follows through event 772.
        hme.forestAdventure.GotReward(efq, _levelConfig.levelId);
    }

    /// <summary>
    /// 退出时领取奖励
    /// </summary>
    private void OnForestAdventureGotReward()
    {
        // The final prize id is added only when every level was played; hide runs before the
        // cached data is cleared, and the window gets a clone of the reward list.
        hme.forestAdventure.LogChooseEnd(_rewardItems, 1, _levelData.levelId);

        var commonCardItemId = 0;

        if (_index >= _levelIdList.Count)
        {
            commonCardItemId = GForestAdventureMainConfig.getFinalRewardTool(efq, hme.hrole.getHPartData().levelLevel);
        }

        var gameUI = GameC.ui.getUIByID(HGameUI.forestAdventureAwesome.id);

        if (gameUI != null)
        {
            WinManager.Instance.OpenWin(gameUI, false, -1, efq, commonCardItemId, _rewardItems.clone());
        }

        hide();
        hme.forestAdventure.ClearCacheUIData();
    }
    
    
    private void OnForestAdventureGuide(object obj)
    {
        // The event argument must be a bool. While the guide runs, the spine canvas stops
        // overriding sorting; afterwards it takes the tutorial's sorting order.
        var isGuide = (bool)obj;
        
        if (_spineCanvas != null)
        {
            _spineCanvas.overrideSorting = !isGuide;

            if (!isGuide)
            {
                _spineCanvas.sortingOrder = HGameC.tutorial.GetSortingOrder();
            }
        }
    }

    private void OnClickBtnHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.BattlePass_helpTitle, "", efq, false, "");
    }

    private void OnClickBtnClose()
    {
        // A joined player must confirm; confirming logs the end with result 0 and withdraws before
        // closing, while cancelling keeps the run.
        if (hme.forestAdventure.GetTodayIsJoin(efq))// 参加活动
        {
            HGameUI.alert2.showAlertEx("", GTextEnum.Choose_tips6, GTextEnum.Ok, GTextEnum.Cancel, () =>
            {
                hme.forestAdventure.LogChooseEnd(_rewardItems, 0, _levelData.levelId);
                hme.forestAdventure.VoluntaryWithdrawal(efq);
                hide();
            }, () => { HGameUI.alert2.hide(); });

            return;
        }

        hide();
    }
    
    private void CheckJoinGuide()
    {
        // The stored flag makes this guide trigger only once per player.
        if (hme.system.getKeepInt(953001) == 0)
        {
            GameC.guide.triggerEvent(1028, "OnForestAdventureJoinTrigger");
            hme.system.saveKeepInt(953001, 1);
        }
    }
    
    private void CheckGuide()
    {
        // 953003 is set to 1 on every activity refresh and set back to 0 only in the run where
        // 953002 first triggers the guide.
        hme.system.saveKeepInt(953003, 1);
        
        if (hme.system.getKeepInt(953002) == 0)
        {
            GameC.guide.triggerEvent(1028, "OnForestAdventureTrigger");
            hme.system.saveKeepInt(953002, 1);
            hme.system.saveKeepInt(953003, 0);
        }
    }

    /// <summary>
    /// Values written to the card Animator's int parameter "state" to choose its deal, flip and
    /// collect clips.
    /// </summary>
    private static readonly int CardAnimState = Animator.StringToHash("state");
    private static readonly int CardAnim_Normal = 0;
    private static readonly int CardAnim_FaPai = 1;
    private static readonly int CardAnim_FanPaiDa = 2;
    private static readonly int CardAnim_FanPaiXiao = 3;
    private static readonly int CardAnim_ShouPaiDa = 4;
    private static readonly int CardAnim_ShouPaiXiao = 5;
    private static readonly int CardAnim_FanPaiXiaoGui = 6;

    /// <summary>
    /// Wraps one card's UI element and its two animators. unused is true after FaPai or ShouPai and
    /// false after BackToFront. _selectIndex holds the index of the card picked this round, so
    /// ShouPai can choose the big or small collect clip.
    /// </summary>
    class ForestAdventureCard
    {
        public int index;
        public UIElement_forestAdventureCardItem element;
        private int _selectIndex;
        private Animator _cardAnimator;
        private Animator _shakeAnimator;
        public bool unused;

        public ForestAdventureCard(int index, UIElement_forestAdventureCardItem element)
        {
            this.index = index;
            this.element = element;
            _cardAnimator = element.root.gameObject.GetComponent<Animator>();
            _shakeAnimator = element.Image_back.gameObject.GetComponent<Animator>();
            element.rewardItem.Image_tag.setActive(false);
            // The card starts with the shake animator off and the back unrotated.
            SetShakeNormalState();
            _selectIndex = -1;
        }

        public void SetHideState()
        {
            element.setActive(false);
            element.glow1.setActive(false);
            element.glow02.setActive(false);
            element.gui1.setActive(false);
            element.gui2.setActive(false);
            element.xiaoguihou.setActive(false);
            element.Fx_xiaogui.setActive(false);
            SetShakeNormalState();
            _cardAnimator.SetInteger(CardAnimState, CardAnim_Normal);
        }

        public void RefreshCardRes(string cardBackRes, string cardFrontRes)
        {
            element.Image_back.load(cardBackRes);
            element.Image_frontItem.load(cardFrontRes);
        }

        /// <summary>
        /// Resets the card to face down with its front art hidden, starts the deal clip and calls
        /// back with this card's index after the length of the state layer 0 reports at that
        /// moment.
        /// </summary>
        public void FaPai(Action<int> callBack = null)
        {
            SetUnusedState();
            _selectIndex = -1;
            element.setActive(true);
            element.Image_frontItem.setActive(false);
            element.Image_frontLittleDevil.setActive(false);
            element.Spine_littleDevil.setActive(false);
            element.glow1.setActive(false);
            element.glow02.setActive(false);
            _cardAnimator.SetInteger(CardAnimState, CardAnim_FaPai);

            var timeLen = _cardAnimator.GetCurrentAnimatorStateInfo(0).length * 1000; //ms
            TimeDriver.instance.setTimeOut(() => { callBack?.Invoke(index); }, (int) timeLen);
        }

        public void ShouPai(Action<int> callBack = null)
        {
            SetUnusedState();
            // The picked card plays ShouPaiDa and every other card ShouPaiXiao; _selectIndex is
            // cleared afterwards for the next round.
            _cardAnimator.SetInteger(CardAnimState, _selectIndex == index ? CardAnim_ShouPaiDa : CardAnim_ShouPaiXiao);
            var timeLen = _cardAnimator.GetCurrentAnimatorStateInfo(0).length * 1000; //ms

            // A zero length means no callback, so a caller counting callbacks gets none from this
            // card.
            if (timeLen > 0)
            {
                TimeDriver.instance.setTimeOut(() => { callBack?.Invoke(index); }, (int) timeLen);
            }

            _selectIndex = -1;
        }

        /// <summary>
        /// Flips the card face up. A reward id of 0 shows the devil face, and on the picked card
        /// the spine devil plays "01" then "idle" starting 200 ms later. Any other id loads that
        /// reward's first item. The picked devil card uses the FanPaiXiaoGui clip, other picked
        /// cards FanPaiDa, and the rest FanPaiXiao.
        /// </summary>
        public void BackToFront(int selectIndex, int rewardId, Action callBack = null)
        {
            _selectIndex = selectIndex;
            SetUsedState();

            if (rewardId != 0)
            {
                RefreshItem(rewardId);
            }

            if (rewardId == 0)
            {
                element.Image_frontLittleDevil.setActive(true);

                if (selectIndex == index)
                {
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        element.Spine_littleDevil.setActive(true);
                        element.Spine_littleDevil.skeleton.AnimationState.SetAnimation(0, "01", false).Complete += (a =>
                        {
                            element.Spine_littleDevil.skeleton.AnimationState.SetAnimation(0, "idle", false).Complete += (_ => { });
                        });
                    }, 200);
                }
            }
            else
            {
                element.Image_frontItem.setActive(true);
                element.rewardItem.setActive(true);
            }

            int stateValue;
            bool isXiaoGui = false;

            if (selectIndex == index && rewardId == 0)
            {
                isXiaoGui = true;
                stateValue = CardAnim_FanPaiXiaoGui;
            }
            else
            {
                stateValue = selectIndex == index ? CardAnim_FanPaiDa : CardAnim_FanPaiXiao;
            }

            _cardAnimator.SetInteger(CardAnimState, stateValue);
            var timeLen = _cardAnimator.GetCurrentAnimatorStateInfo(0).length * 1000; //ms

            // For the picked devil card, the extra objects turn on 200 ms before the clip length
            // ends, and the callback waits a further 2500 ms.
            if (isXiaoGui)
            {
                TimeDriver.instance.setTimeOut(() =>
                {
                    element.xiaoguihou.setActive(true);
                    element.Fx_xiaogui.setActive(true);
                }, (int)(timeLen - 200));
                timeLen += 2500;
            }

            TimeDriver.instance.setTimeOut(() => { callBack?.Invoke(); }, (int) timeLen);
        }

        public void SetUsedState()
        {
            unused = false;
        }

        public void SetUnusedState()
        {
            unused = true;
        }

        private void RefreshItem(int rewardId)
        {
            // Only the reward's first item is shown on the card.
            var item = RewardConfig.get(rewardId).items[0];
            var itemConfig = GItemConfig.getG(item.key);
            element.rewardItem.Image_item.load(itemConfig.icon);
            var itemNumStr = itemConfig.isTargetCurrency(1) ? GGameUtils.FormatCoinShow(item.value, 5) : item.value.ToString();
            element.rewardItem.Text_num.setString("x" + itemNumStr);
        }

        public void PlayShakeAnim()
        {
            _shakeAnimator.enabled = true;
        }

        public void SetShakeNormalState()
        {
            // Disabling the animator leaves the back at its last rotation, so the rotation is
            // reset by hand.
            _shakeAnimator.enabled = false;
            element.Image_back.transform.localRotation = Quaternion.identity;
        }

        public void Dispose()
        {
            element = null;
            _cardAnimator = null;
            _shakeAnimator = null;
        }
    }

    /// <summary>
    /// One row of the level column: id, config id, icon and type, taken from the level data and its
    /// config.
    /// </summary>
    class LevelData
    {
        public int levelId;
        public int configId;
        public string icon;
        public int levelType;
    }

    public override bool escHide()
    {
        // Returning false keeps the escape key from closing this screen.
        return false;
    }
}
