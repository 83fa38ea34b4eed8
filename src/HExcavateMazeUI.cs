/*
 * Runs the dig-maze activity screen. On enter it loads the main config for the player's test type
 * and function, then fills the prop slots, cost text, countdown and reward box, and passes grid
 * state to the ExcavateMazeControl singleton and the ExcavateMazeItemView. Player events for dig
 * results and grid cover changes are routed by result type into animation handlers. Each handler
 * raises the input mask with SetMaskRoot(true) and lowers it in its last callback, after reporting
 * the dig. The reward box compares the stored before-index and round with the current ones,
 * animates the progress and pays out a stage reward. One-shot tutorials are gated by keep-int
 * flags, which are cleared whenever the activity's end time moves past the saved one.
 */
using UnityEngine;
using ShineEngine;
using src.game.view.tool;
using src.game.common.helper;
using DG.Tweening;
using Tripeaks.Utils;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using Purchasing.Common;
using TriPeaks.Global;
using hotfix;
using TriPeaks.Card;

public class HExcavateMazeUI : HGameUIBase
{
    /// <summary>
    /// Cached from HGameC.player when the field is initialised; bag counts and role lookups in this
    /// class go through it.
    /// </summary>
    public HPlayer hme = HGameC.player;
    //要求统一入口每次传Id
    int _functionID = 920;
    /// <summary>
    /// Activity id used for the first-open flag, the end-time lookup, the guide reset and the help
    /// panel. It is separate from the function id that onEnter assigns.
    /// </summary>
    int activityId = 530;
    /// <summary>
    /// Exposes the same instance that createModel stores in _model.
    /// </summary>
    public UIModel_excavateMazeUI Model
    {
        get { return _model; }
    }
    private UIModel_excavateMazeUI _model;

    //通用抽象模板背景刷新脚本
    protected EnterLevelBtnViewTool _enterLevelBtnViewTool;

    //宝箱展示
    protected ExcavateMazeItemView _itemView;

    ///-----美化道具
    SList<ExcavateMazePropView> _propPool;
    /// <summary>
    /// Loaded in onEnter. Everything that reads props, energyCurrency, boxSpine or
    /// energyProgressReward relies on onEnter having run first.
    /// </summary>
    protected GExcavateMazeMainConfig _config;

    /// <summary>
    /// Start-button throttle. OnButtonStartClick drops taps while isOver() is false and calls
    /// reStart on each accepted tap.
    /// </summary>
    TimePassData _clickTimePassData = TimePassData.createForOver(500);

    /// <summary>
    /// Assigns the new model to _model as well as returning it, so init and the Model property work
    /// on the same instance.
    /// </summary>
    protected override UIModel createModel()
    {
        return _model = new UIModel_excavateMazeUI();
    }

    ResourceColumnShowTool _resourceColumnShowTool;
    /// <summary>
    /// -1 means the energy currency is not yet registered in the resource column. onEnter registers
    /// it once and dispose resets the value.
    /// </summary>
    int resrouceToolId = -1;
    public ExcavateMazeItemView ItemView
    {
        get { return _itemView; }
    }

    /// <summary>
    /// Wires the player events, button handlers and helper views. It runs before onEnter, which
    /// depends on props, _itemView and the tools created here.
    /// </summary>
    protected override void init()
    {
        base.init();
        ///-----注册事件
        registPlayerEventListener(HPlayerEventType.EXCAVATE_MAZE_ExcavateResult, OnExcavateMazeExcavateResult);
        registPlayerEventListener(HPlayerEventType.EXCAVATE_MAZE_CoverItem, OnExcavateMazeRefreshGrid);
        registPlayerEventListener(HPlayerEventType.AWESOME_ITEM_CLOSE, OnAwesomeItemClose);
        registPlayerEventListener(HPlayerEventType.MAIN_BAG_ITEM_CHANGE, OnMainBagItemChange);

        // Slot order 1, 2, 3 must match _config.props indices 0, 1, 2, because InitProp,
        // GetPropPos and UseProp1-3 all index both lists by the same position.
        props = new SList<UIElement_excavateMazeProp>();
        props.add(_model.excavateMazeProp_1);
        props.add(_model.excavateMazeProp_2);
        props.add(_model.excavateMazeProp_3);

        // The control is initialised with the function id before the item view that draws its grid
        // is built.
        Singleton<ExcavateMazeControl>.Instance.Init(_functionID);
        _itemView = new ExcavateMazeItemView(_model.excavateMazeItem.gameObject, _model.gameRoot.gameObject, _model.excavateMazeCoverItem.gameObject, _model.gameCoverLockLayer.gameObject);
        _enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.Button_start, OnButtonStartClick);
        _resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);

        _model.Button_help.click = OnHelp;
        _model.btn_close.click = hide;
        _model.excavateMazeProp_1.Button.click = () =>
        {
            UseProp1();
        };
        _model.excavateMazeProp_2.Button.click = () =>
        {
            UseProp2();
        };
        _model.excavateMazeProp_3.Button.click = () =>
        {
            UseProp3();
        };
       // Tapping the dim prop overlay leaves prop mode by returning the control to the Nor state.
       _model.propLayerBtn.click = () =>
        {
            CloseUsePropState();
        };
        // The box's resting position is captured once, so it can be put back after FlyBox moves
        // it.
        boxSpinePos = _model.boxSpine.transform.position;
        _verticalRankView = new VerticalRankView3(this, _model.verticalRank3);
        _verticalRankView.Init(OnOpenRankClick, null, null);
        // Ranking events may arrive at any time after registration, so each handler checks that
        // the rank view exists.
        registPlayerEventListener(HPlayerEventType.RANKING_DATA_UPDATE, (_showArgs) =>
        {
            if (_verticalRankView != null)
            {
                _verticalRankView.OnRefreshRanking(_showArgs);
            }
        });
        registPlayerEventListener(HPlayerEventType.SUB_RANKING_DATA_UPDATE, (_showArgs) =>
        {
            if (_verticalRankView != null)
            {
                _verticalRankView.onRefreshSubSectionRankRewardScore();
            }
        });
        registPlayerEventListener(HPlayerEventType.DAREN_RANKING_BUCKET_UPDATE, (_showArgs) =>
        {
            if (_verticalRankView != null)
            {
                _verticalRankView.onFuncRefreshSubsectionRank(_showArgs);
            }
        });

        // The original parents are saved so UsePropState(false) can return the bottom bar and the
        // chosen prop button after they are reparented onto propLayer.
        _bottomP = _model.bottom.transform.parent;
        _propP = _model.excavateMazeProp_1.transform.parent;
    }

    SList<UIElement_excavateMazeProp> props;
    VerticalRankView3 _verticalRankView;
    Transform _bottomP;
    Transform _propP;
    /// <summary>
    /// Releases the helper tools and every pooled prop-skill view. resrouceToolId goes back to -1
    /// so a later enter registers the currency again.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        _enterLevelBtnViewTool?.Dispose();
        _enterLevelBtnViewTool = null;
        _itemView?.Dispose();
        if (_propPool != null)
        {
            for (int i = 0; i < _propPool.Count; i++)
            {
                _propPool[i].Dispose();
            }
            _propPool.clear();
            _propPool = null;
        }

        _resourceColumnShowTool.Dispose();
        _resourceColumnShowTool = null;
        resrouceToolId = -1;
    }

    /// <summary>
    /// The order matters here: _config must load before the resource column, InitProp and SetText
    /// read it, and the control's SetData runs before the item view's OnEnter draws the grid.
    /// OpenPoint receives 1 when more than one show argument is passed and 0 otherwise.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        functionId = _functionID;
        if (_showArgs.Length > 1)
        {
            HGameC.player.excavateMaze.OpenPoint(1);
        }
        else
        {
            HGameC.player.excavateMaze.OpenPoint(0);
        }
        _config = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), functionId);

        // The currency is registered only on the first enter; later enters reuse the stored id.
        if (resrouceToolId == -1)
        {
            resrouceToolId = _resourceColumnShowTool.AddResourceByCurrencyType(this._config.energyCurrency, AddPhysical);
            _resourceColumnShowTool.SetImageAddActive(resrouceToolId, true);
        }
        _enterLevelBtnViewTool.RefreshLevel();
        _model.propLayer.setActive(false);
        SetText();
        InitTime();
        InitProp();
        Singleton<ExcavateMazeControl>.Instance.SetData();

        _itemView.OnEnter(functionId);
        _itemView?.PlayAnim(() =>
        {

        });

        InitRewardBox();
        RefreshRewardCount();

        _verticalRankView.onEnter(functionId, 3);
        CheckAndPlayFirstOpenDialog();
        // DOTween's capacity is raised to 200 tweeners and 125 sequences to cover the many grid
        // and reward tweens.
        DG.Tweening.DOTween.SetTweensCapacity(200, 125);
    }

    private void OnAwesomeItemClose()
    {
        RefreshPropItem();
    }

    /// <summary>
    /// args must be a boxed int item id. The props are refreshed only if that item is arg[0] of one
    /// of the configured props, and the loop stops at the first match.
    /// </summary>
    private void OnMainBagItemChange(object args)
    {
        int itemId = (int)args;
        for (int i = 0; i < _config.props.Length; i++)
        {
            if (GExcavateMazePropConfig.getG(_config.props[i]).arg[0] == itemId)
            {
                RefreshPropItem();
                break;
            }
        }
    }

    /// <summary>
    /// On first open with a dialog configured, the tutorial is chained to the dialog's hide
    /// callback. In every other case it runs at once. The first-open flag is saved right away in
    /// both first-open branches.
    /// </summary>
    protected void CheckAndPlayFirstOpenDialog()
    {
        bool isFirstOpen = HGameC.player.hactivity.CheckIsFirstOpen(activityId);
        if (isFirstOpen)
        {
            if (_config.actvityOpenDialog > 0)
            {
                HGameUI.novice.showDialog(_config.actvityOpenDialog, null, null, false, true, false);
                HGameUI.novice.setHideOverCallByType(() =>
                {
                    ShowTutorial();
                });
                HGameC.player.hactivity.SetIsFirstOpen(activityId);
            }
            else
            {
                HGameC.player.hactivity.SetIsFirstOpen(activityId);
                ShowTutorial();
            }
        }
        else
        {
            ShowTutorial();
        }

    }
    /// <summary>
    /// Zeroes five guide keys. ExcavateMazeEnergyGuideKey is not among them, so the reward tutorial
    /// flag survives this reset.
    /// </summary>
    public void ClearGuide()
    {
        HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeBoxGuideKey, 0);
        HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeDoorGuideKey, 0);
        HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeKeyGuideKey, 0);
        HGameC.player.system.saveKeepInt(ConstData.ExcavateMazePointPropGuideKey, 0);
        HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeIntroductionKey, 0);
    }
    /// <summary>
    /// Compares the activity's next end time with the saved one. If nothing parseable is saved, or
    /// the saved time is earlier (for example saved 1000 against a new end of 2000), the new time
    /// is stored and the guides are cleared. Returns true only when the intro guide fires;
    /// otherwise it falls through to the reward tutorial.
    /// </summary>
    private bool ShowTutorial()
    {
        var endTime = GActivityConfig.getG(activityId).endTimeT.getNextTime();
        long saveEndTimeLong;
        if(!long.TryParse(HGameC.player.system.getKeepString(ConstData.excavateMazeEndTime), out saveEndTimeLong))
        {
            saveEndTimeLong = 0;
        }
        if(saveEndTimeLong == 0 || saveEndTimeLong < endTime)
        {
            HGameC.player.system.saveKeepString(ConstData.excavateMazeEndTime, endTime.ToString());
            ClearGuide();
        }
        bool firstPlay = HGameC.player.system.getKeepInt(ConstData.ExcavateMazeIntroductionKey) == 0;
        if (firstPlay)
        {
            GameC.guide.triggerEvent(1287);
            HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeIntroductionKey, 1);
            return true;
        }
        ShowRewardTutorial();
        return false;
    }
    /// <summary>
    /// Fires the guide only while its key is 0 and then saves 1. OnExcavateReward uses a false
    /// result to decide whether to try the item-type guide, so one dig shows at most one of the
    /// two.
    /// </summary>
    private bool ShowRewardTutorial()
    {
        bool firstPlay = HGameC.player.system.getKeepInt(ConstData.ExcavateMazeEnergyGuideKey) == 0;
        if (firstPlay)
        {
            GameC.guide.triggerEvent(1289);
            HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeEnergyGuideKey, 1);

        }
        return firstPlay;
    }

    /// <summary>
    /// Like the other Check*Guide methods, this fires once and saves 1, and it fires again only
    /// after ClearGuide resets the key.
    /// </summary>
    public bool CheckBoxItemGuide()
    {
        bool firstPlay = HGameC.player.system.getKeepInt(ConstData.ExcavateMazeBoxGuideKey) == 0;
        if (firstPlay)
        {
            GameC.guide.triggerEvent(1290);
            HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeBoxGuideKey, 1);
        }
        return firstPlay;
    }
    public bool CheckDoorItemGuide()
    {
        bool firstPlay = HGameC.player.system.getKeepInt(ConstData.ExcavateMazeDoorGuideKey) == 0;
        if (firstPlay)
        {
            GameC.guide.triggerEvent(1291);
            HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeDoorGuideKey, 1);
        }
        return firstPlay;
    }
    public bool CheckKeyItemGuide()
    {
        bool firstPlay = HGameC.player.system.getKeepInt(ConstData.ExcavateMazeKeyGuideKey) == 0;
        if (firstPlay)
        {
            GameC.guide.triggerEvent(1292);
            HGameC.player.system.saveKeepInt(ConstData.ExcavateMazeKeyGuideKey, 1);
        }
        return firstPlay;
    }
    public bool CheckPropItemGuide()
    {
        bool firstPlay = HGameC.player.system.getKeepInt(ConstData.ExcavateMazePointPropGuideKey) == 0;
        if (firstPlay)
        {
            GameC.guide.triggerEvent(1293);
            HGameC.player.system.saveKeepInt(ConstData.ExcavateMazePointPropGuideKey, 1);
        }
        return firstPlay;
    }

    /// <summary>
    /// Grid position saved by TriggerGuide, used once by ShowExcavateItem to highlight that item
    /// and then cleared.
    /// </summary>
    DIntData guideItemPos = null;
    /// <summary>
    /// Item types other than the four listed leave guideItemPos unchanged and trigger no guide.
    /// </summary>
    public void TriggerGuide(int itemType, int x, int y)
    {
        switch (itemType)
        {
            case ExcavateMazeControl.BoxType:
                guideItemPos = DIntData.create(x, y);
                CheckBoxItemGuide();
                break;
            case ExcavateMazeControl.DoorType:
                guideItemPos = DIntData.create(x, y);
                CheckDoorItemGuide();
                break;
            case ExcavateMazeControl.KeyType:
                guideItemPos = DIntData.create(x, y);
                CheckKeyItemGuide();
                break;
            case ExcavateMazeControl.PropType:
                guideItemPos = DIntData.create(x, y);
                CheckPropItemGuide();
                break;
        }
    }

    public void ShowExcavateItem(int itemType)
    {
        // The item at the saved position gets the tutorial highlight, and the position is cleared
        // so later calls do not highlight it again.
        if (guideItemPos != null)
        {
            var itemView = _itemView.GetItemByPos(guideItemPos.key, guideItemPos.value);
            HGameC.tutorial.AddHighLightForTransform(itemView.element.transform);
            guideItemPos = null;
        }
        switch (itemType)
        {
            case ExcavateMazeControl.BoxType:

                break;
            case ExcavateMazeControl.DoorType:

                break;
            case ExcavateMazeControl.KeyType:

                break;
            case ExcavateMazeControl.PropType:

                break;
        }
    }
    /// <summary>
    /// Shows one slot per configured prop and hides the rest. For example, with two configured
    /// props slot three is hidden.
    /// </summary>
    private void InitProp()
    {
        for (int i = 0; i < props.Count; i++)
        {
            if (i >= _config.props.Length)
            {
                props[i].setActive(false);
            }
            else
            {
                InitPropItem(_config.props[i], props[i]);
                props[i].setActive(true);
            }
        }
    }

    /// <summary>
    /// arg[0] of the prop config is the bag item id. The slot shows the owned count, or "+" when
    /// the player has none, and loads the item's icon.
    /// </summary>
    private void InitPropItem(int propId, UIElement_excavateMazeProp itemView)
    {
        var config = GExcavateMazePropConfig.getG(propId);
        int itemId = config.arg[0];
        int itemNum = hme.hbag.getItemNum(itemId);
        if (itemNum > 0)
        {
            itemView.Text_num.setString(itemNum.ToString());
        }
        else
        {
            itemView.Text_num.setString("+");
        }
        var itemConfig = GItemConfig.getG(itemId);
        itemView.Image_bg.load(itemConfig.icon);
    }

    /// <summary>
    /// The dig cost from GetCurrCost is shown with a leading minus; a cost of 5 reads "-5". The
    /// icon comes from the energy currency in _config.
    /// </summary>
    private void SetText()
    {
        GFunctionConfig config = GFunctionConfig.getG(functionId);
        _model.titleText.setString(config.showTitle);
        _model.fanidlReward.setString(GTextEnum.Activity_treasuredig_new_desc4);
        _model.topText.setString(GTextEnum.Activity_treasuredig_new_desc2);
        _model.boxDes.setString(GTextEnum.Activity_treasuredig_new_desc3);
        //挖掘消耗显示
        var cost = HGameC.player.excavateMaze.GetCurrCost(functionId);
        _model.phyNum.setString(string.Format("-{0}", cost));
        GCurrencyConfig currencyConfig = GCurrencyConfig.getG(_config.energyCurrency);
        _model.phyIcon.load(currencyConfig.icon);
    }
    private void RefreshRewardCount()
    {
        int reward = HGameC.player.excavateMaze.GetRewardCount(functionId);
        _model.rewardShowNum.setString(reward.ToString());
    }
    /// <summary>
    /// Remaining time is the next end time minus the server time. If it is already zero or less,
    /// the end alert shows and hide runs on OK. Otherwise a countdown starts with the same alert at
    /// expiry. With no activity config nothing is shown.
    /// </summary>
    private void InitTime()
    {
        GActivityConfig config = GActivityConfig.getG(activityId);
        if (config == null)
        {
            return;
        }
        long serverTime = DateControl.getTimeMillis();
        long leaveTime = config.endTimeT.getNextTime() - serverTime;
        if (leaveTime <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
            return;
        }
        initTime(_model.node_time.transform, leaveTime, () =>
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
        });
    }

    private bool isStageUp = false;
    Vector3 boxSpinePos;
    /// <summary>
    /// Both stored before-values use -1 for "none stored" and then fall back to the current ones,
    /// so no animation plays. Example: before index 0 with round 8, current index 1 with round 3,
    /// and energyProgressReward[0][0] = 10. The bar animates 8/10 to 10/10, the stage-0 reward is
    /// reported and paid, and the bar snaps to 3 of the current stage's maximum.
    /// </summary>
    private void InitRewardBox()
    {
        isStageUp = false;
        var rewardToolId = GExcavateMazeMainConfig.GetScoreSectionTool(HGameC.player.hrole.getNewAbnTestType()).needScoreDic.get(functionId);
        var maxIndex = rewardToolId.Count - 1;
        var currentIndex = HGameC.player.excavateMaze.GetCurRewardIndex(functionId);
        var currentRound = HGameC.player.excavateMaze.GetCurRewardRound(functionId);

        LoadSpine(_model.boxSpine, _config.boxSpine, "idle");

        var beforeIndex = HGameC.player.excavateMaze.beforeRewardIndex == -1 ? currentIndex : HGameC.player.excavateMaze.beforeRewardIndex;
        var beforeRounds = HGameC.player.excavateMaze.beforeRounds == - 1 ? currentRound : HGameC.player.excavateMaze.beforeRounds;

        // Both indices are capped at the last position of the section list before
        // they index energyProgressReward.
        var index = currentIndex > maxIndex ? maxIndex : currentIndex;
        var beforeTempIndex = beforeIndex > maxIndex ? maxIndex : beforeIndex;

        // The bar's maximum during the animation is the earlier stage's round count, because the
        // animation finishes that stage before switching.
        int roundRefreshNum = _config.energyProgressReward[beforeTempIndex][0];
        var curMaxRound = _config.energyProgressReward[index][0];
        var curStageRewardId = GetRewardIdByStage(index);

        // The animation plays when the round changed in either direction or the stage index moved
        // forward. Otherwise the bar is set directly.
        if (Mathf.Abs(currentRound - beforeRounds) > 0 || currentIndex > beforeIndex)
        {
            // On a stage change the bar fills to the old stage's full count; within the same stage
            // it runs to the current round.
            var maxValue = currentIndex > beforeIndex ? roundRefreshNum : currentRound;
            SetMaskRoot(true);
            PlayProgress(beforeRounds, maxValue, roundRefreshNum, () =>
            {
                SetMaskRoot(false);
                if (currentIndex > beforeIndex)
                {
                    var rewardId = GetRewardIdByStage(beforeTempIndex);
                    HGameC.player.excavateMaze.StageRewardPoint(beforeIndex, rewardId);
                    isStageUp = true;
                    _model.boxSlider.value = (float)currentRound / (float)curMaxRound;
                    _model.boxScoreText.setString(string.Format("{0}/{1}", currentRound, curMaxRound));
                    GetRewardIndexReward(rewardId);
                }
                // The current values are stored as the new before-values, so the next
                // InitRewardBox call does not replay this animation.
                HGameC.player.excavateMaze.beforeRewardIndex = currentIndex;
                HGameC.player.excavateMaze.beforeRounds = currentRound;
            });
        }
        else
        {
            _model.boxSlider.value = (float)currentRound / (float)curMaxRound;
            _model.boxScoreText.setString(string.Format("{0}/{1}", currentRound, curMaxRound));
        }

        // The click handler is replaced on each call and shows the items of the stage reward
        // captured at that time.
        _model.boxBtn.click = () =>
        {
            HGameUI.itemTips.showTips(this, RewardConfig.get(curStageRewardId).getShowItems(), _model.boxBtn.gameObject);
        };
    }

    /// <summary>
    /// Maps a stage to a tool id through needScoreDic, then looks that tool up in sectionToolDic by
    /// the player's levelLevel. The stage must already be capped at the last index of the list.
    /// </summary>
    private int GetRewardIdByStage(int stage)
    {
        var rewardToolId = GExcavateMazeMainConfig.GetScoreSectionTool(HGameC.player.hrole.getNewAbnTestType()).needScoreDic.get(functionId);
        var curHistoryLevel = HGameC.player.hrole.getHPartData().levelLevel;
        var progressRewardToolDic = GExcavateMazeMainConfig.GetScoreSectionTool(HGameC.player.hrole.getNewAbnTestType()).sectionToolDic.get(functionId);
        var toolId = rewardToolId[stage];
        return progressRewardToolDic.get(toolId).get(curHistoryLevel);
    }

    /// <summary>
    /// The mask stays up for the whole chain: fly the box, play the open animation, show the
    /// rewards, and on hide restore the idle animation, position and scale. The scale reset undoes
    /// FlyBox's scale tweens.
    /// </summary>
    private void GetRewardIndexReward(int reward)
    {
        _model.boxRewardMask.setActive(true);
        FlyBox(boxSpinePos, _model.boxSpine.transform, _model.transform.position, () =>
        {
            //宝箱变开启

            PlaySpine(_model.boxSpine, _config.boxSpineOpen, false, () =>
            {
                //界面弹出
                var rewards = RewardConfig.get(reward).getShowItems();
                HGameUI.awesomeItem.show(rewards);
                HGameUI.awesomeItem.setHideOverCall(() =>
                {
                    //播放闭口宝箱动画
                    PlaySpine(_model.boxSpine, "idle");
                    _model.boxSpine.transform.position = boxSpinePos;
                    _model.boxSpine.transform.localScale = Vector3.one;
                    _model.boxRewardMask.setActive(false);
                });
            });
        });
    }
    /// <summary>
    /// Tweens an int from curValue to toValue over 0.5 seconds, and each step writes
    /// curNum/maxValue into the slider and the text. For example, 8 to 10 of 10 shows 8/10, 9/10
    /// and 10/10.
    /// </summary>
    private void PlayProgress(int curValue, int toValue, int maxValue, System.Action cb = null)
    {
        int curNum = curValue;
        DOTween.To(() => curNum, x =>
        {
            curNum = x;
            _model.boxSlider.value = (float)curNum / (float)maxValue;
            _model.boxScoreText.setString(string.Format("{0}/{1}", curNum, maxValue));
        }, toValue, 0.5f).onComplete = () =>
        {
            cb?.Invoke();
        };
    }

    /// <summary>
    /// Switches the control to the Excavate state and copies the cell's dig flag before
    /// dispatching. The Reward, Barrier, BlackHole and Box results each return early, so only other
    /// result types reach the InitProp at the end.
    /// </summary>
    private void OnExcavateMazeExcavateResult(object arg)
    {
        var info = arg as ExcavateMazeEventInfo;
        if (info != null)
        {
            Singleton<ExcavateMazeControl>.Instance.ChangeState(MazeState.Excavate);
            var x = info.x;
            var y = info.y;
            Singleton<ExcavateMazeControl>.Instance.GetDataByPos(x, y).isDig = info.GridData.isDig;

            if (info.type == ExcavateMazeExcavateItemType.Reward)
            {
                OnExcavateReward(x, y, info.GridData);
                return;
            }
            else if (info.type == ExcavateMazeExcavateItemType.Barrier)
            {
                OnExcavateMazeBarrier(x, y, info.GridData);
                return;
            }
            else if (info.type == ExcavateMazeExcavateItemType.BlackHole)
            {
                // A black hole needs no animation, so the control goes straight back to the Nor
                // state.
                Singleton<ExcavateMazeControl>.Instance.ChangeState(MazeState.Nor);
                return;
            }
            else if (info.type == ExcavateMazeExcavateItemType.Box)
            {
                OnExcavateMazeOpenBox(x, y, info.GridData);
                HGameC.player.excavateMaze.OpenBoxPoint(info.GridData.reward.id);
                return;
            }
            //道具颜色
            InitProp();
        }
    }

    /// <summary>
    /// Cover events are dispatched by info.type. Value 1 plays the door animation, Barrier adds
    /// black holes, value 3 applies a prop at the cell, and BlackHole only refreshes the prop
    /// slots.
    /// </summary>
    private void OnExcavateMazeRefreshGrid(object arg)
    {
        var info = arg as ExcavateMazeEventInfo;
        if (info != null)
        {
            if (info.type == 1)
            {
                OnOnExcavateMazeOpenDoor(info.x, info.y, info.GridData);
            }
            else if (info.type == ExcavateMazeExcavateItemType.Barrier)
            {
                Singleton<ExcavateMazeControl>.Instance.AddBarrierBlackHoles();
            }
            else if (info.type == 3)
            {
                OnUseProp(info.x, info.y);
                InitProp();
            }
            else if (info.type == ExcavateMazeExcavateItemType.BlackHole)
            {
                InitProp();
            }
        }
    }

    /// <summary>
    /// After the control finishes the prop effect, the use is reported with the control's
    /// pointPropId and lattice list. pointPropId is reset to -1 only afterwards, because the report
    /// reads it.
    /// </summary>
    private void OnUseProp(int x, int y)
    {
        Singleton<ExcavateMazeControl>.Instance.OnUseProp(x, y, () =>
        {
            RefreshRewardCount();
            var num = Singleton<ExcavateMazeControl>.Instance.propLatticeList.Count;
            HGameC.player.excavateMaze.ExcavatePlayPropPoint(functionId, true, Singleton<ExcavateMazeControl>.Instance.pointPropId, num, Singleton<ExcavateMazeControl>.Instance.propLatticeList, Singleton<ExcavateMazeControl>.Instance.propPointRewardList);
            Singleton<ExcavateMazeControl>.Instance.pointPropId = -1;
        });
    }
    /// <summary>
    /// The prop button last chosen by UseProp1-3; UsePropState moves it onto the overlay and back.
    /// </summary>
    GameObject selectProp;
    /// <summary>
    /// Each step waits for the one before: the cell change animation, then the control's reward
    /// handling, then the refresh and a one-cell dig report. The item-type guide is tried only when
    /// the reward tutorial did not fire. The mask drops last.
    /// </summary>
    public void OnExcavateReward(int x, int y, ExcavateMazeGridData map)
    {
        SetMaskRoot(true);
        _itemView.ChangeItem(x, y, () =>
        {
            Singleton<ExcavateMazeControl>.Instance.OnExcavateReward(x, y, map, () =>
            {
                RefreshRewardCount();
                InitProp();
                SList<DIntData> list = new SList<DIntData>();
                list.add(DIntData.create(x, y));
                HGameC.player.excavateMaze.ExcavatePlayPoint(functionId, false, 0, 1, list);
                if (!ShowRewardTutorial())
                {
                    int itemType = Singleton<ExcavateMazeControl>.Instance.CheckGuideItemTypeByPos(x, y);
                    TriggerGuide(itemType, x, y);
                }
                SetMaskRoot(false);
            });
        });
    }

    /// <summary>
    /// The reported list is the barrier's lock grid plus the dug cell, added only if not already
    /// present. Example: lock grid {(1,2),(1,3)} with a dig at (1,2) reports 2 cells, while a dig
    /// at (0,0) reports 3.
    /// </summary>
    public void OnExcavateMazeBarrier(int x, int y, ExcavateMazeGridData map)
    {
        SetMaskRoot(true);
        _itemView.PlayExcavateSpine(x, y, () =>
        {
            SList<DIntData> list = new SList<DIntData>();
            list.addAll(map.barrier.lockGrid);
            bool flag = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].key == x && list[i].value == y)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                list.add(DIntData.create(x, y));
            }

            Singleton<ExcavateMazeControl>.Instance.OnExcavateMazeBarrier(x, y, map, () =>
            {
                // 新手引导第二步
                ShowRewardTutorial();
                InitProp();
                HGameC.player.excavateMaze.ExcavatePlayPoint(functionId, false, 0, 1, list);
                SetMaskRoot(false);
            });
        });
    }

    /// <summary>
    /// The control runs the box opening, and the mask is lowered in its callback after the reward
    /// tutorial check.
    /// </summary>
    public void OnExcavateMazeOpenBox(int x, int y, ExcavateMazeGridData map)
    {
        SetMaskRoot(true);
        Singleton<ExcavateMazeControl>.Instance.OnExcavateMazeOpenBox(x, y, map, () =>
        {
            ShowRewardTutorial();
            SetMaskRoot(false);
        });
    }

    /// <summary>
    /// After the door animation the reward count refreshes and the fly icon travels from the world
    /// origin to the box score text. The box is then rebuilt, so InitRewardBox animates any new
    /// progress.
    /// </summary>
    public void OnOnExcavateMazeOpenDoor(int x, int y, ExcavateMazeGridData map)
    {
        SetMaskRoot(true);
        _itemView.PlayOpenDoorAnim(x, y, () =>
        {
            RefreshRewardCount();
            FlyIcon(Vector3.zero, _model.flyItem.transform, _model.boxScoreText.transform.position, () =>
            {
                SetMaskRoot(false);
                _model.flyItem.setActive(false);
                InitRewardBox();
            });
        });
    }

    /// <summary>
    /// Entering prop mode moves the chosen prop and the bottom bar onto the overlay. Leaving moves
    /// them back to the parents saved in init; the prop is moved only if one was chosen.
    /// </summary>
    public void UsePropState(bool isEnter)
    {
        if (isEnter)
        {
            _model.propLayer.setActive(true);
            selectProp.transform.SetParent(_model.propLayer.transform);
            _model.bottom.transform.SetParent(_model.propLayer.transform);
        }
        else
        {
            _model.propLayer.setActive(false);
            _model.bottom.transform.SetParent(_bottomP);
            if (selectProp != null)
            {
                selectProp.transform.SetParent(_propP);
            }
        }
    }

    public void CloseUsePropState()
    {
        Singleton<ExcavateMazeControl>.Instance.ChangeState(MazeState.Nor);
    }

    /// <summary>
    /// The show and hide calls come in pairs around async work, so the mask stays up until the
    /// matching callback runs.
    /// </summary>
    public void SetMaskRoot(bool isShow)
    {
        Singleton<ExcavateMazeControl>.Instance.TestLog("SetMaskRoot " + isShow.ToString());
        _model.maskRoot.setActive(isShow);
    }

    /// <summary>
    /// The position is applied only when showing; hiding keeps the last position.
    /// </summary>
    public void SetExcavateSpine(bool show, Vector3 pos)
    {
        if (show)
        {
            _model.excavateSpineTran.transform.position = pos;
        }
        _model.excavateSpine.setActive(show);
    }

    /// <summary>
    /// A looping animation plays for dt seconds, converted to milliseconds for setTimeOut (1.5
    /// becomes 1500), and then hides. A one-shot animation hides on its Complete event. Both then
    /// call cb.
    /// </summary>
    public void ExcavateSpineAnim(string animName, bool isLoop, float dt, System.Action cb = null)
    {
        _model.excavateSpineTran.setActive(true);

        if (isLoop)
        {
            _model.excavateSpine.skeleton.AnimationState.SetAnimation(0, animName, true);
            setTimeOut(() =>
            {
                _model.excavateSpineTran.setActive(false);
                cb?.Invoke();
            }, (int)(dt * 1000));
        }
        else
        {
            _model.excavateSpine.skeleton.AnimationState.SetAnimation(0, animName, false).Complete += (entry) =>
            {
                _model.excavateSpineTran.setActive(false);
                cb?.Invoke();
            };
        }
    }

    /// <summary>
    /// Slot 1 reads config index 0 and passes slot number 1 to the control; UseProp2 and UseProp3
    /// follow the same pattern.
    /// </summary>
    private void UseProp1()
    {
        var i = 0;
        var propId = _config.props[i];
        selectProp = _model.excavateMazeProp_1.gameObject;
        Singleton<ExcavateMazeControl>.Instance.OnClickProp(propId, 1);
    }

    private void UseProp2()
    {
        var i = 1;
        var propId = _config.props[i];
        selectProp = _model.excavateMazeProp_2.gameObject;
        Singleton<ExcavateMazeControl>.Instance.OnClickProp(propId, 2);
    }

    private void UseProp3()
    {
        var i = 2;
        var propId = _config.props[i];
        selectProp = _model.excavateMazeProp_3.gameObject;
        Singleton<ExcavateMazeControl>.Instance.OnClickProp(propId, 3);
    }

    void OnButtonStartClick()
    {
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        _clickTimePassData.reStart();
        HGameC.player.hrole.enterMainLevel();
    }

    /// <summary>
    /// 体力加号点击，可设置是否直接进入关卡
    /// </summary>
    public void AddPhysical()
    {
        // When addPhyEnterLevel is true, the plus button enters the level; otherwise it opens the
        // energy shop.
        if (_config.addPhyEnterLevel)
        {
            HGameC.player.hrole.enterMainLevel();
        }
        else
        {
            BuyPhysical();
        }
    }

    void BuyPhysical()
    {
        // Nothing happens when the function has no activity shop. Otherwise the buy handler is set
        // only after the shop has finished showing.
        if (HActivityShopUI.HasActivityShop(functionId) == true)
        {
            HActivityShopUI.ClickShopButton(functionId);
            HGameUI.activityShop.setShowOverCall(() =>
            {
                HGameUI.activityShop.SetBuyFunc(BuyGiftPoint);
            });
        }
    }
    private void BuyGiftPoint(int type, int productId, int rewardId, float payNum)
    {

    }

    private void RefreshPropItem()
    {
        InitProp();
    }

    /// <summary>
    /// Reuses the first inactive pooled view, re-initialising and repositioning it. Only when none
    /// is free does it clone the template under propSkillRoot and add the clone to the pool. onExit
    /// deactivates every pooled view so they can be reused.
    /// </summary>
    public ExcavateMazePropView GetPropSkill(int id, Vector3 pos)
    {
        if (_propPool == null)
        {
            _propPool = new SList<ExcavateMazePropView>();
        }
        GameObject obj;
        UIElement_excavateMazePropSkill skillUI;
        ExcavateMazePropView skillView;
        for (int i = 0; i < _propPool.Count; i++)
        {
            if (!_propPool[i].gameObject.activeSelf)
            {
                _propPool[i].Init();
                _propPool[i].SetActive(true);
                _propPool[i].SetPostion(pos);
                return _propPool[i];
            }
        }

        obj = GameObject.Instantiate(_model.excavateMazePropSkill.gameObject, _model.propSkillRoot.transform);
        skillUI = new UIElement_excavateMazePropSkill();
        skillUI.init(obj);
        skillView = new ExcavateMazePropView(skillUI);
        skillView.Init();
        skillView.SetActive(true);
        skillView.SetPostion(pos);
        _propPool.add(skillView);
        return skillView;
    }

    /// <summary>
    /// The prop shop refreshes the slots when it hides and routes item clicks to BuyPoint.
    /// </summary>
    public void OpenShopPanel(int useType)
    {
        HGameUI.miniGamePropShop.addHideOverCall(InitProp);
        HGameUI.miniGamePropShop.SetClickItemHandler(BuyPoint);
        HGameUI.miniGamePropShop.show(functionId, useType);
    }
    /// <summary>
    /// A shopCurrencyType of 1 reads the coin shop, with the price from costCurrency[1]; any other
    /// value reads the cash shop and prices the product with OsUtil.Price. The purchase is reported
    /// only when a reward id above 0 was found, but the slots refresh in every case after the
    /// operations config is found.
    /// </summary>
    private void BuyPoint(int id, int opId)
    {

        var operationsActivity1Config = GOperationsActivity1Config.getG(opId);
        if (operationsActivity1Config == null)
        {
            return;
        }
        int rewardId = 0;
        float payNum = 0;
        if (operationsActivity1Config.shopCurrencyType == 1)
        {
            GCoinShopConfig config = GCoinShopConfig.getG(operationsActivity1Config.productId);
            if (config != null)
            {
                payNum = config.costCurrency[1];
                rewardId = config.rewardID;
            }

        }
        else
        {
            GRmbShopConfig config = GRmbShopConfig.getG(operationsActivity1Config.productId);
            if (config != null)
            {
                rewardId = config.rewardID;
                payNum = OsUtil.Price(operationsActivity1Config.productId);
            }

        }
        if (rewardId > 0)
        {
            HGameC.player.excavateMaze.BuyPoint(rewardId, payNum);
        }
        InitProp();
    }

    /// <summary>
    /// Returns null when the item view does not exist.
    /// </summary>
    public ExcavateMazeItem GetItem(int x, int y)
    {
        return _itemView?.GetItemByPos(x, y);
    }

    private void OnHelp()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", activityId, true);
    }

    /// <summary>
    /// When the check fails, the energy shop opens before false is returned.
    /// </summary>
    public bool CheckExcavatePhy()
    {
        var flag = HGameC.player.excavateMaze.CheckExcavatePhy(functionId);
        if (!flag)
        {
            BuyPhysical();
        }
        return flag;
    }

    /// <summary>
    /// After a 200 ms delay the box flies for 0.6 seconds along a CatmullRom path built from the
    /// start, the target and a control point offset randomly by up to 2 on x and y. The scale
    /// tweens start alongside the path.
    /// </summary>
    private void FlyBox(Vector3 fromPos, Transform flyItem, Vector3 toPos, System.Action cb = null)
    {
        flyItem.transform.position = fromPos;
        flyItem.gameObject.SetActive(true);
        setTimeOut(() =>
        {
            Vector3 endPos = fromPos + new Vector3(MathUtils.randomRangeF(-2, 2), MathUtils.randomRangeF(-2, 2)); ;
            Vector3[] path = CardUtility.CalculateQuadraticParameter(fromPos, toPos, endPos);
            flyItem.transform.DOScale(2, 0.6f);
            flyItem.transform.DOPath(path, 0.6f, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
            {
                cb?.Invoke();
            });
            flyItem.transform.DOScale(1.5f, 0.6f);
        }, 200);
    }

    /// <summary>
    /// Same path and timing as FlyBox, with no scaling.
    /// </summary>
    private void FlyIcon(Vector3 fromPos, Transform flyItem, Vector3 toPos, System.Action cb = null)
    {
        flyItem.transform.position = fromPos;
        flyItem.gameObject.SetActive(true);
        setTimeOut(() =>
        {
            Vector3 endPos = fromPos + new Vector3(MathUtils.randomRangeF(-2, 2), MathUtils.randomRangeF(-2, 2));
            Vector3[] path = CardUtility.CalculateQuadraticParameter(fromPos, toPos, endPos);
            flyItem.transform.DOPath(path, 0.6f, PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
            {
                cb?.Invoke();
            });
        }, 200);
    }

    /// <summary>
    /// The scale is reset to 1 on every call, so repeated plays start from the same size. The
    /// effect grows to 4 over 2 seconds, then hides and calls cb.
    /// </summary>
    public void PlayDoorEffect(Vector3 pos, System.Action cb = null)
    {
        _model.doorEffect.transform.position = pos;
        _model.doorEffect.transform.localScale = Vector3.one;
        _model.doorEffect.setActive(true);
        _model.doorEffect.transform.DOScale(4, 2).onComplete = () =>
        {
            _model.doorEffect.setActive(false);
            cb?.Invoke();
        };
    }

    /// <summary>
    /// Pooled prop views are deactivated, not destroyed, so GetPropSkill can reuse them on the next
    /// enter.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        if (_propPool != null)
        {
            for (int i = 0; i < _propPool.Count; i++)
            {
                _propPool[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Loads the skeleton asset asynchronously; in the load callback it assigns the asset,
    /// reinitialises the skeleton and starts animName on track 0.
    /// </summary>
    public void LoadSpine(UISkeletonGraphic spine, string path, string animName, bool loop = false)
    {
        LoadControl.loadOne(path, () =>
        {
            spine.setActive(true);
            spine.skeleton.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
            spine.skeleton.Initialize(true);
            spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (entry) =>
            {
            };
        });
    }
    /// <summary>
    /// With no asset loaded, cb runs at once, so callback chains such as the box reward one still
    /// continue.
    /// </summary>
    public void PlaySpine(UISkeletonGraphic spine, string animName, bool loop = false, System.Action cb = null)
    {
        if (spine.skeleton.skeletonDataAsset != null)
        {
            spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (entry) =>
            {
                cb?.Invoke();
            };
        }
        else
        {
            cb?.Invoke();
        }
    }
    /// <summary>
    /// Public wrapper that lets other classes schedule callbacks through this UI's setTimeOut.
    /// </summary>
    public void SetTimeOut(System.Action cb, int dt)
    {
        setTimeOut(cb, dt);
    }

    private void OnOpenRankClick()
    {
        HGameUI.excavateMazeRank.show(functionId);
    }

    /// <summary>
    /// Finds the config index whose prop item matches itemId and returns the slot at that same
    /// index. If none matches, it returns the level button's world position.
    /// </summary>
    public Vector3 GetPropPos(int itemId)
    {
        for (int i = 0; i < _config.props.Length; i++)
        {
            if (GExcavateMazePropConfig.getG(_config.props[i]).arg[0] == itemId)
            {
                return props[i].gameObject.transform.position;
            }
        }
        return HGameUI.gameOuter.GetLevelWorldPos();
    }

    /// <summary>
    /// Places the cost popup at pos and refreshes its text. It fades in from 0 while rising 75
    /// units over 1 second, then hides and resets alpha at 1.2 seconds.
    /// </summary>
    public void HidePhy(Vector3 pos)
    {
        Sequence _openSequence = DOTween.Sequence();
        _model.phyParent.transform.position = pos;

        var cost = HGameC.player.excavateMaze.GetCurrCost(functionId);
        _model.phyNum.setString(string.Format("-{0}", cost));

        _model.phy.transform.anchoredPosition = Vector2.zero;
        _model.phy.setActive(true);
        CanvasGroup _phyCanvasGroup = _model.phy.transform.GetComponent<CanvasGroup>();
        _phyCanvasGroup.alpha = 0;

        _openSequence.Insert(0f, _phyCanvasGroup.DOFade(1, 1));
        _openSequence.Insert(0f, _model.phy.transform.DOAnchorPosY(75f, 1f));

        _openSequence.InsertCallback(1.2f, () =>
        {
            _model.phy.setActive(false);
            _phyCanvasGroup.alpha = 0;
        });
        _openSequence.OnComplete(() =>
        {
        });
        _openSequence.OnKill(() =>
        {
            _openSequence = null;
        });
    }
}
