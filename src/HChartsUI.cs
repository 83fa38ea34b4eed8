/*
 * Runs a ranking screen for one function id (efq): on entry it checks online state and config,
 * builds the tiered reward columns on the left, and requests ranking pages from the page-show
 * tools. When page refresh events arrive, ProcessRankData turns the key data into RankItem rows
 * for the scroll view, plus a floating self row that ShowBigSelf keeps pinned within bounds while
 * scrolling and that also requests the next page near the list end. ScrollShowList compares the
 * rank saved on the last visit with the current one and animates the climb when the player moved
 * up. For function ids 379/380 and 541 a score progress bar with claimable boxes is built. Claim
 * events replay a gift animation and then rebuild that bar. Paging state (_rankingIndex,
 * _loadingPage, _isLoadingRanking) and the gift lists filled by ShowScoreReward and read by
 * ShowJoinActivity are shared across these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Plugins;
using Framework.Tools;
using PeltaLor.Analysis;
using PeltaLor.manager;
using PeltaLor.utils;
using ShineEngine;
using src.game.view.anim;
using src.game.view.tool;
using Spine;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排行榜
/// </summary>
public class HChartsUI : HGameUIBase
{
	/** 数据类 */
	private UIModel_chartsUI _model;
	
	/// <summary>
	/// Captured once from HGameC.player when the UI object is created.
	/// </summary>
	public HPlayer hme = HGameC.player;
	
	/// <summary>
	/// Rows handed to the scroll view. ProcessRankData rebuilds them, and the self row is appended
	/// at the end when the player is not among the listed entries.
	/// </summary>
	private readonly SList<RankItem> _dataList = new SList<RankItem>();
	
	private readonly SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();

	private readonly Vector2 _avatarSize = new Vector2(200f, 200f);
	
	private readonly Vector2 _avatarFbSize = new Vector2(140f, 140f);
	
	/// <summary>
	/// _giftPos, _giftIcon and _rewardIds are parallel lists with one entry per score box, filled
	/// in ShowScoreReward and passed to the join-activity displays.
	/// </summary>
	private readonly List<Vector3> _giftPos = new List<Vector3>();
	
	private readonly List<string> _giftIcon = new List<string>();
	
	private readonly List<int> _rewardIds = new List<int>();

	/// <summary>
	/// Handles returned by setTimeOut for the score-box intro animations, so that ClearScoreReward
	/// can cancel any still pending before rebuilding.
	/// </summary>
	private readonly IntList _scoreIndexList = new IntList();
	
	/// <summary>
	/// While true, LoadNewRanking requests nothing. onEnter sets it so that no load-more happens
	/// before the first page arrives, and OnFuncRefreshSubsectionPageShow clears it when data is
	/// processed.
	/// </summary>
	private bool _isLoadingRanking;

	/// <summary>
	/// Zero-based index of the highest page requested so far.
	/// </summary>
	private int _rankingIndex;

	/// <summary>
	/// Number of upcoming page refresh events to ignore. After pages 0..N are requested it is set
	/// to N, so only the last of the N+1 events is processed. For example, with _rankingIndex 2 the
	/// first two events decrement it to 0 and the third rebuilds the list.
	/// </summary>
	private int _loadingPage;

	/// <summary>
	/// Self row's offset in list units: rank times -ChartsItemHeight, so rank 7 gives -875.
	/// ShowBigSelf turns it into a screen y.
	/// </summary>
	private float _selfPosition;

	private RankItem _selfData;

	/// <summary>
	/// Latest tween of the rank-up chain. Each step overwrites it so that onExit can kill whichever
	/// step is running.
	/// </summary>
	private Tweener _currentTween;

	private bool _isActivityEnd;

	private const float RankUpScrollDelay = 0.3f;
	
	/// <summary>
	/// Height of one list row. All scroll positions are row index times -125.
	/// </summary>
	private const float ChartsItemHeight = 125f;
	
	/// <summary>
	/// Upper clamp for the floating self row's y. The rank-1 animation also moves the row here.
	/// </summary>
	private const float SelfItemTopY = 270f;
	
	/// <summary>
	/// y the self row jumps to when the rank-up animation starts.
	/// </summary>
	private const float SelfItemMiddleY = 17f;
	
	private const float SelfItemBottomY = -253f; // 达到多位以后第四名以下的位置
	
	private const float SelfItemScrollOffset = 392f; // 达到第四名的位置距离起始位置的位移

	private const float SelfItemX = 0f; // 玩家item的X轴位置

	private const float SelfItemFinalScale = 1.02f; // 上升到一定位置以后玩家item的缩放

	private const float SelfItemBigScale = 1.1f; // 上升到第四名以后玩家缩放倍数
	
	/// <summary>
	/// The ShowGift constants are milliseconds passed to setTimeOut in ShowScoreReward.
	/// </summary>
	private const int ShowGiftEffect = 200; // 打开界面后奖励弹出的动画播放时间
	
	private const int ShowGiftDelay = 100;
	
	private const int ShowGiftInterval = 150; // 奖励生成间隔
	
	private const int ShowGiftFadeTime = 150;

	private const float ScoreSliderLength = 480f; // 进度条长度
	
	private const float ScoreGiftOffset = 65f; // 奖励Item突出偏移

	#region UI框架

	protected override UIModel createModel()
	{
		return _model = new UIModel_chartsUI();
	}

	private UISScrollView<UIElement_chartsItem> RankScrollView => _model.sScrollView_list;

	/// <summary>
	/// Looked up by efq on every access and may be null. onEnter hides the screen in that case.
	/// </summary>
	private GSubsectionRankConfig RankConfig => GSubsectionRankConfig.getG(efq);

	/// <summary>
	/// Falls back to 42 when RankConfig is null or not a SubsectionRankConfig.
	/// </summary>
	private int ActivityId => (RankConfig as SubsectionRankConfig)?.bindActivityID ?? 42;

	/// <summary>
	/// Reward tiers for efq in id order, re-queried on every access. ShowRankItem treats rankMin as
	/// inclusive and rankMax as exclusive, except for the last tier, whose rankMax is inclusive.
	/// </summary>
	private List<GSubsectionRankRewardConfig> RewardConfigs
	{
		get
		{
			List<GSubsectionRankRewardConfig> list = GSubsectionRankRewardConfig.getGDic().Where(m => m.functionID == efq).OrderBy(n => n.id).ToList();
			return list;
		}
	}

	/// <summary>
	/// Upper rank bound of the last tier. It needs at least one tier for efq; an empty list makes
	/// the index -1.
	/// </summary>
	private int RankMax => RewardConfigs[RewardConfigs.Count - 1].rankMax;

	private PlayerSubsectionPageShowTool RankShowTool => hme.func.getSubsectionPageShowTool(efq);

	private PlayerSubsectionRankTool RankTool => hme.func.getSubsectionRankTool(efq);

	private PlayerSubsectionPageShowTool PageShowTool => RankTool.getPageShowTool();

	private PlayerRankData RankSelfData => RankTool.getRankData();

	private int RankSelfNumber => RankTool.getRank();

	private long RankSelfScore => RankSelfData.value;

	/// <summary>
	/// Wires the buttons, the scroll view's per-row callback and the player events. The page
	/// refresh event drives the list rebuild, two events route to OnGainReward and one rebuilds the
	/// score bar.
	/// </summary>
	protected override void init()
	{
		base.init();
		_model.Button_close.click = OnBtnCloseClick;
		_model.Button_help.click = OnBtnHelpClick;
		_model.Button_play.click = OnBtnGoClick;

		_model.Level_Button_play.click = OnBtnPlayClick;
		_model.Node_quickTask_Button.click = OnTaskClick;

		RankScrollView.setDataAction(UpdateList);

		registPlayerEventListener(60, OnFuncRefreshSubsectionPageShow);
		registPlayerEventListener(607, OnGainReward);
		registPlayerEventListener(615, OnGainReward);
		registPlayerEventListener(632, OnRefreshSubSectionRankRewardScore);
	}

	/// <summary>
	/// Hides immediately when offline, when efq is not positive, or when no RankConfig exists.
	/// Otherwise it sets up the title, timer, rewards, list and score bar, then starts the slide-in
	/// animation.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();

		if (!hme.hsystem.checkOnline()) // 检查网络
		{
			hide();
			return;
		}
		if (efq <= 0)
		{
			hide();
			return;
		}
		if (RankConfig == null)
		{
			hide();
			return;
		}

		if (hme.hactivity.CheckIsFirstOpen(ActivityId)) // 检查首次打开
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.SubsectionRank_help_title, GTextEnum.SubsectionRank_help_word, ActivityId, true);
			// The key efq * 1000 + 2 (379002 for efq 379) is the same flag LoadRankList reads to
			// decide whether to preload cached pages.
			HGameC.player.system.saveKeepBoolean(efq * 1000 + 2, false); // 活动首次打开后不能再显示活动介绍
			hme.hactivity.SetIsFirstOpen(ActivityId);
		}
		
		InitTime();

		_model.transform.localPosition = Vector3.zero;
		_model.gift.setActive(false);
		_model.Mask.setActive(false);
		_model.Text_title.setString(RankConfig.title);

		_isLoadingRanking = true;
		_rankingIndex = 0;
		
		// Order matters. ShowReward creates the tier item slots, ShowLeftNoneEff turns every tier
		// glow off before any rank highlights one, and LoadRankList may immediately process cached
		// data that uses both.
		ShowReward();
		ShowLeftNoneEff();
		LoadRankList();
		_model.score_box.setActive(false); // 默认隐藏积分进度条
		_giftPos.Clear();
		_giftIcon.Clear();
		_rewardIds.Clear();
		ShowScoreReward(true);
		
		// Starts left3/right3 one screen width off to each side, top3 one screen height above, and
		// the intro and bottom groups fully transparent. After the open animation they tween back
		// over 0.3 s, and the fades follow 300 ms later.
		_model.left3.transform.localPosition = new Vector2(-BaseSetting.Real_Width, _model.left3.transform.localPosition.y);
		_model.right3.transform.localPosition = new Vector2(BaseSetting.Real_Width, _model.right3.transform.localPosition.y);
		_model.top3.setActive(false);
		_model.top3.transform.localPosition = new Vector2(_model.top3.transform.localPosition.x, BaseSetting.Real_Height);
		CanvasGroup intro = _model.introduction.transform.GetComponent<CanvasGroup>();
		if(intro != null)
		{
			intro.alpha = 0;
		}
		CanvasGroup rank = _model.bottom3.transform.GetComponent<CanvasGroup>();
		if(rank != null)
		{
			rank.alpha = 0;
		}
		setTimeOut(() =>
		{
			_model.left3.transform.DOLocalMoveX(0, RankUpScrollDelay);
			_model.right3.transform.DOLocalMoveX(0, RankUpScrollDelay);

			_model.top3.setActive(true);
			_model.top3.transform.DOLocalMoveY(0, RankUpScrollDelay);

			setTimeOut(() =>
			{
				if(intro != null)
				{
					intro.DOFade(1, RankUpScrollDelay);
				}
				if(rank != null)
				{
					rank.DOFade(1, RankUpScrollDelay);
				}
			}, 300);
		}, GGlobal.uiOpenCloseAnimationTime);

		EventTracker.Instance().Add("activity_scope", "2").Add("functionid", efq).Add("secondary_ID", -1).LogEvent("enter_function");
	}

	protected override void onExit()
	{
		base.onExit();
		RankShowTool?.closePage();
		// Kills only the most recent step of the rank-up chain. Steps queued in OnComplete
		// callbacks never start once it is killed.
		if (_currentTween != null && _currentTween.IsPlaying()) _currentTween.Kill();
		ClearJoinActive();
	}

	private void InitTime()
	{
		_model.text_warning.setActive(false);
		
		if (RankConfig == null)
		{
			return;
		}
		
		// Skipped when no config exists. The warning text is hidden in either case.
		initTime(ActivityId, _model.node_time2.transform);
	}

	/// <summary>
	/// Sets _isActivityEnd before refreshing, so ProcessRankData keeps only the top three rows and
	/// ShowRankUi limits the self position to rank 4. The final ShowScoreReward call returns early
	/// and leaves the score bar hidden.
	/// </summary>
	protected override void onActivityEnd()
	{
		base.onActivityEnd();
		_isActivityEnd = true;
		// 请求一次最终数据
		OnFuncRefreshSubsectionPageShow();
		RankScrollView.scrollView.lockScroll = true;
		_model.Node_quickTask.setActive(false);
		_model.Level.setActive(false);
		_model.Text_over.setString(GTextEnum.Rank_over_desc);
		_model.score_scroll.setActive(false);
		_model.Mask.setActive(true);
		ShowScoreReward(false);
	}

	/// <summary>
	/// The coin effect shows up to GGlobal.level_btn_eff_level. A multi-core function takes its own
	/// refresh path and skips the level text, winstreak and play image.
	/// </summary>
	private void RefreshLevelButton()
	{
		int level = hme.hrole.getNormalLeveLevel();
		// 刷新主线路金币特效
		_model.Level_texiao.setActive(level <= GGlobal.level_btn_eff_level);

		if (hme.multiCore.GetCurrFuncId() > 0)
		{
			// 多核任务
			RefreshMultiCoreLevel();
			return;
		}

		_model.Level_Button_play.setTextString($"{level}");

		if (hme.hrole.isRealMaxLevel())
		{
			_model.Level_max.setActive(true);
		}
		else
		{
			_model.Level_max.setActive(false);
		}

		RefreshWinst();

		// The play image is only reloaded when a map level config exists for the mapped level id.
		int id = hme.hrole.getRealMapLevelLevel(level);

		if (GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), id) == null)
		{
			return;
		}

		_model.Level_Image_play.load("uiTexture/newUI/mainUI/Maininterface_ui_play_01.png");
	}

	private void RefreshMultiCoreLevel()
	{
		bool isRealMax = HGameC.player.multiCore.isRealMaxLevel();
		
		_model.Level_max.setActive(isRealMax);
		_model.Level_texiao.setActive(!isRealMax);
		
		int level = HGameC.player.multiCore.getNormalLeveLevel();
		_model.Level_Button_play.setTextString($"{level}");
	}

	/**
	 * 刷新winstreak
	 */
	private void RefreshWinst()
	{
		bool show = false;
		bool showNum = false;
		// The first activity check takes precedence. The streak number shows only when the
		// matching data reports a winning streak of at least 1, while the icon shows whenever
		// either activity is joinable.
		if (hme.hactivity.checkCanJoinActivityForG(445))
		{
			show = true;
			WinningStreakRankData data = hme.winningStreakRank.getHPartData().funcDataMap[541];
			if (data != null)
			{
				showNum = data.winningStreakNum >= 1;
			}
		}
		else if (hme.hactivity.checkCanJoinActivityForHasJoin(29, false, true, false))
		{
			show = true;
			int funcId = GActivityConfig.getG(29).functionID;
			BuildingGroupSkinData data = hme.buildingGroupSkin.getBuildingGroupSkinData(funcId);
			if (data != null)
			{
				showNum = data.winningStreakNum >= 1;
			}
		}

		_model.Level_winst.setActive(showNum);
		_model.Level_Image_winst.setActive(show);
	}

	/** 显示介绍 */
	private void ShowIntroduction()
	{
		_model.introduction.setActive(true);
		_model.list.setActive(false);

		_model.Text_join.setString(RankConfig.joinDes);
		_model.Text_join2.setString(RankConfig.joinDes2);
		_model.img_score.load(RankConfig.desIcon);
		_model.img_smallScore.load(RankConfig.desIcon);
		// Shows score 0 when the rank tool has no data for the player.
		_model.Text_score.setString(string.Format(GTextEnum.SubsectionRank_score, RankSelfData != null ? RankSelfScore : 0));
		_model.Button_play.transform.localScale =Vector3.one;

		if (hme.hfunc.hasJoinFuncByAcId(RankConfig.bindActivityID)) // 已经参加
		{
			if (hme.hactivity.checkCanJoinActivityForG(RankConfig.bindActivityID))
			{
				if (GFunctionConfig.getFunRevertMainID(RankConfig.id) == 379)
				{
					_model.Node_quickTask.setActive(true);
					_model.Level.setActive(false);
				}
				else
				{
					_model.Node_quickTask.setActive(false);
					_model.Level.setActive(true);
				}
			}

			_model.Button_play.setActive(false);
		}
		else // 没参加
		{
			_model.Level.setActive(false);
			_model.Node_quickTask.setActive(false);
			_model.Button_play.setActive(true);
			_model.Button_play.setTextString(GTextEnum.Join_activity);
		}
	}

	/// <summary>
	/// Self rows are hidden inside the list because the player is drawn in the floating _model.self
	/// element instead.
	/// </summary>
	private void UpdateList(UIElement_chartsItem element, object obj)
	{
		RankItem data = obj as RankItem;
		if (data == null)return;
		if (data.IsSelf)
		{
			element.setActive(false);
			return;
		}
		ShowRankItem(element, data);
	}

	private void ShowRankItem(UIElement_chartsItem element, RankItem data)
	{
		// The element is hidden first, so a null row leaves a recycled element hidden rather than
		// showing stale content.
		element.setActive(false);

		if (data == null) return;

		element.setActive(true);

		bool self = data.IsSelf;
		
		element.Image_self.setActive(self);
		element.Image_other.setActive(!self);

		element.Image_number.setActive(false);
		element.Image_number1.setActive(false);
		element.Image_number2.setActive(false);
		element.Image_number3.setActive(false);
		element.Image_number4.setActive(false);
		// Ranks 1–3 use dedicated badge images. Any other rank, including 0 for an unranked self
		// row, shows the generic badge with the number as text.
		switch (data.Number)
		{
			case 1:
				element.Image_number1.setActive(true);
				break;
			case 2:
				element.Image_number2.setActive(true);
				break;
			case 3:
				element.Image_number3.setActive(true);
				break;
				default:
					element.Image_number.setActive(true);
					element.Text_number.setString($"{data.Number}");
					break;
			}

		element.Image_score.load(RankConfig.desIcon);

		element.Button_box.setActive(false);

		for (int i = 0; i < RewardConfigs.Count; i++)
		{
			GSubsectionRankRewardConfig reward = RewardConfigs[i];
			
			// Example with tiers [1,2), [2,3), [3,4) and a last tier 4..10: rank 3 matches the
			// third tier, and rank 10 matches only through the inclusive check on the last tier.
			// Ranks outside every tier keep the box hidden.
			if (reward.rankMin <= data.Number && data.Number < reward.rankMax || i == RewardConfigs.Count - 1 && reward.rankMin <= data.Number && data.Number <= reward.rankMax)
			{
				element.Button_box.setActive(true);
				element.Button_box.gameObject.GetComponent<ImageLoader>().load(reward.rewardIcon2);
				element.Button_box.click = () =>
				{
					SList<ItemData> list = RewardConfig.get(reward.rewardID).getShowItems();
					HGameUI.itemTips.showTips(this, list, element.Button_box.gameObject, true, false);
				};
				break;
			}
		}

		// Target head size after loading. For the self row it is 140 on the facebook platform and
		// 200 otherwise. For other players with role data it is 140 when portraitID is 0 and 200
		// otherwise.
		Vector2 headSize = self ? ("facebook".Equals(me.role.getPartData().platform) ? _avatarFbSize : _avatarSize) : _avatarSize;
		if (!self)
		{
			if (data.Role != null)
			{
				if (data.Role.portraitID == 0)
				{
					headSize = _avatarFbSize;
				}
				else
				{
					headSize = _avatarSize;
				}
			}
		}
		// The size is reset to 200 first, so a recycled element does not keep the previous row's
		// size while the new image loads.
		element.Image_head.transform.sizeDelta = _avatarSize;
		ImageLoader loader = element.Image_head.imageLoader;
		// Tags the loader with this row's rank. The async callback below compares it, so a sprite
		// arriving after the element has been reused for another rank is dropped.
		loader.name = $"{data.Number}";

		// 真玩家
		if (data.Role != null)
		{
			try
			{
				LoadHeadImg(loader, data.Role, (sprite) =>
				{
					try
					{
						if (!sprite)
						{
							return;
						}
						
						// Each guard drops the sprite if the screen closed, or if the loader or
						// its image is missing, inactive or reassigned.
						if (!isShow)
						{
							return;
						}
						
						if (loader == null)
						{
							return;	
						}

						if (!loader.image.IsActive())
						{
							return;
						}

						if (!loader.gameObject.activeSelf)
						{
							return;
						}

						if (loader.name != $"{data.Number}")
						{
							return;
						}
								
						loader.image.sprite = sprite;
						
						element.Image_head.transform.sizeDelta = headSize;
					}
					catch(Exception e)
					{
						Ctrl.errorLog(e);
					}
				});

				element.Image_border.load(GRoleSkinConfig.getG(2, data.Role.frameID).iconPath);
			}
			catch(Exception e)
			{
				Ctrl.errorLog(e);
			}
		}
		else
		{
			// Rows without role data are robots. They load the configured avatar, resize once
			// loading finishes, and always use border skin 12.
			element.Image_head.imageLoader.setOverFunc(() =>
			{
				element.Image_head.transform.sizeDelta = headSize;
			});
			element.Image_head.imageLoader.load(data.Avatar);
			// 假玩家
			element.Image_border.load(GRoleSkinConfig.getG(2, 12).iconPath);
		}

		element.Text_name_self.setActive(data.IsSelf);
		element.Text_name_other.setActive(!data.IsSelf);
		if (data.IsSelf)
		{
			element.Text_name_self.setString(GGameUtils.RankPlayerItemName(data.Nickname));
		}
		else
		{
			element.Text_name_other.setString(GGameUtils.RankPlayerItemName(data.Nickname));
		}
		
		// 积分
		long showScore = data.Count;
		if(data.IsSelf)
		{
			int functionID = efq;
			switch (functionID)
			{
				case 379:
				case 380:
				{
					AchievementData achievementData = hme.subsectionRank.getHPartData().runningDataMap.get(efq);
					if(achievementData != null)
					{
						showScore = achievementData.task.num * GSubsectionRankConfig.getG(efq).scoreRate;
					}
					break;
				}
				case 541:
				{
					WinningStreakRankData winningStreakRankData = hme.winningStreakRank.getHPartData().funcDataMap.get(efq);
					if(winningStreakRankData != null)
					{
						showScore = winningStreakRankData.totalScore;
					}
					break;
				}
			}
		}
		// Shortened to at most 5 characters for display.
		element.Text_score.setString(NumberUtil.SimplifyNumberLength(showScore, 5));
	}

	/** 显示排行 */
	private void ShowRankUi()
	{
		_model.introduction.setActive(false);
		_model.list.setActive(true);

		if (RankConfig == null) //没参加
		{
			_model.Node_quickTask.setActive(false);
			_model.Level.setActive(true);
		}
		else
		{
			if (hme.hactivity.checkCanJoinActivityForG(RankConfig.bindActivityID))
			{
				if (GFunctionConfig.getFunRevertMainID(RankConfig.id) == 379)
				{
					_model.Node_quickTask.setActive(true);
					_model.Level.setActive(false);
				}
				else
				{
					_model.Node_quickTask.setActive(false);
					_model.Level.setActive(true);
				}
			}
		}

		if (_selfData != null)
		{
			ShowRankItem(_model.self, _selfData);
			
			// After the activity ends only the top three rows remain, so a lower rank is
			// positioned as rank 4, right under them. Example: rank 12 gives 4 * -125 = -500
			// instead of -1500.
			int temRank = _selfData.Number > 3 ? 4 : _selfData.Number;
			_selfPosition = (_isActivityEnd ? temRank : _selfData.Number) * -ChartsItemHeight;
			ScrollShowList();
			return;
		}
		
		if (RankSelfData != null)
		{
			RankItem self = new RankItem
			{
				IsSelf = true,
				Number = RankSelfNumber,
				Role = hme.hrole.createRoleShowData() as HRoleShowData,
				Nickname = hme.role.name,
				Count = RankSelfScore,
			};
			ShowRankItem(_model.self, self);
			
			RefreshLeftReward(self.Number);
			
			// Places the self row one row past the end of the loaded list.
			_selfPosition = (_dataList.Count + 1) * -ChartsItemHeight;
			
			ShowBigSelf(0);
			
			RankScrollView.scrollView.setScrollPosChangeAction(ShowBigSelf);
		}
	}

	/// <summary>
	/// Maps the scroll position to the self row's y and clamps it to [SelfItemBottomY,
	/// SelfItemTopY]. Example: _selfPosition -875 at position 0 gives -483, clamped to -253. At
	/// position -875 it gives 392, clamped to 270. Once -position passes (rows - 4) * 125 (2000 for
	/// 20 rows), the next page is requested.
	/// </summary>
	private void ShowBigSelf(float position)
	{
		float y = _selfPosition - position + SelfItemScrollOffset;
		if (y > SelfItemTopY)
		{
			y = SelfItemTopY;
		}
		
		if (y < SelfItemBottomY)
		{
			y = SelfItemBottomY;
		}

		_model.self.transform.localPosition = new Vector3(SelfItemX, y);
		
		// 加载更多
		float dataPosition = (_dataList.Count - 4) * ChartsItemHeight;
		if (-position > dataPosition)
		{
			LoadNewRanking();
		}
	}

	private void ScrollShowList()
	{
		ShowLeftNoneEff();
		
		// Rank saved on the previous visit, under slot 3 of efq. 0 means none is stored.
		int lastNumber = hme.hsystem.getFuncSaveKeepIntInt(efq, 3);
		UISScrollView<UIElement_chartsItem> scrollList = _model.sScrollView_list;
		// Detaches the pin callback so the scripted scroll below does not move the self row. Each
		// branch reattaches it at the end.
		scrollList.scrollView.setScrollPosChangeAction(null);

		// Start position: the last five rows, or the row near the previous rank if that is higher
		// up, never past 0. Example: 20 rows and lastNumber 10 give max(-1875, -875) = -875.
		float curPos = (_dataList.Count - 5) * -ChartsItemHeight;
		if (lastNumber > 0)
		{
			curPos = Math.Max(curPos, (lastNumber - 3) * -ChartsItemHeight);
		}
		curPos = Math.Min(0, curPos);
		
		scrollList.scrollView.setScrollPosion(curPos);// 设置初始值
		
		float finalPos;
		// Target position: the top for ranks 1–2 or lists under five rows, the last five rows for
		// ranks within the final three, and otherwise the row two above the player. Example: rank
		// 5 gives -250.
		if (_selfData.Number < 3 || _dataList.Count < 5)
		{
			finalPos = 0;
		}
		else if (_selfData.Number > _dataList.Count - 3)
		{
			finalPos = (_dataList.Count - 5) * -ChartsItemHeight;
		}
		else
		{
			finalPos = (_selfData.Number - 3) * -ChartsItemHeight;
		}

		
		// Animates when the start lies below the target or the rank improved. Example: curPos -875
		// and finalPos -250 give a 625 distance, 625 / 125 * 0.2 = 1.0 s, clamped to 0.5–2 s.
		if (curPos < finalPos || _selfData.Number < lastNumber)
		{
			_model.self.transform.localPosition = new Vector3(SelfItemX, SelfItemMiddleY);
			_model.self.transform.localScale = Vector3.one * SelfItemFinalScale;

			_currentTween = _model.self.transform.DOScale(Vector3.one * SelfItemBigScale, 0.8f)
				.SetEase(Ease.InOutQuart).OnComplete(delegate
				{
					float distance = finalPos - curPos;
					setTimeOut(delegate
					{
						float time = Math.Abs(distance) / ChartsItemHeight * 0.2f;
						time = MathUtils.clamp(time, 0.5f, 2);

						_currentTween = DOTween.To(() => curPos, pos =>
						{
							curPos = pos;
							scrollList.scrollView.setScrollPosion(curPos);
						}, finalPos, time).SetEase(Ease.InOutQuart).OnComplete(delegate
						{
							int selfRank = _selfData.Number;
							// Rank 1 lifts the row to the top slot and rank 2 to 143.5. Other
							// ranks only settle the scale. Each case then shakes the screen,
							// lights the matching tier glow and turns the others off. Ranks beyond
							// RankMax light none.
							switch (selfRank)
							{
								case 1:
									_currentTween = _model.self.transform.DOLocalMoveY(SelfItemTopY, 0.2f).OnComplete(delegate
									{
										_currentTween = _model.self.transform.DOScale(Vector3.one * SelfItemFinalScale, 0.1f).SetEase(Ease.InQuart).OnComplete(delegate
										{
											_model.transform.DOShakePosition(RankUpScrollDelay, new Vector3(50, 50), 10, 90, false, true);

											_model.prize_1_up.transform.parent.parent.Find("eff").transform.gameObject.SetActive(true);
											ShowLeftEffUnActive(new List<int> {2,3,4});
										});
										scrollList.scrollView.setScrollPosChangeAction(ShowBigSelf);
									});
									break;
								case 2:
									_currentTween = _model.self.transform.DOLocalMoveY(143.5f, 0.2f).OnComplete(delegate
									{
										_currentTween = _model.self.transform.DOScale(Vector3.one * SelfItemFinalScale, 0.1f).SetEase(Ease.InQuart).OnComplete(delegate
										{
											_model.transform.DOShakePosition(RankUpScrollDelay, new Vector3(50, 50), 10, 90, false, true);

											_model.prize_2.transform.parent.Find("eff").transform.gameObject.SetActive(true);
											ShowLeftEffUnActive(new List<int> {1,3,4});
										});
										scrollList.scrollView.setScrollPosChangeAction(ShowBigSelf);
									});
									break;
								default:
									_currentTween = _model.self.transform.DOScale(Vector3.one * SelfItemFinalScale, 0.1f).SetEase(Ease.InQuart).OnComplete(delegate
									{
										_model.transform.DOShakePosition(RankUpScrollDelay, new Vector3(50, 50), 10, 90, false, true);
										if(_selfData.Number == 3)
										{
											_model.prize_3.transform.parent.Find("eff").transform.gameObject.SetActive(true);
											ShowLeftEffUnActive(new List<int> {1,2,4});
										}
										else if(_selfData.Number <= RankMax)
										{
											_model.prize_4.transform.parent.Find("eff").transform.gameObject.SetActive(true);
											ShowLeftEffUnActive(new List<int> {1,2,3});
										}
									});
									RankScrollView.scrollView.setScrollPosChangeAction(ShowBigSelf);
									break;
							}
						});
					}, 300);
				});
		}
		else
		{
			// No climb to show: the view jumps straight to the target and lights the current tier.
			RefreshLeftReward(_selfData.Number);
			
			RankScrollView.scrollView.setScrollPosChangeAction(ShowBigSelf);
			scrollList.scrollView.setScrollPosion(finalPos);
			_model.self.transform.localScale = Vector3.one * SelfItemFinalScale;
		}
		
		// 保存上次进入排行榜时玩家所在的名次
		hme.hsystem.setFuncSaveKeepIntInt(efq, 3, _selfData.Number);
	}

	/// <summary>
	/// Players who have not joined see only the intro while the activity runs. Otherwise the cached
	/// list is processed at once when the preload flag is set, and pages 0.._rankingIndex are
	/// requested again. Example: 45 cached entries at 20 per page give (45 - 1) / 20 = 2.
	/// </summary>
	private void LoadRankList()
	{
		if (!hme.hfunc.hasJoinFuncByFuncId(efq)
			&& !_isActivityEnd)
		{
			ShowIntroduction();
			return;
		}
		SList<KeyData> list = RankShowTool.getList();
		if (hme.system.getKeepBoolean(efq * 1000 + 2) && list != null && list.length() > 0) // 只在第一次进入的时候根据存储做预加载
		{
			_rankingIndex = (list.length() - 1) / RankShowTool.getEachPageShowMax();
			OnFuncRefreshSubsectionPageShow();
		}
		else
		{
			ShowIntroduction();
		}

		// Closes the page before re-requesting pages 0.._rankingIndex. _loadingPage is set to
		// match, so only the last resulting refresh event is processed.
		RankShowTool.closePage();

		if (_rankingIndex < 0)
		{
			_rankingIndex = 0;
		}
		_loadingPage = _rankingIndex;
		for (int i = 0; i <= _rankingIndex; i++)
		{
			RankShowTool.setCurrentPage(i);
		}

		RefreshLevelButton();
	}

	/** 加载更多数据 */
	private void LoadNewRanking()
	{
		if (_isLoadingRanking) return;

		_isLoadingRanking = true;

		SList<KeyData> list = PageShowTool.getList();
		if (list != null && list.length() < PageShowTool.getEachPageShowMax() * (_rankingIndex + 1))
		{
			// 没有更多数据了
			return;
		}
		_rankingIndex++;
		PageShowTool.setCurrentPage(_rankingIndex);
	}

	/// <summary>
	/// Event args are an int[] whose first element is the function id. Events for other ids, and
	/// those counted in _loadingPage, are ignored. A call without args, as in LoadRankList and
	/// onActivityEnd, always processes the current list.
	/// </summary>
	private void OnFuncRefreshSubsectionPageShow(object args = null)
	{
		if (args != null)
		{
			int[] args1 = args as int[];
			if (args1 == null) return;

			if (args1.Length < 1)
				return;
			if (args1[0] != efq)
				return;

			if (_loadingPage > 0)
			{
				_loadingPage--;
				return;
			}
		}

		_isLoadingRanking = false;
		SList<KeyData> list = PageShowTool.getList();
		
		ProcessRankData(list);
		
		RankScrollView.setDataList(_dataList);

		// An empty list falls back to the intro. ProcessRankData always appends a self row,
		// though, so after it runs the list is empty only when that row was also filtered out.
		if (_dataList.length() > 0)
		{
			ShowRankUi();
			return;
		}

		ShowIntroduction();
	}

	/// <summary>
	/// Rank comes from list position (i + 1). Robots take their name and avatar from
	/// GRobotRankConfig, and players are matched to the local player by playerID.
	/// </summary>
	private void ProcessRankData(SList<KeyData> list)
	{
		_dataList.clear();
		_selfData = null;
		for (int i = 0; i < list.length(); i++)
		{
			KeyData key = list[i];

			RankItem data = new RankItem
			{
				Number = i + 1,
				IsSelf = false
			};

			if (key is RobotPlayerRankData robot)
			{
				GRobotRankConfig robotV2 = GRobotRankConfig.getG(robot.id);
				data.Count = robot.value;
				data.Nickname = robotV2.name;
				data.Avatar = robotV2.avatar;
			}
			else if (key is PlayerRankData player)
			{
				if (player.showData.playerID == hme.hrole.playerID)
				{
					data.IsSelf = true;
					_selfData = data;
				}

				data.Count = player.value;
				if (player.showData is HRoleShowData hRoleShowData)
				{
					data.Nickname = hRoleShowData.name;
					data.Role = hRoleShowData;
				}
			}

			// After the activity ends only ranks 1–3 are kept, even when the self row is lower.
			if (_isActivityEnd)
			{
				if (data.Number <= 3)
				{
					_dataList.add(data);
				}
			}
			else
			{
				_dataList.add(data);
			}
		}

		// When the player is not in the list, a self row is appended using the rank tool's rank
		// and score, or 0 when it has no data.
		if (_selfData == null)
		{
			_selfData = new RankItem
						{
							IsSelf = true,
							Number = RankSelfData != null ? RankSelfNumber : 0,
							Role = hme.hrole.createRoleShowData() as HRoleShowData,
							Nickname = hme.role.name,
							Count = RankSelfData != null ? RankSelfScore : 0,
						};
			_dataList.add(_selfData);
		}
	}

	/// <summary>
	/// Ignores int args for other function ids, then closes and re-requests pages 0.._rankingIndex
	/// with the same skip count as LoadRankList.
	/// </summary>
	private void OnFuncRefreshSubsectionRank(object args = null)
	{
		if (args != null && args is int info)
		{
			if (info != efq)
			{
				return;
			}
		}
		RankShowTool.closePage();

		if (_rankingIndex < 0)
		{
			_rankingIndex = 0;
		}
		
		_loadingPage = _rankingIndex;
		for (int i = 0; i <= _rankingIndex; i++)
		{
			RankShowTool.setCurrentPage(i);
		}
	}

	#endregion

	#region 界面组件回调

	private void OnBtnCloseClick()
	{
		PeltaLorLog.Instance.GpLogActivityRejectClick(ActivityId, efq);
		hide();
	}

	private void OnBtnHelpClick()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.SubsectionRank_help_title, GTextEnum.SubsectionRank_help_word, ActivityId, true);
	}

	/// <summary>
	/// Joins the bound activity and refreshes the red point for the function, then opens the join
	/// display built from the score-box gift lists.
	/// </summary>
	private void OnBtnGoClick()
	{
		if (!hme.hsystem.checkOnline())
		{
			return;
		}
		
		if (RankConfig != null)
		{
			hme.hfunc.joinFunc(RankConfig.bindActivityID);
		}

		switch (efq)
		{
			case 379:
				GameC.redPoint.refreshOne(75);
				break;
			case 380:
				GameC.redPoint.refreshOne(76);
				break;
			case 541:
				GameC.redPoint.refreshOne(74);
				break;
		}

		ShowJoinActivity();
	}

	/// <summary>
	/// The local RankConfig shadows the property. Without a config a random map task opens, and
	/// otherwise the configured jump UI.
	/// </summary>
	private void OnTaskClick()
	{
		PlaySoundByID(156);
		GSubsectionRankConfig RankConfig = GSubsectionRankConfig.getG(efq);
		if (RankConfig == null)
		{
			HGameC.player.building.OpenMapTaskRandom();
		}
		else
		{
			HGameC.ui.showUIByTypeArgs(RankConfig.jumpUIArgs);
		}
	}

	private void OnBtnPlayClick()
	{
		hme.hrole.enterMainLevel();
	}

	#endregion

	/// <summary>
	/// Rebuilds the left reward columns. Only tiers 0–3 get slots, tier 0 is split into two rows,
	/// and later tiers are cut to three items. The items are gathered in tier order and assigned to
	/// the created slots by index.
	/// </summary>
	private void ShowReward()
	{
		_itemCommonShowTools.clear();
		DestroyRewardGameObj();
		
		SList<ItemData> items = new SList<ItemData>();
		Text left4 = _model.prize_4.transform.parent.Find("Text").GetComponent<Text>();
		left4.gameObject.SetActive(false);
		List<GSubsectionRankRewardConfig> rewardConfigs = RewardConfigs;
		for (int i = 0; i < rewardConfigs.Count; i++)
		{
			GSubsectionRankRewardConfig rewardConfig = rewardConfigs[i];
			
			var list = RewardConfig.get(rewardConfig.rewardID).getShowItems();
			// X1通道只显示三个奖励
			if (i >= 1)
			{
				list.cutToLength(3);
			}
			switch (i)
			{
				case 0:
					// First half, rounded up, goes to the upper row. Five items give 3 up and 2
					// down.
					double count = Math.Ceiling(list.length() / 2f);
					for (int j = 0; j < list.length(); j++)
                    {
	                    AddItemChild(true, j < count ? _model.prize_1_up.transform : _model.prize_1_down.transform);
                    }
					break;
				case 1:
					for (int j = 0; j < list.length(); j++)
					{
						AddItemChild(true, _model.prize_2.transform);
					}
					break;
				case 2:
					for (int j = 0; j < list.length(); j++)
					{
						AddItemChild(true, _model.prize_3.transform);
					}
					break;
				case 3:
					left4.gameObject.SetActive(true);
					// A single rank shows as one number. Otherwise it shows a range whose end is
					// rankMax - 1, or rankMax for the last tier. Example: 4..11 shows "4~10" as a
					// middle tier and "4~11" as the last.
					string rankText = rewardConfigs[i].rankMin == rewardConfigs[i].rankMax - 1
						? $"{rewardConfigs[i].rankMin}"
						: $"{rewardConfigs[i].rankMin}~{rewardConfigs[i].rankMax - (i == rewardConfigs.Count - 1 ? 0 : 1)}";
					
					left4.text = rankText;
					for (int j = 0; j < list.length(); j++)
					{
						AddItemChild(true, _model.prize_4.transform);
					}
					break;
			}
			items.addAll(list);
		}

		for (int i = 0; i < _itemCommonShowTools.length(); i++)
		{
			_itemCommonShowTools[i].itemData(items[i]);
			_itemCommonShowTools[i].setActive(true);
		}
	}

	private void DestroyRewardGameObj()
	{
		Utility.ClearChild(_model.prize_1_up.transform);
		Utility.ClearChild(_model.prize_1_down.transform);
		Utility.ClearChild(_model.prize_2.transform);
		Utility.ClearChild(_model.prize_3.transform);
		Utility.ClearChild(_model.prize_4.transform);
	}
	
	/// <summary>
	/// Clones the item prefab under the given slot, copying the prefab's local transform, and
	/// registers a show tool for it. ShowReward fills the tools in creation order.
	/// </summary>
	private void AddItemChild(bool isShowX1, Transform fatherTrans)
	{
		GameObject obj = UnityEngine.Object.Instantiate(_model.item_prefab.gameObject, fatherTrans.transform, false);
		obj.name = fatherTrans.name + "__";
		obj.transform.localRotation = _model.item_prefab.gameObject.transform.localRotation;
		obj.transform.localPosition = _model.item_prefab.gameObject.transform.localPosition;
		obj.transform.localScale = _model.item_prefab.gameObject.transform.localScale;

		UIElement_itemCommon2 element = new UIElement_itemCommon2();
		element.init(obj);
		_itemCommonShowTools.add(new ItemCommonShowTool(element, CommonTextPosition.UP, isShowX1, true, true));
	}

	/** 隐藏左侧所有反光效果 */
	private void ShowLeftNoneEff()
	{
		_model.prize_1_up.transform.parent.parent.Find("eff").transform.gameObject.SetActive(false);
		_model.prize_2.transform.parent.Find("eff").transform.gameObject.SetActive(false);
		_model.prize_3.transform.parent.Find("eff").transform.gameObject.SetActive(false);
		_model.prize_4.transform.parent.Find("eff").transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Turns off the glow of each listed tier (1–4). Other numbers are ignored.
	/// </summary>
	private void ShowLeftEffUnActive(List<int> list)
	{
		foreach (int rank in list)
		{
			switch (rank)
			{
				case 1:
					_model.prize_1_up.transform.parent.parent.Find("eff").transform.gameObject.SetActive(false);
					break;
				case 2:
					_model.prize_2.transform.parent.Find("eff").transform.gameObject.SetActive(false);
					break;
				case 3:
					_model.prize_3.transform.parent.Find("eff").transform.gameObject.SetActive(false);
					break;
				case 4:
					_model.prize_4.transform.parent.Find("eff").transform.gameObject.SetActive(false);
					break;
			}
		}
	}
	/// <summary>
	/// Lights the glow for the given rank: tiers 1–3 directly, any higher rank up to RankMax on
	/// tier 4, and nothing beyond RankMax.
	/// </summary>
	private void RefreshLeftReward(int rank)
	{
		switch (rank)
		{
			case 1:
				_model.prize_1_up.transform.parent.parent.Find("eff").transform.gameObject.SetActive(true);
				break;
			case 2:
				_model.prize_2.transform.parent.Find("eff").transform.gameObject.SetActive(true);
				break;
			case 3:
				_model.prize_3.transform.parent.Find("eff").transform.gameObject.SetActive(true);
				break;
			default:
				if (rank <= RankMax)
				{
					_model.prize_4.transform.parent.Find("eff").transform.gameObject.SetActive(true);
				}
				break;
		}
	}

	#region 个人积分进度条部分

	/** 清除积分进度条奖励 */
	private void ClearScoreReward()
	{
		RectTransform rect = _model.score_scroll.transform;
		for (int i = rect.childCount - 1; i >= 0; i--)
		{
			Transform child = rect.GetChild(i);
			if (child.name.Contains("(Clone)"))
			{
				UnityEngine.Object.Destroy(child.gameObject);
			}
		}
		
		_scoreIndexList.forEach(clearTimeOut);
		_scoreIndexList.clear();
	}
	
	private void OnRefreshSubSectionRankRewardScore()
	{
		ShowScoreReward();
	}

	/// <summary>
	/// Builds one box per reward threshold for 379/380 and 541. Any other id, missing streak data,
	/// no thresholds or an ended activity leaves the bar hidden. Boxes sit at 480 * (i + 1) / n +
	/// 65, so four thresholds give 185, 305, 425 and 545.
	/// </summary>
	private void ShowScoreReward(bool isShowAni = false)
	{
		_model.score_scroll.setActive(false);
		
		if (_isActivityEnd) return;
		
		ClearScoreReward();
		ClearJoinActive();

		int totalScore;
		float slider = 0f; // 进度条长度
		SList<int> rewards;
		switch (efq)
		{
			case 379:
			case 380:
			{
				totalScore = hme.subsectionRank.GetSubsectionProgressTotalScore(efq);
				rewards = GSubsectionRankConfig.scoreSectionTool.needScoreDic.get(efq);
				break;
			}
			case 541:
			{
				WinningStreakRankData winningStreakRankData = hme.winningStreakRank.getHPartData().funcDataMap.get(efq);
				if (winningStreakRankData == null)
				{
					return;
				}
				totalScore = winningStreakRankData.totalScore;
				rewards = GWinningStreakMainConfig.scoreSectionTool.needScoreDic.get(efq);
				break;
			}
			default:
			{
				return;
			}
		}
		
		if (rewards == null || rewards.length() <= 0)
		{
			return;
		}

		_model.score_scroll.setActive(true);

		// At or above the last threshold the bar is drawn full. slider stays 0, so the glow check
		// at the end sees rate 0.
		int maxScore = rewards[rewards.length() - 1];
		if (totalScore >= maxScore)
		{
			_model.score_slider.transform.sizeDelta = new Vector2(ScoreSliderLength, _model.score_slider.transform.sizeDelta.y);
			_model.Effect_keep.transform.anchoredPosition = new Vector2(0, ScoreSliderLength);
		}
		
		for (int i = 0; i < rewards.length(); i++)
		{
			int needScore = rewards[i];
			GameObject boxItem = UnityEngine.Object.Instantiate(_model.score_box.gameObject, _model.score_scroll.transform);
			
			UIElement_chart2BoxItem element = new UIElement_chart2BoxItem();
			element.init(boxItem);
			element.setActive(true);
			element.transform.anchoredPosition = new Vector2(0, (ScoreSliderLength * (float) (i + 1) / (float) rewards.length()) + ScoreGiftOffset);

			element.Button_left.setActive(false);
			element.Button_right.setActive(false);

			element.Text_score.setString($"{needScore}");
			UIButton button = element.Button_right;
			button.setActive(true);
			ImageLoader loader = button.transform.GetComponent<ImageLoader>();

			int index = i;
			button.click = () => { OnClickScoreReward(index, button, rewards); };

			element.eff_left.setActive(false);
			element.eff_right.setActive(false);

			int rewardId = 0;
			// The player's level value, passed to GetRewardIDByIndex to choose the reward for each
			// index.
			int reward = hme.hrole.getHPartData().levelLevel;
			bool hasExtraEffect = false;
			switch (efq)
			{
				case 379:
				case 380:
				{
					IntSet set = hme.subsectionRank.getHPartData().gainScoreRewardIndexSetMap.get(efq);
					// Claimed boxes show the open icon. Unclaimed boxes whose threshold is reached
					// animate and get the extra effect.
					loader.load(set.contains(i) ? GGlobal.subsectionRankRewardOpen : GGlobal.subsectionRankRewardClose);
					if (!set.contains(index) && totalScore >= needScore)
					{
						hasExtraEffect = true;
						button.transform.GetComponent<Animator>().enabled = true;
					}
					else
					{
						element.eff_right.setActive(false);
						button.transform.GetComponent<Animator>().enabled = false;
					}
					
					rewardId = GSubsectionRankConfig.scoreSectionTool.GetRewardIDByIndex(efq, index, reward);
			
					break;
				}
				case 541:
				{
					WinningStreakRankData winningStreakRankData = hme.winningStreakRank.getHPartData().funcDataMap.get(efq);
					loader.load(winningStreakRankData.gainScoreRewardIndexSet.contains(i) ? GGlobal.subsectionRankRewardOpen : GGlobal.subsectionRankRewardClose);
					if (!winningStreakRankData.gainScoreRewardIndexSet.contains(index) && winningStreakRankData.totalScore >= needScore)
					{
						hasExtraEffect = true;
						button.transform.GetComponent<Animator>().enabled = true;
						
					}
					else
					{
						element.eff_right.setActive(false);
						button.transform.GetComponent<Animator>().enabled = false;
					}
					
					rewardId = GWinningStreakMainConfig.scoreSectionTool.GetRewardIDByIndex(efq, index, reward);
					break;
				}
			}
			// These lists feed the join-activity display. They are cleared before each build.
			_giftPos.Add(element.Button_right.transform.position);
			_giftIcon.Add(GGlobal.subsectionRankRewardClose);
			_rewardIds.Add(rewardId);
			_model.score_txt.setString($"{totalScore}");

			if (totalScore < maxScore)
			{
				// Only the segment containing the score sets the bar. Example: thresholds
				// 100/200/300/400 with score 250 give 120 * 2 + 120 * 0.5 = 300.
				int lastScore = i <= 0 ? 0 : rewards[i - 1];
				if (lastScore <= totalScore && totalScore < needScore)
				{
					float rewardScoreLength = ScoreSliderLength / rewards.length();
					float sliderLength = rewardScoreLength * i + rewardScoreLength * ((float)(totalScore - lastScore) / (float)(needScore - lastScore));
					_model.score_slider.transform.sizeDelta = new Vector2(sliderLength, _model.score_slider.transform.sizeDelta.y);
					_model.Effect_keep.transform.anchoredPosition = new Vector2(0, sliderLength);
					slider = sliderLength;
				}
			}

			// Boxes start transparent at scale 0.1. The tail effect plays on the first box, and
			// each box pops in at open time + 500 + i * 150 ms (box 2 at +800 ms). Its extra
			// effect appears only after the pop-in.
			if (isShowAni)
			{
				element.Button_left.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);
				element.Button_right.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);
				element.Button_left.transform.localScale = Vector3.one * 0.1f;
				element.Button_right.transform.localScale = Vector3.one * 0.1f;

				element.Effect_tail.setActive(false);

				if (i == 0)
				{
					int showTailEffectIndex = setTimeOut(() =>
					{
						element.Effect_tail.setActive(true);
						Vector3[] path = CardUtility.CalculateQuadraticParameter(new Vector2(500f, 200f), Vector3.zero, new Vector2(100f, -100));
						element.Effect_tail.transform.DOLocalPath(path, 0.2f, PathType.Linear);
					}, GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay + 300);
					_scoreIndexList.add(showTailEffectIndex);
				}

				int showGiftIndex = setTimeOut(() =>
				{
					element.Button_left.transform.GetComponent<Image>().DOFade(1, 0.15f);
					element.Button_right.transform.GetComponent<Image>().DOFade(1, 0.15f);
					element.Button_left.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack);
					element.Button_right.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack).OnComplete(() =>
					{
						element.eff_right.setActive(hasExtraEffect);
					});

				}, GGlobal.uiOpenCloseAnimationTime + 300 + ShowGiftEffect + i * ShowGiftInterval);
				_scoreIndexList.add(showGiftIndex);
			}
			else
			{
				element.eff_right.setActive(hasExtraEffect);
			}
		}
		
		float nowRate = slider / ScoreSliderLength;
		_model.Effect_keep.setActive((nowRate > GGlobal.progressFlashMin && nowRate < GGlobal.progressFlashMax));// 参加路径光效
	}
	/// <summary>
	/// Sends a claim request when the box is unclaimed and its threshold is reached. Otherwise it
	/// shows the reward tips. Exceptions are logged rather than propagated.
	/// </summary>
	private void OnClickScoreReward(int index, UIButton button, SList<int> rewards)
	{
		if (rewards == null || rewards.length() <= 0)
		{
			return;
		}

		try
		{
			int reward = hme.hrole.getHPartData().levelLevel;
			switch (efq)
			{
				case 379:
				case 380:
				{
					GSubsectionRankPartData Data = hme.subsectionRank.getHPartData();

					RewardConfig rewardConfig = RewardConfig.get(GSubsectionRankConfig.scoreSectionTool.GetRewardIDByIndex(efq, index, reward));
					int needScore = rewards[index];
					if (!Data.gainScoreRewardIndexSetMap.get(efq).contains(index) && hme.subsectionRank.GetSubsectionProgressTotalScore(efq) >= needScore)
					{
						ReceiveCloverSubRankGainScoreRewardRequest.create(efq, index).send();
					}
					else
					{
						HGameUI.itemTips.showTips(this, rewardConfig.getShowItems(), button.gameObject, true, false);
					}

					break;
				}
				case 541:
				{
					WinningStreakRankData winningStreakRankData = hme.winningStreakRank.getHPartData().funcDataMap.get(efq);
					RewardConfig rewardConfig = RewardConfig.get(GWinningStreakMainConfig.scoreSectionTool.GetRewardIDByIndex(efq, index, reward));
					int needScore = rewards[index];
					if (!winningStreakRankData.gainScoreRewardIndexSet.contains(index) && winningStreakRankData.totalScore >= needScore)
					{
						ReceiveWinningStreakRankGainRewardRequest.create(efq, index).send();
					}
					else
					{
						HGameUI.itemTips.showTips(this, rewardConfig.getShowItems(), button.gameObject, true, false);
					}

					break;
				}
			}
		}
		catch(Exception e)
		{
			Ctrl.localLogError("排行榜个人积分奖励点击报错"+e);
		}
	}

	/// <summary>
	/// Args are an object[] of function id and index. The reward id lookup uses efq and the
	/// player's level value. With a spine configured, the gift animation plays once before the
	/// items are shown and the bar is rebuilt; otherwise both happen immediately.
	/// </summary>
	private void OnGainReward(object objs)
	{
		int functionId = (int)((object[])objs)[0];
		int index = (int)((object[])objs)[1];
		int reward = hme.hrole.getHPartData().levelLevel;
		int rewardId = 0;
		switch (functionId)
		{
				case 379:
				case 380:
				{
					rewardId = GSubsectionRankConfig.scoreSectionTool.GetRewardIDByIndex(efq, index, reward);
					break;
				}
				case 541:
				{
					rewardId = GWinningStreakMainConfig.scoreSectionTool.GetRewardIDByIndex(efq, index, reward);
					break;
				}
					
		}
		
		PeltaLorLog.Instance.GpLogActivityReward(functionId, rewardId);
		RewardConfig rewardConfig = RewardConfig.get(rewardId);
		if (!string.IsNullOrWhiteSpace(GGlobal.subsectionRankRewardSpine))
		{
			_model.Spine_gift.setOverFunc(() =>
			{
				_model.gift.setActive(true);
				_model.Spine_gift.skeletonGraphic.AnimationState.SetAnimation(0, GGlobal.subsectionRankRewardSpineAction, false).Complete += delegate(TrackEntry entry)
				{
					_model.gift.setActive(false);
					HGameUI.awesomeItem.show(rewardConfig.getShowItems());
					ShowScoreReward();
				};
			});
			_model.Spine_gift.load(GGlobal.subsectionRankRewardSpine);
		}
		else
		{
			HGameUI.awesomeItem.show(rewardConfig.getShowItems());
			ShowScoreReward();
		}
	}
	
	/** 执行GET动画-领取后 */
	private void PlayJoinActivityAnim()
	{
		_giftPos.Clear();
		_giftIcon.Clear(); // 清空礼物图标

		GUIControl.setTouchEnabled(false, 30000); // 不能点击
		_model.Button_play.transform.localScale = Vector3.zero;
		_model.Button_play.transform.DOScale(0, RankUpScrollDelay).onComplete += delegate
		{
			GUIControl.setTouchEnabled(true, 30000); // 可以点击
			OnTaskClick();
		};
	}

	private void ShowIntegralGift()
	{
	}

	/// <summary>
	/// More than three reward ids use the icon-based display. Otherwise the display is built from
	/// the reward ids.
	/// </summary>
	private void ShowJoinActivity()
	{
		if (!hme.hsystem.checkOnline())
		{
			return;
		}

		if (_rewardIds.Count > 3)
		{
			HGameUI.joinActivityDisplay.show(_giftPos, _giftIcon, ShowIntegralGift, PlayJoinActivityAnim);
		}
		else
		{
			HGameUI.joinActivityDisplayItem.show(_giftPos, _rewardIds, ShowIntegralGift, PlayJoinActivityAnim);
		}
	}

	private void ClearJoinActive()
	{
		_giftPos?.Clear();
		_giftIcon?.Clear();
		_rewardIds?.Clear();
	}

	#endregion

	/// <summary>
	/// The local player's own row uses their uid, platform and selected skin slot 1. Others use the
	/// data from their show record.
	/// </summary>
	private void LoadHeadImg(ImageLoader loader, HRoleShowData hRoleShowData, Action<Sprite> callback)
	{
		if (hRoleShowData.playerID == HGameC.player.hrole.playerID)
		{
			bool isFbLogin = "facebook".Equals(HGameC.player.role.getPartData().platform);
			string myId = HGameC.player.hrole.getHPartData().uid;
			int skinId = HGameC.player.hrole.getHPartData().selectRoleSkinMap[1];
			LoadHeadImg(loader, myId, isFbLogin, skinId, callback);
		}
		else
		{
			LoadHeadImg(loader, hRoleShowData.platformAvatar, hRoleShowData.isBindFb, hRoleShowData.portraitID, callback);
		}
	}

	/// <summary>
	/// Only a facebook-bound account with skin 0 loads the default portrait and fetches the real
	/// one asynchronously, passing it to the callback. Skin avatars load directly, and the callback
	/// is not invoked.
	/// </summary>
	private void LoadHeadImg(ImageLoader loader, string fbId, bool isFbLogin, int curSkinId, Action<Sprite> callback)
	{
		if (isFbLogin && curSkinId == 0)
		{
			loader.isAutoNativeSpriteSize = false;
			loader.load(ConstData.FB_DEFAULT_PORTRAIT);
			SdkMnager.ImageUtil.LoadFbImage(fbId, sprite =>
			{
				callback?.Invoke(sprite);
			});
		}
		else
		{
			loader.load(GRoleSkinConfig.getG(1, curSkinId).iconPath);
		}
	}

	/// <summary>
	/// One ranking row. Role is null for robots, which use Avatar instead. Count is the ranked
	/// value.
	/// </summary>
	private class RankItem
	{
		/** 是否是自己 */
		public bool IsSelf;

		/** 排名 */
		public int Number;

		public HRoleShowData Role;
		
		public string Avatar;

		public string Nickname;

		public long Count;
	}
}
