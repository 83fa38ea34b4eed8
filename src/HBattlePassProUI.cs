/*
 * Drives the main screen of a tiered pass activity: a scrolling list of stages with three reward
 * tracks per stage, a star progress bar that scrolls with the list, a seal marker on the next
 * locked stage, and an optional looping reward box that fills once every stage is complete.
 * onEnter reads config and player state, then RefreshUI builds the list, progress bar and box
 * panel. When the player's star total has grown since the last cached value, DOTween sequences
 * replay the gain stage by stage while touch input is disabled. Server responses registered in
 * init refresh only the parts they affect and may then chain into auto-opened shop or recommend
 * popups.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;
using ShineEngine;
using GameFramework;
using hotfix;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine.UI.Extensions;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// BattlePassPro主界面
/// </summary>
public class HBattlePassProUI : HGameUIBase
{
	/// <summary>
	/// Generated view model holding every widget reference; createModel assigns it, so it is
	/// available from init onward.
	/// </summary>
	private UIModel_battlePassProUI _model;
	/** StageItem数据结构 */
	private class StageItemData
	{
		/// <summary>
		/// Config id used to look up the stage reward config; left at 0 for the placeholder entries
		/// added after the real stages.
		/// </summary>
		public int id;
		/// <summary>
		/// Stage number shown in the row; placeholders keep the default 0, which OnRenderStageItem
		/// uses to hide the row.
		/// </summary>
		public int stage;
	}

	/// <summary>
	/// Activity id matching the shown function, used for the end-time lookup and for filtering
	/// ActivityClose events.
	/// </summary>
	private int _activityId;
	/** 所展示的功能(打开参数的功能ID) */
	private GFunctionConfig ShowData => GFunctionConfig.getG(_functionID);
	private GBattlePassProMainConfig _mainConfig;
	/// <summary>
	/// Stars needed to fill one looping reward box; any value above 0 switches on the box panel,
	/// its two placeholder rows and its progress animation.
	/// </summary>
	private int _buildBoxStarNum;

	/// <summary>
	/// Data behind ScrollStage: the real stages in order, plus two empty entries when the box panel
	/// is shown.
	/// </summary>
	private SList<StageItemData> _stageItems;
	
	/// <summary>
	/// Count of real stages only, captured before placeholders are appended; every width and
	/// position on the progress bar is derived from it.
	/// </summary>
	private int _stageCount;

	/// <summary>
	/// Layout values captured once in init so later resizing and moving can restore the designed
	/// heights and Y positions.
	/// </summary>
	private Vector2 scrollProgressSize;
	private float processPosY;
	private float specialRewardProgressPosY;
	private float specialRewardPosY;
	private float proAllLength;
	private float processBgHeight;
	private float processSliderHeight;
	private float processImgHeight;
	private float starLockRootStartPos;
	private float starLockRootPosY;
	/// <summary>
	/// Full heights of the seal's upper and lower lines; the close and open tweens scale these by a
	/// 0..1 factor.
	/// </summary>
	private float lockUpHeight = 480f;
	private float lockDownHeight = 230f;
	
	/// <summary>
	/// Star total and stage the screen last showed; when they differ from _totalStar and _curStage,
	/// RefreshProgress animates from the cached values to the current ones.
	/// </summary>
	private long _cacheStar;
	private int _cacheStage;
	private long _totalStar;
	/// <summary>
	/// int.MaxValue here is the value the code checks to mean every stage is complete.
	/// </summary>
	private int _curStage;

	/// <summary>
	/// Click throttles: a click is ignored until isOver reports that the interval given at creation
	/// has passed, and reStart begins a new interval.
	/// </summary>
	private TimePassData _stagePassData = TimePassData.createForOver(500);
	private TimePassData _collectAllPassData = TimePassData.createForOver(500);
	private TimePassData _specialPassData = TimePassData.createForOver(500);
	
	/// <summary>
	/// Claimable counts captured just before a one-key claim request, so the response handler knows
	/// which panels to refresh.
	/// </summary>
	private int _oneKeyGainStageRewardNum;
	private int _oneKeyGainSpecialRewardNum;

	private float _starProgressOnceDuration = 0.5f;
	private float _effectFlyStarLockDuration = 0.5f;
	private float _starLockLineCloseDuration = 0.3f;
	private float _starLockCloseDuration = 0.3f;
	private float _starLockLineOpenDuration = 0.3f;
	private float _starLockOpenDuration = 0.3f;
	private float _specialOnceDuration = 0.5f;
	private float _stageProgressDuration = 0.5f;

	/// <summary>
	/// Each stage takes ONE_PROCESS_WIDTH along the bar, and OFFSET_WIDTH is extra length added to
	/// the full bar.
	/// </summary>
	const float ONE_PROCESS_WIDTH = 220f;
	const float OFFSET_WIDTH = 200f;

	/// <summary>
	/// Base X offset applied in OnScrollPosChange so the progress bar lines up with the list at
	/// scroll position 0.
	/// </summary>
	private float _progressMoveOffset;
	
	public HPlayer hme = HGameC.player;
	/// <summary>
	/// Running animation sequences; they are kept so onExit can finish them, and each clears itself
	/// on completion.
	/// </summary>
	private Sequence _progressAnimSeq;
	private Sequence _specialAnimSeq;

	/** 创建数据对象 */
	protected override UIModel createModel()
	{
		return _model = new UIModel_battlePassProUI();
	}

	/** 注册逻辑 */
	protected override void registLogics()
	{
		base.registLogics();
	}

	/** 初始化 */
	protected override void init()
	{
		base.init();

		_model.Button_close.click = hide;
		_model.Button_help.click = OnClickBtnHelp;
		_model.Button_score.click = OnClickBtnHelp;
		_model.Button_collectAll.click = OnClickBtnCollectAll;
		_model.Button_buy.click = OnClickBtnBuy;

		//列表滚动预触发进度条需要移动的距离
		_model.ScrollStage.scrollView.setScrollPosChangeAction(OnScrollPosChange);
		_model.ScrollStage.setDataAction(OnRenderStageItem);
		// Each reusable grid gets three click handlers, passing vip flag 2, 1 or 0 for the
		// diamond, gold and free tracks. The grid index is mapped to a data index at click time.
		_model.ScrollStage.gridForEach(grid =>
		{
			grid.diamondPass.Button.gridClick = (int gridIndex) => { OnClickPassItem(gridIndex, 2); };
			grid.goldPass.Button.gridClick = (int gridIndex) => { OnClickPassItem(gridIndex, 1); };
			grid.freePass.Button.gridClick = (int gridIndex) => { OnClickPassItem(gridIndex, 0); };
		});
		//奖励领取按钮点击
		_model.specialReward.Button_claim.click = OnClickBtnClaim;

		//注册通信监听
		registPlayerEventListener(GameRequestType.BattlePassProBuyVip, OnBPProBuyVip);
		registPlayerEventListener(GameRequestType.BattlePassProGainStageReward, OnBPProGainStageReward);
		registPlayerEventListener(GameRequestType.BattlePassProReceiveLoopBoxReward, OnBPProReceiveLoopBoxReward);
		registPlayerEventListener(GameRequestType.BattlePassProOneKeyGainReward, OnBPProOneKeyGainReward);
		registPlayerEventListener(GameRequestType.ActivityClose, OnActivityClose);

		//初始化UIobject一些物理信息
		scrollProgressSize = _model.ScrollProgress.transform.sizeDelta;             //记录本体大小
		processPosY = _model.progress.transform.localPosition.y;                    //记录主进度条Y轴坐标
		specialRewardProgressPosY = _model.specialRewardProgress.transform.localPosition.y;   //记录宝箱进度条Y轴坐标
		processBgHeight = _model.progress_background.transform.sizeDelta.y;                   //记录进度条背景高度
		processSliderHeight = _model.progress_slider.transform.sizeDelta.y;                  //记录进度条本体高度
		processImgHeight = _model.progress_Img.transform.sizeDelta.y;                       //记录进度条装饰高度
		specialRewardPosY = _model.specialReward.transform.anchoredPosition.y;                      //记录特殊奖励宝箱Y轴线坐标
		starLockRootPosY = _model.starLockPoot.transform.anchoredPosition.y;                      //记录铅封根节点Y轴坐标
	}

	protected override void dispose()
	{
		base.dispose();
		_mainConfig = null;
	}

	protected override void onEnter()
	{
		base.onEnter();

		// The activity id and main config are re-read on each enter because the function id comes
		// from the open arguments.
		_activityId = GActivityConfig.getIDByFunctionID(ShowData.id);
		_mainConfig = GBattlePassProMainConfig.getG(ShowData.id);
        _buildBoxStarNum = hme.battlePassPro.getBuildBoxStarNum(ShowData.id);

		RefreshUI();
		CheckGuide();
		bool autoOpen = false;
		// A second open argument of type bool marks an automatic open; the tracking event logs 0
		// for automatic and 1 for manual.
		if (_showArgs.Length > 1 && _showArgs[1] is bool)
            autoOpen = (bool)_showArgs[1];
        GamePlus.Analysis.EventTracker.Instance().Add("bp_scene", ShowData.id).Add("bp_open_type", autoOpen? 0 : 1).LogEventThinkData("newbattlepass_open");
    }

	protected override void onExit()
	{
		base.onExit();
		// Kill(true) completes a sequence before killing it, so its completion callbacks still run
		// and re-enable touch input that the animation had disabled.
		if (_progressAnimSeq != null && _progressAnimSeq.IsPlaying())
			_progressAnimSeq.Kill(true);
		_progressAnimSeq = null;
		if (_specialAnimSeq != null && _specialAnimSeq.IsPlaying())
			_specialAnimSeq.Kill(true);
		_specialAnimSeq = null;
	}

	/// <summary>
	/// The order of the steps matters: InitStageData sets _stageCount, which InitProgress needs,
	/// and InitCacheStage sets the star and stage values that the list, the box panel and
	/// RefreshProgress read.
	/// </summary>
	private void RefreshUI()
	{
		//重置关卡特效
		_model.stageFlyEffect.setActive(false);
		//缓存最开始的关卡
		_cacheStage = 1;
		_curStage = 1;
		//初始化剩余时间
		InitTime();
		//刷新文本信息
		RefreshText();
		//初始化关卡数据
		InitStageData();
		//初始化进度条
		InitProgress();
		//初始化显示星数
		InitCacheStage();
		//刷新列表
		RefreshStageList();
		//刷新特殊奖励栏
		RefreshSpecialReward();
		//刷新一键领取部分
		if (_cacheStar == _totalStar)
		{
			RefreshBtnCollectAllState();
		}
		else
		{
            _model.Button_collectAll.setActive(false);
		}
		//刷新购买按钮状态
		RefreshBtnBuyState();
		//刷新进度条显示
		RefreshProgress();
	}

	private void InitTime()
	{
		// Without an activity config the countdown is skipped.
		GActivityConfig config = GActivityConfig.getG(_activityId);
		if (config == null)
            return;

        long now = DateControl.getTimeMillis();
        // Milliseconds until the activity's next end time; a value already at or below zero shows
        // the ended alert at once, and confirming it hides this UI.
        long time = (config.endTimeT.getNextTime() - now); //刷新倒计时
		if (time <= 0)
		{
            TimeEnd();
			return;
        }

        initTime(_model.node_time.transform, time, TimeEnd);
	}
	
	private void TimeEnd()
	{
		HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
	}

	/** 刷新文本信息 */
	private void RefreshText()
	{
		//按钮文本
		_model.Button_buy.setTextString(GTextEnum.Newbattlepass_buy);
		_model.Button_collectAll.setTextString(GTextEnum.Newbattlepass_getall);
		//特殊奖励文本
		_model.specialReward.Button_claim.setTextString(GTextEnum.Newbattlepass_get);
		_model.specialReward.Text_desc.setString(GTextEnum.Newbattlepass_boxtips02);
	}

	/** 初始化进度条 */
	private void InitProgress()
	{
		//计算整条进度条长度
		float stageProcessLen = ONE_PROCESS_WIDTH * _stageCount; 
		proAllLength = stageProcessLen + OFFSET_WIDTH;
		//阶段进度条之上需要留出的头部空间
		starLockRootStartPos = -stageProcessLen / 2;
		
		//计算进度条滚动时的起始偏移位置
		float dist_list2rect = _model.ScrollStage.transform.sizeDelta.x - _model.ScrollProgress.transform.sizeDelta.x;
		float dist_list2progress = (_model.ScrollStage.transform.localPosition.x - _model.ScrollProgress.transform.localPosition.x) / 2f;
		float dist_rect2progress = dist_list2rect + dist_list2progress;

		_progressMoveOffset = proAllLength / 2 - scrollProgressSize.x / 2 - dist_rect2progress - 2.5f;

		_model.progress_background.transform.sizeDelta = new Vector2(proAllLength, processBgHeight);
		// The slider starts at zero width on the bar's left edge; RefreshProgress then sets its
		// real width.
		_model.progress_slider.transform.sizeDelta = new Vector2(0, processSliderHeight);
		_model.progress_slider.transform.localPosition = new Vector3(-proAllLength / 2, 0, 0);
		_model.progress_Img.transform.sizeDelta = new Vector2(proAllLength, processImgHeight);
        //计算特殊宝箱所在的位置
        if (_buildBoxStarNum > 0)
		{
			// The box is placed just past the end of the stage section of the bar.
			float boxPos = stageProcessLen / 2 + _model.specialReward.transform.sizeDelta.x - 155f;
			_model.specialReward.transform.anchoredPosition = new Vector2(boxPos, specialRewardPosY);
		}
	}

	private void InitStageData()
	{
        // Rebuilt on each enter, so the list always matches the player's current stage data.
        _stageItems = new SList<StageItemData>();
		//BP普通阶段列表
		List<BattlePassProStageData> stageDataList = hme.battlePassPro.GetStageDataList(ShowData.id);
		for (int i = 0; i < stageDataList.Count; i++)
		{
			StageItemData item = new StageItemData();
			item.id = stageDataList[i].configId;
			item.stage = stageDataList[i].stage;
			_stageItems.add(item);
		}
		_stageCount = _stageItems.Count;
        //如果有宝箱，加入两个空数据用于占位显示
        if (_buildBoxStarNum > 0)
		{
            // The two empty entries have stage 0, so their rows render hidden and leave space in
            // the list for the box panel.
            for (int i = 0; i < 2; i++)
            {
                StageItemData item = new StageItemData();
                _stageItems.add(item);
            }
        }
	}
	
	private void InitCacheStage()
	{
		_totalStar = hme.battlePassPro.GetCurrentTotalStarNum(ShowData.id);
		// The cached star count is the total that was stored the last time the screen animated, so
		// only stars gained since then are replayed.
		_cacheStar = hme.battlePassPro.CacheStartNumMap.get(ShowData.id);
		_cacheStage = hme.battlePassPro.GetStageIdByStar(ShowData.id, _cacheStar);
		_curStage = hme.battlePassPro.GetStageIdByStar(ShowData.id, _totalStar);
	}

	private void RefreshProgress()
	{
		//当前阶段时满级状态
		if (_cacheStage >= int.MaxValue)
		{
            _model.Text_score.setString("MAX");
			_model.Text_stage.setString(_stageCount.ToString());
			_model.slider_groupScore.value = 1f;
			_model.starLockPoot.setActive(false);
			_model.progress_slider.transform.sizeDelta = new Vector2(proAllLength, processSliderHeight);
			_model.ScrollStage.scrollView.setScrollProgress(1);
			//刷新进度条
			if (_cacheStar != _totalStar && _buildBoxStarNum > 0)
			{
				GUIControl.setTouchEnabled(false);
				setTimeOut(delegate ()
				{
					PlaySpecialAnimator(_cacheStar, _totalStar);
				}, 300);
				hme.battlePassPro.CacheStartNumMap.put(ShowData.id, _totalStar);
			}
			return;
		}

		//---关卡开启解锁阶段 非满级状态---//
		InitStarLockState(_cacheStage); //初始化关卡铅封状态		
		// The slider reaches the middle of the cached stage's segment. Example: cached stage 3
		// gives 100 + 220 * 2 = 540.
		_model.progress_slider.transform.sizeDelta = new Vector2(100 + ONE_PROCESS_WIDTH * (_cacheStage - 1), processSliderHeight); //初始化进度条状态
		
		//阶段标题部分单独刷新显示
		float progressStage; //进度条进度
		//如果是最后一关特殊处理
		if(_cacheStage >= _stageCount - 2 ) 
		{
			progressStage = 1;
		}
		else
        {
			// The list is scrolled in proportion to the cached stage; near the end the scroll is
			// pinned to 1 so the last rows stay in view.
			progressStage = (float)(_cacheStage - 1) / _stageCount; //进度条进度
		}
		_model.ScrollStage.scrollView.setScrollProgress(progressStage); //初始化列表进度条状态

		//---播动画---//
		//有进度发生变化
		if (_totalStar != _cacheStar)
		{
			//得到缓存阶段数据
			BattlePassProStageData cacheStage = hme.battlePassPro.GetStageData(ShowData.id, _cacheStage);
			// Stars inside the cached stage: total stars minus the stars needed to reach that
			// stage, shown over that stage's requirement.
			long barChangeStart = _cacheStar - cacheStage.lastMaxStarNum;
			long barMax = cacheStage.needStarNum;
			_model.Text_score.setString(string.Format("{0}/{1}", barChangeStart, barMax));
			_model.Text_stage.setString(string.Format("{0}", _cacheStage));

			//进度条显示
			float barProgress = (float)barChangeStart / barMax;
			_model.slider_groupScore.value = barProgress;
		
			//进度条战报播放
			GUIControl.setTouchEnabled(false);
			// When all stages are now complete, the animation targets the last real stage.
			int endStage = _curStage == int.MaxValue ? _stageCount : _curStage;
			// The cache is stored before the delayed animation starts, so closing the screen
			// mid-animation will not replay the same gain.
			setTimeOut(delegate ()
			{
				PlayProgressAnimator(_cacheStar, _cacheStage, _totalStar, endStage);
			}, 300);
			hme.battlePassPro.CacheStartNumMap.put(ShowData.id, _totalStar);
			return;
		}

		//进度条没有发生变化
		//当前普通阶段数据
		BattlePassProStageData curStage = hme.battlePassPro.GetStageData(ShowData.id, _curStage);
		long curProcessStart = _totalStar - curStage.lastMaxStarNum;
		long curProcessMax = curStage.needStarNum;
		_model.Text_score.setString(string.Format("{0}/{1}", curProcessStart, curProcessMax));
		_model.Text_stage.setString(string.Format("{0}", _curStage));

		float processProgress = (float)curProcessStart / curProcessMax;
		_model.slider_groupScore.value = processProgress;
		RefreshBtnCollectAllState();		
	}

	//设置铅封状态
	private void InitStarLockState(int stage)
	{				
		_model.starLockPoot.setActive(true);
		// The seal sits on the stage's segment of the bar, and both lines and the lock icon are
		// reset to their full, visible state. Example: starLockRootStartPos -550 and stage 3 give
		// X -110.
		_model.starLockPoot.transform.anchoredPosition = new Vector2(starLockRootStartPos + ONE_PROCESS_WIDTH * (stage - 1), starLockRootPosY);
		_model.Image_lockUp.transform.sizeDelta = new Vector2(_model.Image_lockUp.transform.sizeDelta.x, lockUpHeight);
		_model.Image_lockDown.transform.sizeDelta = new Vector2(_model.Image_lockDown.transform.sizeDelta.x, lockDownHeight);
		_model.Image_lock.transform.localScale = Vector3.one;
	}
	
	/** 刷新特殊奖励栏 */
	private void RefreshSpecialReward()
	{
        bool show = _buildBoxStarNum > 0;
        _model.specialReward.setActive(show);
        if (show)
		{
			//刷新宝箱图标
			RefreshSpecialRewardBoxIcon();
            //刷新领取按钮状态
            InitSpecialRewardBtnClaimState();
        }
	}

	/// <summary>
	/// The box only counts once every stage is complete; before that its score row is hidden and
	/// the claim button stays gray.
	/// </summary>
	private void InitSpecialRewardBtnClaimState()
	{
        //满了最后一关后
        if (_curStage >= int.MaxValue)
		{
			//最后领取的宝箱层数
			int loopRewardNum = hme.battlePassPro.GetLoopRewardNum(ShowData.id);
			//讲进度条显示设置为 X/X
			_model.specialReward.Text_reward_num.setString(string.Format(GTextEnum.Newbattlepass_claimed, loopRewardNum));
			//可领取数量
			int loopRewardCanClaimNum = hme.battlePassPro.HasReceiveSpecialReward(ShowData.id);
			//数字显示
			_model.specialReward.Image_num.setActive(loopRewardCanClaimNum > 0);
			if (loopRewardCanClaimNum > 0)
			{
				_model.specialReward.Text_num.setString(loopRewardCanClaimNum.ToString());
			}
			//取得当前最大阶段数据
			BattlePassProStageData maxStager = hme.battlePassPro.GetMaxStageData(ShowData.id);
			//计算当前星
			long curProcess = 0;			
			// Box progress counts only stars beyond those needed for the last stage, taken modulo
			// the per-box requirement. Example: last stage total 100, box size 30 and 175 stars
			// give 75 % 30 = 15, shown as 15/30.
			if (_cacheStar - maxStager.totalStarNum > 0)
			{
				curProcess = (_cacheStar - maxStager.totalStarNum) % _buildBoxStarNum;
			}
			//显示数字
			_model.specialReward.Text_score.setString(string.Format("{0}/{1}", curProcess, _buildBoxStarNum));
			//进度条显示
			_model.specialReward.slider_groupScore.value = (float)curProcess / _buildBoxStarNum;
			//按钮显示
			RefreshSpecialRewardBtnClaimGrayState(_cacheStar != _totalStar || loopRewardCanClaimNum <= 0);
			return;
		}
		_model.specialReward.Text_reward_num.setString("");
		_model.specialReward.Image_num.setActive(false);
		_model.specialReward.groupScoreRoot.setActive(false);
		RefreshSpecialRewardBtnClaimGrayState(true);
	}

	/// <summary>
	/// Used after a claim response; it updates the claimable badge, the claimed count and the gray
	/// state from current player data.
	/// </summary>
	private void RefreshSpecialRewardBtnClaimState()
	{
		int loopRewardCanClaimNum = hme.battlePassPro.HasReceiveSpecialReward(ShowData.id);
		_model.specialReward.Image_num.setActive(loopRewardCanClaimNum > 0);
        if (loopRewardCanClaimNum > 0)
		{
			_model.specialReward.Text_num.setString(loopRewardCanClaimNum.ToString());
		}
        int loopRewardNum = hme.battlePassPro.GetLoopRewardNum(ShowData.id);
        _model.specialReward.Text_reward_num.setString(string.Format(GTextEnum.Newbattlepass_claimed, loopRewardNum));
		RefreshSpecialRewardBtnClaimGrayState(loopRewardCanClaimNum <= 0);
	}

	private void RefreshSpecialRewardBtnClaimGrayState(bool isGray)
	{
		// The outline color on the button label is switched along with the gray state so the text
		// matches the button.
		GGameUtils.setGrayButton(_model.specialReward.Button_claim, isGray, true);
		NicerOutline claimBtn = _model.specialReward.Button_claim.getText().gameObject.GetComponent<NicerOutline>();
		Color c = GGameUtils.HexToColor(isGray ? "575757" : "028708");
		claimBtn.effectColor = c;
	}

	private void RefreshSpecialRewardBoxIcon()
    {
		string iconName;
		int vip = hme.battlePassPro.GetVip(ShowData.id);
		// The box icon follows the player's highest owned tier; vip values 2 and 15 both use the
		// diamond icon.
		if (vip == 2 || vip == 15)
		{
			iconName = _mainConfig.diamondLoopBoxIcon;
		}
		else if (vip == 1)
		{
			iconName = _mainConfig.goldLoopBoxIcon;
		}
		else
		{
			iconName = _mainConfig.freeLoopBoxIcon;
		}
		_model.specialReward.Image_box.load(iconName);
	}

	/** 刷新一键领取状态 */
	private void RefreshBtnCollectAllState()
	{
		int canReceiveNum = hme.battlePassPro.HasReceiveReward(ShowData.id);
		_model.Button_collectAll.setActive(canReceiveNum > 0);
	}

	/** 刷新购买状态 */
	private void RefreshBtnBuyState()
	{
		bool canBuy = hme.battlePassPro.HasBuyPass(ShowData.id);
		_model.Button_buy.setActive(canBuy);
	}

	/** 刷新阶段列表 */
	private void RefreshStageList()
	{
		_model.ScrollStage.setDataList(_stageItems);
	}

	/** 渲染关卡Item */
	private void OnRenderStageItem(int index, int dataIndex)
	{
        UIElement_battlePassProListItem grid = _model.ScrollStage.getGrid(index);
        StageItemData stageItem = _stageItems.get(dataIndex);
		// Placeholder rows have stage 0 and are hidden, since they carry no config.
		if (stageItem.stage <= 0)
		{
			grid.root.setActive(false);
			return;
		}
        grid.root.setActive(true);
        grid.Text_lv.setText(stageItem.stage.ToString());
        // Reward config is looked up by the role's test layer plus the stage's config id, so
        // different layers can get different rewards for the same stage.
        GBattlePassProStageRewardConfig config = GBattlePassProStageRewardConfig.getGByLayer(hme.hrole.getNewAbnTestType(), stageItem.id);
        RefreshPassItem((int)ProductVipFlag.Diamond, config, grid.diamondPass);
        RefreshPassItem((int)ProductVipFlag.Gold, config, grid.goldPass);
        RefreshPassItem((int)ProductVipFlag.Free, config, grid.freePass);

        //进度Icon显示
        grid.Image_light.setActive(stageItem.stage < _cacheStage);
	}

	private void RefreshPassItem(int vipFlag, GBattlePassProStageRewardConfig config, UIElement_battlePassProItem item)
    {
        //1 显示物品图
        RewardConfig rewardConfig = RewardConfig.get(hme.battlePassPro.getStageRewardIdByVipFlag(config,vipFlag));
        string iconName;
        string countStr;
		// Rewards with several items show the tier's closed pack icon with count x1; a single item
		// shows its own icon and amount, with gold amounts in the coin display format.
		if (rewardConfig.items.Length > 1)
		{
			iconName = GetStageVipFlagPackIcon(vipFlag,false, config);
			countStr = "1";
        }
        else
        {
			var itemconfig = GItemConfig.getG(rewardConfig.items[0].key);
			iconName = itemconfig.icon;
            if (itemconfig.isTargetCurrency((int)CurrencyType.GOLD))
            {
                countStr = GGameUtils.FormatCoinShow(rewardConfig.items[0].value); 
            }
            else
			{
                countStr = rewardConfig.items[0].value.ToString();
            }
        }
        item.Image_item.load(iconName);
        item.Text_num.setString("x" + countStr);
        //1 显示vip框
        item.Image_free.setActive(vipFlag == 0);
        item.Image_gold.setActive(vipFlag == 1);
        item.Image_diamond.setActive(vipFlag == 2);
        //2 显示未解锁视图
        bool hasLevel = hme.battlePassPro.hasVip(ShowData.id, vipFlag);
        item.Image_lock.setActive(!hasLevel);
        //3 显示是否领取
        bool hasReceived = hme.battlePassPro.GetStageReceived(ShowData.id, config.stageId, vipFlag);
        item.Image_received.setActive(hasReceived);
        //4 显示可领取
        bool canReceive = hasLevel && (_cacheStage > config.stageId) && !hasReceived;
        item.Image_claim.setActive(canReceive);
        item.EffectRoot.setActive(canReceive);
    }
    /// <summary>
    ///  set :1 阶段vip礼包未打开 
    ///  open：2 阶段vip礼包已打开
    /// </summary>
    /// <param name="vipFlag"></param>
    /// <param name="isOpen"></param>
    /// <param name="config"></param>
    /// <returns></returns>
    private string GetStageVipFlagPackIcon(int vipFlag, bool isOpen, GBattlePassProStageRewardConfig config)
	{
		if (vipFlag == (int)ProductVipFlag.Diamond)
		{
			return isOpen ? config.vip2OpenPackIcon : config.vip2PackIcon;
		}
		else if (vipFlag == (int)ProductVipFlag.Gold)
		{
			return isOpen ? config.vip1OpenPackIcon : config.vip1PackIcon;
		}
		else
		{
			return isOpen ? config.normalOpenPackIcon : config.normalPackIcon;
		}
	}

	/// <summary>
	/// 阶段点击获取相应奖励
	/// </summary>
	/// <param name="gridIndex"></param>
	/// <param name="vipFlag">高 中 低</param>
	private void OnClickPassItem(int gridIndex, int vipFlag)
	{
        // Throttled so rapid taps send at most one request per interval.
        if (!_stagePassData.isOver())
            return;
		_stagePassData.reStart();

        int dataIndex = _model.ScrollStage.getGridDataIndex(gridIndex);
        StageItemData item = _stageItems.get(dataIndex);
        // A stage not yet passed, a tier the player does not own, or a reward already claimed all
        // fall through to showing reward info; only an owned, unclaimed reward on a passed stage
        // sends a claim, and only if the online check passes.
        if (_curStage <= item.stage)
		{
			ShowItemInfo(item.id, vipFlag, gridIndex);
			return;
		}
		else
		{
			//有权限
			if (!hme.battlePassPro.hasVip(ShowData.id, vipFlag))
			{
				ShowItemInfo(item.id, vipFlag, gridIndex);
				return;
			}
			else
			{
				//已领取
				if (hme.battlePassPro.GetStageReceived(ShowData.id, item.stage, vipFlag))
				{
					ShowItemInfo(item.id, vipFlag, gridIndex);
					return;
				}
				if (!hme.hsystem.checkOnline(true)) return;
				//领取奖励
				hme.battlePassPro.gainStageReward(ShowData.id, item.stage, vipFlag);
			}
		}
	}

	/** 显示阶段奖励信息 */
	private void ShowItemInfo(int configId, int vipFlag, int gridIndex)
	{
		// Multi-item rewards open an item tips popup anchored to the tapped row; a single item
		// shows its description text instead.
		GBattlePassProStageRewardConfig config = GBattlePassProStageRewardConfig.getGByLayer(hme.hrole.getNewAbnTestType(), configId);
		RewardConfig rewardConfig = RewardConfig.get(hme.battlePassPro.getStageRewardIdByVipFlag(config, vipFlag));
		if (rewardConfig.items.Length > 1)
		{
			UIElement_battlePassProListItem grid = _model.ScrollStage.getGrid(gridIndex);
			HGameUI.itemTips.showTips(this, rewardConfig.getShowItems(), grid.root.gameObject, true, false, "");
			return;
		}
		GItemConfig itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
		HGameC.tutorial.ShowItemInfo(itemConfig.explain);
	}

	/** 进度条滚动监听*/
	private void OnScrollPosChange(float position)
	{
		// The progress bar moves opposite to the list scroll by the same amount; the box progress
		// bar follows it with a fixed extra offset.
		float processMove = -position + _progressMoveOffset;
		_model.progress.transform.localPosition = new Vector3(processMove, processPosY);
		float specialRewardProMove = (processMove + 35);
		_model.specialRewardProgress.transform.localPosition = new Vector3(specialRewardProMove, specialRewardProgressPosY);
	}

    /** 触发推荐和商城 */
    private void CheckAutoOpenUI()
    {
		// Runs only while a pass can still be bought. At most one popup opens per call: the
		// recommend popup is tried first (if the player lacks vip 15), then the shop.
		if (!hme.battlePassPro.HasBuyPass(ShowData.id))
			return;
		if (!hme.battlePassPro.hasVip(ShowData.id, 15) && _mainConfig.recommendAutoOpenNum > 0)
		{
			// Each popup has an auto-open limit and a cooldown in seconds, both stored in player
			// save data; the time and count are written before showing, so the cooldown starts at
			// this open.
			int showNum = HGameC.playerSave.getStringNum(ConstData.BATTLE_PASS_PRO_RECOMMEND_OPEN_NUM);
			if (showNum < _mainConfig.recommendAutoOpenNum)
			{
				long timeRecord = HGameC.playerSave.getStringLong(ConstData.BATTLE_PASS_PRO_RECOMMEND_OPEN_TIME);
				if (hme.getTimeSeconds() > (timeRecord + _mainConfig.recommendAutoOpenCD))
				{
					HGameC.playerSave.setStringLong(ConstData.BATTLE_PASS_PRO_RECOMMEND_OPEN_TIME, hme.getTimeSeconds());
					HGameC.playerSave.setStringNum(ConstData.BATTLE_PASS_PRO_RECOMMEND_OPEN_NUM, showNum + 1);
					HGameUI.battlePassProRecommend.show(ShowData.id);
					return;
				}
			}
		}
		if (_mainConfig.shopAutoOpenNum > 0)
		{
			int showNum = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.BATTLE_PASS_PRO_SHOP_OPEN_NUM);
			if (showNum < _mainConfig.shopAutoOpenNum)
			{
				long timeRecord = HGameC.playerSave.getStringLong(TriPeaks.Global.ConstData.BATTLE_PASS_PRO_SHOP_OPEN_TIME);
				if (hme.getTimeSeconds() > (timeRecord + _mainConfig.shopAutoOpenCD))
				{
					HGameC.playerSave.setStringLong(TriPeaks.Global.ConstData.BATTLE_PASS_PRO_SHOP_OPEN_TIME, hme.getTimeSeconds());
					HGameC.playerSave.setStringNum(TriPeaks.Global.ConstData.BATTLE_PASS_PRO_SHOP_OPEN_NUM, showNum + 1);
					HGameUI.battlePassProShop.show(ShowData.id);
					return;
				}
			}
		}
	}

	
	private void CheckGuide()
	{
		// A one-time guide trigger: the saved flag is set right after firing, so it never fires
		// again for this player.
		if (HGameC.player.system.getKeepInt(947001) == 0)
		{
			GameC.guide.triggerEvent(1028, new object[] { "OnBattlePassProTrigger" });
			HGameC.player.system.saveKeepInt(947001, 1);
		}
	}
	
	#region 进度动画播放

	/// <summary>
	/// 如果得到多个阶段的奖励。则通过此方法构造出来
	/// </summary>
	private struct StarProgressData
	{
		/// <summary>
		/// One step of an animated fill: the stage shown, the start and end values and the maximum
		/// of that step's bar.
		/// </summary>
		public int stage;
		public long start;
		public long end;
		public long max;
	}

	/// <summary>
	/// 播放进度条动画
	/// </summary>
	/// <param name="cacheStar"></param>
	/// <param name="cacheStage"></param>
	/// <param name="curStar"></param>
	/// <param name="curStage"></param>
	private void PlayProgressAnimator(long cacheStar, int cacheStage, long curStar, int curStage)
	{
		//组装奖励数据
		List<StarProgressData> progressList = new List<StarProgressData>();
		int maxStage = hme.battlePassPro.GetStageMaxCount(ShowData.id);
		// One entry per stage from the cached stage to the target. Example: stage 2 needs 20 stars
		// after 10, stage 3 needs 25 after 30; going from 15 to 40 stars gives stage 2 from 5 to
		// 20 and stage 3 from 0 to 10 of 25.
		for (int i = cacheStage; i <= curStage; i++)
		{
			BattlePassProStageData stageData = hme.battlePassPro.GetStageData(ShowData.id, i);
			StarProgressData passData = new StarProgressData
			{
				stage = i,
				start = (i == cacheStage ? cacheStar - stageData.lastMaxStarNum : 0),
				end = (curStar - stageData.lastMaxStarNum < stageData.needStarNum ? curStar - stageData.lastMaxStarNum : stageData.needStarNum),
				max = stageData.needStarNum
			};
			progressList.Add(passData);
		}
		
		_progressAnimSeq = DOTween.Sequence();
		//组装星星进度动画
		AppendStarProgressAnim(_progressAnimSeq, progressList, maxStage);
		//组装进度条移动动画
		if (curStage > cacheStage || (curStage == cacheStage && _curStage == int.MaxValue))
		{
			//关卡收集特效飞铅封
			AppendStageEffectFlyStarLockAnim(_progressAnimSeq);
			//铅封关闭动画
			AppendStarLockCloseAnim(_progressAnimSeq);
			//组装进度条动画
			AppendProgressAnim(_progressAnimSeq, cacheStage, curStage);
			// After the last stage there is no further stage to seal, so the lock is left closed.
			if (_curStage != int.MaxValue)
			{
				//铅封开启动画
				AppendStarLockOpenAnim(_progressAnimSeq, curStage);
			}	
		}

		//动画播放结束
		_progressAnimSeq.onComplete += () =>
		{
			_progressAnimSeq = null;
			GUIControl.setTouchEnabled(true);
			if (_curStage >= int.MaxValue && _buildBoxStarNum > 0)
			{
				GUIControl.setTouchEnabled(false);
				PlaySpecialAnimator(cacheStar, curStar);
				return;
			}
			RefreshBtnCollectAllState();
        };
	}
	
	private void AppendStarProgressAnim(Sequence seq, List<StarProgressData> starProgress, int maxStage)
	{
		for (int i = 0; i < starProgress.Count; i++)
		{
			StarProgressData data = starProgress[i];
			// Steps with something to fill tween the score text and slider from start to end; an
			// empty step just shows 0/max for its stage at once.
			if (data.end > 0)
			{
				Tweener tween = DOTween.To(() =>
				{
					return data.start;
				}, (float x) =>
				{
					_model.Text_score.setString(string.Format("{0}/{1}", Mathf.Ceil(x), data.max));
					float progress = x / data.max; 
					_model.slider_groupScore.value = progress;
				}, data.end, _starProgressOnceDuration).OnStart(delegate ()
				{
					_model.Text_stage.setString(string.Format("{0}", data.stage));
				}).OnComplete(delegate ()
				{
					// The score reads MAX only when the final stage's bar is completely filled.
					if (data.stage == maxStage && data.end == data.max)
					{
						_model.Text_score.setString("MAX");
					}
				});
				seq.Append(tween);
			}
			else
			{
				seq.AppendCallback(delegate ()
				{
                    _model.Text_stage.setString(string.Format("{0}", data.stage));
                    _model.Text_score.setString(string.Format("{0}/{1}", 0, data.max));
                    _model.slider_groupScore.value = 0;
                });
			}
		}
	}
	
	private void AppendStageEffectFlyStarLockAnim(Sequence seq)
	{
		Vector3 startPos = _model.Text_stage.transform.position;
		Vector3 endPos = _model.starLockPoot.transform.position;
		// A curved path from the stage label to the seal is built through a point offset from the
		// start; the effect is visible only while it flies.
		Vector3 middlePoint = new Vector3(startPos.x + 3f, startPos.y - 3f);
		Vector3[] path = CardUtility.CalculateQuadraticParameter(startPos, endPos, middlePoint);
		_model.stageFlyEffect.transform.position = path[0]; 
		Tween tween = _model.stageFlyEffect.transform.DOPath(path, _effectFlyStarLockDuration, PathType.CatmullRom, PathMode.Full3D, 10, null).OnStart(delegate ()
		{
			_model.stageFlyEffect.setActive(true);
		}).OnComplete(delegate ()
		{
			_model.stageFlyEffect.setActive(false);
		});
		seq.Append(tween);
	}

	/// <summary>
	/// 刷与进度条相关的动画条。
	/// </summary>
	/// <param name="seq"></param>
	/// <param name="cacheStage"></param>
	/// <param name="curStage"></param>
	private void AppendProgressAnim(Sequence seq, int cacheStage, int curStage)
	{
		//满了 ? 用curStage + 1 : 没满用curStage
		int progressMaxStage = _curStage == int.MaxValue ? curStage + 1 : curStage; 
		for (int i = cacheStage; i < progressMaxStage; i++)
		{
			int lastPro = i;
			float proProgress;
            if (lastPro == _stageCount)
            {
                proProgress = OFFSET_WIDTH + ONE_PROCESS_WIDTH * i;
            }
            else
            {
                proProgress = 100 + ONE_PROCESS_WIDTH * i;
            }            
            Tweener tween = _model.progress_slider.transform.DOSizeDelta(new Vector2(proProgress, processSliderHeight), _stageProgressDuration).SetEase(Ease.Linear).OnStart(delegate ()
			{
                //如果进度条不需要推动了。就不在移动列表了。补救动画时会出现这个问题
                if (lastPro > cacheStage && lastPro != curStage)
                {
                    _model.ScrollStage.MoveTo(lastPro - 1, _stageProgressDuration);
                }
            }).OnComplete(delegate ()
			{
                //最后一段进度完成后刷新缓存与列表
                if (lastPro == curStage - 1 || (lastPro == curStage && _curStage == int.MaxValue))
				{
					_cacheStar = _totalStar;
					_cacheStage = _curStage;
					RefreshStageList();
				}
			});
			seq.Append(tween);
		}
	}
	
	/// <summary>
	/// 解封
	/// </summary>
	/// <param name="seq"></param>
	private void AppendStarLockCloseAnim(Sequence seq)
	{
		// Shrinks both seal lines from full height to zero, then scales the lock icon down to
		// nothing.
		seq.Append(DOTween.To(()=>
		{
			return 1;
		}, (float x)=>
		{
			_model.Image_lockUp.transform.sizeDelta = new Vector2(_model.Image_lockUp.transform.sizeDelta.x, x * lockUpHeight);
			_model.Image_lockDown.transform.sizeDelta = new Vector2(_model.Image_lockDown.transform.sizeDelta.x, x *lockDownHeight);
		}, 0 , _starLockLineCloseDuration));
		seq.Append(_model.Image_lock.transform.DOScale(0, _starLockCloseDuration));
	}

	/// <summary>
	/// 锁动画
	/// </summary>
	/// <param name="seq"></param>
	private void AppendStarLockOpenAnim(Sequence seq, int curStage)
	{
		seq.AppendCallback(delegate ()
		{
			// The seal moves to the target stage's segment; curStage - 1 steps here match the
			// (stage - 1) used in InitStarLockState.
			int nextLockState = _curStage == int.MaxValue ? curStage : curStage - 1; 
            _model.starLockPoot.transform.anchoredPosition = new Vector2(starLockRootStartPos + ONE_PROCESS_WIDTH * nextLockState, starLockRootPosY);
		});
		seq.Append(_model.Image_lock.transform.DOScale(1, _starLockOpenDuration));
		seq.Append(DOTween.To(() =>
		{
			return 0;
		}, delegate (float x)
		{
			_model.Image_lockUp.transform.sizeDelta = new Vector2(_model.Image_lockUp.transform.sizeDelta.x, x * lockUpHeight);
			_model.Image_lockDown.transform.sizeDelta = new Vector2(_model.Image_lockDown.transform.sizeDelta.x, x * lockDownHeight);
		}, 1, _starLockLineOpenDuration));
	}
	
	#endregion
	
	#region 宝箱进度动画
	/// <summary>
	/// 播放成就宝箱动画
	/// </summary>
	/// <param name="cacheStar"></param>
	/// <param name="curStar"></param>
	private void PlaySpecialAnimator(long cacheStar, long curStar)
	{
		//取得当前最大阶段数据
		BattlePassProStageData maxStager = hme.battlePassPro.GetMaxStageData(ShowData.id);
		// Stars below the last stage's total are clamped so only stars earned after finishing
		// every stage count toward boxes. Example: last stage total 100, box size 30, cache 110,
		// current 175 gives box steps 0 (10 to 30), 1 (0 to 30) and 2 (0 to 15).
		if (cacheStar < maxStager.totalStarNum)
			cacheStar = maxStager.totalStarNum;
		long cacheProcess = (cacheStar - maxStager.totalStarNum) % _buildBoxStarNum;
		long curProcess = (curStar - maxStager.totalStarNum) % _buildBoxStarNum;

		//已领取宝箱数
		int loopRewardNum = hme.battlePassPro.GetLoopRewardNum(ShowData.id);
		int cacheStage = (int)(cacheStar - maxStager.totalStarNum) / _buildBoxStarNum;
		int curStage = (int)(curStar - maxStager.totalStarNum) / _buildBoxStarNum;
		// Filled boxes minus those already claimed; the badge and the claim button are turned on
		// only when this is positive.
		int canClaimNum = curStage - loopRewardNum;

		//组装奖励数据
		List<StarProgressData> progressList = new List<StarProgressData>();
		for (var i = cacheStage; i <= curStage; i++)
		{
			StarProgressData passData = new StarProgressData
			{
				stage = i,
				start = (i == cacheStage ? cacheProcess : 0),
				end = (i == curStage ? curProcess : _buildBoxStarNum),
				max = _buildBoxStarNum
			};			
			progressList.Add(passData);
		}
		if (!_model.specialReward.groupScoreRoot.gameObject.activeSelf)
		{
			_model.specialReward.groupScoreRoot.setActive(true);
		}
		if (canClaimNum > 0)
		{
			_model.specialReward.Image_num.setActive(true);
		}
		_specialAnimSeq = DOTween.Sequence();
		_model.specialReward.Text_num.setString("0");
		if (progressList.Count > 0)
		{
			_model.specialReward.Text_score.setString(string.Format("{0}/{1}", progressList[0].start, progressList[0].max));
		}
		//进度条奖励播放
		for (int i = 0; i < progressList.Count; i++)
		{
			StarProgressData data = progressList[i];
			if (data.end > 0)
			{
				Tweener tween = DOTween.To(() =>
				{
					return data.start;
				}, (float x) =>
				{
					_model.specialReward.Text_score.setString(string.Format("{0}/{1}", Mathf.Ceil(x), data.max));
					float progress = x / data.max;
					_model.specialReward.slider_groupScore.value = progress;
				}, data.end, _specialOnceDuration).OnStart(delegate ()
				{
					// The badge shows how many boxes are filled but unclaimed as each step begins.
					_model.specialReward.Text_num.setString(string.Format("{0}", data.stage - loopRewardNum));
				});
				_specialAnimSeq.Append(tween);
			}
			else
			{
				_specialAnimSeq.AppendCallback(delegate ()
				{
					_model.specialReward.Text_num.setString(string.Format("{0}", data.stage - loopRewardNum));
					_model.specialReward.Text_score.setString(string.Format("{0}/{1}", data.end, data.max));
					_model.specialReward.slider_groupScore.value = 0;
				});
			}
		}

		//动画播放结束
		_specialAnimSeq.OnComplete(delegate ()
		{
			// The claim button is enabled only after the animation, so a box cannot be claimed
			// before its fill is shown.
			if (canClaimNum > 0)
			{
				RefreshSpecialRewardBtnClaimGrayState(false);
			}
			RefreshBtnCollectAllState();
			GUIControl.setTouchEnabled(true);
			_specialAnimSeq = null;
		});
	}
	#endregion
	
	/** 点击领取成就宝箱 */
	private void OnClickBtnClaim()
    {
        if (!_specialPassData.isOver())
            return;
		_specialPassData.reStart();
        //满了最后一关后
        if (_curStage >= int.MaxValue)
		{
			//可领取宝箱数
			int loopRewardCanClaimNum = hme.battlePassPro.HasReceiveSpecialReward(ShowData.id);
			//有宝箱数
			if (loopRewardCanClaimNum > 0)
			{
				if (!hme.hsystem.checkOnline(true)) return;
				hme.battlePassPro.receiveLoopBoxReward(ShowData.id);
				return;
			}
		}
		else
		{
			//tips显示 提示还未满
			HGameUI.getTips().showText(GTextEnum.Newbattlepass_boxtips01, Vector3.zero);
		}
	}

	/// <summary>
	///  一键领取 所有阶段的（免费的，充钻石的，充金币的,成就宝箱奖励）
	/// </summary>
	private void OnClickBtnCollectAll()
	{
        if (!_collectAllPassData.isOver())
            return;
		_collectAllPassData.reStart();

        if (!hme.hsystem.checkOnline(true)) return;
		// The claimable counts are read inside the confirm callback just before the request, so
		// they reflect the state at the moment of claiming.
		HGameUI.alert2.showAlertEx("", GTextEnum.Newbattlepass_gettips, GTextEnum.Ok, GTextEnum.Cancel, delegate ()
		{
			_oneKeyGainStageRewardNum = hme.battlePassPro.HasReceiveStageReward(ShowData.id);
			_oneKeyGainSpecialRewardNum = hme.battlePassPro.HasReceiveSpecialReward(ShowData.id);
			hme.battlePassPro.battlePassProOneKeyGainReward(ShowData.id);
		}, delegate ()
        {
            HGameUI.alert2.hide();
        });
	}

	/** 点击购买Pass */
	private void OnClickBtnBuy()
	{
		HGameUI.battlePassProShop.show(ShowData.id);
	}

	/** 点击Help */
	private void OnClickBtnHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.BattlePass_helpTitle, "", ShowData.id);
	}

	
	//刷新购买状态
	private void OnBPProBuyVip()
	{
		//刷新特殊奖励宝箱图标
		RefreshSpecialRewardBoxIcon();
		//刷新一键领取状态
		RefreshBtnCollectAllState();
		//刷新购买状态
		RefreshBtnBuyState();
		//刷新阶段列表
		RefreshStageList();
	}

	//收取阶段等级奖励
	private void OnBPProGainStageReward(object obj)
	{
        //刷新BP UI
        RefreshBtnCollectAllState();
        RefreshStageList();
        // Each response carries the granted items; showing them sets a close callback that may
        // auto-open the recommend or shop popup.
        SList<ItemData> dataList = (SList<ItemData>)obj;
        if (dataList != null && dataList.Count > 0)
		{
            HGameUI.awesomeItem.setHideOverCall(delegate ()
			{
				CheckAutoOpenUI();
			});
            HGameUI.awesomeItem.show(dataList);
        }
	}
	//领取成就宝箱
	private void OnBPProReceiveLoopBoxReward(object obj)
	{
        //刷新BP UI
        RefreshBtnCollectAllState();
        RefreshSpecialRewardBtnClaimState();
        SList<ItemData> dataList = (SList<ItemData>)obj;
        if (dataList != null && dataList.Count > 0)
		{
            HGameUI.awesomeItem.setHideOverCall(delegate ()
			{
				CheckAutoOpenUI();
			});
            HGameUI.awesomeItem.show(dataList);
        }
    }
	//一键领取
	private void OnBPProOneKeyGainReward(object obj)
	{
		//刷新一键收集
		RefreshBtnCollectAllState();
		//有一键领取的阶段宝箱
		if (_oneKeyGainStageRewardNum > 0)
			RefreshStageList();
		//有一键领取的成就宝箱
		if (_oneKeyGainSpecialRewardNum > 0)
			RefreshSpecialRewardBtnClaimState();
		//清空数量
		_oneKeyGainStageRewardNum = 0;
		_oneKeyGainSpecialRewardNum = 0;
		//获得奖励列表
		SList<ItemData> dataList = (SList<ItemData>)obj;
		if (dataList != null && dataList.Count > 0)
		{
			HGameUI.awesomeItem.setHideOverCall(delegate ()
			{
				CheckAutoOpenUI();
			});
			HGameUI.awesomeItem.show(dataList);
		}
	}
	
	/** 活动超时关闭监听 */
	private void OnActivityClose(object obj)
	{
		// Only the pass's popups are closed here; this screen itself is not hidden.
		if ((int)obj == _activityId)
		{
			if (HGameUI.battlePassProShop.isShow)
            	HGameUI.battlePassProShop.hide();
			if (HGameUI.battlePassProDetails.isShow)
				HGameUI.battlePassProDetails.hide();
			if (HGameUI.battlePassProRecommend.isShow)
				HGameUI.battlePassProRecommend.hide();
        }
	}
}
