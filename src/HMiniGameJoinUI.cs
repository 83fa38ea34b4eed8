/*
 * Runs a mini-game entry panel that shows a path of level points, a countdown, the join cost, a
 * grand reward and a rank list for one function id. init gathers the point views from "pageView_"
 * children of the content and registers event listeners. onEnter reads the function id and loads
 * config and player state in SetData. SetData then lays out a window of levels anchored on the
 * last back node, places or animates the player marker, and scrolls the content. The join button
 * is throttled, checked for online and activity state, then pays a currency cost or needs an
 * energy item before EnterLevel hides the panel and starts the matching game UI.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine;

using tutorial;
using ShineEngine;
using UnityEngine;

public class HMiniGameJoinUI : HGameUIBase
{
    /// <summary>
    /// Assigned in createModel; every widget reference below goes through it.
    /// </summary>
    UIModel_miniGameJoinUI _model;
    /// <summary>
    /// Derived from _functionId in onEnter through GActivityConfig.getIDByFunctionID; used for the
    /// countdown, help and the join eligibility check.
    /// </summary>
    int _activityId;
	/// <summary>
	/// Taken from the first show argument in onEnter. It is not reset between shows, so a later
	/// show without an int argument keeps the previous id.
	/// </summary>
	int _functionId;
	/// <summary>
	/// Filled by SetData; the gift button, cost lookups and the level window all read it, so they
	/// need SetData to have run first.
	/// </summary>
	GMiniGameMainConfig _mainConfig;

    hotfix.VerticalRankView2 _verticalRankView;

    /// <summary>
    /// Point views in the order init finds them: pages in hierarchy order, then points within each
    /// page. Entry i displays _showLevelData[i], and the 1-based Index runs across all pages.
    /// </summary>
    ShineEngine.SList<hotfix.MiniGameUtil.PointItemView> _pointItems;


    /// <summary>
    /// Player's current level; _realLevel is the level it maps to through getRealLevelByLevel, and
    /// it is used for GMiniGameLevelGiftConfig lookups.
    /// </summary>
    int _curLevel;
    int _realLevel;
    /// <summary>
    /// Level from FindLastBackNode; the shown window of levels and the scroll position are both
    /// anchored on it.
    /// </summary>
    int _backNodeLevel;
    /// <summary>
    /// Points per page, set in init as total points divided by page count with integer division: 20
    /// points on 2 pages gives 10.
    /// </summary>
    int _onePagePointCount;
    /// <summary>
    /// Width of the first page rect. It is static, so it is shared across instances, and it must be
    /// set before CreatePointItem passes it to each view's Init.
    /// </summary>
    public static float PageWight;

    List<hotfix.MiniGameUtil.PointItemData> _showLevelData = new List<hotfix.MiniGameUtil.PointItemData>();

    Vector2 _screenSize;

    /// <summary>
    /// Gap kept left of the back node when scrolling. It is also subtracted twice from the screen
    /// width in the visibility check.
    /// </summary>
    float _leftOffset = 400;
    /// <summary>
    /// Extra margin on the right that the current point must stay inside.
    /// </summary>
    float _leftViewOffset = 112;

    /// <summary>
    /// Added for a right-facing marker and subtracted for a left-facing one. Both cases raise the
    /// marker by 30: right gives (x+100, y+30), left gives (x-100, y+30).
    /// </summary>
    Vector2 _rightPlayerOffset = new Vector2(100,30f);
    Vector2 _leftPlayerOffset = new Vector2(100,-30f);

    /// <summary>
    /// firstPassReward of the levelMax config; 0 when that config is missing.
    /// </summary>
    int _grandRewardId;

    /// <summary>
    /// Join clicks return early until this is over, and each accepted click restarts it, spacing
    /// joins by 1000.
    /// </summary>
    TimePassData _clickTimePassData = TimePassData.createForOver(1000);

    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Saved by InitSack; the sack animation grows from zero back to this scale.
    /// </summary>
    Vector3 _sackStartScale;
	/// <summary>
	/// Stores the model in _model so the rest of the class uses its typed widget fields.
	/// </summary>
	protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_miniGameJoinUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        // Event 558 refreshes reward state on node points, 730 hands an item list to the sack
        // animation, and 745 starts the level.
        registPlayerEventListener(558, OnAwesomeItemClose);
        registPlayerEventListener(730, OnThreeClearReceivedReward);
        registPlayerEventListener(745, OnMiniGameEnterLevel);

        _model.Button_close.click = Close;
        _model.Button_help.click = OnButtonHelpClick;
        _model.Button_gift.click=OnButtonGiftClick;
        _model.Button_join.click = OnButtonJoinClick;

        _model.Button_grand2.Button_grand2.click = OnButtonGrandClick;
        _model.recharge.click = OnButtonRechargeClick;

        //get point items
        _pointItems = new SList<hotfix.MiniGameUtil.PointItemView>();

        //init pages
        var transforms = _model.content.transform.GetComponentsInChildren<RectTransform>();
        // GetComponentsInChildren searches all depths, so any descendant whose name starts with
        // "pageView_" counts as a page.
        List<RectTransform> sss = new List<RectTransform>();
        for (int i = 0; i < transforms.Length; i++)
        {
            var view = transforms[i];
            if (view.name.StartsWith("pageView_"))
            {
                sss.Add(view);
            }
        }

        // Both counters start at 1: index numbers points across all pages, and pageIndex numbers
        // pages.
        int index = 1,pageIndex=1;
        // At least one page must exist; with none, sss[0] throws.
        PageWight = sss[0].rect.width;

        for (int i = 0; i < sss.Count; i++)
        {
            var pointTransforms = sss[i].transform.GetComponentsInChildren<RectTransform>();

            for (int j = 0; j < pointTransforms.Length; j++)
            {
                // Every descendant of a page named "point..." becomes a point item, including
                // nested ones.
                if (pointTransforms[j].name.StartsWith("point"))
                {
                    _pointItems.add(CreatePointItem(pointTransforms[j], pageIndex, index));
                    index++;
                }
            }

           
            pageIndex++;
        }

        
        //init size----
        _screenSize = _model.transform.rect.size;

        //init point count
        _onePagePointCount = _pointItems.Count / sss.Count;

        //init sack
        InitSack();

        // The rank view gets OnOpenRankClick as its open callback; the two remaining callbacks are
        // null.
        _verticalRankView = new hotfix.VerticalRankView2(this, _model.verticalRank2);
        _verticalRankView.Init(OnOpenRankClick, null, null);

        // Events 60, 632 and 61 are forwarded to the rank view, and each one is skipped while the
        // view is null.
        registPlayerEventListener(60, (_showArgs) => {
            if (_verticalRankView != null)
            {
                _verticalRankView.OnRefreshRanking(_showArgs);
            }
        });
		
        registPlayerEventListener(632, (_showArgs) => {
            if (_verticalRankView != null)
            {
                _verticalRankView.onRefreshSubSectionRankRewardScore();
            }
        });

        registPlayerEventListener(61, (_showArgs) => {
            if (_verticalRankView != null)
            {
                _verticalRankView.onFuncRefreshSubsectionRank(_showArgs);
            }
        });
    }
	
	 /// <summary>
    /// 按ESC时，是否自动关闭该面板(默认:是)
    /// </summary>
    public override bool escHide()
    {
        // Returns false, so ESC does not close this panel; leaving goes through Close.
        return false;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // Only an int first argument replaces _functionId; any other argument type is ignored.
        if (_showArgs != null && _showArgs.Length > 0)
        {
            if (_showArgs[0] is int)
            {
                _functionId = (int)_showArgs[0];
            }
        }

        // Closes before any config lookup when there is no valid id.
        if (_functionId <= 0)
        {
            Close();
            return;
        }

        _activityId = GActivityConfig.getIDByFunctionID(_functionId);

        // Kept hidden until event 730 delivers rewards to OnOpenNodeSack.
        _model.sack.setActive(false);
		
        // SetData must run first, because it sets _mainConfig and the level fields used by the
        // later refreshes.
        SetData();
        InitTime();

        RefreshGrandReward();
        RefreshGiftRedPoint();

        // Enters the rank view with this function id and the fixed value 3.
        _verticalRankView.onEnter(_functionId, 3);
    }

    public void Close()
    {
        // Does not hide the panel directly; it asks miniGame to quit and passes HideMiniGame as
        // the callback.
        hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
    }

    protected override void onExit()
    {
        // Hides the rank panel as well, since it is opened from here.
        if (HGameUI.miniGameRank.isShow)
            HGameUI.miniGameRank.hide();


        base.onExit();
    }

    /// <summary>
    /// Remaining time is the activity's next end time minus now. If the end is 90000 after now,
    /// 90000 is shown and the countdown starts; at zero or below only the end alert shows, and its
    /// OK button calls Close. A missing activity config shows no time at all.
    /// </summary>
    void InitTime()
    {
        GActivityConfig activityConfig = GActivityConfig.getG(_activityId);

		if (activityConfig == null)
		{
			return;
		}

        long _tempNow = DateControl.getTimeMillis();
        long currentTickTime = activityConfig.endTimeT.getNextTime() - _tempNow;

        if (currentTickTime <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, Close, null, "", false);
            return;
        }

        // Shows the first value immediately, before the ticking starts.
        OnActivityTimeTick(currentTickTime);
        
        // Each tick updates both time texts, and when the countdown finishes the same end alert
        // appears.
        initTime(currentTickTime,()=>{
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, Close, null, "", false);
        }, OnActivityTimeTick);
    }

    void OnActivityTimeTick(long currentTime)
    {
        // The same formatted string goes to the top timer and to the gift timer.
        string timeStr = TimeUtils.getDayOrTimeStringByMillis2(currentTime, false, true);
        _model.node_time.Text_time.setText(timeStr);
        _model.Text_gfitTime.setText(timeStr);
    }

    void OnButtonHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId, true, "");
    }
	
	void OnButtonGiftClick()
    {
        OpenShopPanel(_mainConfig.joinUIGiftUseType);
    }

    void OnButtonGrandClick()
    {
        HGameUI.activityGrandRewardShow.RewardShow(_functionId,_grandRewardId);
    }

    void OnOpenRankClick()
    {
        // The rank panel's start button is wired to OnButtonJoinClick, so starting from the rank
        // list goes through the same throttle and checks.
        var param = new hotfix.MiniGameUtil.RankViewParam();
        param.FunctionId = _functionId;
        param.StartGameHandler = OnButtonJoinClick;

        HGameUI.miniGameRank.show(param);
    }

    void OnButtonRechargeClick()
    {
        HGameUI.miniGameRecharge.show(_functionId);
    }

    void OnAwesomeItemClose()
    {
        RefreshPointView();
    }

    void OnButtonJoinClick()
    {
        // The guide event fires on every tap, before the throttle check.
        GameC.guide.triggerEvent(1256);
		
        if(!_clickTimePassData.isOver())
        {
            return;
        }

        _clickTimePassData.reStart();

		// When offline, the UI mapped from this function id in UIConfig is hidden, then the panel
		// closes.
		if (!hme.hsystem.checkOnline(true))
		{
			var ui = HGameC.ui.getUIByID(UIConfig.functionIDToUIIDdic.get(_functionId));

			if (ui != null)
			{ui.hide();}

			Close();
			return;
		}

        // An ineligible activity shows an alert whose confirm button closes the panel.
        if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
        {
            HGameUI.alert2.showAlert2("", GTextEnum.EmigratedCompetition_finished, GTextEnum.EmigratedCompetition_confirm, () =>
            {
                Close();
            }, null, string.Empty);
            return;
        }

        CheckEnterLevelCost();
    }

    void OnThreeClearReceivedReward(object obj)
    {
        if (obj != null)
        {
            // The argument is expected to be an SList<ItemData>; null does nothing.
            SList<ItemData> list = (SList<ItemData>)obj;

            for (int i = 0; i < list.Count; i++)
            {
                var itemData = list[i].config;
            }

            OnOpenNodeSack(list);
        }
    }

    void OnMiniGameEnterLevel()
    {
        EnterLevel();
    }

    void OpenShopPanel(int useType)
    {
        // Registers the gift red-point refresh to run when the shop hides, then opens the shop.
        HGameUI.miniGamePropShop.addHideOverCall(RefreshGiftRedPoint);
		
		HGameUI.miniGamePropShop.show(_functionId, useType);
    }

    void RefreshGiftRedPoint()
    {
        _model.Image_red.setActive(hme.miniGame.HasGiftRedPoint(_functionId));
    }

    public void SetData()
    {
        // A config must exist for _functionId, because its fields are read without a null check.
        GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(_functionId);
        _mainConfig = miniGameMainConfig;
        _model.Text.setString(GTextEnum.ThreeClear_start);

		_model.Text_title.setText(miniGameMainConfig.joinShowTitleName);

        _curLevel = hme.miniGame.getCurLevel(_functionId);
        _realLevel = hme.miniGame.getRealLevelByLevel(_functionId, _curLevel);

        _backNodeLevel = hme.miniGame.FindLastBackNode(_functionId, true);

		int backNodeRealLevel = hme.miniGame.getRealLevelByLevel(_functionId, _backNodeLevel);
		var levelConfig = GMiniGameLevelGiftConfig.getG(_functionId, backNodeRealLevel);

		// Auto-claims the back node's reward. The request is sent on each SetData while the node
		// config has a nodeReward and CheckIsGotNodeReward reports it as not taken.
		if (levelConfig.nodeReward > 0 && !hme.miniGame.CheckIsGotNodeReward(_functionId, _backNodeLevel))
		{
            hme.miniGame.GotNodeRewardRequest(_functionId, _backNodeLevel);
		}

        // Both refreshes need _mainConfig, _curLevel, _realLevel and _backNodeLevel, which are set
        // above.
        RefreshTopColumn();
        RefreshShowLevel();

        _model.Image_red.setActive(hme.miniGame.HasGiftRedPoint(_functionId));

        _model.Image_bg.load(miniGameMainConfig.joinShowBg);
        _model.Image_bg_out.load(miniGameMainConfig.joinShowBg);
        // Both images load the same path; joinShowBgMove decides which one shows.
        _model.Image_bg.setActive(!miniGameMainConfig.joinShowBgMove);
        _model.Image_bg_out.setActive(miniGameMainConfig.joinShowBgMove);

        _model.Image_player.load(miniGameMainConfig.joinShowPlayer);

        RefreshEnterCost();

        _model.rechargeRoot.setActive(_mainConfig.showRecharge);

        // Loop mode, with both loop bounds above zero, hides the completed mark and the grand
        // button and skips the progress bar; the join button keeps its previous state.
        if (miniGameMainConfig.loopLevelStart > 0 && miniGameMainConfig.loopLevelEnd > 0)
        {
            _model.completed.setActive(false);
            _model.Button_grand2.setActive(false);
            return;
        }

        _model.Button_grand2.setActive(true);

        _model.Button_grand2.Text.setString(GTextEnum.Adventure_prize);

        //当前历史最高关卡大于游戏最大,此时还在玩游戏状态,显示已通关
        if (hme.miniGame.getHistoryMaxLevel(_functionId) >= miniGameMainConfig.levelMax)
        {
            // Once the history max reaches levelMax, the completed mark replaces the join button.
            _model.completed.setActive(true);
            _model.Button_join.setActive(false);
        }
        else
        {
            _model.completed.setActive(false);
            _model.Button_join.setActive(true);
        }
        // Progress counts the levels before the current one: _curLevel 11 with levelMax 50 shows
        // "10/50" and a slider at 0.2.
        float _curLevelF = _curLevel - 1;
        float groupScore = (float)_curLevelF / (float)miniGameMainConfig.levelMax;

        _model.Button_grand2.slider_groupScore.value = groupScore;
        _model.Button_grand2.score.setString(_curLevelF + "/" + miniGameMainConfig.levelMax);
        _model.Button_grand2.Image_grand.load(_mainConfig.grandPic);
        _model.Button_grand2.Image_prize.load(_mainConfig.grandPic2);
    }

    void RefreshEnterCost()
    {
        // Past levelMax without loop bounds, the levelMax config gives the cost. Icon and text are
        // hidden first and shown only when the cost key is above zero.
        var cfg = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);

        if (_curLevel >= _mainConfig.levelMax&&_mainConfig.loopLevelEnd<=0&&_mainConfig.loopLevelStart<=0)
        {
            cfg = GMiniGameLevelGiftConfig.getG(_functionId, _mainConfig.levelMax);
        }

        _model.Image_currencyIcon.setActive(false);
        _model.Text_cost.setActive(false);

        if (cfg.enterLevelCost != null && cfg.enterLevelCost.key > 0)
        {
            _model.Image_currencyIcon.setActive(true);
            _model.Text_cost.setActive(true);
            int currencyID = cfg.enterLevelCost.key;
            int num = cfg.enterLevelCost.value;
            var config = GCurrencyConfig.getG(currencyID);
            _model.Image_currencyIcon.load(config.icon);
            _model.Text_cost.setString("x" + num);
        }
    }

    #region show levels
        /// <summary>
        /// Skipped while the model is inactive. Only node or reward points are updated, and their
        /// received flag is asked again from miniGame.
        /// </summary>
        void RefreshPointView()
        {
            if(!_model.gameObject.activeSelf)
            {
                return;
            }

            for (int i = 0; i < _showLevelData.Count; i++)
            {
                hotfix.MiniGameUtil.PointItemData showData = _showLevelData[i];
                hotfix.MiniGameUtil.PointItemView view = _pointItems[i];

                if (showData.IsNode||showData.RewardId>0)
                {
                    showData.IsReceiveNode = CheckIsReceiveNode(showData.Level);
                    view.SetData(showData);
                }
            }
        }

        /// <summary>
        /// With a currency cost, missing currency shows a tip. Otherwise an enter request is sent
        /// and EnterLevel is not called here; the event 745 listener calls it. Without a cost, at
        /// least one energy item is needed, else the energy panel opens; then EnterLevel runs
        /// directly.
        /// </summary>
        void CheckEnterLevelCost()
        {
            var cfg = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);

            if (cfg.enterLevelCost != null && cfg.enterLevelCost.key > 0)
            {
                int currencyID = cfg.enterLevelCost.key;
                int num = cfg.enterLevelCost.value;
                if (!me.role.hasCurrency(currencyID, num))
                {
                    HGameUI.getTips().showText(GTextEnum.Newtown_text_6, default(Vector3), 1200);
                    return;
                }

                // Currency id 10 gets an extra log call before the enter request.
                if(currencyID == 10)
                {
                    hme.miniGame.Log_retry_clover_cost(_functionId, num);
                }

                hme.miniGame.EnterLevelRequest(_functionId);
            }
            else
            {
                //判断道具数量
                if (hme.hbag.getContainer().getItemNum(_mainConfig.energyItemId) < 1)
                {
                    HGameUI.threeClearEnergy.show(_functionId);
                    return;
                }

                EnterLevel();
            }
        }

        /// <summary>
        /// Logs, hides this panel, then starts the game UI that matches the function id; any other
        /// id only hides.
        /// </summary>
        void EnterLevel()
        {
            Ctrl.log(string.Format("startGame:{0} realLevel:{1} functionId:{2}", _curLevel, _realLevel.ToString(), _functionId.ToString()));
            
            hide();

            switch (_functionId)
            {
                case 792:
                    HGameUI.threeClear.StartGame();
                    break;
                case 849:
                    HGameUI.miniKlondikeInner.StartGame();
                    break;
                case 954:
                    HGameUI.block.StartGame(false);
                    break;
                case 956:
                    HGameUI.jamClearBattle.StartGame(true);
                    break;
                default:
                    break;
            }
        }

        hotfix.MiniGameUtil.PointItemView CreatePointItem(RectTransform transform, int pageIndex, int index)
        {
            //init view
            UIElement_threeClearNodePointView _view = new UIElement_threeClearNodePointView();
            // Wraps the existing point object in a view element and needs PageWight to be set
            // already.
            _view.init(transform.gameObject);

            hotfix.MiniGameUtil.PointItemView itemView = new hotfix.MiniGameUtil.PointItemView(_view)
            {
                Index = index,
                Trans = transform,
                PageIndex = pageIndex,
            };

            itemView.Init(PageWight);

            return itemView;
        }

        //计算显示的关卡
        void RefreshShowLevel()
        {
            // With 20 points on 2 pages (half 10), back node 23 gives backNodeIndex 3, and current
            // level 25 gives point 5. Levels 21 to 40 fill points 1 to 20. A back node at a page
            // multiple such as 30 maps to index 10, so the window is still 21 to 40.
            _showLevelData.Clear();

            int maxItems = _pointItems.Count;
            int half = maxItems / 2;

            int backNodeIndex = _backNodeLevel % _onePagePointCount;

            // A remainder of 0 would point before the first point, so it is moved to half once the
            // back node is at least half.
            if (backNodeIndex == 0&&_backNodeLevel>=half)
            {
                backNodeIndex = half;
            }

            int realLevelPointIndex = backNodeIndex + (_curLevel - _backNodeLevel);

            int start = 0, last = 0;
            if (_mainConfig.loopLevelStart <= 0 && _mainConfig.loopLevelEnd <= 0)
            {
                // Near the end without loop bounds, the window is pinned to the last maxItems
                // levels. For levelMax 100 and 20 points, a back node at 82 or later shows levels
                // 82 to 101, with the back node at point backNode-81. The current point is capped
                // at maxItems-1.
                if (_backNodeLevel >= _mainConfig.levelMax - maxItems + 2)
                {
                    start = _mainConfig.levelMax - maxItems + 2;
                    last = _mainConfig.levelMax + 1;
                    backNodeIndex = _backNodeLevel - start + 1;
                    realLevelPointIndex = _curLevel - (_mainConfig.levelMax + 1 - maxItems);
                    realLevelPointIndex = realLevelPointIndex > maxItems - 1 ? maxItems - 1 : realLevelPointIndex;
                }
            }


            // Only logs when the current level is more than half the points past the back node;
            // layout continues.
            if (realLevelPointIndex - backNodeIndex > half)
            {
                Ctrl.errorLog("当前关卡与回档点超过9个了");
            }

            // A back node at level 1 always shows levels 1 up to the point count.
            if (_backNodeLevel == 1)
            {
                for (int i = 1; i <= _pointItems.Count; i++)
                {
                    _showLevelData.Add(CreatePointItemData(i));
                }
            }
            else
            {
                int startActive = _backNodeLevel - backNodeIndex + 1;
                int lastActive = _backNodeLevel - backNodeIndex + maxItems;

                if (_mainConfig.loopLevelStart <= 0 && _mainConfig.loopLevelEnd <= 0)
                {
                    if (_backNodeLevel >= _mainConfig.levelMax - maxItems + 2)
                    {
                        startActive = start;
                        lastActive = last;
                    }
                }

                for (int i = startActive; i <= lastActive; i++)
                {
                    _showLevelData.Add(CreatePointItemData(i));
                
                }
            }

            // Each window builds exactly _pointItems.Count entries, so every view receives data.
            for (int i = 0; i < _showLevelData.Count; i++)
            {
                hotfix.MiniGameUtil.PointItemView view = _pointItems[i];
                hotfix.MiniGameUtil.PointItemData item = _showLevelData[i];

                view.SetData(item);
            }

            // The saved level is read, then replaced with the current level. The marker snaps when
            // there is no saved level, it matches the current one, it is before the back node, or
            // it is more than half the points away. Otherwise it animates from the saved point.
            // For example, a saved 24 with back node 23 moves from point 4 to point 5. Any
            // exception here also snaps.
            try
            {
                var levelCache = HGameC.playerSave.getStringNum(hotfix.MiniGameUtil.GetLevelPointDefine(_functionId));
                HGameC.playerSave.setStringNum(hotfix.MiniGameUtil.GetLevelPointDefine(_functionId), _curLevel);
                if (levelCache == 0 || levelCache == _curLevel || levelCache < _backNodeLevel||Mathf.Abs(_curLevel-levelCache)>half)
                {
                    SetPlayerPosition(realLevelPointIndex);
                }
                else if (!PlayPlayerMoveAni(levelCache, realLevelPointIndex, backNodeIndex))
                {
                    SetPlayerPosition(realLevelPointIndex);
                }
            }
            catch (Exception)
            {
                SetPlayerPosition(realLevelPointIndex);
            }

            //set offset
            Vector2 backNodePos = _pointItems[backNodeIndex - 1].GetPosition();
            // Scrolls so the back node sits _leftOffset (400) from the content's left edge,
            // keeping the current y.
            Vector2 offset = new Vector2(-backNodePos.x + _leftOffset, _model.content.transform.anchoredPosition.y);
            _model.content.transform.anchoredPosition = offset;

            //第二次检查当前点,判断显示区域是否在当前屏幕,超出则重新定位位置
            Vector2 realPos = _pointItems[realLevelPointIndex - 1].GetPosition();
            // The current point must lie left of backNode.x + screen width - 912. On a 1920 screen
            // that is backNode.x + 1008; past it, the content shifts so the current point sits at
            // 1008.
            if (realPos.x > (backNodePos.x + _screenSize.x - _leftOffset * 2) - _leftViewOffset)
            {
                offset = new Vector2(-realPos.x + (_screenSize.x - _leftOffset * 2 - _leftViewOffset), offset.y);
                _model.content.transform.anchoredPosition = offset;
            }


            // Guide checks run after a 500 delay set through setTimeOut.
            setTimeOut(CheckGuide, 500);
        }

        void SetPlayerPosition(int realLevelPointIndex)
        {
            // A passed node level faces left: the marker is mirrored by a 180 degree Y rotation
            // and shifted left. Every other level faces right.
            bool isLeft = CheckPlayerIsLeft();

            Vector2 curLevelPos = _pointItems[realLevelPointIndex - 1].GetPosition();
            if (isLeft)
            {
                curLevelPos -= _leftPlayerOffset;
                _model.player.transform.localEulerAngles = new Vector3(0,180,0);
            }
            else
            {
                curLevelPos += _rightPlayerOffset;
                _model.player.transform.localEulerAngles = Vector3.zero;
            }

            _model.player.transform.anchoredPosition = curLevelPos;
        }

        bool PlayPlayerMoveAni(int levelCache, int realLevelPointIndex, int realBackNodePointIndex)
        {
            // The start point is the back node point plus the saved level's distance from the back
            // node. An index past the last point returns false, so the caller snaps instead.
            int bakNodeTopIndex = realBackNodePointIndex + (levelCache - _backNodeLevel);
            if (bakNodeTopIndex-1 > (_pointItems.Count - 1))
            {
                return false;
            }
            Vector2 topLevelpos = _pointItems[bakNodeTopIndex - 1].GetPosition();
            topLevelpos += _rightPlayerOffset;
            // Always starts from the right-side offset, whatever the final facing.
            _model.player.transform.anchoredPosition = topLevelpos;

            #region animation move 
            bool isLeft = CheckPlayerIsLeft();

            Vector2 curLevelPos = _pointItems[realLevelPointIndex - 1].GetPosition();
            if (isLeft)
            {
                curLevelPos -= _leftPlayerOffset;
                _model.player.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                curLevelPos += _rightPlayerOffset;
                _model.player.transform.localEulerAngles = Vector3.zero;
            }

            // Moves over 0.3 seconds with DOTween.
            _model.player.transform.DOAnchorPos(curLevelPos,0.3f);
            #endregion

            return true;
        }

        hotfix.MiniGameUtil.PointItemData CreatePointItemData(int level)
        {
            hotfix.MiniGameUtil.PointItemData data = new hotfix.MiniGameUtil.PointItemData();

            GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(_functionId);

            // This local shadows the field and holds the mapped level for this point only.
            int _realLevel = hme.miniGame.getRealLevelByLevel(_functionId, level);

            GMiniGameLevelGiftConfig config = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);
            if (config == null)
            {

                // Without a config the data keeps its defaults, including Level 0.
                return data;
            }

            data.Level = level;

            data.LevelDegree = config.levelDegree;

            data.IsNode = config.isNode;
            if (level == 1)
            {
                // Level 1 is never shown as a node, whatever its config says.
                data.IsNode = false;
            }
            data.IsPass = hme.miniGame.CheckLevelIsPass(_functionId, level);

            data.IsReceiveNode = hme.miniGame.CheckIsGotNodeReward(_functionId, level);

            data.RewardId = config.nodeReward;

            data.IsCurLevel = level == _curLevel;

            data.Path_pass = miniGameMainConfig.joinShowPointPass;
            data.Path_notPass = miniGameMainConfig.joinShowPointNotPass;
            data.Path_passDiffcult = miniGameMainConfig.joinShowPointDiffcult;

            return data;
        }

        bool CheckIsReceiveNode(int level)
        {
            return hme.miniGame.CheckIsGotNodeReward(_functionId, level);
        }

        bool CheckLevelIsNode(int realLevel)
        {
            GMiniGameLevelGiftConfig config = GMiniGameLevelGiftConfig.getG(_functionId, realLevel);
            return config.isNode;
        }

        bool CheckPlayerIsLeft()
        {
            // True only when the current level is passed and its mapped level is a node.
            return (hme.miniGame.CheckLevelIsPass(_functionId, _curLevel) && CheckLevelIsNode(_realLevel));
        }

        void CheckGuide()
        {
            // Each case fires its guide once: it checks a stored keep-int flag for zero, triggers
            // the guide event and saves 1. Case 792 asks threeClear.CheckCanGuide instead of
            // reading the flag.
            bool guideEnd = false;

            switch(_functionId)
            {
                case 792:
                    guideEnd = hme.threeClear.CheckCanGuide(792001);
                    if (guideEnd)
                    {
                        GameC.guide.triggerEvent(1257);
                        HGameC.player.system.saveKeepInt(792001, 1);

                    }
                    break;
                case 834:
                    guideEnd = HGameC.player.system.getKeepInt(834001) == 0;
                    if(guideEnd)
                    {
                        GameC.guide.triggerEvent(1028, "OnTheKnifeJoinEntryTrigger");
                        HGameC.player.system.saveKeepInt(834001, 1);
                    }
                    break;
                case 862:
                    guideEnd = HGameC.player.system.getKeepInt(862001) == 0;
                    if (guideEnd)
                    {
                        GameC.guide.triggerEvent(1028, "OnBricksBreakerJoinEntryTrigger");
                        HGameC.player.system.saveKeepInt(862001, 1);
                    }
                    break;
                case 904:
                    guideEnd = HGameC.player.system.getKeepInt(904001) == 0;
                    if (guideEnd)
                    {
                        GameC.guide.triggerEvent(1028, "OnWaterSortJoinEntryTrigger");
                        HGameC.player.system.saveKeepInt(904001, 1);
                    }
                    break;
                case 954:
                {
                     guideEnd = HGameC.player.system.getKeepInt(954001) == 0;
                    if (guideEnd)
                    {
                        GameC.guide.triggerEvent(1028, "OnBlockJoinEntryTrigger");
                        HGameC.player.system.saveKeepInt(954001, 1);
                    }
                }
                    break;
                case 956:
                    guideEnd = HGameC.player.system.getKeepInt(955001) == 0;
                    if (guideEnd)
                    {
                        GameC.guide.triggerEvent(1308);
                        HGameC.player.system.saveKeepInt(955001, 1);
                    }
                    break;
            }
        }
        #endregion

        #region  grand reward
        void RefreshGrandReward()
        {
            // The id is stored even during the tutorial; only the automatic popup is skipped.
            _grandRewardId = GetGrandReward(_functionId);

            if (HGameC.tutorial.isTutorial())
                return;

            // Popup type 2 opens the grand reward view at most once per day per activity and
            // records the open time.
            if (GetGrandRewardPopupType() == 2)
            {
                int activityId = GActivityConfig.getIDByFunctionID(_functionId);
                if (!hme.hactivity.GetIsOpenInSameDay(activityId))
                {
                    OnButtonGrandClick();
                    hme.hactivity.SetIsOpen(activityId, me.getTimeMillis());
                }
            }
        }

        int GetGrandRewardPopupType()
        {
            // A missing grand reward config gives type 0.
            return GActivityGrandRewardConfig.getG(_functionId)?.popupType ?? 0;
        }

        int GetGrandReward(int functionId)
        {
            GMiniGameMainConfig miniGameMainConfig = GMiniGameMainConfig.getG(functionId);
            // The grand reward is the first-pass reward of level levelMax; a missing config logs
            // an error and returns 0.
            var config = GMiniGameLevelGiftConfig.getG(functionId, miniGameMainConfig.levelMax);
            if (config == null)
            {
                Ctrl.errorLog("@策划，小游戏没有最大关卡, functionId " + functionId + " levelMax " + miniGameMainConfig.levelMax);
                return 0;
            }

            return config.firstPassReward;
        }
        #endregion

        #region sack
        void InitSack()
        {
            _sackStartScale = _model.Spine_sack.transform.localScale;
        }

        void OnOpenNodeSack(SList<ItemData> seekList)
        {
            // The sack appears with its text hidden, loops "effect_box" and scales from zero to
            // its start size over 1.0. It then plays "effect_box2" once; when that ends it hides
            // and shows items built from the ids and counts in the list.
            _model.sack.setActive(true);
            _model.Text_sack.setActive(false);

            _model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "effect_box", true);
            _model.Spine_sack.transform.localScale = Vector3.zero;

            // The reward is logged before the animation begins.
            hme.miniGame.Log_miniGame_reward(_functionId, seekList);

            _model.Spine_sack.transform.DOScale(_sackStartScale, 1.0f).OnComplete(() =>
            {
                var spineArr = _model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "effect_box2", false);

                spineArr.Complete += (TrackEntry e) =>
                {
                    _model.sack.setActive(false);

                    SList<ItemData> ldata = new SList<ItemData>();
                    for (int i = 0; i < seekList.Count; i++)
                    {
                        ldata.add(hme.hbag.createItem(seekList[i].id, seekList[i].num));
                    }

                    HGameUI.awesomeItem.addHideOverCall(()=> {
                    });

                    HGameUI.awesomeItem.show(ldata);
                };
            });
        }
        #endregion

        void RefreshTopColumn()
        {
            var levelConfigg = GMiniGameLevelGiftConfig.getG(_functionId, _realLevel);
            // Returns early when the current mapped level has no config.
            if (levelConfigg == null) return;
            if (_curLevel >= _mainConfig.levelMax && _mainConfig.loopLevelEnd <= 0 && _mainConfig.loopLevelStart <= 0)
            {
                levelConfigg = GMiniGameLevelGiftConfig.getG(_functionId, _mainConfig.levelMax);
            }

            if (levelConfigg.enterLevelCost != null && levelConfigg.enterLevelCost.key > 0)
            {
                int currencyID = levelConfigg.enterLevelCost.key;
                // Only a cost currency changes the common column and hides the energy timer;
                // without a cost the column is left as it is.
                HGameUI.commonColumn.ChangeToCurrency(11, 1, currencyID);
                _model.Text_energyTime.setActive(false);
            }
        }

        public override bool ShowOwnColumn()
        {
            // Refreshes the common column before reporting that the panel shows its own column.
            RefreshTopColumn();
            return true;
        }
    }
