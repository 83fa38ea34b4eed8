/*
 * Drives the treasure hunt screen: a horizontal track of reward stages under a progress bar, where
 * the player claims rewards for stages already reached, with an intro view or the main view chosen
 * on entry. onEnter takes the function id from the first show argument and checks online state,
 * eligibility, config and server data. refreshUI then runs initData, initCurrent, initRewardList
 * and addProgress in that order. initData turns total progress into a stage index and the points
 * within it, initCurrent sizes the bar and places the slider at the position before any new gain,
 * and addProgress tweens it forward. The stage arrays, currentIndex and currentPoints are shared
 * by the grid renderer, the click handler and the scroll positioning, so initData must rebuild
 * them before any of those run.
 */
using DG.Tweening;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using ShineEngine;
using src.hotfix.logUtils;

using UnityEngine.UI.Extensions;
using PeltaLor.Analysis;
using PeltaLor.manager;
using PeltaLor.utils;
using UnityEngine;

/// <summary>
/// 寻宝活动界面
/// </summary>
public class HActivityTreasureHuntUI:HGameUIBase
{
    private UIModel_activityTreasureHuntUI _model;

    /** 玩家 */
    public HPlayer hme = HGameC.player;

    // 寻宝配置
    private GActivityTreasureHuntConfig treasureHuntConfig;
    // 后端数据
    private TreasureHuntData huntData;
    // token点数
    private int[] adProgressPoints;
    // token索引
    private int[] adRewardItems;
    // 每轮积分要求点数
    private int pointsBet;
    // huntData.taskProcess
    private int taskProcessData = 0;
    // 领取过的奖励
    private IntSet normalRewards;
    // 当前轮次
    private int currentIndex = 0;
    // 当前的点数
    private int currentPoints = 0;
    
    // 道具氛围相关
    private long _adCoolTime = 0;
    /// <summary>
    /// Interval handle for the ad countdown; clearAdTime cancels it only when it is positive and
    /// then stores -1.
    /// </summary>
    private int m_adTimeIndex = 0;
    private int SHOW_SCROLL_ITEM_COUNT = 5;
    // 滑动条相关
    private float processPosY;
    private float processBgHeight;
    private float processSliderHeight;
    private float processImgHeight;

    /// <summary>
    /// Width in UI units of one stage on both the progress bar and the reward track, so a bar of n
    /// stages is 263 * n wide; for example 3 stages give 789.
    /// </summary>
    private const float ONE_PROCESS_WIDTH = 263;
    /// <summary>
    /// Extra horizontal offset that onScrollPosChange adds when it moves the progress bar with the
    /// scroll view.
    /// </summary>
    private const int PROCESS_DELTA = 160;

    /// <summary>
    /// Full bar width, set in initCurrent and used by onScrollPosChange to centre the bar against
    /// the track.
    /// </summary>
    private float proAllLength;
    /// <summary>
    /// Slider width before the newly added points; addProgress tweens from this value.
    /// </summary>
    private float curSliderWidth;
    // 新增的点数
    private int deltaProcess;
    // 总的进度
    private int progressAll;
    // 是否显示vip提示
    private bool showVipTip = false;
    // 是否关闭时引导
    private bool clickClose;
    // 主线功能id
    private int functionId;
    // 活动id
    private int activityId;

    // 是否是活动寻宝，用于是否展示购买和改变key的拼接
    private bool _isActivity;
    /// <summary>
    /// Throttles reward grid taps: onNormalItemClick ignores taps until one second has passed since
    /// the last accepted one.
    /// </summary>
    public TimePassData passData = TimePassData.createForOver(1000);
    /// <summary>
    /// Gate for the Go and close buttons; both do nothing until this timer reports over.
    /// </summary>
    public TimePassData animPassData = TimePassData.createForOver(3000);
    /// <summary>
    /// Border 2 frames stages that are reached but unclaimed, border 3 frames the leading start
    /// node, and border 1 frames every other stage (see rewardItemAction).
    /// </summary>
    private const string ITEM_BORDER1 = "activityRes/treasureHuntRes/huodongkaiqi_ui_bg_kuang_01.png";
    private const string ITEM_BORDER2 = "activityRes/treasureHuntRes/huodongkaiqi_ui_bg_kuang_02.png";
    private const string ITEM_BORDER3 = "activityRes/treasureHuntRes/huodongkaiqi_ui_bg_kuang_03.png";

    /// <summary>
    /// Node icon for stages counted as completed and for the leading start node; ICON_GRAY marks
    /// stages not yet reached.
    /// </summary>
    private const string ICON_GREEN = "activityRes/treasureHuntRes/huodongkaiqi_ui_icon_yuan_01.png";
    private const string ICON_GRAY = "activityRes/treasureHuntRes/huodongkaiqi_ui_icon_yuan_02.png";

    // 加载UIModel
    protected override UIModel createModel()
    {
        return _model =new UIModel_activityTreasureHuntUI();
    }

    // 初始化注册逻辑
    protected override void registLogics()
    {
        base.registLogics();
    }

    // 初始化
    protected override void init()
    {
        base.init();

        // The finish event redraws at once. The refresh-view event only sets a flag that
        // WhenUIClose consumes, so that redraw waits until the matching popup closes.
        registPlayerEventListener(GameEventType.TreasureHuntFinish,refreshHuntAdPoints);
        registPlayerEventListener(GameEventType.TreasureHuntRefreshView,treasureHuntRefreshView);
        registPlayerEventListener(GameEventType.UIClose,WhenUIClose);
        _model.Button_close.click = onClose;
        _model.BtnGo.click = onGoClick;
        // Scroll changes call onScrollPosChange, which moves the progress bar with the reward
        // track.
        _model.bottom_Scroll_skins.scrollView.setScrollPosChangeAction(onScrollPosChange);
        _model.bottom_Scroll_skins.gridForEach(grid=>
        {
            grid.normal.gridClick = onNormalItemClick;
        });
        _model.Button_help.click = OnHelpClick;
        _model.BtnOk.click = OnOpenOkClick;
        // Records the bar's designed y position and heights once; initCurrent and
        // onScrollPosChange change only widths and x, and reuse these values.
        processPosY = _model.progress.transform.localPosition.y;
        processBgHeight = _model.progress_Background.transform.sizeDelta.y;
        processSliderHeight = _model.progress_slider.transform.sizeDelta.y;
        processImgHeight = _model.progress_Img.transform.sizeDelta.y;
        clickClose = false;
    }
    

    // 析构函数
    protected override void dispose()
    {
        base.dispose();
    }

    // 进入界面之后的触发
    protected override void onEnter()
    {
        base.onEnter();
        // Without a function id argument nothing is set up.
        if (_showArgs.Length < 1) return;
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }
        // 不是入口的时候直接关闭
        functionId = (int) _showArgs[0];
        activityId = hme.treasureHunt2.getHuntActivityIDByFunctionID(functionId);
        // Closes when the player cannot join this function. Later steps need both the config and
        // the server data, so if either is missing the screen also closes.
        if (!hme.treasureHunt2.canJoin(functionId))
        {
            hide();
            return;
        }

        // 获取配置 防卡
        treasureHuntConfig = GActivityTreasureHuntConfig.getG(functionId);
        huntData = hme.treasureHunt2.GetDataByFuncId(functionId);
        if (treasureHuntConfig == null || huntData == null)
        {
            hide();
            return;
        }
        EventTracker.Instance().Add("functionid", functionId).Add("secondary_ID", -1).Add("activity_scope", "2").LogEvent("enter_function");
        // 是否是寻宝结束
        if (hme.treasureHunt2.CheckFinishAllReward(functionId))
        {
            // When every reward is already claimed, an alert appears whose confirm hides this
            // screen, but the view is still refreshed underneath it.
            HGameUI.alert2.showAlert1(string.Empty,GTextEnum.Activity_end,"Confirm",hide);
        }
        
        // 刷新界面
        refreshUI();

        // 初始化主界面出现动画跟wait按钮等
        GActivityConfig config = GActivityConfig.getG(activityId);
        // No activity config means a mainline hunt. The intro animation plays only on the first
        // open, and the stored max-step key is reset to -1 then; the first-open state is updated
        // in both cases.
        if (config == null)
        {
            _isActivity = false;
            //主线寻宝
            if (!hme.treasureHunt2.CheckIsFirstOpen(functionId))
            {
                ShowMain();
            }
            else
            {
                //第一次，展示开启动画
                showOpenAnim();
                HGameC.playerSave.setString(ConstData.Get_TREASURE_MAX_STEP(functionId), "-1");
            }
            hme.treasureHunt2.SetIsFirstOpen(functionId);
        }
        else
        {
            //为活动寻宝
            _isActivity = true;
            // Activity hunts show the intro when the activity needs no join and this is the first
            // open, or when the player has not joined yet; confirming the intro in OnOpenOkClick
            // performs the join.
            if(config.needJoin == false &&hme.treasureHunt2.CheckIsFirstOpen(functionId))
            {
                showOpenAnim();
            }
            else if (!hme.hfunc.hasJoinFuncByAcId(activityId) )
            {//第一次没参与，参与二次弹窗
                showOpenAnim();
            }
            else
            {//参与了的活动寻宝
                ShowMain();
            }
        }
    }

    protected override void showOverEx()
    {
        // When offline, both the guide trigger and the base call are skipped.
        if (!hme.hsystem.checkOnline(false))
        {
            return;
        }

        // The guide event fires only while the hunt still counts as a first open for this
        // function.
        if (hme.treasureHunt2.CheckIsFirstOpen(functionId))
        {
            GameC.guide.triggerEvent(1056, new object[] { id });
            HUIConfig config = _config as HUIConfig;
            SdkMnager.FirebasePush.SetCustomKey("showOverEx", $"name:{config.name}_{config.id}");
        }
        base.showOverEx();
    }

    /// <summary>
    /// 展示寻宝主界面
    /// </summary>
    private void ShowMain()
    {
        // Main view: unlocks scrolling, hides the intro and runs the countdown in node_time2.
        _model.bottom_Scroll_skins.scrollView.lockScroll = false;
        _model.front.setActive(true);
        _model.Button_close.setActive(true);
        _model.firstAnim.setActive(false);
        _model.bg_first.transform.localScale = Vector3.zero;
        InitHuntTime(_model.node_time2.transform);
    }

    /// <summary>
    /// 展示寻宝首次开启的动画
    /// </summary>
    private void showOpenAnim()
    {
        _model.front.setActive(false);
        _model.firstAnim.setActive(true);
        // The intro view locks the reward track so it cannot scroll behind the intro, and runs the
        // countdown in node_time.
        _model.bottom_Scroll_skins.scrollView.lockScroll = true;
        _model.bg_first.transform.localScale = Vector3.one;
        InitHuntTime(_model.node_time.transform);
    }

    /// <summary>
    /// Confirm on the intro: switches to the main view and refreshes the entry red dot. For
    /// activity hunts it also joins the activity and marks the first open.
    /// </summary>
    private void OnOpenOkClick()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        _model.firstAnim.setActive(false);
        _model.front.setActive(true);
        _model.bg_first.transform.localScale = Vector3.zero;
        // 刷新主界面入口红点
        hme.treasureHunt2.RefreshRedPoint(functionId);
        if (_isActivity)
        {
            hme.hfunc.joinFunc(activityId);
            hme.treasureHunt2.SetIsFirstOpen(functionId);
        }
      
        _model.bottom_Scroll_skins.scrollView.lockScroll = false;
        InitHuntTime(_model.node_time2.transform);
    }

    private void treasureHuntRefreshView()
    {
        // Only marks a pending refresh; WhenUIClose does the actual redraw.
        prePareRefresh = true;
    }

    private bool prePareRefresh = false;

    private void WhenUIClose(object InId)
    {
        // Redraws only when the closed UI is HGameUI.awesomeItem and a refresh is pending; the
        // flag is cleared first, so one event gives one redraw.
        if ((int) InId != HGameUI.awesomeItem.id || !prePareRefresh)
        {
            return;
        }

        prePareRefresh = false;
        refreshView();
    }
    /// <summary>
    /// Reloads config and data like onEnter, but without the entry checks or the choice of view;
    /// closes if either is missing.
    /// </summary>
    private void refreshView()
    {
        // 获取配置 防卡
        treasureHuntConfig = GActivityTreasureHuntConfig.getG(functionId);
        huntData = hme.treasureHunt2.GetDataByFuncId(functionId);
        if (treasureHuntConfig == null || huntData == null)
        {
            hide();
            return;
        }
        // 是否是寻宝结束
        if (hme.treasureHunt2.CheckFinishAllReward(functionId))
        {
            HGameUI.alert2.showAlert1(string.Empty,GTextEnum.Activity_end,"Confirm",hide);
        }
        refreshUI();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void refreshUI()
    {
        // Order matters: initData fills the arrays and stage position, initCurrent reads them and
        // sets the slider's starting width, and addProgress animates from that width.
        initData();
        initCurrent();
        initRewardList();
        _model.Text_title.setString(GTextEnum.Treasure_title);
        _model.Text_desc.setString(LanguageConfig.getText(treasureHuntConfig.infoText));
        _model.BtnOk.setTextString(GTextEnum.Treasure_start_confirm);
        _model.BtnGo.setTextString(GTextEnum.Go);
        _model.BtnGo.setActive(true);
        addProgress();
        _model.Image_icon2_show.load(treasureHuntConfig.viewShowIcon);
        changeScrollViewPos();
    }

    /// <summary>
    /// 自动跳到玩家进度的位置
    /// </summary>
    private void changeScrollViewPos()
    {
        // Finds the highest stage that is completed but not claimed, defaulting to 0, so the track
        // opens on the furthest waiting reward.
        int playerProcess = 0;
        for (int i = 0; i < adProgressPoints.Length; i++)
        {
            // Same completion rule as rewardItemAction: stages before currentIndex are done, and
            // so is the current one when its points are full. For example, with requirements
            // [10,20,30], currentIndex 1 and currentPoints 20, stages 0 and 1 count as done.
            bool IsCompleted = currentIndex > i;
            if (currentPoints == getCurProgress())
            {
                IsCompleted = currentIndex >= i;
            }
            if (IsCompleted && !normalRewards.contains(i))
            {
                if (i > playerProcess)
                {
                    playerProcess = i;
                }
            }
        }
        
        // 修改滑动条位置
        _model.bottom_Scroll_skins.setScrollProgress(0, false);
        if (adProgressPoints.Length != 0)
        {
            // The chosen grid's x is the first grid's x plus 263 per stage; for example
            // playerProcess 2 adds 526. Its offset from a fixed x becomes a fraction of the scroll
            // distance, clamped to 0..1.
            float itemPosX = _model.bottom_Scroll_skins.getGrid(0).transform.localPosition.x + playerProcess * ONE_PROCESS_WIDTH;
            float barPosX = -315.6f - itemPosX;
            float percent = (0-barPosX) / _model.bottom_Scroll_skins.scrollView.getScrollDistance();
            percent = Mathf.Clamp(percent, 0, 1);
            _model.bottom_Scroll_skins.setScrollProgress(percent, true);
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void initData()
    {
        // 添加的点数
        deltaProcess = hme.treasureHunt2.getTreasureAddProcess(functionId);
        
        // 总的进度
        progressAll = 0;
        // 当前是轮次
        currentIndex = 0;
        // 当前进度点数
        currentPoints = -1;
        
        // A close click recorded by onClose resets the VIP tip flag on the next data load, and the
        // close flag is consumed.
        if (clickClose)
        {
            showVipTip = false;
            clickClose = false;
        }

        // The test group type selects which progress and reward arrays the config returns, and
        // getAdTypeValue adjusts each of them for this function.
        int type = hme.hrole.getAbnTestType();
        taskProcessData = huntData.taskProcess;
        normalRewards = huntData.rewards;
        adProgressPoints = hme.treasureHunt2.getAdTypeValue(functionId,
            treasureHuntConfig.GetProgressPoints(type));
        adRewardItems = hme.treasureHunt2.getAdTypeValue(functionId, treasureHuntConfig.GetRewardItems(false, type));
        pointsBet = hme.treasureHunt2.getAdTypeValue(functionId, treasureHuntConfig.pointsBet);
        
        // Walks the cumulative stage totals. Each total below the progress moves currentIndex on;
        // the first total at or above it sets currentPoints to the progress beyond the previous
        // total. With [10,20,30], progress 25 gives index 1 and 15 points, progress 30 gives index
        // 1 and 20 points (a full stage), and progress 0 gives 0 and 0.
        int processTemp = hme.treasureHunt2.taskProcess(functionId);
        for (int i = 0; i < adProgressPoints.Length; ++i)
        {
            int tempPro = progressAll;
            progressAll = progressAll + adProgressPoints[i];
            if (progressAll <((int)processTemp))
            {
                currentIndex ++;
            }
            else
            {
                if (currentPoints == -1)
                {
                    currentPoints = ((int) processTemp)- tempPro;
                    
                }
                
            }
        }

        // Progress beyond the last total leaves currentPoints at -1 and currentIndex past the end.
        // This clamps them to the last stage shown as full, bounded by the reward array length;
        // progress 70 with [10,20,30] gives index 2 and 30 points.
        if (adRewardItems.Length <= currentIndex)
        {
            currentIndex = adRewardItems.Length - 1;
            currentPoints = getCurProgress();
        }
    }

    /// <summary>
    /// 初始化当前进度条
    /// </summary>
    private void initCurrent()
    {
        // The bar is 263 wide per stage, and the slider is anchored at the bar's left edge, so its
        // width alone shows progress.
        proAllLength = ONE_PROCESS_WIDTH * adProgressPoints.Length;
        _model.progress_Background.transform.sizeDelta = new Vector2(proAllLength, processBgHeight);
        _model.progress_slider.transform.sizeDelta = new Vector2(proAllLength, processSliderHeight);
        _model.progress_slider.transform.localPosition = new Vector3(-proAllLength / 2, -17);
        _model.progress_Img.transform.sizeDelta = new Vector2(proAllLength, processImgHeight);

        // The top indicator shows a reward icon and count only when the current stage's reward has
        // items.
        RewardConfig rewardConfig = RewardConfig.get(adRewardItems[currentIndex]);
        if (rewardConfig.items.Length != 0)
        {
            int curmax = getCurProgress();
            GItemConfig itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
            // A full stage that is not the last one is shown as the start of the next stage: count
            // 0/next requirement, an empty fill and the next reward's icon.
            if (currentPoints == curmax && currentIndex < adProgressPoints.Length - 1)
            {
                int maxProgress = adProgressPoints[currentIndex + 1];
                _model.current_count.setString($"{0}/{maxProgress}");
                _model.current_process.image.fillAmount = 0f;
                rewardConfig = RewardConfig.get(adRewardItems[currentIndex + 1]);
                if (rewardConfig.items.Length != 0)
                {
                    itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
                }
            }
            else
            {
                // Otherwise the count is the points over this stage's requirement, and the fill is
                // their ratio; for example 15/20 fills 0.75.
                _model.current_count.setString($"{currentPoints}/{curmax}");
                float currentProcess = (currentPoints * 1f) / (curmax * 1f);
                _model.current_process.image.fillAmount = currentProcess;
                
            }

            // Avatar icons are sized by height; other items use a different sizing call.
            if (itemConfig.secondType == ItemSecondType.ItemSecond_avatar)
            {
                _model.current_image.imageLoader.SetImageItemHeight(150);
            }
            else
            {
                _model.current_image.imageLoader.SetImageItem(140);
            }
            _model.current_image.load(itemConfig.icon);
        
            // When points were just added, the slider starts at the position before the gain so
            // that addProgress can animate it. That earlier progress is (taskProcessData -
            // deltaProcess) * pointsBet, walked through the same cumulative totals as in initData.
            if (deltaProcess > 0)
            {

                int allProgress = (taskProcessData - deltaProcess)* pointsBet;
                int deltaCurrentIndex = 0;
                int deltacurrentPoints = -1;
                int tempProgressAll = 0;
                for (int i = 0; i < adProgressPoints.Length; ++i)
                {
                    int tempProgressAlls = tempProgressAll;
                    tempProgressAll = tempProgressAll + adProgressPoints[i];
                    if (tempProgressAll < allProgress)
                    {
                        deltaCurrentIndex ++;
                    }
                    else
                    {
                        if (deltacurrentPoints == -1)
                        {
                            deltacurrentPoints = allProgress- tempProgressAlls;
                        }
                
                    }
                }
                // Clamps to the last stage and treats an unset point count as 0. For example
                // taskProcessData 4, deltaProcess 2 and pointsBet 10 give 20; with [10,20,30] that
                // is stage 1 with 10 points, so the width is 263 + 10 * 263 / 20 = 394.5.
                if (deltaCurrentIndex >= adProgressPoints.Length)
                    deltaCurrentIndex = adProgressPoints.Length-1;
                if (deltacurrentPoints == -1)
                    deltacurrentPoints = 0;
                curSliderWidth = deltaCurrentIndex * ONE_PROCESS_WIDTH + deltacurrentPoints *
                    ONE_PROCESS_WIDTH / adProgressPoints[deltaCurrentIndex];
            }
            else
            {
          
                // With no gain the slider is drawn at the current position; for example index 1
                // with 15 of 20 points gives 263 + 197.25 = 460.25.
                curSliderWidth = currentIndex * ONE_PROCESS_WIDTH + currentPoints * ONE_PROCESS_WIDTH / curmax;
            }
            _model.progress_slider.transform.sizeDelta = new Vector2(curSliderWidth, processSliderHeight);
        }
    }


    /// <summary>
    /// Requirement of the current stage, or of the last stage when currentIndex is past the end.
    /// </summary>
    private int getCurProgress()
    {
        if (adProgressPoints.Length <= currentIndex)
        {
            return adProgressPoints[adProgressPoints.Length-1];
        }
        return adProgressPoints[currentIndex];
    }

    /// <summary>
    /// 初始化奖励列表
    /// </summary>
    private void initRewardList()
    {
        // Prepends -1 so that list position 0 is the start node and reward i sits at position i +
        // 1; rewardItemAction and onNormalItemClick subtract 1 to undo this.
        SList<int> adRewardItemsWithFirst = new SList<int>();
        adRewardItemsWithFirst.add(-1);
        for (int i = 0; i < adRewardItems.Length; i++)
        {
            adRewardItemsWithFirst.add(adRewardItems[i]);
        }
        // The data action is set before the list so that rewardItemAction draws each grid.
        _model.bottom_Scroll_skins.setDataAction(rewardItemAction);
        _model.bottom_Scroll_skins.setDataList(adRewardItemsWithFirst);
    }


    /// <summary>
    /// 增加进度
    /// </summary>
    private void addProgress()
    {
        // The handle shows only while the gain animates and is hidden again after 2000 ms.
        _model.progress_handle.setActive(false);
        if (deltaProcess > 0)
        {
            // 刷新当前进度为添加完成后的进度
            float endValue = currentIndex * ONE_PROCESS_WIDTH + currentPoints * ONE_PROCESS_WIDTH /
                getCurProgress();
            // Tweens the slider width over one second, from curSliderWidth (the position before
            // the gain, set by initCurrent) to the current position, resizing the slider on each
            // step.
            DOTween.To(() => curSliderWidth, x => 
                {
                    curSliderWidth = x;
                    _model.progress_slider.transform.sizeDelta = new Vector2(curSliderWidth, processSliderHeight);
                }
                , endValue, 1f);
            _model.progress_handle.setActive(true);
            setTimeOut(() =>
            {
                _model.progress_handle.setActive(false);
            },2000);
        }
    }
    
    /// <summary>
    /// 初始化寻宝时间
    /// </summary>
    private void InitHuntTime(Transform nodeTime)
    {
        //获取倒计时
        long time;
        // Activity hunts count down in milliseconds from now to the activity end time; mainline
        // hunts use the function event group's remaining time. The base initTime drives the
        // display.
        if (_isActivity)
        {
            time = GActivityConfig.getG(activityId).endTimeT.getNextTime() - DateControl.getTimeMillis();
        }
        else
        {
            time = hme.funEventGroup.getEventLastTime(this.efq);
        }

        initTime(nodeTime, time, null, null);
        
    }


    /// <summary>
    /// 清除AD广告倒计时
    /// </summary>
    private void clearAdTime()
    {
        if (m_adTimeIndex > 0)
        {
            clearInterval(m_adTimeIndex);
        }
        m_adTimeIndex = -1;
    }

    /// <summary>
    /// 展示进度领取情况
    /// </summary>
    /// <param name="index"></param>
    private void rewardItemAction(int index, int dataIndex1)
    {
        // The second argument is the list position. Position 0 is the start node, drawn with the
        // green icon, the start border and the empty text and no reward; each higher position maps
        // to reward index position - 1. Positions past the reward array return after only the
        // number is set.
        UIElement_activityTreasure grid = _model.bottom_Scroll_skins.getGrid(index);
        grid.Text_progress.setString(dataIndex1.ToString());
        if (dataIndex1 == 0)
        {
            grid.Image_center.load(ICON_GREEN);
            grid.normal_Image_bg.load(ITEM_BORDER3);
            grid.Text_empty.setActive(true);
            grid.normal.setActive(false);
            grid.normal_check.setActive(false);
            grid.eff1.setActive(false);
            return;
        }
        var dataIndex = dataIndex1 - 1;
        if (adRewardItems.Length <= dataIndex)
        {
            return;
        }

        grid.Text_empty.setActive(false);
        // Only the first item of the reward is shown.
        RewardConfig rewardConfig = RewardConfig.get(adRewardItems[dataIndex]);
        if (rewardConfig.items.Length != 0)
        {
            DIntData dIntData = rewardConfig.items[0];
            GItemConfig itemConfig = GItemConfig.getG(dIntData.key);
            if (itemConfig.secondType == ItemSecondType.ItemSecond_avatar)
            {
                grid.normal_item.imageLoader.SetImageItemHeight(170);
            }
            else
            {
                grid.normal_item.imageLoader.SetImageItem(160);
            }
           
            grid.normal_item.load(itemConfig.icon);
            // Double-buff items show a duration: buff time times item count divided by 60, in
            // whole minutes (600 and 2 give 20min). Other items show a shortened count.
            if (itemConfig.isActionType(ItemActionType.DirectAddTreasureHuntDouble))
            {
                int time = 0;
                time = itemConfig.getTreasureHuntDoubleBuffTime() * dIntData.value / 60;
                grid.normal_count.setText(time.ToString()+"min");

            }
            else
            {
                grid.normal_count.setString("x" + NumberUtil.SimplifyNumberLength((long)dIntData.value,4));
            }
           
        }

        // Claimed rewards show the check mark instead of the item.
        if (normalRewards.contains(dataIndex))
        {
            grid.normal_check.setActive(true);
            grid.normal.setActive(false);
        }
        else
        {
            grid.normal_check.setActive(false);
            grid.normal.setActive(true);
        }
        // 判断是否达成
        bool IsCompleted = currentIndex > dataIndex;
        if (currentPoints == getCurProgress())
        {
            IsCompleted = currentIndex >= dataIndex;
        }
        grid.Image_center.load(IsCompleted ? ICON_GREEN : ICON_GRAY);
        string stringOutlineColor = "587280";
        // A completed, unclaimed stage gets the claimable border, the glow and a darker outline.
        // Its arrow shows only the first time, tracked by a counter for each index saved in player
        // storage.
        if (IsCompleted && !normalRewards.contains(dataIndex))
        {
            if (HGameC.playerSave.getStringNum("treasure_arrow_normal_"+ dataIndex) == 0)
            {
                grid.normal_arrow.setActive(true);
                HGameC.playerSave.addStringValue("treasure_arrow_normal_" + dataIndex, 1);
            }
            else
            {
                grid.normal_arrow.setActive(false);
            }
            grid.eff1.setActive(true);
            grid.normal_Image_bg.load(ITEM_BORDER2);
            stringOutlineColor = "9c4d00";

        }
        else
        {
            grid.normal_arrow.setActive(false);
            grid.eff1.setActive(false);
            grid.normal_Image_bg.load(ITEM_BORDER1);
        }
        // The outline colour of the count text follows the state chosen above.
        NicerOutline outline = grid.normal_count.gameObject.GetComponent<NicerOutline>();
        Color outlineColor = GGameUtils.HexToColor(stringOutlineColor);
        outline.effectColor = outlineColor;
    }

    private void onNormalItemClick(int gridIndex)
    {
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }

        // The throttle restarts after the online check but before the claim checks, so a tap that
        // reaches the claim checks still starts the one-second wait.
        if (!passData.isOver())
        {
            return;
        }

        passData.reStart();
        // Converts the grid's list position to a reward index.
        int dataIndex = _model.bottom_Scroll_skins.getGridDataIndex(gridIndex)-1;
        GItemConfig itemConfig = GItemConfig.getG(RewardConfig.get(adRewardItems[dataIndex]).items[0].key);
        if (normalRewards.contains(dataIndex))
        {
            // 已经领取了
            HGameC.tutorial.ShowItemInfo(itemConfig.explain);
            return;
        }

        // 判断进度是否已经完成
        int process = getProcess(dataIndex);
        if (taskProcessData * pointsBet < process)
        {
            // 展示物品提示
            HGameC.tutorial.ShowItemInfo(itemConfig.explain);
            return;
        }
        // 领取奖励
        hme.treasureHunt2.GetReward(functionId, false, dataIndex, result =>
            {
                if (result)
                {
                    int type = hme.hrole.getAbnTestType();
                    int[] adRewardItemsNormal = hme.treasureHunt2.getAdTypeValue(functionId, treasureHuntConfig.GetRewardItems(false, type));
                    
                    // treasurehunt获取普通道具
                    EventTracker.Instance()
                        .Add("reward_id", adRewardItemsNormal[dataIndex])
                        .Add("reward_type", "direct")
                        .Add("reward_num", dataIndex+1)
                        .LogEvent("treasurehunt_reward");
                    EventTracker.Instance()
                        .Add("reward_id", adRewardItemsNormal[dataIndex])
                        .Add("reward_array", ItemLogUtils.GetItemArrayByReward(adRewardItemsNormal[dataIndex]))
                        .Add("reward_type", "direct")
                        .Add("reward_num", dataIndex+1)
                        .LogEventThinkData("treasurehunt_reward");

                    PeltaLorLog.Instance.LogReward(RewardConfig.get(adRewardItemsNormal[dataIndex]).getShowItems(),"treasureHunt_reward",0);
                    
                    // 寻宝bp VIP埋点
                    hme.treasureHunt2.LogBPVipState(functionId);
                }
            }
        );
    }

    /// <summary>
    /// Cumulative requirement from stage 0 through dataIndex, skipping indexes past the array; for
    /// example [10,20,30] with 1 gives 30.
    /// </summary>
    private int getProcess(int dataIndex)
    {
        int process = 0;
        for (int i = 0; i <= dataIndex; ++i)
        {
            if (adProgressPoints.Length > i)
            {
                process = process + adProgressPoints[i];
            }
           
        }

        return process;
    }

    private void onGoClick()
    {
        if (!animPassData.isOver())
        {
            return;
        }
        // 走功能入口
        if (GFunctionConfig.getG(343).relationIDsSet.contains(treasureHuntConfig.id))
        {
            HGameC.player.building.OpenMapTaskRandom();
            return;
        }
        HGameC.ui.showUIByTypeArgs(treasureHuntConfig.jumpUIArgs);
    }

    private void onScrollPosChange(float position)
    {
        // Keeps the progress bar under the scrolled grids: x = -position + half the bar width +
        // 160. For example, 3 stages at position 0 give 554.5.
        float x = -(position) + proAllLength / 2 + PROCESS_DELTA;
        _model.progress.transform.localPosition = new Vector3(x, processPosY);
    }
    
    /// <summary>
    /// Handler for the hunt-finish event; redraws at once.
    /// </summary>
    private void refreshHuntAdPoints()
    {
        refreshUI();
    }

    private void onClose()
    {
        if (!animPassData.isOver())
        {
            return;
        }

        // Marks the close so that the next initData clears the VIP tip flag; activity hunts also
        // log the rejection.
        clickClose = true;
        if (_isActivity)
        {
            PeltaLorLog.Instance.GpLogActivityRejectClick(activityId, efq);
        }

        hide();
    }

    // 退出界面
    protected override void onExit()
    {
        // Stops the base countdown and the ad interval on leaving.
        base.onExit();
        clearTime();
        clearAdTime();
    }

    // 帮助按钮
    private void OnHelpClick()
    {
        // Help uses the activity id for activity hunts, and the function id with a false flag for
        // mainline hunts.
        if (_isActivity)
        {
            HGameUI.activityImageHelp.ShowTips(GTextEnum.TreasureHunt_helpTitle, string.Empty, activityId);
        }
        else
        {
            HGameUI.activityImageHelp.ShowTips(GTextEnum.TreasureHunt_helpTitle, string.Empty,functionId,false);
        }
    }
    
}
