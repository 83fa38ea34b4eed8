/*
 * Runs a dice board activity screen. On entry it copies the player's board state into
 * monopolyData, loads the map prefab and binds each board cell to a RichManData, then lays out the
 * player token, the lap reward panel, the collector tasks, the joker dice list and a 3D dice
 * rendered into a texture. A throw request goes to hme.monoply, and its result comes back through
 * ReceivePlayer, which plays the dice animation and hands the step list to RunPlayer. checkCube
 * then resolves each landing cell: it either starts the next step through NextStepRunPlayer or
 * finishes through RunEnd and checkLoopReward. bet, isAuto, isUserJoker, isDouble, currentDiceData
 * and the touch mask are shared state that these chained callbacks read and reset, so the order of
 * calls matters, and most timing rests on setTimeOut delays and DOTween chains that fire well
 * after the call that schedules them.
 */
using ShineEngine;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Text;
using DG.Tweening;
using GamePlus.utils;
using src.game.view.tool;
using Tripeaks.Framework.Utility;
using hotfix;
using Tripeaks.Utils;
using TriPeaks.UI;
using EngineCore;
using GamePlus.Analysis;
using TriPeaks.Card;
using SubsectionRank;
using Object = UnityEngine.Object;
using TriPeaks.Global;

/// <summary>
/// 大富翁界面
/// </summary>
public class HMonopolyUI : HGameUIBase
{
	/// <summary>
	/// Captured once when the screen object is created. Player-side calls for the bag, currency,
	/// throws, tasks and activity state go through this reference.
	/// </summary>
	private readonly HPlayer hme = HGameC.player;
	private UIModel_monopolyUI _model;
	/// <summary>
	/// Click throttle shared by OnClickDice and OnClickAuto. A click is accepted only while
	/// isOver() is true, and reStart() opens a new wait, so a tap that comes soon after an accepted
	/// one on either button is ignored.
	/// </summary>
	private readonly TimePassData passData = TimePassData.createForOver(1000);

	/// <summary>
	/// Accumulated points as last seen. RunEnd subtracts this from the fresh accPoints to get the
	/// score a throw earned, then stores the new total. onEnter seeds it, so the first throw of a
	/// visit flies only what that throw added.
	/// </summary>
	private long sourceScore = 0;
	/// <summary>
	/// Set when a throw result starts playing in ReceivePlayer. checkLoopReward or showLoopReward
	/// clears it once the move settles, and onEnter resets it.
	/// </summary>
	private bool isDiceExecuting = false;
	/// <summary>
	/// Becomes true when InitTime finds the activity closed or when the countdown reaches zero.
	/// While it is true, ReceivePlayer drops throw results and a level-transfer cell behaves like a
	/// plain cell.
	/// </summary>
	private bool isActivityTimesUp = false;

	/// <summary>
	/// Head sizes for rank rows in ShowItem. The smaller size is used for roles whose portraitID is
	/// 0.
	/// </summary>
	public Vector2 avatarSize = new Vector2(252, 252);
	public Vector2 avatarFbSize = new Vector2(176, 176);
	
	private Vector2 curPlayerSize;
	/// <summary>
	/// The current walk animation. RunPlayer kills the previous sequence before it builds a new
	/// one, and onExit kills it as well.
	/// </summary>
	private Sequence _runSequence;

	/// <summary>
	/// Created in init together with the button it drives. onEnter and onExit forward to it, and
	/// onActivityEnd hides its button.
	/// </summary>
	private ActivityAdTicketManager _adTicketManager;

	// 地块特效出现所需时间（终点格子出现的时间）
	private const int ShowGiftEffect = 200;
	// 地块延时出现时间
	private const int ShowGiftDelay = 100;
	 // 消失的间隔
	private const int ShowGiftInterval = 150;
	// 消失的时间
	private const int ShowGiftFadeTime = 150;

	private GMonoplyMapConfig _monoplyMapConfig;
	/// <summary>
	/// Locked on each entry and disposed in dispose.
	/// </summary>
	private EnterLevelBetShowTool _betShowTool;

	/// <summary>
	/// Throttle for OnClickBet. It is separate from passData, so changing the bet does not consume
	/// the dice throttle. onEnter restarts it.
	/// </summary>
	private TimePassData _betPassData = TimePassData.createForOver(600);
	/// <summary>
	/// Read in onEnter. needJoin decides whether the join button and the tutorial callback actually
	/// send a join request.
	/// </summary>
	private GActivityConfig _activityConfig;
	//===============================

	//分数向上移动的距离
	private const float SCORE_UP_DISTANCE = 60f;

	//分数变大并上移所需时间
	private const float SCORE_UP_TIME = 0.6f;

	//loopReward特效向上移动距离
	private const float LOOP_REWARD_EFFECT_UP_DISTANCE = 50f;

	//loopReward特效向上移动时间
	private const float LOOP_REWARD_EFFECT_UP_TIME = 0.15f;

	//loopReward特效向上移动时间
	private const float LOOP_REWARD_EFFECT_DOWN_TIME = 0.15f;

	//loopReward特效向上移动间隔
	private const float LOOP_REWARD_EFFECT_UP_INTERVAL = 0.05f;

	//每个分子飞行间隔
	private const float FLY_SCORE_INTERVAL = 0.03f;

	//每个分子飞行所需时间
	private const float FLY_SCORE_TIME = 0.8f;

	//分子飞行个数最大值
	private const int FLY_SCORE_MAX_COUNT = 10;
	
	
	//每个物品飞行间隔
	private const float FLY_ITEM_INTERVAL = 0.05f;

	//gift飞行时间
	private const float FLY_TICKET_TIME = 0.8f;
	//coin飞行时间
	private const float FLY_COIN_TIME = 0.5f;


	/// <summary>
	/// FlyItem fades its popup in over ITEM_FADE_TIME, holds it for ITEM_SHOW_TIME and fades it out
	/// again, so its callback fires about 0.5 + 1 + 0.5 = 2 seconds after the call.
	/// </summary>
	private const float ITEM_FADE_TIME = 0.5f;
	private const float ITEM_SHOW_TIME = 1f;


	//传送飞行时间
	private const float VORTEX_FLY_TIME = 0.5f;
	//骰子结果出现的时间
	private const float SHOW_DICE_RESULT_TIME = 1.6f;
	//骰子每步执行的结果时间时间
	private const float EXECUTE_DICE_RESULT_TIME = 2.2f;
	//骰子结果消失的时间
	private const float DICE_RESULT_AFTER_FINISH_TIME = 0.5f;

	//===============================

	private GameObject mapObj;


	//棋盘路径格子对象
	private SList<RichManData> richManDataList;

	//骰子下注倍数
	int bet = 1;

	/// <summary>
	/// Lap counter seen at the previous check. checkLoopReward compares the fresh loopAccNum with
	/// it to tell whether the token completed a lap during this throw.
	/// </summary>
	private int sourceLoopAccNum = 0;

	/// <summary>
	/// Set when a landing cell sends the player into a level. That path returns without the lap
	/// check or RunEnd, so the next onEnter runs checkLoopReward instead.
	/// </summary>
	private bool isNeedCheckLoopReward = false;

	/// <summary>
	/// Six reward slots created in init in a fixed order. RushGift fills them by index and leaves
	/// items beyond the sixth unshown.
	/// </summary>
	private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();


	/// <summary>
	/// Ticket count currently displayed. ReceivePlayer subtracts the throw cost from it to update
	/// the label without re-reading the bag.
	/// </summary>
	private long currentTicket;

	/// <summary>
	/// Result of the latest throw. Its randRewards, currTaskId and activityOpenLv feed the cell
	/// reward, vortex and collector code after the walk.
	/// </summary>
	private MonoplyData currentDiceData;
	/// <summary>
	/// Private copy of the player's board data, refreshed by copy() in onEnter, LoadMap and
	/// ReceivePlayer. Each RichManData keeps a reference to this same instance, which is copied
	/// into rather than replaced after onEnter.
	/// </summary>
	private MonoplyPartData monopolyData;

	/// <summary>
	/// Chosen at click time from whether a double card is owned. When it is set, the manual
	/// non-joker path doubles the first dice point, and the flag is cleared as soon as that throw
	/// starts playing.
	/// </summary>
	private bool isDouble = false;
	/// <summary>
	/// Allowed bet multipliers. IncreaseBet cycles through them and DecreaseBet steps down, both by
	/// list index.
	/// </summary>
	private readonly List<int> betList = new List<int>() { 1, 2, 3 };
	
	/// <summary>
	/// Collector rows are reused across refreshes. onExit sets the list to null, so the next entry
	/// builds it again.
	/// </summary>
	private SList<CollectorData> collectorDataList;

	//=========================关卡评级START

	VertacalRankView vertacalRankView;
	//=========================关卡评级END

	//=========================簸箕动画

	private int playerJumpHeight = 50;

	//=========================游戏面板

	private Vector3 _ButtonJoinActivityScale;
	/// <summary>
	/// Original button scales, captured in init. RefreshJoinActivity restores them because
	/// PlayJoinActivityAnim scales these buttons to zero before animating them back.
	/// </summary>
	private Vector3 _ButtonDiceScale;
	private Vector3 _ButtonBetScale;
	private Vector3 _EnterLevelBetScale;

	/// <summary>
	/// 活动剩余时间
	/// </summary>
	private long m_currentTime;
	/// <summary>
	/// 倒计时执行序号
	/// </summary>
	private int m_timeIndex = 0;

	private GameObject _rewardInfoRoot;
	private int checkSelf = -1;
	/// <summary>
	/// Own score last written to the self rank row, or -1 before any. ShowItem counts up from it to
	/// a larger new score; otherwise it writes the number directly.
	/// </summary>
	private long _selfShowScore = -1;

	//######## 礼物领取
	private SList<GiftItemData> _giftItemDatas = new SList<GiftItemData>();
	/// <summary>
	/// Throttle for gift marker taps. OnClickGiftItem checks it before the online check.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(500);

	//======= 动画处理
	private StringBuilder _textBetSB = new StringBuilder();

	/// <summary>
	/// Displayed value and target value for the cost-number tween in SpinBetAni. The tween writes
	/// into _textBetSB, and RefreshSlotInfo prints that text.
	/// </summary>
	private float _curSlotValue = 0f;
	private int _endSlotValue;
	private Tweener _slotTweener = null;
	private Tweener _textBetweener = null;
	/// <summary>
	/// Filled by RefreshIntegral while the gift markers are built. PlayJoinActivityAnim and
	/// ClearJoinActive drop them.
	/// </summary>
	private List<Vector3> _giftPos = null;
	private List<string> _giftIcon = null;
	private List<int> _rewardIds = null;

	/// <summary>
	/// True from an accepted all-in throw until RunEnd. While it is set, ReceivePlayer shows a
	/// summary dialog instead of walking step by step, and the ticket label is re-read instead of
	/// lowered locally.
	/// </summary>
	private bool isAuto = false;

	//=========================披萨骰子

	private bool jokerOpen;
	private int jokerItemId;
	/// <summary>
	/// 使用了joker骰子
	/// </summary>
	private bool isUserJoker = false;

	/// <summary>
	/// 使用后的joker骰子数量
	/// </summary>
	private int useAfterJokerNum = 0;
	//=====【骰子展示自定义骰子】======

	/// <summary>
	/// dice模型对象
	/// </summary>
	private GameObject diceModelObj = null;

	/// <summary>
	/// Obtained with RenderTexture.GetTemporary in LoadDiceModel and shown through diceRewImg.
	/// ClearDiceModel releases it on exit.
	/// </summary>
	private RenderTexture renderTexture = null;
	/// <summary>
	/// 骰子相机
	/// </summary>
	private Camera diceCamera = null;
	/// <summary>
	/// 骰子物体
	/// </summary>
	private GameObject diceObj = null;
	/// <summary>
	/// 骰子动画
	/// </summary>
	private Animator diceAnim = null;

	private Animator jokerAnim = null;

	/// <summary>
	/// 披萨骰子物体
	/// </summary>
	private GameObject jokerDiceObj = null;
	/// <summary>
	/// Prefab holding the dice camera plus the "touzi" and "joker" dice objects, which
	/// LoadDiceModel looks up by child name.
	/// </summary>
	private const string DICEOBJ_PATH = "activityRes/monopolyRes/dice/dice.prefab";

	/// <summary>
	/// Keeps the typed model in _model, so the rest of the class can reach its widgets directly.
	/// </summary>
	protected override ShineEngine.UIModel createModel() {
		return _model = new UIModel_monopolyUI();
	}

	/// <summary>
	/// Runs once per screen object. It wires the buttons, creates the helper tools and registers
	/// the player-event listeners; per-visit state is reset in onEnter instead.
	/// </summary>
	protected override void init()
	{
		base.init();
		// efq is set here and then passed to the shop, logging, grading and drop-config calls
		// throughout the class.
		efq = 256;
		//初始化评级
		vertacalRankView = new VertacalRankView(this, _model.vertacalRank);
		// The rank view gets three callbacks: one opens the rank screen, RankEnterAnim slides the
		// panel in, and RankEmpthFun parks it when there is nothing to show.
		vertacalRankView.Init(() =>
		{
			HGameUI.monopolyRank.show(256);
		},RankEnterAnim, RankEmpthFun);
		
		_model.Button_close.click = () =>
		{
			// Logs the rejection with efq before hiding the screen.
			GamePlusLog.Instance.GpLogActivityRejectClick(45,efq);
			hide();
			
		};

		_model.Button_help.click = () =>
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.Monopoly_help_title, "",45);
		};

		// Falls back in order: the activity shop when one exists (refreshing the ticket label when
		// it closes), then the general shop if the open-function list contains the id, and
		// otherwise it sends the player to the main level.
		_model.Button_shop.click = () =>
		{
			if (HActivityShopUI.HasActivityShop(efq))
			{
				HActivityShopUI.ClickShopButton(efq, () =>
				{
					OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
				});
			}
			else if (GGlobal.openShopFunctionId.Contains(256))
			{
				HGameUI.shop.Open(false);
			}
			else
			{
				hme.hrole.enterMainLevel();
			}
		};
		
		_model.Button_gold.click = () =>
		{
			HGameUI.shop.Open(false);
		};

		_model.Button_joinActivity.click = OnClickJoinActivity;
		
		_adTicketManager = new ActivityAdTicketManager(19, _model.Button_adTicket);
		_adTicketManager.Init();
		
		_betShowTool = new EnterLevelBetShowTool(_model.enterLevelBet);
		// Captured before any animation has run, so RefreshJoinActivity can put these buttons back
		// after PlayJoinActivityAnim has scaled them.
		_ButtonJoinActivityScale = _model.Button_joinActivity.transform.localScale;
		_ButtonDiceScale = _model.Button_dice.transform.localScale;
		_ButtonBetScale = _model.Button_Bet.transform.localScale;
		_EnterLevelBetScale = _model.enterLevelBet.transform.localScale;
		
		//地图加载
		registPlayerEventListener(PlayerEvent.ACTIVITY_INIT, LoadMap);
		_model.Button_Bet.click = OnClickBet;
		_model.Button_dice.closeVibration();
		_model.Button_dice.click = OnClickDice;
		
		// Order matters: RushGift fills these six tools by list index.
		_itemCommonShowTools.clear();
		_itemCommonShowTools.add(new ItemCommonShowTool(_model.reward_item0, CommonTextPosition.DOWN, true, true));
		_itemCommonShowTools.add(new ItemCommonShowTool(_model.reward_item1, CommonTextPosition.DOWN, true, true));
		_itemCommonShowTools.add(new ItemCommonShowTool(_model.reward_item2, CommonTextPosition.DOWN, true, true));
		_itemCommonShowTools.add(new ItemCommonShowTool(_model.reward_item3, CommonTextPosition.DOWN, true, true));
		_itemCommonShowTools.add(new ItemCommonShowTool(_model.reward_item4, CommonTextPosition.DOWN, true, true));
		_itemCommonShowTools.add(new ItemCommonShowTool(_model.reward_item5, CommonTextPosition.DOWN, true, true));

		// Rank updates reach the rank view only after init has created it, hence the null guards
		// in these listeners.
		registPlayerEventListener(PlayerEvent.MONOPLY_RANK_REFRESH, _showArgs =>
		{
			if(vertacalRankView != null)
			{
				vertacalRankView.OnRefreshRanking(_showArgs);
			}
		});
		
		registPlayerEventListener(PlayerEvent.MONOPLY_SUBSECTIONRANK_REFRESH_REWARD, _showArgs =>
		{
			if (vertacalRankView != null)
			{
				vertacalRankView.onRefreshSubSectionRankRewardScore();
			}
		});

		registPlayerEventListener(PlayerEvent.FUNC_SUBSECTIONRANK_REFRESH, _showArgs =>
		{
			if (vertacalRankView != null)
			{
				vertacalRankView.onFuncRefreshSubsectionRank(_showArgs);
			}
		});
		_model.Button_level.click = () =>
		{
			HGameUI.activityImageHelp4.ShowTips(GTextEnum.LevelRank_helpTitle, GTextEnum.LevelRank_helpContent, 45, true);
		};

		// The event parameter is the gift index that OnMonoplyReceiveReward looks up in
		// _giftItemDatas.
		registPlayerEventListener(PlayerEvent.FUSION_RECEIVE_REWARD, OnMonoplyReceiveReward);
		registPlayerEventListener(PlayerEvent.AWESOME_ITEM_CLOSE_PLAYEREVENT, OnAwesomeItemClose);
		
		// ======= 进入商店
		_model.btnActivityShop.btnActivityShop.click = () =>
		{
			// Same activity-shop path as the shop button, with the ticket label refreshed when the
			// shop closes.
			HActivityShopUI.ClickShopButton(efq, () =>
			{
				OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
			});
		};
	}

	/// <summary>
	/// 销毁时清除脚本
	/// </summary>
	void DestoryFlyingGameObject()
	{
		// Clears objects left by fly animations of an earlier visit: every child of the score
		// anchor, player children other than the three permanent ones, and root children named
		// score_fly. Destroy takes effect at the end of the frame, so indexing up to childCount
		// still visits each child.
		for (var i = 0; i < _model.rank_self.scoreAnctor.transform.childCount; i++)
		{
			Destroy(_model.rank_self.scoreAnctor.transform.GetChild(i).gameObject);
		}
		for (var i = 0; i < _model.player.transform.childCount; i++)
		{
			var child = _model.player.transform.GetChild(i).gameObject;
			// These three are the token's permanent parts; anything else under the player is a
			// leftover popup or fly object.
			if (child.name != "playerNor" && child.name != "playerRandomGrid" && child.name != "playerQuickEffect")
			{
				Destroy(child);
			}
		}

		for (var i = 0; i < _model.transform.childCount; i++)
		{
			var child = _model.transform.GetChild(i).gameObject;
			// flyScore parents its icons to the model root under this name.
			if (child.name == "score_fly")
				Destroy(child);
		}
	}

	private void EnterMonopolyPoint()
	{
		EventTracker.Instance().LogEvent("monopoly_open");
	}

	/// <summary>
	/// Per-visit setup. It refuses offline players first, resets dice, bet and fly state, sizes the
	/// background, starts the countdown, copies the board data and either loads the map or requests
	/// a new path, then sets score and lap baselines and builds the collector rows.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		// SetTouchMask(true) hides the blocking mask, so input is allowed at the start of a visit.
		SetTouchMask(true);

		if (!hme.hsystem.checkOnline()) {
			hide();
			return;
		} else {
			EnterMonopolyPoint();
		}

		_model.dice_Resuit.setActive(false);
        // Parks the dice result banner off-screen. PlayDiceResuit slides it in to x 0 and out
        // again.
        _model.dice_Resuit_bg.transform.anchoredPosition = new Vector2(-3000, 0);
		_model.diceSpineAnim.setActive(false);
        InitAutoDice();
        InitJokerDice();
        CheckDouble(true);
        _betPassData.reStart();
        _model.Effect_score.setActive(false);
        _model.cubeItem.setActive(false);

        _monoplyMapConfig = GMonoplyMapConfig.getG(GGlobal.monoplyMapId);

        // Runs before any walk or fly effect of this visit starts, so stale objects from the last
        // visit do not mix in.
        DestoryFlyingGameObject();
        // Clears move flags left by an earlier visit, and the bet info is locked again.
        isDiceExecuting = false;
        isActivityTimesUp = false;
        _betShowTool.SetBetLock(true);
        _giftItemDatas.clear();
        // Cover-fits the background and loading image: the relatively larger screen side sets the
        // size and the other side overflows. For example, with a design aspect of 0.5625 and a
        // 1080×2400 screen (0.45), the height branch gives 1350×2400.
        float designAspect = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;//实际宽度/实际高度

        var realWidth = BaseSetting.Real_Width;
        var realHeight = BaseSetting.Real_Height;
        float realAspect = (float)realWidth / realHeight;

        if(realAspect >= designAspect)
        {
            _model.Image_bg.transform.sizeDelta = new Vector2(realWidth, realWidth / designAspect);
            _model.Image_loading.transform.sizeDelta = new Vector2(realWidth, realWidth / designAspect);
        }
        else
        {
            _model.Image_bg.transform.sizeDelta = new Vector2(realHeight * designAspect, realHeight);
            _model.Image_loading.transform.sizeDelta = new Vector2(realHeight * designAspect, realHeight);
        }

        _adTicketManager.OnEnter();
        RefreshJoinActivity();
        _activityConfig = GActivityConfig.getG((int)LuaPos.monoply);
        InitTime();
		HActivityShopUI.CheckShopButton(efq, _model.btnActivityShop);
		// The add icon next to the ticket count appears only when there is an activity shop.
		// Without it, the number is shifted 13 units right to fill the gap.
		bool hasActivityShop = HActivityShopUI.HasActivityShop(efq);
        _model.commonResourceColumnItem2.Image_add.setActive(hasActivityShop);
        _model.commonResourceColumnItem2.Text_num.transform.localPosition = new Vector3(hasActivityShop ? 0 : 13, _model.commonResourceColumnItem2.Text_num.transform.localPosition.y);
        MonoplyPartData partData = hme.monoply.getHPartData();

		// A separate copy, so later changes to the player data reach the board only when copy() is
		// called again in LoadMap or ReceivePlayer.
		monopolyData = new MonoplyPartData();
        monopolyData.copy(partData);
        _model.Image_loading.rawImage.color = new Color(1, 1, 1, 1);
        // A missing path, or a position past its end, means the board must be regenerated; the map
        // then loads when the ACTIVITY_INIT event fires. Both branches show the loading image,
        // which RushUI fades out.
        if(partData.cubeList == null || partData.cubeList.Count == 0 || partData.position>=partData.cubeList.Count)
        {
            _model.Image_loading.setActive(true);
            HGameC.player.monoply.GeneratePath();
        }
        else
        {
            _model.Image_loading.setActive(true);
            LoadMap();
        }
        
        OnRefreshCurrency(UIDefine.CURRENCY_COIN);
        OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
        // Finishes the lap check that was skipped when the last throw sent the player into a
        // level.
        if (isNeedCheckLoopReward)
        {
	        checkLoopReward();
        }
        isNeedCheckLoopReward = false;
        // Baselines for the score difference in RunEnd and the lap check in checkLoopReward.
        sourceScore = partData.accPoints;
        sourceLoopAccNum = partData.loopAccNum;
        _model.Text_dice_result.setActive(false);
        HGameC.playerUtil.SetHeadImg(_model.head.imageLoader, new Vector2(85, 85));

        // Puts playerNor back under the token, in case a flat move left it under the map.
        _model.playerNor.gameObject.transform.SetParent(_model.player.transform);
        _model.playerNor.transform.localPosition = Vector3.zero;
        _model.playerRandomGrid.setActive(false);
        // The grade widgets stay hidden until LoadLevelReward switches them on.
        _model.Image_levelBg.setActive(false);
        _model.Button_level.setActive(false);
        _model.LevelRankUpHint.setActive(false);
		
		
		//初次进入关卡通过的计时器弹出新玩家引导弹窗
		if (hme.hactivity.CheckIsFirstOpen((int)LuaPos.monoply))
		{
			// The tutorial's close callback hides the tutorial UI and calls OnClickJoinActivity
			// when the config does not require joining.
			HGameC.tutorial.ShowDialog(701, true, () =>
			{
				HGameC.tutorial.func_ShowOrHideUIByName("", false);
				if (_activityConfig.needJoin == false)
				{
					OnClickJoinActivity();
				}
			}, true, 0.5f);
		}
		hme.hactivity.SetIsFirstOpen((int)LuaPos.monoply);
		
		// 生成收集
		InitCollector();
		if(vertacalRankView != null)
		{
			vertacalRankView.onEnter(256);
		}
    }

	private void RankEmpthFun()
	{
		// Parks the rank panel at x -380 when there is nothing to show. RankEnterAnim slides it to
		// x 106.
		_model.vertacalRank.transform.anchoredPosition = new Vector2(-380, _model.vertacalRank.transform.anchoredPosition.y);
	}

	/// <summary>
	/// Releases per-visit resources: the dice model and its render texture, the countdown interval,
	/// the ad manager, the walk sequence, the bet tweens, the gift markers and the collector rows.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
		ClearDiceModel();
		ClearTime();
		_adTicketManager.OnExit();
		// Kill(false) stops the walk without jumping to its end, so its completion handler (which
		// calls checkCube) does not run.
		_runSequence?.Kill(false);
		CheckSpinBetAni();
		DestroyGifts();
		ClearJoinActive();
        if (collectorDataList != null)
        {
	        for (var i = 0; i < collectorDataList.Count; i++)
        		collectorDataList[i].Destory();
	        collectorDataList.clear();
	        // Set to null so InitCollectorTaskList allocates a fresh list on the next entry.
	        collectorDataList = null;
        }
    }

    /// <summary>
    /// Returns early when richManDataList was never created. Otherwise it drops each cell's
    /// transform reference and destroys the cloned cube element of each cell.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        if (richManDataList == null)
        {
            return;
        }
        
        // The transforms belong to the map prefab, so only the references are dropped here.
        foreach (var richManData in richManDataList) {
            richManData.trans = null;
        }

        richManDataList.forEach(itemData =>
        {
            itemData.Dispose();
        });
        richManDataList.clear();
        _betShowTool.Dispose();
		_betShowTool = null;
    }

	//初始化活动时间信息
	private void InitTime()
	{
		// Shows the remaining time and counts it down once per second with setInterval. For
		// example, with 90,500 ms left the ticks show 89,500, 88,500 and so on; the 91st tick
		// reaches -500, clamps to 0, stops the interval and switches to the ended view.
		GActivityConfig config = GActivityConfig.getG((int)LuaPos.monoply);
		if (config == null)
		{
			return;
		}

		// A player who can no longer join sees the ended view and gets no countdown.
		if (!hme.hactivity.checkCanJoinActivityForG((int)LuaPos.monoply))
		{
			isActivityTimesUp = true;
			onActivityEnd();
			return;
		}
		
		long endTime = config.endTimeT.getNextTime();
		m_currentTime = endTime - hme.getTimeMillis();
		//没有时间
		if (m_currentTime <= 0L)
		{
			isActivityTimesUp = true;
			onActivityEnd();
			return;
		}
		onActivityPlaying();
		//停止原有计时器
		ClearTime();
		
		string timeString = TimeUtils.getDayOrTimeStringByMillis2(m_currentTime);
		_model.Text_time.setString(timeString);

		m_timeIndex = setInterval(time =>
		{
			// Decrements by the interval length instead of reading the clock again, so the label
			// drops one second per tick.
			m_currentTime -= 1000L;
			if (m_currentTime <= 0L)
			{
				m_currentTime = 0;
				ClearTime();
				isActivityTimesUp = true;
				onActivityEnd();
				return;
			}
			
			string leftTimeString = TimeUtils.getDayOrTimeStringByMillis2(m_currentTime);
			_model.Text_time.setString(leftTimeString);

        }, 1000);
	}

	private void ClearTime()
	{
		// Ids above 0 are cleared. -1 marks "no timer", and the initial 0 is also treated as no
		// timer.
		if(m_timeIndex > 0)
		{
			this.clearInterval(m_timeIndex);
		}
		m_timeIndex = -1;
	}

	/// <summary>
	/// Hides the ad ticket button and overlays the ended panel; the board under it is left as it
	/// is.
	/// </summary>
	protected override void onActivityEnd()
	{
		_model.Button_adTicket.setActive(false);
		_model.Text_time.setText(GTextEnum.Text_over);
		_model.Text_over.setText(GTextEnum.Rank_over_desc);
		_model.activityEndRoot.setActive(true);
	}

	private void onActivityPlaying() {
		_model.right.setActive(true);
		_model.activityEndRoot.setActive(false);
	}
	
	/// <summary>
	/// Static, so RichManData can price coin cells too. The coin cost comes from the level config
	/// for the player's test type, falling back to the highest level when the given level has no
	/// entry.
	/// </summary>
	private static int GetCoinBase(int level)
	{
		int customerId = HGameC.player.hrole.getNewAbnTestType();
		var config = GMapLevelConfig.getG(customerId, level);
		if (config == null) {
			config = GMapLevelConfig.getG(customerId, GGlobal.levelLevelMax);
		}
		return config.enterCostCoin;
	}

	/// <summary>
	/// Cycles the bet 1→2→3→1, at most once per throttle window, pushes the new bet to hme.monoply
	/// and redraws the cost label.
	/// </summary>
	private void OnClickBet()
	{
		if (!_betPassData.isOver())
		{
			return;
		}
		
		_betPassData.reStart();
		IncreaseBet();
		hme.monoply.bet = bet;
		RushDice(true);
	}

	private void OnClickDice() {
        // The manual throw resets the bet to 1 before the throttle check, so a rejected tap also
        // resets it.
        bet = 1;
        if (!passData.isOver()) {
            return;
        }

        passData.reStart();
        // The cost is monoplyBaseToken × bet; with the bet just set to 1, this is one base amount.
        // Too few tickets sends the player to CurrencyTip.
        if (hme.role.getCurrency(UIDefine.CURRENCY_TICKET) < GGlobal.monoplyBaseToken * bet) {
            CurrencyTip();
            return;
        }

        if (!hme.hsystem.checkOnline()) {
            return;
        }

        // Input is blocked from here until the move finishes. If ThrowDice reports failure the
        // mask is removed at once; otherwise ReceivePlayer and the end of the move remove it.
        SetTouchMask(false);
        VibrationControl.play(VibrationType.LIGHT_IMPACT);
        // Captured now, so the same value goes to ThrowDice and is later read by ReceivePlayer and
        // RollDiceSpine.
        isDouble = IsHaveDouble();
        if (!hme.monoply.ThrowDice(bet, false, isDouble)) {
            SetTouchMask(true);
        }
    }

	private void OnRefreshCurrency(object args)
	{

	    // args is a boxed currency id; only the coin and ticket ids change anything.
	    switch((int)args)
	    {
            case UIDefine.CURRENCY_COIN:
             _model.Text_gold.setString(NumberUtil.SimplifyNumberLength(me.role.getCurrency((int)args)));
			  break;
            case UIDefine.CURRENCY_TICKET:
	            setTicketText(me.role.getCurrency((int)args));
	            UIImage Image_red = _model.commonResourceColumnItem2.Image_red;
	            Image_red.setActive(HActivityShopUI.CheckRedPoint(efq));
	            break;
        }
	}

	private void setTicketText(long ticket) {
		currentTicket = ticket;
        // Ticket label in shortened form, with 3 passed as the length argument.
        _model.Text_ticket.setString(NumberUtil.SimplifyNumberLength(ticket,3));
        // Red when the real ticket balance cannot pay one throw at the current bet.
        _model.Text_dice_ticket.text.color = hme.role.getCurrency(UIDefine.CURRENCY_TICKET) < GGlobal.monoplyBaseToken * bet ? Color.red : Color.white;
        RefreshAutoDice(ticket);
    }

	/// <summary>
	/// Reuses the loaded prefab when its name equals the current mapId and only redraws. Otherwise
	/// it destroys the old prefab and the cell elements cloned into it, loads the new one
	/// asynchronously and redraws in the load callback.
	/// </summary>
	private void LoadMap() 
	{
		MonoplyPartData data = hme.monoply.getHPartData();
		monopolyData.copy(data);
		
		//不需要再读图
		if(mapObj != null 
		   && mapObj.name == data.mapId.ToString())
		{
			//只刷棋盘
			RushUI();
			return;
		}

		if(mapObj!=null)
		{
			DestroyImmediate(mapObj.gameObject);
			richManDataList.forEach(itemData => {
				itemData.Dispose();
			});
			richManDataList.clear();
		}
		//读地图
		string path = string.Format(GGlobal.millionaireMapPath, data.mapId);
		LoadControl.loadOne(path, ()=>{
			mapObj = LoadControl.getAsset(path) as GameObject;
			// The name is set to the mapId, which is what the reuse check above compares.
			mapObj.name = data.mapId.ToString();
			// If the model has no Map node when the load finishes, the prefab is not parented and
			// the board is not drawn.
			if(_model.Map != null)
			{
				GGameUtils.setCusParent(mapObj.transform, _model.Map.gameObject.transform);
				_model.vertical_reward.setActive(false);

				RushUI();
			}
        });
	}

	/// <summary>
	/// RushPath binds cells to prefab transforms before RushPlayer reads the token's cell position,
	/// so the order of these calls matters.
	/// </summary>
	private void RushUI() 
	{
		//清除load界面
		if (_model.Image_loading.gameObject.activeSelf)
		{
			// Fades the loading image out over 0.25 s and deactivates it only when the fade
			// completes.
			_model.Image_loading.rawImage.DOFade(0, 0.25f).SetEase(Ease.InOutSine).onComplete += () =>
			{
				_model.Image_loading.gameObject.SetActive(false);
			};
		}

		//刷新路径
		RushPath();

		//刷新骰子
		AdjustBet();
		
		//刷新棋手
		RushPlayer();
		RushGift();
	}

	/// <summary>
	/// Grows the cell list to the cube count (it is not shrunk), binds each entry to the prefab
	/// child "Image_&lt;index&gt;", fills it through SetCube, and hides surplus entries left from a
	/// longer earlier board.
	/// </summary>
	private void RushPath() 
	{
		if (richManDataList == null)
		{
			richManDataList = new SList<RichManData>();
		}

		MonoplyPartData partData = monopolyData;
        var diff = partData.cubeList.Count - richManDataList.Count;
        for (var i = 0; i < diff; i++) {
            // New cells all share the same monopolyData instance.
            richManDataList.add(new RichManData(monopolyData));
        }

        if (_rewardInfoRoot == null) {
            _rewardInfoRoot = new GameObject("_rewardInfoRoot");
            GGameUtils.setCusParent(_rewardInfoRoot.transform,_model.Map.gameObject.transform);
        }
        // Moved to the last sibling on each redraw, so content under it draws above the cells.
        _rewardInfoRoot.transform.SetAsLastSibling();

        int index = 0;
        partData.cubeList.forEach(cube =>
        {
            if (cube == null) return;
			richManDataList[index].index = index;
			richManDataList[index].data = cube;
			
			var trans = mapObj.transform.Find("Image_" + index);
            if (trans == null)
            {
	            Debug.LogError("Image_"+index+"is null");
            }
			richManDataList[index].trans = trans;
			richManDataList[index].trans.gameObject.SetActive(true);
			SetCube(richManDataList[index], index);
			index++;
        });

        for (var i = partData.cubeList.Count; i < richManDataList.Count; i++) {
            richManDataList[i].trans.gameObject.SetActive(false);
        }
    }

	void DecreaseBet()
	{
		
		// Example: from bet 2 the index goes from 1 to 0 and the bet drops to 1. From bet 1 the
		// clamp keeps index 0.
		int index = Mathf.Clamp(betList.IndexOf(this.bet) - 1, 0, betList.Count - 1);
		this.bet = betList[index];
	}
	void IncreaseBet()
	{
		// Wraps around: from bet 3, (2 + 1) % 3 = 0, so the bet returns to 1.
		int index = Mathf.Clamp((betList.IndexOf(this.bet) + 1) % betList.Count, 0, betList.Count - 1);
		this.bet = betList[index];
	}

	/// <summary>
	/// Adds an ImageLoader for the cell background and clones the hidden cubeItem template once per
	/// cell; later calls reuse the clone. SetDataInfo runs with isInit true, so icons and amounts
	/// are redrawn even when the bet has not changed.
	/// </summary>
	private void SetCube(RichManData richManData, int index) {
		var trans = richManData.trans;
		richManData.CubeLoader = trans.gameObject.GetOrAddComponent<ImageLoader>();
		// A missing element, or one whose transform is gone, gets a new clone under the cell.
		if (richManData.Element?.transform == null) {
			// 克隆方块
			var child = UnityEngine.Object.Instantiate(_model.cubeItem.transform, trans.transform);
			richManData.Element = new UIElement_monopolyCubeItem();
			richManData.Element.init(child.gameObject);
			richManData.Element.gameObject.name = "monopolyCubeItem_" + index;
			richManData.Element.setActive(true);
			richManData.Element.Image_float.setActive(false);
            richManData.Element.Text_forward.setActive(false);
            richManData.Element.Text_float.setActive(false);
            richManData.Element.transform.SetParent(trans.transform);
		}
		
		if (richManData.Element?.transform != null) {
			richManData.SetDataInfo(bet, false, true);
		}
	}

	private void showCubeIcon(int pos)
	{
		// Cell 0 is the start cell; its icon is set once and not faded.
		if (pos == 0) return;
		var data = richManDataList[pos];
		var element = data.Element;
		if (element?.transform == null) {
			return;
		}

		var loader = element.Image_float;
		if (loader != null) {
			loader.image.DOFade(1, 0.5f).SetEase(Ease.InOutSine);
		}

		if (element.Text_float != null) {
			element.Text_float.text.DOFade(1, 0.5f).SetEase(Ease.InOutSine);
		}
	}
	/// <summary>
	/// With isFirst the icon and amount fade out over 0.5 s; otherwise zero-length fades hide them
	/// at once.
	/// </summary>
	private void hideCubeIcon(int pos,bool isFirst = true)
	{
		if (pos == 0) return;
		var data = richManDataList[pos];
		var element = data.Element;
		if (element?.transform == null) {
			return;
		}
		if (isFirst) {
			var loader = element.Image_float;
			if (loader != null) {
				loader.image.DOFade(0, 0.5f).SetEase(Ease.InOutSine);
			}

			if (element.Text_float != null) {
				element.Text_float.text.DOFade(0, 0.5f).SetEase(Ease.InOutSine);
			}
		}
		else {
			var loader = element.Image_float;
			if (loader != null) {
				loader.image.DOFade(0, 0);
			}

			if (element.Text_float != null) {
				element.Text_float.text.DOFade(0, 0);
			}
		}
	}

	private void RushDice(bool isAni = false)
	{
		// The cost label reads base × bet; for example, a base of 100 at bet 3 prints "x300".
		// RefreshSlotInfo turns it red when tickets fall below that amount.
		_curSlotValue = GGlobal.monoplyBaseToken * bet;
		_textBetSB.Clear();
		_textBetSB.Append(Math.Round(_curSlotValue, 0));
		RefreshSlotInfo();
	}

	private void RushPlayer() 
	{

		MonoplyPartData data = monopolyData;
		_model.delta_score.setActive(false);
		
		// Cells sit under the map and the token does not, so the map's own offset is added to the
		// cell's local position.
		_model.player.transform.localPosition
			= richManDataList[data.position].trans.transform.localPosition + _model.Map.transform.localPosition;
	}
	
	
	private void PlayerQuickEffect(Action fun = null)
	{
		// Shows the quick effect and runs fun at 500 ms, then hides the effect at 1000 ms.
		setTimeOut(()=>{

			_model.playerQuickEffect.setActive(true);
			fun?.Invoke();
			
		}, 500);

		setTimeOut(() =>
		{
			_model.playerQuickEffect.setActive(false);
		}, 1000);
	}


	/// <summary>
	/// Picks the lap reward tier by walking GGlobal.monoplyLoopReward, where each entry's key is
	/// the number of laps it covers. With keys 3 and 5, laps 0–2 use the first entry, laps 3–7 the
	/// second, and 8 or more fall back to the last entry.
	/// </summary>
	private void RushGift() 
	{
		MonoplyPartData partData = monopolyData;
        DIntData loopReward = null;
        int length = GGlobal.monoplyLoopReward.Length;
        int loopAccNum = 0;
        for (int i = 0; i < length; i++) {
	        DIntData _loopReward = GGlobal.monoplyLoopReward[i];
	        if (loopAccNum <= partData.loopAccNum 
	            && partData.loopAccNum < loopAccNum + _loopReward.key) { 
		        loopReward = _loopReward;
		        break;
	        }
	        loopAccNum += _loopReward.key;
        }
        //轮次奖励中没有找到
        if (loopReward == null) {
	        loopReward = GGlobal.monoplyLoopReward[length - 1];
        }
        
        int goldReward = -1;
        SList<ItemData> itemList = new SList<ItemData>();
        RewardConfig rewardConfig = RewardConfig.get(loopReward.value);
        // Coin entries become the gold amount, with a later coin entry replacing an earlier one.
        // Other entries become bag items for the six slots and the tooltip.
        foreach (DIntData item in rewardConfig.items) {
	        if (GItemConfig.getG(item.key).isTargetCurrency((int)CurrencyType.COIN)) {
		        goldReward = item.value;
	        } else {
		        itemList.add(me.bag.createItem(item.key, item.value));
	        }
        }
        _model.vertical_reward.setActive(true);
        _model.reward_gold.setActive(false);
        _model.reward_item.setActive(false);
        
		foreach (var itemCommonShowTool in _itemCommonShowTools)
		{
			itemCommonShowTool.setActive(false);
		}
        _model.Button_turn.click = () =>
        {
        	HGameUI.itemTips.showTips(this, itemList, _model.Button_turn.gameObject);
        };
        if (goldReward > 0) {
			_model.reward_gold.setActive(true);
			_model.Text_reward_gold.setString($"{goldReward}");
		}
		if (itemList.Count > 0) {
			_model.reward_item.setActive(true);
			for (int i = 0; i < itemList.Count; ++i)
			{
				if (i < _itemCommonShowTools.Count)
				{
					var itemCommonShowTool = _itemCommonShowTools[i];
					itemCommonShowTool.itemData(itemList[i]);
					itemCommonShowTool.setActive(true);
				}
				
			}
		}
		
		// A single item gets one grid column; any other count gets two.
		_model.reward_item.gameObject.GetComponent<GridLayoutGroup>().constraintCount = itemList.Count == 1 ? 1 : 2;
		_model.Text_title.setString(GTextEnum.Monopoly_turnTips);
		// Shows the laps done in the current tier out of the tier's length, such as "2/5".
		_model.Text_turn.setString($"{partData.loopNum}/{loopReward.key}");
	}

	/// <summary>
	/// Entry point for a throw result. It refreshes the local board copy, drops the result if the
	/// board is empty or the activity is over (removing the mask), updates the ticket or joker
	/// label, then either shows the all-in summary or plays the dice and starts the walk.
	/// </summary>
	public void ReceivePlayer(int lastPos, IntList dicePoints, MonoplyData data)
	{
		hme.monoply.isBundleShown = false;
		
		monopolyData.copy(hme.monoply.getHPartData());
		if(monopolyData.cubeList == null || monopolyData.cubeList.Count <= 0)
		{
			SetTouchMask(true);
			return;
		}

		if (isActivityTimesUp)
		{
			SetTouchMask(true);
			return;
		}

		isDiceExecuting = true;

		if (!isUserJoker)
		{
			if (!isAuto)
			{
				// The label is lowered locally by the cost, while auto mode re-reads the real
				// balance instead.
				setTicketText(currentTicket - GGlobal.monoplyBaseToken*bet);
			}
			else
			{
				setTicketText(hme.role.getCurrency(UIDefine.CURRENCY_TICKET));
			}
		}
		else
		{
			// Shows one joker fewer than the count saved in UseJoker. RunEnd later re-reads the
			// real number from the bag.
			RefreshJokerDice(useAfterJokerNum - 1);
		}
		
		currentDiceData = data;
		// The first point is the thrown face. Any further entries are the extra moves that forward
		// and extra-random cells use through stepIndex.
		int dicePoint0 = dicePoints[0];
		int stepIndex = 0;
        
		if (isAuto)
		{
			// The summary dialog covers all steps at once. When it closes, the token jumps to the
			// final position and only that cell is resolved, with stepIndex 0.
			ShowAutoAllReward(lastPos, dicePoints,() =>
			{
				RushPlayer();
				RushGift();
				checkCube(data.position, dicePoints, 0);
				PlayerQuickEffect();
				
				RefreshAutoReward();
			});	
		}
		else
		{
			if (!isUserJoker && isDouble)
			{
				IntList points = new IntList();
				// Builds a new step list: the first point doubled, then the entries from index 2
				// on. For example, [4, 7, 2] becomes [8, 2].
				points.add(dicePoint0 * 2);
				if (dicePoints.Count > 2)
				{
					for (int j = 2; j < dicePoints.Count; j++)
					{
						points.add(dicePoints[j]);
					}
				}

				RollDiceSpine(dicePoint0,  () =>
				{
					RunPlayer(lastPos, points, stepIndex);
				});
				// Cleared only after RollDiceSpine has read it synchronously, so the banner still
				// shows the doubled count.
				isDouble = false;
			}
			else
			{
				RollDiceSpine(dicePoint0, () =>
				{
					RunPlayer(lastPos, dicePoints, stepIndex);
				});
				isDouble = false;
			}
		}
		
		HGameC.redPoint.refreshOne(64);
	}

	/// <summary>
	/// 骰子spine动画
	/// </summary>
	/// <param name="step">骰子结果</param>
	/// <param name="onHide">回调</param>
	void RollDiceSpine(int step, Action onHide)
	{
		// Timeline: the 3D dice trigger fires now, the overlay and sound start at 200 ms, and at
		// 1.6 s + 0.8 s = 2400 ms the overlay hides and the step banner takes over.
		_model.Text_dice_result.setActive(false);
		var stepNum = step;
		if (!isUserJoker && isDouble)
		{
			// The animated face stays the raw value while the banner shows the doubled step count.
			stepNum = step * 2;
		}

		PlayDiceAnim(step, isUserJoker);
		setTimeOut(() =>
		{
			_model.diceSpineAnim.setActive(true);
			GMainC.audio.playSoundByID(111, true);
		}, ShowGiftEffect);
		setTimeOut(() =>
		{
			_model.diceSpineAnim.setActive(false);
			_model.jokerEffect.setActive(false);
            PlayDiceResuit(stepNum, onHide);
        }, (int)(SHOW_DICE_RESULT_TIME * 1000) + 800);
	}

	/// <summary>
	/// Shows the step banner. The count pops in at 500 ms while the background slides to x 0 in 0.5
	/// s. Then 1250 ms later the count shrinks away, and at 2000 ms the background slides out to x
	/// 2186, jumps back to -2186 and calls onHide, about 3 s after the call.
	/// </summary>
	void PlayDiceResuit(int stepNum, Action onHide = null)
	{
		_model.dice_Resuit.setActive(true);
        _model.Text_dice_result.setString(string.Format(GTextEnum.Millionaire_forward, stepNum));
        var resultGroup = _model.resultGroup.transform.GetComponent<CanvasGroup>();
        // Starts at scale 0, so the pop-in grows from nothing.
        resultGroup.transform.localScale = Vector3.zero;
        _model.Text_dice_result.setActive(true);
        setTimeOut(() =>
        {
	        Sequence d_s = DOTween.Sequence();
	        // Overshoots to 1.6 (the value of SHOW_DICE_RESULT_TIME, used here as a scale), dips
	        // to 0.8 and settles at 1, each step taking 0.2 s.
	        d_s.Append(resultGroup.transform.DOScale(SHOW_DICE_RESULT_TIME, 0.2f));
	        d_s.Append(resultGroup.transform.DOScale(0.8f, 0.2f));
	        d_s.Append(resultGroup.transform.DOScale(1, 0.2f));
	        d_s.Play();
        }, 500);
        // The second half of the banner runs only after the background has arrived at x 0.
        _model.dice_Resuit_bg.transform.DOAnchorPosX(0, DICE_RESULT_AFTER_FINISH_TIME).onComplete = () => {
	        setTimeOut(()=>{
		        
		        Sequence s_s = DOTween.Sequence();
		        s_s.Append(resultGroup.transform.DOScale(1.4f, 0.3f));
		        s_s.Append(resultGroup.transform.DOScale(0, 0.2f));
		        s_s.Play();
		        
	        }, 1250);
	        
            setTimeOut(()=>{
		        _model.dice_Resuit_bg.transform.DOAnchorPosX(2186f, DICE_RESULT_AFTER_FINISH_TIME).onComplete = () =>
		        {
			        _model.dice_Resuit.setActive(false);
			        // Reset to the left side, so the next banner slides in from there.
			        _model.dice_Resuit_bg.transform.anchoredPosition = new Vector2(-2186f, _model.dice_Resuit_bg.transform.anchoredPosition.y);
			        onHide?.Invoke();
		        };
                
            }, 2000);
            

        };
	}
	
	/// <summary>
	/// Returns a uniform random offset within ±deltaX and ±deltaY, with z 0.
	/// </summary>
	private Vector3 randomPosition(float deltaX,float deltaY)
	{
		return new Vector2(
			MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
	}
	
	/// <summary>
	/// Plays the move for dicePoints[stepIndex] from lastPos, and a 0 entry ends the throw. The
	/// path holds dicePoint + 1 cell positions including the start, so each hop runs between
	/// neighbouring cells.
	/// </summary>
	private void RunPlayer(int lastPos, IntList dicePoints, int stepIndex)
	{
		int dicePoint = dicePoints[stepIndex];
		if (dicePoint == 0)
		{
			checkLoopReward();
			RunEnd(lastPos);
			return;
		}
		
		int cubeCount = this.monopolyData.cubeList.Count;
		
		// Wraps around the board: with 20 cells, lastPos 17 and a 5, newPos is 2.
		int newPos = (lastPos + dicePoint) % cubeCount;
		
		//行进过程
		Vector3[] path = new Vector3[dicePoint + 1];
		// Per-position cell data lets the hop callbacks move the highlight from cell to cell.
		RichManData[] pathRichManDataList = new RichManData[dicePoint + 1];
		//每步时间
		const float stepTime = 0.3f;

        // The no-wrap branch copies cells lastPos..newPos. Otherwise the path runs from lastPos to
        // the last cell and then from 0 to newPos; in the example above that is 17, 18, 19, 0, 1,
        // 2, six entries for five hops.
        if (newPos > lastPos && dicePoint < cubeCount)
        {
	        for (int i = lastPos; i <= newPos; i++)
	        {
		        path[i - lastPos] = richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
		        pathRichManDataList[i - lastPos] = richManDataList[i];
		        if (i - lastPos > 0)
		        {
			        if (path[i - lastPos].x > path[i - lastPos-1].x)
			        {
				        // Faces right for a hop that moves right and flips 180° around y
				        // otherwise, delayed so the turn happens when that hop starts (0.3 s per
				        // hop).
				        _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(stepTime * (i - lastPos - 1));
			        }
			        else
			        {
				        _model.player.transform.DORotate(Vector3.up * 180, 0.01f).SetDelay(stepTime * (i - lastPos - 1));
			        }
		        }
	        }
            
        }
        else
        {
            int dicePointIndex = 0;
            for (int i = lastPos; i < cubeCount; i++)
            {
	            path[dicePointIndex] = richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
	            pathRichManDataList[dicePointIndex] = richManDataList[i];
	            if (dicePointIndex > 0)
	            {
		            if (path[dicePointIndex].x > path[dicePointIndex-1].x)
		            {
			            _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(stepTime * (dicePointIndex - 1));
		            }
		            else
		            {
			            _model.player.transform.DORotate(Vector3.up * 180, 0.01f).SetDelay(stepTime * (dicePointIndex - 1));
		            }
	            }
                dicePointIndex++;
            }
            for (int i = 0; i <= newPos; i++)
            {
	            path[dicePointIndex] = richManDataList[i].trans.transform.localPosition + _model.Map.transform.localPosition;
	            pathRichManDataList[dicePointIndex] = richManDataList[i];
	            if (dicePointIndex > 0)
	            {
		            if (path[dicePointIndex].x > path[dicePointIndex-1].x)
		            {
			            _model.player.transform.DORotate(Vector3.zero, 0.01f).SetDelay(stepTime * (dicePointIndex - 1));
		            }
		            else
		            {
			            _model.player.transform.DORotate(Vector3.up * 180, 0.01f).SetDelay(stepTime * (dicePointIndex - 1));
		            }
	            }
                
                dicePointIndex++;
            }
        }
        // A throw can chain moves, so any earlier walk is stopped before the new sequence is
        // built.
        _runSequence?.Kill(false);
        _runSequence = DOTween.Sequence();
        for (int i = 0; i < path.Length - 1; i++)
        {
            var start = path[i];
            var end = path[i + 1];
            var index = i;
            // Each hop tweens a 0–1 parameter over 0.3 s along Parabola. On landing it moves the
            // highlight to the new cell (randomEffect instead of effect for a flat move), vibrates
            // and plays a sound. 200 ms later it floats a "+basePoints × bet" popup from that
            // cell, such as "+20" for 10 points at bet 2.
            _runSequence.Append(DOTween.To(value =>
            {
                _model.player.transform.localPosition = Parabola(start, end, playerJumpHeight, value);
            }, 0, 1, stepTime).OnComplete(() =>
            {
	            if (playerJumpHeight > 0)
	            {
		            pathRichManDataList[index].Element.effect.setActive(false);
		            pathRichManDataList[index + 1].Element.effect.setActive(true);
	            }
	            else
	            {
		            pathRichManDataList[index].Element.randomEffect.setActive(false);
		            pathRichManDataList[index + 1].Element.randomEffect.setActive(true);
	            }

	            
	            VibrationControl.play(VibrationType.LIGHT_IMPACT);
	            GMainC.audio.playSoundByID(348, true);
                setTimeOut(()=>{

                    var obj = Instantiate(_model.delta_score.gameObject, _model.player.parent.transform) as GameObject;
                    obj.SetActive(true);
                    obj.transform.localPosition = end;
                    obj.transform.Find("Text_delta_score").GetComponent<Text>().text =
                        $"+{GGlobal.monoplyBasePonts * bet}";
                    // Rises 60 units over 0.6 s, then the clone is destroyed.
                    obj.transform.DOLocalMoveY(obj.transform.localPosition.y + SCORE_UP_DISTANCE, SCORE_UP_TIME)
                        .OnComplete(() => {
                            Destroy(obj);
                            
                        });

                }, ShowGiftEffect);
                
            }));
        }

        _runSequence.onComplete = () =>
        {
	        // A flat move (jump height 0) had detached playerNor under the map; here it is put
	        // back as the token's first child.
	        if (playerJumpHeight == 0)
	        {
		        _model.playerNor.gameObject.transform.SetParent(_model.player.transform);
		        _model.playerNor.gameObject.transform.SetSiblingIndex(0);
		        _model.playerNor.transform.localPosition = Vector3.zero;
		        PlayerQuickEffect();
	        }
	        // Waits 500 ms, clears both highlights on the final cell, then resolves that cell and
	        // redraws the lap reward panel.
	        setTimeOut(() =>
	        {
		        pathRichManDataList[path.Length-1].Element.effect.setActive(false);
		        pathRichManDataList[path.Length-1].Element.randomEffect.setActive(false);
		        checkCube(newPos, dicePoints, stepIndex);
		        RushGift();
	        }, 500);
        };
    }
    
    static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
    {
	    // f(t) = 4h(t − t²) is 0 at both ends and h at t = 0.5, so with h = 50 the token is 50
	    // units above the straight line at mid-hop. A height of 0 makes it slide.
	    Func<float, float> f = x => 4 * (-height * x * x + height * x);

	    var mid = Vector3.Lerp(start, end, t);

	    return new Vector3(mid.x, f(t) + Mathf.Lerp(start.y, end.y, t), mid.z);
    }

	/// <summary>
	/// 行进完成
	/// </summary>
	/// <param name="pos"></param>
	private void RunEnd(int pos)
	{
		// Finishes a throw. It computes the score gained since the last baseline, settles the
		// collector rows (auto mode) or removes the touch mask (manual mode), re-reads the joker
		// count, clears the joker and auto flags, flies score icons if anything was gained, and
		// restores the normal jump height.
		MonoplyPartData partData = monopolyData;
		// Example: a baseline of 120 and a fresh total of 150 give 30, so score icons fly. With no
		// gain, nothing flies.
		long deltaScore = partData.accPoints - sourceScore;
		sourceScore = partData.accPoints;
		if (isAuto)
		{
			// In auto mode the mask stays until the collector refresh has finished, including any
			// 1.5 s reward rounds.
			CollectorRewardRefresh(true, () =>
			{
				SetTouchMask(true);
			});
			CheckDouble(true);
		}
		else
		{
			CheckDouble();
			SetTouchMask(true);
		}

		RefreshJokerDice(-1);
		isUserJoker = false;
		isAuto = false;

		if (deltaScore > 0)
		{
		    flyScore(pos, deltaScore);
		}

		_model.playerRandomGrid.setActive(false);
		playerJumpHeight = 50;
	}

    /// <summary>
    /// Spawns FLY_SCORE_MAX_COUNT score icons whatever the amount. They start 30 ms apart (at 1,
    /// 31, 61 … ms), and each flies 0.8 s to the rank panel with an InQuart ease and is then
    /// destroyed.
    /// </summary>
    void flyScore(int pos, long num)
    {
        int maxCount = FLY_SCORE_MAX_COUNT;
        for (int i = 0; i < maxCount; i++)
        {
	        GameObject item = new GameObject("score_fly");

	        item.transform.SetParent(_model.transform);
	        ImageLoader image = item.AddComponent<ImageLoader>();
	        image.setAutoNativeSize(true);
	        image.sprite = _model.rank_self.Image_score.image.sprite;
			
	        Transform trans = item.transform;
	        // randomPosition(0.2, 0.2) is applied in world units here, so the starting spread is
	        // small.
	        trans.position = _model.scoreFly.transform.position + randomPosition(0.2f,0.2f);
	        trans.localScale = Vector3.one * 0.5f;
	        
			int index = i;
			setTimeOut(() =>
			{
				trans.DOMove(_model.vertacalRank.transform.position, FLY_SCORE_TIME).SetEase(Ease.InQuart).OnComplete(() =>
				{
					VibrationControl.play(VibrationType.LIGHT_IMPACT);
					if (index % 1 == 0)
					{
						GMainC.audio.playSoundByID(112, true);
					}
					Destroy(item);
				});
			}, (i * FLY_SCORE_INTERVAL * 1000).toInt() + 1);

        }
        setTimeOut(()=>{
        }, ((maxCount * FLY_SCORE_INTERVAL + FLY_SCORE_TIME) * 1000).toInt());
    }

	void SetDouble(bool isOpen)
	{
		_model.doubleCom.setActive(isOpen);
	}

	/// <summary>
	/// The double card is the first item of the reward named by the DoubleDice config's first
	/// argument. Owning at least one makes the next manual throw doubled.
	/// </summary>
	bool IsHaveDouble()
	{
		// 双倍卡
		GMillionaireTypeConfig config = GMillionaireTypeConfig.getG((int)MillionairEffectType.DoubleDice);
		if (config != null && config.args.Length > 0)
		{
			RewardConfig rewardConfig = RewardConfig.get(config.args[0]);
			if (rewardConfig != null)
			{
				var itemID = rewardConfig.items[0].key;
				int itemNum = hme.hbag.getItemNum(itemID);
				if (itemNum > 0)
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Same lookup as IsHaveDouble, but it toggles the indicator. When the config or reward is
	/// missing, the indicator is left as it was.
	/// </summary>
	void CheckDouble(bool show = false)
	{
		// 双倍卡
		GMillionaireTypeConfig config = GMillionaireTypeConfig.getG((int)MillionairEffectType.DoubleDice);
		if (config != null && config.args.Length > 0)
		{
			RewardConfig rewardConfig = RewardConfig.get(config.args[0]);
			if (rewardConfig != null)
			{
				var itemID = rewardConfig.items[0].key;
				int itemNum = hme.hbag.getItemNum(itemID);
				if (itemNum > 0)
				{
					SetDouble(true);
				}
				else
				{
					SetDouble(false);
				}
			}
		}
	}

	private void RefreshItem()
	{
		
	}
	
	/// <summary>
	/// Resolves the cell the token stopped on. Each branch ends the throw through RunEnd (often
	/// after checkLoopReward and a fly animation), starts another move through NextStepRunPlayer,
	/// or, for a level cell, leaves the screen for a level.
	/// </summary>
	private void checkCube(int pos, IntList dicePoints, int stepIndex)
	{
		MonoplyPartData partData = monopolyData;

		MillionaireCubeData cubeData = richManDataList[pos].data;
		
		CheckDouble();
		
		_model.playerNor.setActive(true);
		_model.playerRandomGrid.setActive(false);
		// Resets to a normal jump before the cell type may switch to a flat move.
		playerJumpHeight = 50;
		int functionType = cubeData.funcType;
		switch (functionType)
		{
			case (int)CubeFunctionType.normalCubeReward:
				// Plain reward cells go straight to the lap check and the end of the throw.
				checkLoopReward();
				RunEnd(pos);
				return;
			case (int)CubeFunctionType.levelTransfer:
				if (!isActivityTimesUp)
				{
					// The level entered is the base level id plus the board's lvIndex. All windows
					// close, and the load screen starts the level with a function id attached.
					hme.hrole.preEnterLevel(GGlobal.monoplyLevelStart + partData.lvIndex);

					WinManager.Instance.CloseAll();
					HGameUI.loadScene.showLoad(MapEnterType.EnterMap, () =>
					{
						hme.hrole.enterLevel(new IntList(), 1);
						hme.hrole.SetPreEnterLevelFunctionId(256);
					});
					// The lap check is deferred to the next onEnter through this flag.
					isNeedCheckLoopReward = true;
					return;
				}
				else
				{
					// Once the activity is over, a level cell behaves like a plain cell.
					checkLoopReward();
					RunEnd(pos);
				}
				return;
			case (int)CubeFunctionType.reward:
			{
				switch (cubeData.modelType) {
					case (int)MillionaireCubeType.Double:
						// The double indicator is shown when the card lands, before the throw
						// ends.
						FlyCubeItem(pos, () =>
						{
							SetDouble(true);
							checkLoopReward();
							RunEnd(pos);
						});
						break; 
					case (int)MillionaireCubeType.ExtraRandom:
						// Shows the next dice entry as a banner and walks again from this cell.
						// For example, with [4, 3], landing here after the 4 starts a 3-step move
						// with stepIndex 1.
						PlayDiceResuit(dicePoints[stepIndex+1], () =>
						{
                            NextStepRunPlayer(pos,dicePoints,stepIndex);
						});
						break; 
					case (int)MillionaireCubeType.RandomGroupForward:
						// A flat move: height 0 makes the hops slide, and playerNor is moved under
						// the map so it stays behind until the walk's completion puts it back on
						// the token.
						playerJumpHeight = 0;
						_model.playerNor.gameObject.transform.SetParent(_model.Map.transform);
						NextStepRunPlayer(pos,dicePoints,stepIndex);
						break;
					case (int)MillionaireCubeType.JokerDice:
						FlyCubeItem(pos, () =>
						{
							RefreshJokerDice(-1);
							checkLoopReward();
							RunEnd(pos);
						});
						break;
					case (int)MillionaireCubeType.FuntionCube1:
					case (int)MillionaireCubeType.FuntionCube2:
					case (int)MillionaireCubeType.FuntionCube3:
					case (int)MillionaireCubeType.FuntionCube4:
						FlyCubeItem(pos, () =>
						{
							RefreshItem();
							checkLoopReward();
							RunEnd(pos);
						});
						break;
					case (int)MillionaireCubeType.WildDice:
					case (int)MillionaireCubeType.Gift41:
						FlyCubeItem(pos, () =>
						{
							OnRefreshCurrency(UIDefine.CURRENCY_COIN);
							OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
							checkLoopReward();
							RunEnd(pos);
						}, 0);
						break;
					case (int)MillionaireCubeType.GoldCoin32:
					case (int)MillionaireCubeType.GoldCoin42:
						FlyCubeItem(pos, () =>
						{
							OnRefreshCurrency(UIDefine.CURRENCY_COIN);
							checkLoopReward();
							RunEnd(pos);
						}, 0);
						break;
					//代币格子
					case (int)MillionaireCubeType.TicketBlock:
						FlyCubeItem(pos, () =>
						{
							OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
							checkLoopReward();
							RunEnd(pos);
						}, 0);
						break;
					case (int)MillionaireCubeType.VortexBlock:
						// Collects both neighbouring cells' rewards, then refreshes currencies and
						// the joker count, flies any collector change, and only then ends the
						// throw.
						GetVortexReward(pos,(() =>
						{
							OnRefreshCurrency(UIDefine.CURRENCY_COIN);
							OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
							RefreshJokerDice(-1);
							checkLoopReward();
							RefreshCollector(0,()=>
							{
								RunEnd(pos);
							});
						}));
						break;
					case (int)MillionaireCubeType.ForwardCube1:
					case (int)MillionaireCubeType.ForwardCube2:
					case (int)MillionaireCubeType.ForwardCube3:
					case (int)MillionaireCubeType.ForwardCube4:
					case (int)MillionaireCubeType.ForwardCube5:
					case (int)MillionaireCubeType.ForwardCube6:
					case (int)MillionaireCubeType.ForwardCube7:
					case (int)MillionaireCubeType.ForwardCube8:
					case (int)MillionaireCubeType.ForwardCube9:
					case (int)MillionaireCubeType.ForwardCube10:
					case (int)MillionaireCubeType.ForwardCube11:
						PlayDiceResuit(dicePoints[stepIndex+1], () =>
						{
							NextStepRunPlayer(pos,dicePoints,stepIndex);
						});
						break;
					case (int)MillionaireCubeType.Space:
					case (int)MillionaireCubeType.SpaceByBuff:
						// Outside auto mode, the cell's collector item flies to its task row
						// before the throw ends. In auto mode, RunEnd settles the collector rows
						// instead.
						if (!isAuto)
						{
							var funcId =  GetFunctionTypeItem(cubeData.modelType);
							RefreshCollector(funcId,()=>
							{
								RunEnd(pos);
							});
						}
						else
						{
							RunEnd(pos);
						}
						break;
					default:
						checkLoopReward();
						RunEnd(pos);
						break;
				}
				break;
			}
			default:
				return;
		}
	}

	/// <summary>
	/// Returns the first reward item id for collector and space cells, which RefreshCollector
	/// matches against task rows. Other types return 0, which makes RefreshCollector look for any
	/// changed row instead.
	/// </summary>
	int GetFunctionTypeItem(int funType)
	{
		var rewardId = 0;
		if (funType == (int) MillionaireCubeType.CollectorCube ||
		    funType == (int) MillionaireCubeType.Space ||
		    funType == (int) MillionaireCubeType.SpaceByBuff)
		{
			GMillionaireTypeConfig config = GMillionaireTypeConfig.getG(funType);
			if (config.args.Length > 0)
			{
				RewardConfig rewardConfig = RewardConfig.get(config.args[0]);
				if (rewardConfig != null &&
				    rewardConfig.items.Length > 0)
				{
					rewardId = rewardConfig.items[0].key;
				}
			}
		}

		return rewardId;
	}

	/// <summary>
	/// Advances to the next dice entry; lastPos is the cell that was just resolved.
	/// </summary>
	void NextStepRunPlayer(int lastPos,IntList dicePoints, int stepIndex)
	{
		stepIndex++;
		RunPlayer(lastPos, dicePoints, stepIndex);
	}
	
	/// <summary>
	/// Rewards come from the cells at pos − 1 and pos + 1. rewardIndex moves to 1 only when the
	/// first neighbour used a randRewards entry, so two gift neighbours take entries 0 and 1. Icons
	/// fly to the token at once; after 500 ms both cells run FlyCubeItem in vortex mode, and only
	/// the second carries the callback.
	/// </summary>
	private void GetVortexReward(int pos, Action callback = null)
	{
		try
		{
			RichManData beforeCubeData = richManDataList[pos - 1];
			RichManData afterCubeData = richManDataList[pos + 1];
			int rewardIndex = 0;
			if (GetCubeItem(beforeCubeData.data, rewardIndex, out ItemData vortexItem))
			{
				rewardIndex += 1;
			}

			if (vortexItem != null)
			{
				FlyItemToSelf(beforeCubeData, vortexItem);
			}

			GetCubeItem(afterCubeData.data, rewardIndex, out vortexItem);
			if (vortexItem != null)
			{
				FlyItemToSelf(afterCubeData, vortexItem);
			}
			
			
			//停顿0.5s，分别飞出道具
			setTimeOut(() =>
			{
				FlyCubeItem(pos - 1, isVortex:true);
				FlyCubeItem(pos + 1, callback, rewardIndex,true);
			}, 500);

		}
		catch (Exception e)
		{
			// On any exception the error is logged and the callback still runs, so the throw can
			// finish.
			Ctrl.localLogError(e);
			callback?.Invoke();
		}
	}

	/// <summary>
	/// Returns true only when it used currentDiceData.randRewards[index] (wild dice and gift
	/// cells), which callers use to advance the index. Coin cells give enterCostCoin × the type's
	/// first float argument, ticket cells base × token cube bet, and function and space cells their
	/// configured show item; none of these amounts includes the bet.
	/// </summary>
	private bool GetCubeItem(MillionaireCubeData data, int index, out ItemData item)
	{
		item = null;
		GMillionaireTypeConfig cubeConfig = GMillionaireTypeConfig.getG(data.modelType);
		// Level config for the throw's opening level, falling back to the highest level when that
		// level has none.
		GMapLevelConfig config = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), currentDiceData.activityOpenLv);
		if (config == null) {
			config = GMapLevelConfig.getG((hme.hrole.getNewAbnTestType()), GGlobal.levelLevelMax);
		}
		if (data.funcType == (int)CubeFunctionType.reward)
		{
			switch (data.modelType)
			{
				// Gift
				case (int)MillionaireCubeType.WildDice:
				case (int)MillionaireCubeType.Gift41:
					item = currentDiceData.randRewards[index];
					return true;
				case (int)MillionaireCubeType.GoldCoin32:
				case (int)MillionaireCubeType.GoldCoin42:
					// Example: an enterCostCoin of 1000 with a factor of 0.5 gives 500 coins.
					int enterCostCoin = (int)(config.enterCostCoin * cubeConfig.floatArgs[0]);
					item = hme.hbag.createItem(CurrencyConfig.get((int)CurrencyType.COIN).bindItemID,
						enterCostCoin);
					return false;
				case (int)MillionaireCubeType.TicketBlock:
					int ticketNum = (int)(GGlobal.monoplyBaseToken * GGlobal.monoplyTokenCubeBet);
					item = hme.hbag.createItem(CurrencyConfig.get((int)CurrencyType.TOKEN).bindItemID,
						ticketNum);
					return false;
				case (int)MillionaireCubeType.JokerDice:
				case (int)MillionaireCubeType.FuntionCube1:
				case (int)MillionaireCubeType.FuntionCube2:
				case (int)MillionaireCubeType.FuntionCube3:
				case (int)MillionaireCubeType.FuntionCube4:
				case (int)MillionaireCubeType.Space:
				case (int)MillionaireCubeType.SpaceByBuff:
					item = GetItemDataByFunType(cubeConfig);
					return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Creates an icon at the cell, adds an "xN" label when the count is above one, moves the icon
	/// to the token in 0.5 s, and then destroys it together with its label.
	/// </summary>
	void FlyItemToSelf(RichManData data, ItemData item)
	{
		Vector3 start = data.trans.position;
		Vector3 end = _model.player.transform.position;
		
		GameObject obj = new GameObject("item_fly");
		obj.transform.SetParent(_model.player.transform);

		obj.transform.position = start;
		obj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		
		ImageLoader loader = obj.AddComponent<ImageLoader>();
		loader.setAutoNativeSize(true);
		loader.load(ItemConfig.get(item.id).icon);
		if (item.num > 1)
		{
			GameObject num_obj = new GameObject("item_num_fly");
			num_obj.transform.SetParent(obj.transform);
			num_obj.transform.localPosition = Vector3.down * 100f;
			num_obj.transform.localScale = Vector3.one;
			Text text = num_obj.AddComponent<Text>();

			// A wide rect keeps the count text from clipping.
			num_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 200);

            string fontSource = "fonts/sfont/ERASBD.ttf";
            // The font loads asynchronously and is applied only if the text still exists when it
            // arrives.
            LoadControl.loadOne(fontSource, () => {
                Font font = LoadControl.getResource(fontSource) as Font;
                if (font != null && text != null) {
                    text.font = font;
                }
            });

			text.fontSize = 72;
            text.color = new Color(1f, 1f, 1f, 1f);
            text.alignment = TextAnchor.MiddleCenter;
			text.text = $"x{ item.num }";

			Outline outline = num_obj.AddComponent<Outline>();
			outline.effectColor = new Color(83f/255f, 47f/255f, 15f/255f);
			outline.effectDistance = new Vector2(2, -2);
		}
		loader.transform.DOMove(end, 0.5f).SetEase(Ease.InQuart).onComplete = () => {
			Destroy(loader.gameObject);
		};
	}
	
	/// <summary>
	/// Plays the reward animation for the cell at pos and then calls callback. In vortex mode the
	/// item popups are skipped, because FlyItemToSelf already flew those icons, but coin and ticket
	/// flights still play.
	/// </summary>
	void FlyCubeItem(int pos,Action callback=null, int rewardIndex = 0, bool isVortex = false)
	{
		MillionaireCubeData cubeData = richManDataList[pos].data;
		GMillionaireTypeConfig config = GMillionaireTypeConfig.getG(cubeData.modelType);

		switch (cubeData.modelType)
		{
			case (int)MillionaireCubeType.Gift41:
				if (!isVortex)
				{
					FlyItem(currentDiceData.randRewards[rewardIndex], callback);
				}
				else
				{
					callback?.Invoke();
				}
				break;
			case (int)MillionaireCubeType.GoldCoin32:
			case (int)MillionaireCubeType.TicketBlock:
			case (int)MillionaireCubeType.GoldCoin42:
				int num = 0;
				int goldNum = 0;
				switch (cubeData.modelType)
				{
					case (int)MillionaireCubeType.TicketBlock:
						// Ticket cells fly base × token cube bet × bet icons, later clamped to 20
						// in FlyCoin.
						num = (int)(GGlobal.monoplyBaseToken * GGlobal.monoplyTokenCubeBet * bet);
						break;
					case (int)MillionaireCubeType.GoldCoin32:
                    case (int)MillionaireCubeType.GoldCoin42:
                        goldNum = (int) (GetCoinBase(monopolyData.activityOpenLv) * config.floatArgs[0] *bet);
						// One coin icon per 50 coins, at most 20: 700 coins fly 14 icons, 1500
						// coins fly 20, and under 50 coins fly none, though the callback still
						// fires.
						num = Math.Min(20, goldNum / 50);
						break;
				}

				if (cubeData.modelType == (int)MillionaireCubeType.GoldCoin42)
				{
                    // The larger coin cell first pops the total as an item, then flies the coins.
                    FlyItem(hme.hbag.createItem(GCurrencyConfig.getG((int)CurrencyType.COIN).bindItemID, goldNum), () =>
                    {
                        FlyCoin(cubeData, cubeData.modelType == (int) MillionaireCubeType.TicketBlock, num, callback);
                    });
				}
				else
				{
                    FlyCoin(cubeData, cubeData.modelType == (int) MillionaireCubeType.TicketBlock, num, callback);
                }				
				break;
			// 骰子变身卡
			case (int)MillionaireCubeType.WildDice:
				// A wild dice reward that is coins or tokens flies as currency, and anything else
				// pops as an item. With no reward, the callback runs at once.
				if (currentDiceData.randRewards != null && currentDiceData.randRewards.Count>0)
				{
					ItemData itemData = currentDiceData.randRewards[0];
					if (itemData.id == GCurrencyConfig.getG((int)CurrencyType.COIN).bindItemID)
					{
						FlyCoin(cubeData, false, itemData.num, callback);
					}
					else if (itemData.id == GCurrencyConfig.getG((int)CurrencyType.TOKEN).bindItemID)
					{
						FlyCoin(cubeData, true, itemData.num, callback);
					}
					else
					{
						if (!isVortex)
						{
							FlyItem(currentDiceData.randRewards[rewardIndex], callback);
						}
						else
						{
							callback?.Invoke();
						}
					}
				}
				else
				{
					callback?.Invoke();
				}
				break;
			case (int)MillionaireCubeType.FuntionCube1:
			case (int)MillionaireCubeType.FuntionCube2:
			case (int)MillionaireCubeType.FuntionCube3:
			case (int)MillionaireCubeType.FuntionCube4:
				if (!isVortex)
				{
					FlyItem(GetItemDataByFunType(config), callback);
				}
				else
				{
					callback?.Invoke();
				}
				break;
			case (int)MillionaireCubeType.JokerDice:
				var targetPos = _model.Button_JokerDice.transform.position;
				// Joker dice fly to the joker button.
				FlyOtherItem(GetItemDataByFunType(config),targetPos, callback);

				break;
			case (int)MillionaireCubeType.Double:
				//飞双倍卡
				var cratePos = _model.doubleCom.transform.position;
				// The double card flies a single copy of its configured icon from the token to the
				// double indicator.
				FlyIcon(config.flyIcon,1,_model.player.transform,cratePos, callback);
					
				// 播放飞道具动画
				break;
			default:
				callback?.Invoke();
				break;
		}
	}
	/// <summary>
	/// Returns the first show item of the reward named by the type's first argument, or null when
	/// the type has no arguments.
	/// </summary>
	ItemData GetItemDataByFunType(GMillionaireTypeConfig config)
	{
		if(config.args != null && config.args.Length >0 )
			return RewardConfig.get(config.args[0]).getShowItems()[0];

		return null;
	}
	
	/// <summary>
	/// Starts at most 20 icons above fromTran with random jitter, 50 ms apart; with isRandom each
	/// hops 0.3 s to a nearby random spot before its 0.8 s flight. The callback is scheduled at
	/// (num × 0.03 + 0.8) s, for example 1100 ms for 10 icons.
	/// </summary>
	void FlyIcon(string icon,int iconNum,Transform fromTran,Vector3 endPos,Action callback,bool isRandom=false)
	{
		Transform start = fromTran;
		int num = Mathf.Clamp(iconNum, 0, FLY_SCORE_MAX_COUNT * 2);

		// 创建飞行对象
		for (int i = 0; i < num; i++)
		{
			Vector3 targetScale = Vector3.one;
			float flyTime = FLY_SCORE_TIME;

			GameObject obj = new GameObject("item_fly");
			obj.transform.SetParent(start);

			ImageLoader loader = obj.AddComponent<ImageLoader>();
			loader.setAutoNativeSize(true);
			loader.load(icon);
				if (obj != null)
				{
					obj.transform.localPosition = Vector3.zero + Vector3.up * SCORE_UP_DISTANCE +
					                              randomPosition(10, 10);
					obj.transform.localScale = targetScale;
					setTimeOut(() =>
					{
						if (isRandom)
						{
							Vector3 randomPos = obj.transform.position + randomPosition(1, 1);
							obj.transform.DOMove(randomPos, 0.3f).SetEase(Ease.InQuart).OnComplete(() =>
							{
								obj.transform.DOMove(endPos, flyTime).SetEase(Ease.InQuart).OnComplete(() =>
								{
									VibrationControl.play(VibrationType.LIGHT_IMPACT);
									Destroy(obj);
								});
							});
							return;
						}

						obj.transform.DOMove(endPos, flyTime).SetEase(Ease.InQuart).OnComplete(() =>
						{
							VibrationControl.play(VibrationType.LIGHT_IMPACT);
							Destroy(obj);
						});
					}, (i * FLY_ITEM_INTERVAL * 1000).toInt() + 1);
				}
			}
		setTimeOut(()=>{
			callback?.Invoke();
		}, ((num * FLY_SCORE_INTERVAL + FLY_SCORE_TIME) * 1000).toInt());
	}
	
	/// <summary>
	/// Flies num copies of the item's icon from the token, so the count, clamped to 20 in FlyIcon,
	/// sets how many icons appear.
	/// </summary>
	void FlyOtherItem(ItemData item,Vector3 endPos,Action callback,bool isRandom = false)
	{
		FlyIcon(item.config.icon,item.num,_model.player.transform,endPos,callback,isRandom);
	}

	/// <summary>
	/// Pops the item above the token: the icon rises from y 70 to y 150 over 1.5 s while fading in,
	/// holding and fading out (0.5 + 1 + 0.5 s), and the "xN" label fades the same way. The object
	/// is destroyed and callback runs when that sequence ends.
	/// </summary>
	void FlyItem(ItemData item, Action callback)
	{
		RectTransform start = _model.player.transform;
			
		GameObject obj = new GameObject("item_fly");
		obj.transform.SetParent(start);

		obj.transform.localPosition = Vector3.zero + Vector3.up * 70;
		obj.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		
		ImageLoader loader = obj.AddComponent<ImageLoader>();
		loader.setAutoNativeSize(true);
		loader.load(ItemConfig.get(item.id).icon);
		if (item.num >= 1)
		{
			GameObject num_obj = new GameObject("item_num_fly");
			num_obj.transform.SetParent(obj.transform);
			num_obj.transform.localPosition = Vector3.down * 100f;
			num_obj.transform.localScale = Vector3.one;
			Text text = num_obj.AddComponent<Text>();

			num_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 200);

            string fontSource = "fonts/sfont/ERASBD.ttf";
            LoadControl.loadOne(fontSource, () => {
                Font font = LoadControl.getResource(fontSource) as Font;
                if (font != null && text != null) {
                    text.font = font;
                }
            });
			text.fontSize = 72;
            // The text starts transparent; the sequence below fades it in.
            text.color = new Color(1f, 1f, 1f, 0);
            text.alignment = TextAnchor.MiddleCenter;
            text.text = $"x{ item.num }";

			Outline outline = num_obj.AddComponent<Outline>();
            outline.effectColor = new Color(83f/255f, 47f/255f, 15f/255f);
            outline.effectDistance = new Vector2(2, -2);

            Sequence q = DOTween.Sequence();
            q.Append(text.DOFade(1, ITEM_FADE_TIME).SetEase(Ease.InOutSine));
            q.AppendInterval(ITEM_SHOW_TIME);
            q.Append(text.DOFade(0, ITEM_FADE_TIME).SetEase(Ease.InOutSine));
        }
		loader.image.color = new Color(1f, 1f, 1f, 0);
        loader.transform.DOLocalMove(Vector3.zero + Vector3.up * 150, 1.5f);
        Sequence s = DOTween.Sequence();
		s.Append(loader.image.DOFade(1, ITEM_FADE_TIME).SetEase(Ease.InOutSine));
		s.AppendInterval(ITEM_SHOW_TIME);
		s.Append(loader.image.DOFade(0, ITEM_FADE_TIME).SetEase(Ease.InOutSine).OnComplete(()=>
		{
			Destroy(obj);
		}));
		s.onComplete = () =>
		{
			callback?.Invoke();
        };
	}

	/// <summary>
	/// Flies at most 20 icons. For coin and ticket cells the cell type overrides isToken, while
	/// wild dice keep the caller's flag. Tokens fly to the ticket label in 0.8 s, and coins
	/// (animator clones at 0.35 scale) fly to the gold label in 0.5 s; the callback is scheduled at
	/// (num × 0.03 + 0.8) s.
	/// </summary>
	void FlyCoin(MillionaireCubeData cubeData, bool isToken, int num, Action callback)
	{
		RectTransform start = _model.player.transform;
		num = (int)Mathf.Clamp(num, 0, FLY_SCORE_MAX_COUNT * 2);

		for (int i = 0; i < num; i++)
		{
			GameObject obj = null;
			Vector3 end = start.position;
			Vector3 targetScale = Vector3.one;
			float flyTime = 0f;
			switch (cubeData.modelType)
			{
				case (int)MillionaireCubeType.TicketBlock:
					isToken = true;
					break;
				case (int)MillionaireCubeType.GoldCoin32:
				case (int)MillionaireCubeType.GoldCoin42:
					isToken = false;
					break;
			}
			if (isToken)
			{
				obj = new GameObject("item_fly");
				obj.transform.SetParent(start);

				ImageLoader loader = obj.AddComponent<ImageLoader>();
				loader.setAutoNativeSize(true);
				loader.load(ItemConfig.get(CurrencyConfig.get((int)CurrencyType.TOKEN).bindItemID).icon);
				end = _model.Text_ticket.transform.position;
                flyTime = FLY_TICKET_TIME;
            }
			else
			{
				obj = Instantiate(_model.animator_coin.gameObject, start) as GameObject;
				obj.SetActive(true);
                targetScale = new Vector3(0.35f, 0.35f, 1f);
				end = _model.Text_gold.transform.position;
                flyTime = FLY_COIN_TIME;
            }

			if (obj != null)
			{
				// Icons start 60 units above the token with up to 10 units of jitter, so they do
				// not stack exactly.
				obj.transform.localPosition = Vector3.zero + Vector3.up * SCORE_UP_DISTANCE + randomPosition(10, 10);
				obj.transform.localScale = targetScale;
				setTimeOut(() =>
				{
					obj.transform.DOMove(end, flyTime).SetEase(Ease.InQuart).OnComplete(() =>
					{
						VibrationControl.play(VibrationType.LIGHT_IMPACT);
						Destroy(obj);
					});
				}, (i * FLY_ITEM_INTERVAL * 1000).toInt() + 1);
			}
		}
		setTimeOut(()=>{
			callback?.Invoke();
		}, ((num * FLY_SCORE_INTERVAL + FLY_SCORE_TIME) * 1000).toInt());
	}

	private void checkLoopReward()
	{
		// Example: with a baseline of 4, a fresh loopAccNum of 5 and loopNum 0, the bounce effect
		// and reward dialog play. With a fresh value of 5 against a baseline of 5, the flags are
		// simply released.
		MonoplyPartData data = monopolyData;
		// The flags are released here unless a new loop was counted and loopNum is 0. In that case
		// the loop reward is shown, and showLoopReward releases them.
		if (data.loopAccNum <= sourceLoopAccNum 
			||  data.loopNum != 0) {
            isDiceExecuting = false;
            AdjustBet();
        }
		else
		{
			showLoopRewardEffect();
		}
		// The baseline updates in both branches, so a lap is reported by a single check.
		sourceLoopAccNum = data.loopAccNum;
	}

	/// <summary>
	/// Bounces each cell 50 units up and back (0.15 s each way), starting 50 ms apart. On a 24-cell
	/// board the reward dialog opens and building and UI touch are re-enabled after 1200 ms. The
	/// loop stops at the first missing "Image_i".
	/// </summary>
	void showLoopRewardEffect()
	{
		for (int i = 0; i < richManDataList.Count; i++)
		{
			Transform trans = mapObj.transform.Find("Image_" + i);
			if(trans == null)
			{
				break;
			}

			Vector3 oldPos = trans.localPosition;
			setTimeOut(() =>
			{
				trans.DOLocalMoveY(oldPos.y + LOOP_REWARD_EFFECT_UP_DISTANCE, LOOP_REWARD_EFFECT_UP_TIME)
					.SetEase(Ease.OutQuart).OnComplete(()=>{
						trans.DOLocalMoveY(oldPos.y, LOOP_REWARD_EFFECT_DOWN_TIME)
							.SetEase(Ease.InQuart);
					});
			}, (i * LOOP_REWARD_EFFECT_UP_INTERVAL * 1000 + 1).toInt());

		}

		setTimeOut(showLoopReward, (richManDataList.Count * LOOP_REWARD_EFFECT_UP_INTERVAL * 1000).toInt());
		setTimeOut(() =>
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
			}
			, (richManDataList.Count * LOOP_REWARD_EFFECT_UP_INTERVAL * 1000).toInt());
	}

	/// <summary>
	/// Shows the lap reward from monopolyData.loopReward in the bundle dialog. The flags and the
	/// bet are released right away, not when the dialog closes. Closing the dialog refreshes
	/// currencies and, if a skin was won, closes all windows and opens either the skin purchase or
	/// the building level-up animation.
	/// </summary>
	private void showLoopReward() {
		MonoplyPartData partData = monopolyData;
        RewardConfig rewardConfig = RewardConfig.get(partData.loopReward.value);
		SList<ItemData> _items = new SList<ItemData>(1);
		foreach (ShineEngine.DIntData dintData in rewardConfig.items)
		{
			_items.add(me.bag.createItem(dintData.key, dintData.value));
		}

		(HGameUI.bundle3).show(_items);
		(HGameUI.bundle3).setHideOverCall(() =>
		{
			OnRefreshCurrency(UIDefine.CURRENCY_COIN);
			OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
			if (PlayerUtil.awesomeSkinId > 0)
			{
				GBuildingItemConfig buildItemConfig = GBuildingItemConfig.getG(PlayerUtil.awesomeSkinId);
				GBuildingMainConfig buildMainConfig = GBuildingMainConfig.getG(buildItemConfig.roomId);
				if (buildMainConfig != null)
				{
					WinManager.Instance.CloseAll();
					// Room type 3 plays the building level-up animation instead of the skin
					// window.
					if (buildMainConfig.roomType != 3)
					{
						PlayerUtil.skinSource = (int) SkinSourceType.Lucky;
						HGameUI.buySkin.Open(true, -1, buildItemConfig.roomId, buildItemConfig.itemIndex,
							buildItemConfig.id);
						HGameUI.buySkin.setHideOverCall((() =>
						{
							PlayerUtil.awesomeSkinId = 0;
						}));
					}
					else
					{
						HGameC.player.functionBuildingLevelUP.PlayBuildingLevelUpAnim();
					}
				}

				HGameC.player.hrole.SetPreEnterLevelFunctionId(256);
			}
		});
		GGameC.touch.SetBuildingAndUITouchEnable(true);
		isDiceExecuting = false;
		AdjustBet();
	}

    /// <summary>
    /// Steps the bet down until the token balance covers base × bet or the bet reaches 1, syncing
    /// hme.monoply.bet at each step. Example: with a base of 100, a balance of 250 and bet 3, 300
    /// &gt; 250 drops it to 2, and 200 fits.
    /// </summary>
    private void AdjustBet()
    {
        while (me.role.getCurrency((int)CurrencyType.TOKEN) < GGlobal.monoplyBaseToken * bet)
        {
            if (bet <= 1)
            {
                break;
            }
            DecreaseBet();
            hme.monoply.bet = this.bet;
        }
        RushDice();
    }

	/// <summary>
	/// Index ≥ 0 draws a row of the rank scroll view, and a negative index draws the self row. The
	/// row stays hidden for null data or a number below -1; numbers ≤ 0 show "--", and ranks 1–3
	/// get their own background and name style.
	/// </summary>
	private void ShowItem(int index, SubsectionRankUtil.RankShowData data) {
		var element = (index>=0)?_model.rank_sScrollView.getGrid(index):_model.rank_self;
		element.setActive(false);

		if (data == null) {
			return;
		}

		if (data.number < -1) {
			return;
		}

		element.setActive(true);
		element.effect.setActive(data.isSelf);
		element.rankTxt.setString((data.number > 0) ? $"{data.number}" : "--");
		element.rankTxt.transform.localPosition = new Vector2(0, (data.number > 3) ? 0 : 12);
		element.score.transform.localScale = Vector3.one;
		
		if (data.isSelf) {
			var count = data.count;
			// Counts up from the last shown own score over 0.5 s, with the score enlarged to 1.15,
			// but only when the new score is larger.
			if (_selfShowScore >= 0 && _selfShowScore < count) {
				var uiScore = _selfShowScore;
				element.score.transform.localScale = Vector3.one * 1.15f;
				DOTween.To(() => uiScore, score => {
					element.Text_score.setString($"{score}");
				}, count, 0.5f).OnComplete(() => {
					element.score.transform.localScale = Vector3.one;
				});
			} else {
				element.Text_score.setString($"{data.count}");
			}

			if (count > 0) {
				// A count of 0 does not replace the last shown score.
				_selfShowScore = count;
			}
		}
        else {
			element.Text_score.setString($"{data.count}");
        }
		
		
		
		// Roles with portraitID 0 get the smaller head, and the self row uses curPlayerSize. The
		// frame is set to avatarSize first; for data without a role, the chosen size is applied
		// once the avatar has loaded.
		Vector2 otherHeadSize = (data.role != null && data.role.portraitID == 0) ? avatarFbSize : avatarSize;
		if(data.isSelf) {
			otherHeadSize = curPlayerSize;
		}
		element.playerImg.transform.sizeDelta = avatarSize;
		if(data.role != null) {
			HGameC.playerUtil.SetHeadImg(element.playerImg.imageLoader, data.role, otherHeadSize);
			element.border.load(GRoleSkinConfig.getG((int) SkinType.Border, data.role.frameID).iconPath);
		}
		else {
			element.playerImg.imageLoader.load(data.avatar);
			element.playerImg.imageLoader.setOverFunc(()=> {
				element.playerImg.transform.sizeDelta = otherHeadSize;
			});
			element.border.load(GRoleSkinConfig.getG((int) SkinType.Border, 12).iconPath);
		}

		// Optional background, border and gift art come from the rank data, and empty or blank
		// paths hide or keep the defaults.
		if (!string.IsNullOrWhiteSpace(data.rankingBg)) {
			element.ranking_bg.load(data.rankingBg);
			element.ranking_bg.setActive(true);
		} else {
			element.ranking_bg.setActive(false);
		}

		if (!string.IsNullOrWhiteSpace(data.rankingBorder)) {
			element.border.load(data.rankingBorder);
		}

		if (!string.IsNullOrWhiteSpace(data.rankingGift)) {
			element.gift.load(data.rankingGift);
			element.gift.setActive(true);
		} else {
			element.gift.setActive(false);
		}

		// Tapping the head shows the rank rewards only when there are any; otherwise the click
		// handler is cleared.
		if (data.rankingReward != null && data.rankingReward.Count > 0) {
			element.head.click = () =>
			{
				HGameUI.itemTips.showTips(this, data.rankingReward, element.head.gameObject);
			};
		} else {
			element.head.click = null;
		}

		element.bg1.setActive(false);
		element.bg2.setActive(false);
		element.bg3.setActive(false);
		element.bg4.setActive(false);
		element.Text_name1.setActive(false);
		element.Text_name2.setActive(false);
		element.Text_name3.setActive(false);
		element.Text_name4.setActive(false);
		element.first.setActive(data.number <= 1);

		var nickname = data.nickname;
		// Names longer than FLY_SCORE_MAX_COUNT (10) keep their first 8 characters plus "...". A
		// 10-character name is shown whole.
		if (nickname != null && nickname.Length > FLY_SCORE_MAX_COUNT) {
			nickname = nickname.Substring(0, 8) + "...";
		}

		switch (data.number) {
			case 1:
				element.bg1.setActive(true);
				element.Text_name1.setActive(true);
				element.Text_name1.setText(nickname);
				break;
			case 2:
				element.bg2.setActive(true);
				element.Text_name2.setActive(true);
				element.Text_name2.setText(nickname);
				break;
			case 3:
				element.bg3.setActive(true);
				element.Text_name3.setActive(true);
				element.Text_name3.setText(nickname);
				break;
			default:
				element.bg4.setActive(true);
				element.Text_name4.setActive(true);
				element.Text_name4.setText(nickname);
				break;
		}
	}
	
	
	/// <summary>
	/// Fills the grade panel for the given level: icon, reward tips, promotion text (with max-level
	/// wording when level + 1 has no config) and demotion text, which is hidden when level − 1 has
	/// no config. Any config failure is logged, and the panel is then not switched on.
	/// </summary>
	void LoadLevelReward(int level) {
		try {

			GDanGradingInfoConfig config = GDanGradingInfoConfig.getG(level);
			GDanGradingFunctionInfoConfig funcConfig = GDanGradingFunctionInfoConfig.getG(efq, level);
			_model.Image_level.load(config.path);
			_model.Button_levelReward.click = () => {
				HGameUI.itemTips.showTips(this, RewardConfig.get(funcConfig.rewardId).items, _model.Button_levelReward.gameObject);
			};
			if (GDanGradingFunctionInfoConfig.getG(efq, level + 1) == null) {
				_model.levelRankUp.setActive(true);
				_model.Text_levelReward.setString(GTextEnum.LevelRank_maxLevelUp);
				int[] condi = funcConfig.promoteCondition;
				// The two condition values are inserted into the text as given by
				// promoteCondition[0] and promoteCondition[1].
				_model.Text_levelRankUp1.setString(string.Format(GTextEnum.LevelRank_maxLevelUp1, condi[0], condi[1]));
				_model.Text_levelRankUp2.setString(GTextEnum.LevelRank_maxLevelUp2);
			} else {
				_model.levelRankUp.setActive(true);
				_model.Text_levelReward.setString(GTextEnum.LevelRank_levelReward);
				int[] condi = funcConfig.promoteCondition;
				_model.Text_levelRankUp1.setString(string.Format(GTextEnum.LevelRank_levelUp1, condi[0], condi[1]));
				_model.Text_levelRankUp2.setString(GTextEnum.LevelRank_levelUp2);
			}
			if (GDanGradingFunctionInfoConfig.getG(efq, level - 1) == null) {
				_model.levelRankDown.setActive(false);
			} else {
				_model.levelRankDown.setActive(true);
				int[] condi = funcConfig.demotionCondition;
				_model.Text_levelRankDown1.setString(string.Format(GTextEnum.LevelRank_levelDown1, condi[0], condi[1]));
				_model.Text_levelRankDown2.setString(GTextEnum.LevelRank_levelDown2);
			}

			_model.Image_levelBg.setActive(true);
			_model.Button_level.setActive(true);
		} catch (Exception e) {
			Ctrl.errorLog(e);
		}
	}

	/// <summary>
	/// Does nothing on demotion, on non-positive levels or on missing configs. The same level plays
	/// the "kept" title over the current icon; a higher level shows the old icon for 1 s, shrinks
	/// it and grows the new one. Building and UI touch stay disabled until "continue" appears 1 s
	/// after the icon settles.
	/// </summary>
	void ShowLevelRankUp(int current, int last) {
		_model.LevelRankUpHint.setActive(false);
		if (current < last) {
			return;
		}
		if (last <= 0 || current <= 0) {
			return;
		}
		GDanGradingInfoConfig curConfig = GDanGradingInfoConfig.getG(current);
		if (curConfig == null) {
			return;
		}
		GDanGradingInfoConfig lastConfig = GDanGradingInfoConfig.getG(last);
		if (lastConfig == null) {
			return;
		}
		_model.LevelRankUpHint.setActive(true);
		_model.Text_levelRankUpContent.setString(GTextEnum.LevelRank_hint);
		_model.Text_levelRankUpContent.setActive(false);
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
		_model.Text_continue.setActive(false);
		_model.Image_levelRankUp.load(lastConfig.bigPath);
		_model.Image_levelRankUpMask.click = () => {
			_model.LevelRankUpHint.setActive(false);
		};
		GGameC.touch.SetBuildingAndUITouchEnable(false);

		if (current == last) {
			_model.Text_levelRankUpTitle.setString(GTextEnum.LevelRank_saveHint);
			_model.Text_levelRankUpTitle.transform.localScale = Vector3.zero;
			_model.Text_levelRankUpTitle.transform.DOScale(Vector3.one, 1).SetEase(Ease.OutBack);
			_model.Image_levelRankUp.transform.localScale = Vector3.zero;
			_model.Image_levelRankUp.transform.DOScale(Vector3.one * 1.5f, 1).SetEase(Ease.OutBack).OnComplete(() => {
				setTimeOut(() => {
					_model.Text_levelRankUpContent.setActive(true);
				}, 500);
				setTimeOut(() => {
					_model.Text_continue.setActive(true);
					GGameC.touch.SetBuildingAndUITouchEnable(true);
				}, 1000);
			});
		} else {
			_model.Text_levelRankUpTitle.setString(GTextEnum.LevelRank_upHint);
			_model.Text_levelRankUpTitle.transform.localScale = Vector3.zero;
			setTimeOut(() => {
				_model.Image_levelRankUp.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InQuart).OnComplete(() => {
					_model.Text_levelRankUpTitle.transform.DOScale(Vector3.one, 1).SetEase(Ease.OutBack);
					_model.Image_levelRankUp.load(curConfig.bigPath);
					_model.Image_levelRankUp.transform.DOScale(Vector3.one * 1.5f, 1).SetEase(Ease.OutBack).OnComplete(() => {
						setTimeOut(() => {
							_model.Text_levelRankUpContent.setActive(true);
						}, 500);
						setTimeOut(() => {
							_model.Text_continue.setActive(true);
							GGameC.touch.SetBuildingAndUITouchEnable(true);
						}, 1000);
					});
				});
			}, 1000);
		}
	} 

	/// <summary>
	/// Writes the score, redraws the progress bar, and then in the callback builds one gift marker
	/// per score threshold on the first call, or refreshes their claimed and claimable flags on
	/// later calls. Markers sit at oneWidth × (i + 1); a 600-wide bar with 4 thresholds puts them
	/// at 150, 300, 450 and 600.
	/// </summary>
	void RefreshIntegral(int flyScoreCount = 0) {
		long integral = hme.monoply.getHPartData().accPoints;
		_model.Text_Integral.setString(integral.ToString());
		
		SList<int> scoreRewards = GMonoplyMapConfig.scoreSectionTool.needScoreDic.get(GGlobal.monoplyMapId);
		int rewardLength = scoreRewards.Count;
		// The usable width includes the bar's horizontal scale.
		float progressWidth = _model.Img_progress.image.rectTransform.sizeDelta.x * _model.Img_progress.gameObject.transform.localScale.x;
		float oneWidth = progressWidth / rewardLength;
		RefreshProgress(progressWidth, oneWidth, rewardLength, flyScoreCount, () => {
			// _giftItemDatas is cleared in onEnter and DestroyGifts, so the markers are built on
			// the first refresh of a visit.
			if (_giftItemDatas.Count <= 0) {
				bool isPlayAnim = hme.hfunc.hasJoinFuncByAcId((int) LuaPos.monoply);
				_giftPos = new List<Vector3>();
				_giftIcon = new List<string>();
				_rewardIds = new List<int>();
				for (var i = 0; i < rewardLength; i++)
				{
					var _integral = scoreRewards.get(i);
					var _rewardId = hme.monoply.GetRewardByIndex(GGlobal.monoplyMapId, i);
					var _itemData = new GiftItemData();
					_itemData.index = i;
					_itemData.integral = _integral;
					_itemData.rewardId = _rewardId;
					_itemData.isReward = hme.monoply.getHPartData().pointsRewarded.contains(i);
					// Claimable means not yet claimed, with accumulated points at or above this
					// threshold.
					_itemData.canReward = _itemData.isReward == false && hme.monoply.getHPartData().accPoints >= _itemData.integral;
					_itemData.maxReward = i >= rewardLength - 1;
					_rewardIds.Add(_rewardId);

					var itemY = oneWidth * (i + 1);
					var element = CreateGiftElement(itemY, i, _integral, _itemData.maxReward, _itemData.isReward, _itemData.canReward);
					_itemData.element = element;
					// The glow's visibility is saved before hiding it, so it can be restored after
					// the pop-in.
					var showEffect = element.eff.gameObject.activeSelf;
					element.eff.setActive(false);
					element.Effect_tail.setActive(false);
					_giftPos.Add(element.Image.transform.position);
					_giftIcon.Add(GGlobal.cardSolitaireGroupRewardClose);
					// When the player has joined, markers start invisible at 0.1 scale. Each fades
					// and pops in ShowGiftInterval apart, after the screen open time plus
					// ShowGiftEffect; the first also plays a trail effect ShowGiftDelay before the
					// open time ends.
					if (isPlayAnim == false) {
						element.Button.setActive(true);
						element.Image_board.setActive(true);
					} else {
						element.Image.image.color = new Color(1, 1, 1, 0);
						element.Image.transform.localScale = Vector3.one * 0.1f;
						if (i == 0) {
							setTimeOut(() => {
								var effTail = element.Effect_tail;
								effTail.setActive(true);
								var paths = CardUtility.CalculateQuadraticParameter(Vector2.left * 500 + Vector2.up * 200, Vector3.zero, Vector2.left * 100 + Vector2.down * 100);
								effTail.transform.DOLocalPath(paths, 0.2F, PathType.Linear, PathMode.Full3D, 10);
							}, GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay);
						}

						setTimeOut(() => {
							element.Image.image.DOFade(1, 0.15f);
							element.Image.transform.DOScale(1, 0.15f).SetEase(Ease.OutBack).OnComplete(() => {
								element.eff.setActive(showEffect);
							});
						}, GGlobal.uiOpenCloseAnimationTime + ShowGiftEffect + (i * ShowGiftInterval));
					}

					_giftItemDatas.add(_itemData);
				}
			} else {
				for (var i = 0; i < _giftItemDatas.Count; i++)
				{
					var _itemData = _giftItemDatas[i];
					_itemData.isReward = hme.monoply.getHPartData().pointsRewarded.contains(i);
					_itemData.canReward = _itemData.isReward == false && hme.monoply.getHPartData().accPoints >= _itemData.integral;
					RefreshGiftElementIcon(_itemData.element, _itemData.maxReward, _itemData.isReward, _itemData.canReward);
				}
			}
		});
	}

	/// <summary>
	/// Fills the bar piecewise: each threshold owns an equal segment, and the score fills its
	/// segment linearly. Thresholds [100, 300, 600] on a 600-wide bar give 200 per segment; a score
	/// of 200 falls in segment 1 (b 100, a 300) and adds 200 / 200 × 100 = 100 to the base of 200,
	/// so the fill is 300 / 600 = 0.5.
	/// </summary>
	void RefreshProgress(float progressWidth, float oneWidth, int rewardLength, int flyScoreCount, Action callBack) {
		SList<int> scoreRewards = GMonoplyMapConfig.scoreSectionTool.needScoreDic.get(GGlobal.monoplyMapId);
		int rewardMax = scoreRewards.get(rewardLength - 1);
		// Scores above the last threshold clamp to it, which fills the bar completely.
		int integral = MathUtils.clamp((int) hme.monoply.getHPartData().accPoints, 0, rewardMax);
		int maxIndex = rewardLength;
		// maxIndex is the first threshold the score has not passed.
		for (int i = 0; i < rewardLength; i++) {
			int score = scoreRewards.get(i);
			if (integral <= score) {
				maxIndex = i;
				break;
			}
		}

		float fillAmount;
		if (maxIndex == rewardLength) {
			fillAmount = 1f;
		} else {
			float baseWH = oneWidth * maxIndex;
			int b = 0;
			int a = scoreRewards.get(maxIndex);
			if (maxIndex != 0) {
				b = scoreRewards.get(maxIndex - 1);
			}
			// Example: a score of 0 with a first threshold of 100 lands in segment 0 with b 0, so
			// nothing is added and the bar is empty.
			float addWH = (oneWidth / (a - b)) * (integral - b);
			var curWH = MathUtils.clamp(baseWH + addWH, 0, progressWidth);
			fillAmount = curWH / progressWidth;
		}

		var maskWidth = progressWidth * fillAmount;
		// With flying score, the bar waits 800 ms and then grows over (count − 1) × 0.03 s. The
		// flash effect stays only when the fill lies strictly between progressFlashMin and
		// progressFlashMax.
		if (flyScoreCount > 0) {
			setTimeOut(() => {
				var scale = _model.slider_groupScore.transform.sizeDelta.y;
				var floatTime = (flyScoreCount - 1) * FLY_SCORE_INTERVAL;
				_model.Effect_score.setActive(true);
				_model.Effect_score_keep.setActive(false);
				// The bar is vertical: its sizeDelta y and the effect's anchored y both follow the
				// tweened value.
				DOTween.To(() => scale, x => scale = x, maskWidth, floatTime).OnUpdate(() => {
					_model.slider_groupScore.transform.sizeDelta = new Vector2(70, scale);
					_model.Effect_score.transform.anchoredPosition = new Vector2(0, scale);
				}).onComplete = () => {
					if (fillAmount <= GGlobal.progressFlashMin || fillAmount >= GGlobal.progressFlashMax) {
						_model.Effect_score.setActive(false);
						_model.Effect_score_keep.setActive(false);
					} else {
						_model.Effect_score.setActive(false);
						_model.Effect_score_keep.setActive(true);
					}
					
					_model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
					callBack?.Invoke();
				};

			}, 800);
		} else {
			_model.slider_groupScore.transform.sizeDelta = new Vector2(70, maskWidth);
			_model.Effect_score.transform.anchoredPosition = new Vector2(0, maskWidth);
			_model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
			callBack?.Invoke();
			if (fillAmount <= GGlobal.progressFlashMin || fillAmount >= GGlobal.progressFlashMax) {
				_model.Effect_score.setActive(false);
				_model.Effect_score_keep.setActive(false);
			}
		}
	}

	void DestroyGifts() {
		for (int i = 0; i < _giftItemDatas.Count; i++)  {
			Object.Destroy(_giftItemDatas[i].element.gameObject);
		}
		_giftItemDatas.clear();
	}

	/// <summary>
	/// Clones the marker template under giftRoot at x 135 and the given height. The click handler
	/// captures index for OnClickGiftItem.
	/// </summary>
	private UIElement_klondikeScoreGift CreateGiftElement(float y, int index, int integral, bool maxGift, bool isReward, bool canReward) {
		GameObject obj = Object.Instantiate(_model.klondikeScoreGift.gameObject, _model.giftRoot.transform, false);
		obj.SetActive(true);
		obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(135, y);
		
		var element = new UIElement_klondikeScoreGift();
		element.init(obj);
		element.Text_number.setString(integral.ToString());
		RefreshGiftElementIcon(element, maxGift, isReward, canReward);
		element.Button.click = () => {
			OnClickGiftItem(index);
		};
		return element;
	}

	/// <summary>
	/// The bounce animator and the glow run only for a claimable gift. The image shows the open
	/// icon once the gift is claimed.
	/// </summary>
	private void RefreshGiftElementIcon(UIElement_klondikeScoreGift element, bool maxGift, bool isReward, bool canReward) {
		var animator = element.Button.transform.GetComponent<Animator>();
		animator.enabled = false;
		element.libao.setActive(false);
		element.eff.setActive(canReward);
		if (canReward) {
			animator.enabled = true;
		}
		element.Image.load(isReward ? GGlobal.cardSolitaireGroupRewardOpen : GGlobal.cardSolitaireGroupRewardClose);
		element.Image_board.load(GGlobal.monoplyBoardPath);
	}

	/// <summary>
	/// A claimable gift is requested through hme.monoply.receiveGift after the activity check, and
	/// the reply arrives through OnMonoplyReceiveReward. Any other gift shows its reward list
	/// instead.
	/// </summary>
	private void OnClickGiftItem(int index) {
		if(!_clickTimePassData.isOver())
			return;
		_clickTimePassData.reStart();
		if (!hme.hsystem.checkOnline()) {
			return;
		}
		GiftItemData giftItemData = _giftItemDatas.get(index);
		if (!giftItemData.isReward && giftItemData.canReward)
		{
			if (hme.hactivity.checkCanJoinActivityForG((int)LuaPos.monoply, false) == false)
			{
				HGameUI.getTips().showText(GTextEnum.Rank_over_desc);
				return;
			}
			hme.monoply.receiveGift(giftItemData.index);
		} else {
			SList<ItemData> itemShowList = new SList<ItemData>();
			RewardConfig rewardConfig = RewardConfig.get(giftItemData.rewardId);
			for (int i = 0, len = rewardConfig.items.Length; i < len; ++i)
			{
				DIntData iternalData = rewardConfig.items[i];
				ItemData itemData = new ItemData();
				itemData.id = iternalData.key;
				itemData.num = iternalData.value;
				itemShowList.add(itemData);
			}
			HGameUI.itemTips.showTips(this, itemShowList, giftItemData.element.Button.gameObject, true, true);
		}
	}

	/// <summary>
	/// param is the gift index. The marker switches to claimed and the currencies are redrawn.
	/// </summary>
	private void OnMonoplyReceiveReward(object param) {
		int index = (int)param;
		GiftItemData itemData = _giftItemDatas.get(index);
		itemData.isReward = true;
		itemData.canReward = false;
		RefreshGiftElementIcon(itemData.element, false, itemData.isReward, itemData.canReward);
		OnRefreshCurrency(UIDefine.CURRENCY_COIN);
		OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
	}

	/// <summary>
	/// After a special item window closes, currencies and the joker count are re-read.
	/// </summary>
	private void OnAwesomeItemClose(object data)
	{
		OnRefreshCurrency(UIDefine.CURRENCY_COIN);
		OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
		RefreshJokerDice(-1);
	}

	/// <summary>
	/// 检测CubeBetAni
	/// </summary>
	void CheckSpinBetAni()
	{
		// Kills running bet tweens here and in each cell, so no tween keeps writing to the labels
		// after exit.
		if (_slotTweener != null && _slotTweener.IsPlaying())
		{
			_slotTweener.Kill(false);
		}

		if (_textBetweener != null && _textBetweener.IsPlaying())
		{
			_textBetweener.Kill(false);
		}
		
		if (richManDataList != null)
		{
			for (int i = 0; i < richManDataList.Count; i++)
			{
				richManDataList[i].CheckSpinBetAni();
			}
		}
	}

	/// <summary>
	/// 字体缩放动画
	/// </summary>
	void SpinBetAni()
	{
		// Pulses the tips text to double size and back (0.3 s each) while the cost number counts
		// from _curSlotValue to _endSlotValue in 0.3 s, rounding on each update. Completion sets
		// both values to the end value.
		_model.Text_bet_tips.transform.localScale = Vector3.one;
		_textBetweener = _model.Text_bet_tips.transform.DOScale(Vector3.one * 2, 0.3f).OnComplete(() =>
		{
			_textBetweener = null;
			_textBetweener = _model.Text_bet_tips.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
			{
				_textBetweener = null;
			});
		});
		
		_slotTweener = DOTween.To(() => _curSlotValue, x => {
				_textBetSB.Clear();
				_curSlotValue = x; 
				
				_textBetSB.Append(Math.Round(_curSlotValue, 0));
				RefreshSlotInfo();
			},
			_endSlotValue, 0.3f).OnComplete(()=>{
			_textBetSB.Clear();
			_textBetSB.Append(_endSlotValue);
			_slotTweener = null;
			_curSlotValue = _endSlotValue;
		});
	}

	void RefreshSlotInfo()
	{
		_model.Text_dice_ticket.setString("x"+_textBetSB);
		// Red when the ticket balance is below the displayed cost.
		_model.Text_dice_ticket.text.color = me.role.getCurrency(UIDefine.CURRENCY_TICKET) < _curSlotValue ? Color.red : Color.white;
	}
	#region 格子自动Reward
	
    /// <summary>
    /// Animates the bet-scaled amount on each cell that shows one.
    /// </summary>
    void CubeGiftAni()
    {
		for(var i=0;i<richManDataList.Count;i++){
			richManDataList[i].CubeGiftAni(bet);
		}

    }
	
    //设置格子奖励 传浮点值
    void SetCubeGiftInfo()
    {
		// Passes the current bet to each cell; a cell skips the redraw when its stored bet already
		// matches.
		for(var i=0;i<richManDataList.Count;i++){
			richManDataList[i].SetDataInfo(bet);
		}
    }
	#endregion

	#region 活动开启部分
	
	/// <summary>
	/// 加入活动
	/// </summary>
	private void OnClickJoinActivity()
	{
		// Sends a join request only for an online player and only when the config requires
		// joining.
		if (!hme.hsystem.checkOnline())
		{
			return;
		}

		if (_activityConfig.needJoin)
		{
			//检测是否需要加入活动的
			hme.hfunc.joinFunc((int)LuaPos.monoply);
		}
	}

	/// <summary>
	/// Shows the join button until the player has joined and the dice button after that, restoring
	/// each button's original scale.
	/// </summary>
	private void RefreshJoinActivity()
	{
		bool hasJoinActivity = hme.hfunc.hasJoinFuncByAcId((int)LuaPos.monoply);
		if (!hasJoinActivity)
		{	
			_model.Text_joinActivity.setString(GTextEnum.Join_activity);
		}
		_model.Button_joinActivity.setActive(!hasJoinActivity);
		_model.Button_dice.setActive(hasJoinActivity);
		_model.Button_joinActivity.transform.localScale = _ButtonJoinActivityScale;
		_model.Button_dice.transform.localScale = _ButtonDiceScale;
		_model.Button_Bet.transform.localScale = _ButtonBetScale;
		_model.enterLevelBet.transform.localScale = _EnterLevelBetScale;
	}

	private void ShowIntegralGift() {
		_giftItemDatas.forEach(giftItem =>
		{
			giftItem.element.Button.setActive(true);
			giftItem.element.Image_board.setActive(true);
		});
	}

	/// <summary>
	/// Blocks touch and shrinks the join button in 0.3 s, then grows the dice, bet and bet-info
	/// buttons back to their saved scales in 0.3 s. Touch returns when the dice button finishes,
	/// 0.6 s in.
	/// </summary>
	private void PlayJoinActivityAnim() {
		_giftPos = null;
		_giftIcon = null;
		GUIControl.setTouchEnabled(false);
		_model.Button_dice.transform.localScale = Vector3.zero;
		_model.Button_Bet.transform.localScale = Vector3.zero;
		_model.enterLevelBet.transform.localScale = Vector3.zero;
		_model.Button_dice.setActive(true);
		_model.Button_joinActivity.transform.DOScale(Vector3.zero, 0.3f).onComplete = () => {
			_model.Button_joinActivity.setActive(false);
			_model.Button_Bet.transform.DOScale(_ButtonBetScale, 0.3f);
			_model.enterLevelBet.transform.DOScale(_EnterLevelBetScale, 0.3f);
			_model.Button_dice.transform.DOScale(_ButtonDiceScale, 0.3f).onComplete = () => {
				GUIControl.setTouchEnabled(true);
			};
		};
	}

	private void ClearJoinActive() {
		_giftIcon?.Clear();
		_giftIcon?.Clear();
		_rewardIds?.Clear();
	}

	#endregion
	
	#region 披萨骰子
	void InitAutoDice()
	{
		_model.Button_auto.click = OnClickAuto;
		RefreshAutoDice();
	}
	
	/// <summary>
	/// The all-in label shows the balance rounded down to a multiple of the base, at least one
	/// base. With a base of 100, 750 tickets show "x700", and 40 tickets show "x100" in red.
	/// </summary>
	void RefreshAutoDice(long ticket = -1)
	{
		int num = (int)Mathf.Floor(hme.role.getCurrency(UIDefine.CURRENCY_TICKET) / GGlobal.monoplyBaseToken)*GGlobal.monoplyBaseToken;
		if (num < GGlobal.monoplyBaseToken)
		{
			num = GGlobal.monoplyBaseToken;
		}

		_model.autoDiceNum.setString($"x{num}");
		_model.autoDiceNum.text.color = me.role.getCurrency(UIDefine.CURRENCY_TICKET) < GGlobal.monoplyBaseToken ? Color.red : Color.white;
	}

	/// <summary>
	/// After an all-in summary, re-reads joker count and currencies, since the steps were not
	/// played one by one.
	/// </summary>
	void RefreshAutoReward()
	{
		RefreshJokerDice(-1);
		RefreshItem();
		OnRefreshCurrency(UIDefine.CURRENCY_COIN);
		OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
	}


	/// <summary>
	/// Replays each step of the all-in result to find where it stopped, gathers per-cell rewards,
	/// adds the throw's random rewards once, merges by item id and shows the total with the summed
	/// steps. From cell 5 on a 20-cell board, steps [3, 4] land on 8 and 12 and report 7 steps.
	/// </summary>
	void ShowAutoAllReward(int lastPos, IntList dicePoints, Action finishAction = null)
	{
		SList<ItemData> items = new SList<ItemData>();
		IntObjectMap<ItemData> ItemMap = new IntObjectMap<ItemData>();
		var cubeCount = monopolyData.cubeList.Count;
		var all = 0;
		for (int i = 0; i < dicePoints.Count; i++)
		{
			lastPos = (lastPos + dicePoints[i]) % cubeCount;
			var cubeData = richManDataList[lastPos].data;
			Ctrl.localLog($"大富翁自动投掷： 第{i+1}步，走了{dicePoints[i]}个格子，到{lastPos}位置,格子类型{cubeData.modelType}");
			var rewads = GetStepReward( lastPos);
			if (rewads.Count > 0)
			{
				items.addAll(rewads);
			}

			all+=dicePoints[i];
		}

		if (currentDiceData.randRewards != null && currentDiceData.randRewards.Count>0)
		{
			items.addAll(currentDiceData.randRewards);
		}
		if (items.Count > 0)
		{
			for (int i = 0; i < items.Count; i++)
			{
				var key = items[i].id;
				// Later entries with the same id add their count to the first entry kept in the
				// map.
				if (ItemMap.contains(key))
				{
					ItemMap.get(key).num += items[i].num;
				}
				else
				{
					ItemMap.put(items[i].id, items[i]);
				}
			}
		}


		(HGameUI.monopolyAutoReward).show(ItemMap.getValueList(),all);
		(HGameUI.monopolyAutoReward).setHideOverCall(() =>
		{
			finishAction?.Invoke();
		});
	}

	/// <summary>
	/// Wild dice and gift cells add nothing here, because the caller adds randRewards once. Vortex
	/// cells give both neighbours' items, and other reward cells give their own. Items are cloned
	/// before being returned.
	/// </summary>
	SList<ItemData> GetStepReward(int pos)
	{
		SList<ItemData> items = new SList<ItemData>();

		MillionaireCubeData cubeData = richManDataList[pos].data;
		if (cubeData.funcType == (int) CubeFunctionType.reward)
		{
			ItemData item;
			switch (cubeData.modelType)
			{
				case (int) MillionaireCubeType.WildDice:
				case (int) MillionaireCubeType.Gift41:
					break;
				//获取高级卡片空两格获奖
				case (int) MillionaireCubeType.VortexBlock:
					var beforeCubeData = richManDataList[pos - 1];
					var afterCubeData = richManDataList[pos + 1];
					var rewardIndex = 0;
					if (GetCubeItem(beforeCubeData.data, rewardIndex, out item))
					{
						rewardIndex += 1;
					}

					if (item != null)
					{
						items.add(item.clone() as ItemData);
					}

					GetCubeItem(afterCubeData.data, rewardIndex, out item);
					if (item != null)
					{
						items.add(item.clone() as ItemData);
					}

					break;
				default:
					GetCubeItem(cubeData, 0, out item);
					if (item != null)
					{
						items.add(item.clone() as ItemData);

					}
					break;
			}
		}

		
		return items;
	}
	
	/// <summary>
	/// Offers to spend the balance on as many base-cost throws as it covers; for example, 750
	/// tickets at a base of 100 is 7 throws costing 700. On confirm it calls ThrowDice with bet 1
	/// and auto set, and isAuto becomes true only when that call succeeds.
	/// </summary>
	private void OnClickAuto()
	{
		bet = 1;
		if (!passData.isOver())
		{
			return;
		}

		passData.reStart();
		if (hme.role.getCurrency(UIDefine.CURRENCY_TICKET) < GGlobal.monoplyBaseToken * bet)
		{
			CurrencyTip();
			return;
		}

		if (!hme.hsystem.checkOnline())
		{
			return;
		}
		int num=(int)Mathf.Floor(hme.role.getCurrency(UIDefine.CURRENCY_TICKET) / GGlobal.monoplyBaseToken);
		int total = num*GGlobal.monoplyBaseToken;
		string text = string.Format(GTextEnum.Millionaire_allin, total,num);
		VibrationControl.play(VibrationType.LIGHT_IMPACT);
		(HGameUI.alert2).showAlertEx("", text, GTextEnum.Ok, GTextEnum.Cancel, () =>
			{
				SetTouchMask(false);
				if (hme.monoply.ThrowDice(this.bet, true))
				{
					isAuto = true;
				}
				else
				{
					SetTouchMask(true);
				}
			}, null);
		
	}
	#endregion
	#region 华丽骰子
	/// <summary>
	/// 初始化JokerDice
	/// </summary>
	void InitJokerDice()
	{
		// Called on each entry. It resets the joker flag, parks the list off-screen at x -900, and
		// reads the joker item id from config.
		isUserJoker = false;
		//华丽骰子列表位置
		_model.jokerDiceList.transform.localPosition = new Vector3(-900, 0, 0);
		GMonopolyTokenInfoConfig config = GMonopolyTokenInfoConfig.getG(256);
		jokerItemId = config.jokerDiceItemId;
		jokerOpen = false;
		
		_model.Text_WildDice.setString(GTextEnum.Millionaire_versatile);
		
		_model.jokerDiceBg_btn.click = () =>
		{
			OpenCloseJokerList();
		};
		_model.Button_JokerDice.click = () =>
		{
			OpenCloseJokerList();
		};
		for (int i = 0; i < 6; i++)
		{
			// index is a fresh copy per iteration, so each button asks for its own face, 1 to 6.
			int index = i + 1;
			Button btn = _model.jokerDiceList.transform.Find("jokerDice_" + index).GetComponent<Button>();
			// Existing listeners are removed first, because this runs on every entry; otherwise
			// each tap would call UseJoker once per earlier visit.
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(() =>
			{
				UseJoker(index);
			});
		}
		
		RefreshJokerDice();
	}

	/// <summary>
	/// 刷新joker骰子
	/// </summary>
	/// <param name="num"></param>
	void RefreshJokerDice(int num = -1)
	{
		// -1 reads the count from the bag; any other value is shown as given. The shown count is
		// capped at 999.
		int itemNum = hme.hbag.getItemNum(jokerItemId);
		if (num != -1)
		{
			itemNum = num;
		}

		if (itemNum > 999)
		{
			itemNum = 999;
		}
		_model.jokerDiceCount.setString(itemNum.ToString());
	}

	void OpenCloseJokerList()
	{
		// Slides the list between x 0 and x -900 in 0.5 s. The background button is active only
		// while the list is open, so a tap outside closes it.
		jokerOpen = !jokerOpen;
		Vector3 targetPos = jokerOpen ? Vector3.zero : new Vector3(-900, 0, 0);
		_model.jokerDiceList.transform.DOLocalMove(targetPos, 0.5f);
		_model.jokerDiceBg_btn.setActive(jokerOpen);
	}

	/// <summary>
	/// 使用joker骰子
	/// </summary>
	/// <param name="index"> 使用骰子的结果index </param>
	void UseJoker(int index)
	{
		// Needs at least one joker and an online player. It saves the pre-use count for
		// ReceivePlayer's label, closes the list, blocks input and requests a throw showing face
		// index.
		int itemNum = hme.hbag.getItemNum(jokerItemId);
		if (itemNum <= 0)
		{
			HGameUI.getTips().showText(GTextEnum.Millionaire_noprops);
			return;
		}

		if (!hme.hsystem.checkOnline())
		{
			return;
		}
		SetTouchMask(false);
		isUserJoker = true;
		useAfterJokerNum = itemNum;
		OpenCloseJokerList();
		hme.monoply.UseJokerResponse(index);
	}

		#endregion
	#region 游戏团队奖励
	//初始化收集
	void InitCollector()
	{
		// onExit destroys the dice model, so its load starts again here on each entry.
		LoadDice();
		_model.rewardBtn.click = OnCollectorReward;
		_model.lastReward_tipBtn.click = OnLastCollectorReward;
		_model.lastReward.click = OnLastCollectorReward;
		InitCollectorTaskList();
	}
    /// <summary>
    /// Rebuilds the collector rows for the current task. Existing rows are hidden and then
    /// re-initialised in order, extra targets get new clones, and rows beyond the target count stay
    /// hidden. When the throw already reported a later task, rows show their full needed count.
    /// </summary>
    private void InitCollectorTaskList() {
        if (collectorDataList == null)
            collectorDataList = new SList<CollectorData>();
        else {
            collectorDataList.forEach(item=>{
                item.SetShow(false);
            });
        }
        _model.collectorEffect.setActive(false);
        //读取任务数据
        int id = hme.monoply.GetCurTaskId();
        GMonoplyTaskConfig config = GMonoplyTaskConfig.getG(id);
        if(config == null)
        {
            Ctrl.errorLog("获取 GMonoplyTaskConfig 为空, curTaskId = " + id);
        }
		loadCollectorBoxIcon();                          //加载宝箱图标

		_model.collectorItem.setActive(false);
		//生成收集条目
		bool _collectorFinish = true;

		for (var i = 0; i < config.taskTargets.Length; i++)
		{
			var target = config.taskTargets[i];
			if (i < collectorDataList.Count && collectorDataList[i] != null)
			{
				collectorDataList[i].Init(target.key, target.value, !CheckShowLvSame());
			}

			else
			{
				var item = Instantiate(_model.collectorItem.gameObject);
				item.transform.SetParent(_model.collectorList.transform);
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.one;
				var _data = new CollectorData(item);
				_data.Init(target.key, target.value, !CheckShowLvSame());
				collectorDataList.add(_data);
			}
			// One unfinished row keeps the all-done marker hidden.
			if (!collectorDataList[i].isFinish)
            {
                _collectorFinish = false;
            }
        }
        //已经没有新任务
        if (id >= config.maxLv && _collectorFinish)
        {
            _model.collectorRewardFinish.setActive(true);
        } else {
            _model.collectorRewardFinish.setActive(false);
        }
    }

    /// <summary>
    /// True when the throw reported a later task id than the one currently shown.
    /// </summary>
    bool CheckShowLvSame()
    {
	    if(currentDiceData!=null && hme.monoply.GetCurTaskId() < currentDiceData.currTaskId)
			    return true;
	    return false;
    }
    /// <summary>
    /// True when a newer task was reported or, at the last task level, when the current task is
    /// finished while the whole collection is not.
    /// </summary>
    bool CheckCollectorChange()
    {
	    GMonoplyTaskConfig config = GMonoplyTaskConfig.getG(hme.monoply.GetCurTaskId());
	    if(currentDiceData!=null && hme.monoply.GetCurTaskId() < currentDiceData.currTaskId)
		    return true;
	    //需要判读该任务是否有奖励未领取
	    if (hme.monoply.GetCurTaskId() >= config.maxLv && !hme.monoply.GetCollectorAllFinish() && hme.monoply.CheckTaskFinish(hme.monoply.GetCurTaskId()))
	    {
		    return true;
	    }

	    return false;
    }
    /// <summary>
    /// Finds the first shown row that changed and flies its icons there, then pulses the row and
    /// continues with CollectorRewardRefresh. With no change, the callback runs at once.
    /// </summary>
    void RefreshCollector(int id = 0, Action cb = null)
    {
        ItemData item = null;
        GameObject obj = null;
        Vector3 pos = Vector3.zero;
		CollectorData data = null;
		for (var i = 0; i < collectorDataList.Count; i++) {
			data = collectorDataList[i];
			if (!data.isShow) {
				continue;
			}

            int itemNum;
			if(id > 0) {
				if (data.itemId != id)
					continue;

				//需要增加一个虚拟数据
				itemNum = hme.monoply.GetTaskItemNum(data.itemId);
				// A fetched count not above the shown one means the task rolled over after
				// completing, so needNum is added: with need 5 and 4 shown, a fetched 0 becomes 5.
				if (itemNum <= data.curNum)
				{
					itemNum = data.needNum + itemNum;
				}

				item = new ItemData();
				item.id = data.itemId;
				item.num = itemNum;
				item.makeConfig();
				//收集的格子是当前任务中的格子
				obj = data.obj;
				pos = data.obj.transform.position;
				break;
			}
			{ // 为了维持逻辑
				itemNum = hme.monoply.GetTaskItemNum(data.itemId);
				if (data.curNum != itemNum) {
					item = new ItemData();
					item.id = data.itemId;
					// Without an id, the number flown is the absolute difference between the
					// fetched and shown counts.
					item.num = Math.Abs(itemNum - data.curNum);
					item.makeConfig();
					//收集的格子是当前任务中的格子
					obj = data.obj;
					pos = data.obj.transform.position;
					break;
				}
			}
        }
        // 表示有道具变化啦
        if (item != null) {
			// Icons fly in random-hop mode toward the row.
			FlyOtherItem(item, pos, () => {
				data.MoveNum();
				Sequence s = DOTween.Sequence();
				s.Append(obj.transform.DOScale(1.1f, 0.2f));
				s.Append(obj.transform.DOScale(0.9f, 0.2f));
				s.Append(obj.transform.DOScale(1f, 0.2f));
				s.onComplete = () => {
					CollectorRewardRefresh(false, cb);
				};
				s.Play();
			}, true);
		} else {
			cb?.Invoke();
		}
    }

	/// <summary>
	/// While a change is pending, it waits 1.5 s, asks hme.monoply.CheckCollectorReward about the
	/// throw's task, and 0.5 s after that callback rebuilds the rows and repeats. When nothing is
	/// pending, it rebuilds once and calls cb.
	/// </summary>
	void CollectorRewardRefresh(bool isAuto = false, Action cb = null)
	{
		if (isAuto)
		{
			for (var i = 0; i < collectorDataList.Count; i++)
			{
				var data = collectorDataList[i];
				if (!data.isShow)
					continue;
				
				if (CheckCollectorChange())
				{
					data.MoveToNeedNum();
				}
				else
				{
					// In auto mode each shown row jumps to its new count, or to full when the task
					// changed, since no cell-by-cell collection was played.
					data.MoveNum(true);
				}
			}
			
		}
		if (CheckCollectorChange())
		{
			setTimeOut(() =>
			{
				hme.monoply.CheckCollectorReward(currentDiceData.currTaskId, () =>
				{
					_model.collectorEffect.setActive(true);
					setTimeOut(() =>
					{
						InitCollectorTaskList();
						CollectorRewardRefresh(isAuto, cb);
					}, 500);	
				});
			}, 1500);
		}
		else
		{
			InitCollectorTaskList();
			cb?.Invoke();
		}
	}


    //点击团队奖励
    void OnCollectorReward() {
        // Shows the current task's reward list from the reward button; without a task config it
        // does nothing.
        GMonoplyTaskConfig config = GMonoplyTaskConfig.getG(hme.monoply.GetCurTaskId());
        if (config != null) {
            var RewordConfig = RewardConfig.get(hme.monoply.GetMonopolyTaskReward(config));
			(HGameUI.itemTips).showTips(
				HGameUI.monopoly,
				RewordConfig.items,
				_model.rewardBtn.gameObject,true);
        }
    }

    /// <summary>
    /// 加载宝箱图标
    /// </summary>
    void loadCollectorBoxIcon() {
        // A single-item reward uses the item's own icon with a tag when refreshTagIcon accepts it,
        // and otherwise the box icon. Multi-item rewards use the box icon when one is configured.
        GMonoplyTaskConfig config = GMonoplyTaskConfig.getG(hme.monoply.GetCurTaskId());
        if (config != null) {
            var rewardConfig = RewardConfig.get(hme.monoply.GetMonopolyTaskReward(config));
            if (rewardConfig.items.Length == 1) {
                var item = rewardConfig.items[0];
                if (!refreshTagIcon(item.key)) {
                    SetBoxRewardIcon(config);
                }
                else
                {
                    _model.boxReward.transform.localScale = Vector3.one;
                }
            }
            else {
                _model.image_tag.setActive(false);
                if (!string.IsNullOrEmpty(config.boxIcon)) {
                    SetBoxRewardIcon(config);
                }
            }
        }
    }

    /// <summary>
    /// A non-positive boxScale keeps scale 1.
    /// </summary>
    void SetBoxRewardIcon(GMonoplyTaskConfig config) {
        if (config.boxScale > 0) {
            _model.boxReward.transform.localScale = new Vector3(config.boxScale,
                config.boxScale, config.boxScale);
        } else {
            _model.boxReward.transform.localScale = Vector3.one;
        }
        _model.boxReward.load(config.boxIcon);
    }

	//TagIcon的功能
	// 1：钻石、金币；
	// 2;大富翁道具
	// 3：皮肤
	// 4：未知
	// 5: DIY
	// 6: BUILDING
	bool refreshTagIcon(int itemId)
	{
		// 取得这个图标的类型，加载对应的Tag
		GItemConfig config = GItemConfig.getG(itemId);
		// Returns true and loads the item's icon only for show types 5 and 6. Other types hide the
		// tag and return false, so the caller falls back to the box icon.
		if(config !=null)
		{
			if (config.showType <= 0)
			{
				_model.image_tag.setActive(false);
				return false;
			}

			if(config.showType == 5)
			{
				_model.image_tag.setActive(true);
				_model.image_tag.load(GGlobal.itemTagPath_diy);
				refreshIcon(config, config.icon);
				return true;
			}
			if(config.showType == 6)
			{
				_model.image_tag.setActive(true);
				_model.image_tag.load(GGlobal.itemTagPath_building);
				refreshIcon(config, config.icon);
				return true;
			}
			_model.image_tag.setActive(false);
            return false;
		}
		return false;
	}
    public bool isActionType(GItemConfig itemConfig, int type)
    {
        return itemConfig != null && itemConfig.isActionType(type);
    }

    /// <summary>
    /// Checks, in order, action type 125, action type 128, a build-icon path and action type 114;
    /// the first match chooses the box image. Otherwise the item icon is used, or its big icon for
    /// the double gold item.
    /// </summary>
    void refreshIcon(GItemConfig config, string bigIcon) {
        if (isActionType(config, 125))
        {
            GBuildingItemConfig buildingItemConfig = GBuildingItemConfig.getG(config.useActions[0][1]);
            _model.boxReward.load(buildingItemConfig.icon);
			return;
        }

        if (isActionType(config, 128))
        {
            GWardrobeItemConfig wardrobeItemConfig = GWardrobeItemConfig.GetGToB(config.useActions[0][1], HGameC.player.hrole.IsUseNewRole());
            _model.boxReward.load(wardrobeItemConfig.show);
			return;
        }

        string showIcon = config.id == GGlobal.itemDoubleGold ? config.iconBig : config.icon;
        
        if (bigIcon.Contains("png/buildIcon"))
        {
            _model.boxReward.load(config.icon);
			return;
        }

        // diy卡片获取配置表的小图
        if (isActionType(config, 114))
        {
            GBuffDiscountConfigConfig buffConfig = GBuffDiscountConfigConfig.getG(config.useActions[0][1]);
            if(buffConfig != null)
            {
                showIcon = buffConfig.icon;
            }
        }
        _model.boxReward.load(showIcon);
    }

    void OnLastCollectorReward() {
		HGameUI.getTips().showText(GTextEnum.Millionaire_reward01);
    }

    /// <summary>
    /// Slides the rank panel to x 106 in 0.25 s; RankEmpthFun parks it at x -380.
    /// </summary>
    void RankEnterAnim() {
        _model.vertacalRank.transform.DOAnchorPosX(106, 0.25f);
    }
	#endregion

	#region 骰子模块
	/// <summary>
	///  加载骰子资源
	/// </summary>
	void LoadDice()
	{
		// The dice texture is attached to diceRewImg once the model is ready.
		LoadDiceModel(()=>{
			_model.diceRewImg.rawImage.texture = renderTexture;
		});	
	}

	/// <summary>
	/// 加载骰子模型
	/// </summary>
	/// <param name="callback">回调</param>
	void LoadDiceModel(Action callback)
	{
		// With a model already present, it re-finds the camera and dice and makes a new render
		// texture. Otherwise it loads the prefab, instantiates it at x -4000 and wires the camera
		// the same way. onExit clears diceModelObj, so a new visit goes through the load branch.
		if(diceModelObj != null)
		{
			diceCamera = diceModelObj.transform.Find("Camera").GetComponent<Camera>();
			diceObj = diceModelObj.transform.Find("touzi").gameObject;
			diceAnim = diceObj.GetComponent<Animator>();
			
			jokerDiceObj = diceModelObj.transform.Find("joker").gameObject;
			jokerAnim = jokerDiceObj.GetComponent<Animator>();
			
			
			// The dice camera renders into a 1920×1080 temporary texture that the UI displays.
			renderTexture = RenderTexture.GetTemporary(1920,1080, 1 ,RenderTextureFormat.ARGB32	,RenderTextureReadWrite.Default);
			diceCamera.targetTexture = renderTexture;
			
			if(callback != null)
			{
				callback();
			}
			return;
		}

		LoadControl.loadOne(DICEOBJ_PATH, ()=> {
			object obj = LoadControl.getResource(DICEOBJ_PATH);
			if(obj != null)
			{
				diceModelObj = Instantiate(obj as UnityEngine.Object) as GameObject;
				diceCamera = diceModelObj.transform.Find("Camera").GetComponent<Camera>();
				diceObj = diceModelObj.transform.Find("touzi").gameObject;
				diceModelObj.transform.position = Vector3.left * 4000;
				diceAnim = diceObj.GetComponent<Animator>();
				
				jokerDiceObj = diceModelObj.transform.Find("joker").gameObject;
				jokerAnim = jokerDiceObj.GetComponent<Animator>();
				
				renderTexture = RenderTexture.GetTemporary(1920,1080, 1 ,RenderTextureFormat.ARGB32	,RenderTextureReadWrite.Default);
				diceCamera.targetTexture = renderTexture;

				if(callback != null)
				{
					callback();
				}
			}
		} , -1);
	}

	/// <summary>
	/// Switches between the joker and normal dice (the joker effect appears after 1 s) and fires
	/// trigger "index_n" with n clamped to 1–6: 0 becomes 1, and 9 becomes 6.
	/// </summary>
	void PlayDiceAnim(int index,bool isJoker = false)
	{
		Animator animator;
		if (isJoker) {
			setTimeOut(() => {
				_model.jokerEffect.setActive(true);
			}, 1000);
			jokerDiceObj.SetActive(true);
			diceObj.SetActive(false);
			animator = jokerAnim;
			
		} else {
			_model.jokerEffect.setActive(false);
			jokerDiceObj.SetActive(false);
			diceObj.SetActive(true);
			animator = diceAnim;
		}
		if(animator != null)
		{
			if(index <= 0)
			{
				index = 1;
			}
			if(index > 6)
			{
				index = 6;
			}
			animator.SetTrigger($"index_{index}");
		}
	}

	/// <summary>
	/// 销毁骰子对象
	/// </summary>
	void ClearDiceModel()
	{
		// Releases the temporary texture and destroys the model immediately, then drops the
		// references.
		if(diceModelObj != null)
		{
			diceAnim = null;

			if (renderTexture != null)
			{
				RenderTexture.ReleaseTemporary(renderTexture);
			}
			renderTexture = null;

			diceCamera = null;
			
			diceObj = null;
			
			DestroyImmediate(diceModelObj);
			
			diceModelObj = null;
		}
	}
	
	#endregion

	/// <summary>
	/// Inverted: true hides the mask and allows input, and false shows the mask and blocks input.
	/// </summary>
	private void SetTouchMask(bool show)
	{
		_model.touchMask.setActive(!show);
	}

	/// <summary>
	/// When the activity has a level drop config, the player is sent to the main level. Otherwise
	/// the activity shop opens, or a no-items tip is shown.
	/// </summary>
	private void CurrencyTip() {
		// 危险操作
		if (GLevelDropItemConfig.getG(this.efq) != null) {
			HGameC.player.hrole.enterMainLevel();
			return;
		}
		if (HActivityShopUI.HasActivityShop(efq))
		{
			HActivityShopUI.ClickShopButton(efq, () =>
			{
				OnRefreshCurrency(UIDefine.CURRENCY_TICKET);
			});
		}
		else
		{
			HGameUI.getTips().showText(GTextEnum.Millionaire_noprops);
		}
	}

	/// <summary>
	/// 棋盘格子数据
	/// </summary>
	private class RichManData
	{
		/// <summary>
		/// View state for one board cell; index matches the cube's position in cubeList. The shared
		/// board copy is used for coin amounts, and a per-cell slot tween animates the amount when
		/// the bet changes.
		/// </summary>
		private MonoplyPartData _monopolyData;
		public int index;
		public MillionaireCubeData data;
		public Transform trans;
		public UIElement_monopolyCubeItem Element;
		public ImageLoader CubeLoader;
		private int _bet;
		/// <summary>
		/// The start-cell icon is set once per cell object.
		/// </summary>
		private bool _isSetStartCube;
		private float _curSlotValue;
		private int _endSlotValue;
		private Tweener _slotTweener;
		private Tweener _textBetweener;
		private StringBuilder _textBetSB = new StringBuilder();

		public RichManData(MonoplyPartData monopolyData)
		{
			_isSetStartCube = false;
			_monopolyData = monopolyData;
		}

		/// <summary>
		/// 设置起点格子
		/// </summary>
		private void SetStartCube()
		{
			// Needs a cloned element. It draws the map's start icon and hides the amount and
			// forward texts.
			if (Element?.Image_float?.transform == null)
			{
				return;
			}

			if (_isSetStartCube)
			{
				return;
			}

			GMonoplyMapConfig mapConfig = GMonoplyMapConfig.getG(GGlobal.monoplyMapId);
			_isSetStartCube = true;
			Element.Image_float.setActive(true);
			InitGridItemIcon(Element.Image_float, mapConfig.start_icon);
			Element.Image_float.transform.localScale = Vector3.one;
			Element.Text_float.setActive(false);
			Element.Text_forward.setActive(false);
		}

		/// <summary>
		/// Cell 0 is the start cell and returns after its icon is set. Other cells redraw only when
		/// the bet changed or isInit is set. Reward cells get a tap tip from the type description,
		/// and coin and ticket cells print amounts scaled by the bet; with isAni the amount is
		/// stored as the tween target instead.
		/// </summary>
		public void SetDataInfo(int bet, bool isAni = false, bool isInit = false)
		{
			GMillionaireTypeConfig typeConfig = GMillionaireTypeConfig.getG(data.modelType);
			GMillionaireModelConfig modelConfig = GMillionaireModelConfig.getG(data.funcType);
			string gridIcon = "";
			string gridItemIcon = "";
			if (index == 0)
			{
				gridIcon = modelConfig.gridIcon;
				InitGridIcon(CubeLoader, gridIcon);
				SetStartCube();
				return;
			}

			if (_bet == bet && !isInit)
			{
				return;
			}

			_bet = bet;
			if (data.funcType == (int)CubeFunctionType.reward)
			{
				gridIcon = typeConfig.gridIcon;
				gridItemIcon = typeConfig.gridItemIcon;
				GameObject cubeObj = trans.gameObject;
				// The cell gets a Button component before UIButton is initialised on it.
				cubeObj.GetOrAddComponent<Button>();
				UIButton cubeButton = new UIButton();
				cubeButton.init(cubeObj);
				cubeButton.click = () =>
				{
					if (!string.IsNullOrEmpty(typeConfig.describeSt))
					{
						HGameUI.getTips().showText(BaseC.logic.replaceText(20, typeConfig.describeSt, null));
					}
				};
				switch (data.modelType)
				{
					case (int)MillionaireCubeType.GoldCoin32:
						Element.Text_float.setActive(true);
						GMillionaireTypeConfig coinConfig = GMillionaireTypeConfig.getG(data.modelType);
						if (!isAni)
						{
							// Example: a coin base of 500, a factor of 0.4 and bet 2 print 400.
							_curSlotValue = (int)(HMonopolyUI.GetCoinBase(_monopolyData.activityOpenLv) * coinConfig.floatArgs[0] * bet);
							Element.Text_float.setString($"{_curSlotValue}");
						}
						else
						{
							_endSlotValue = (int)(HMonopolyUI.GetCoinBase(_monopolyData.activityOpenLv) * coinConfig.floatArgs[0] * bet);
						}
						break;
					case (int)MillionaireCubeType.TicketBlock:
						Element.Text_float.setActive(true);
						if (!isAni)
						{
							_curSlotValue = (int)(GGlobal.monoplyBaseToken * GGlobal.monoplyTokenCubeBet * bet);
							Element.Text_float.setString($"{_curSlotValue}");
						}
						else
						{
							_endSlotValue = (int)(GGlobal.monoplyBaseToken * GGlobal.monoplyTokenCubeBet * bet);
						}
						break;
					default:
						// Other reward cells show the configured showNum, or hide the text when it
						// is 0 or less.
						if (typeConfig.showNum > 0)
						{
							InitGridShowNumber(Element.Text_float, typeConfig.showNum.ToString());
						}
						else
						{
							InitGridShowNumber(Element.Text_float, "");
						}
						break;
				}
			}
			else if (data.funcType == (int)CubeFunctionType.levelTransfer)
			{
				gridIcon = modelConfig.gridIcon;
				gridItemIcon = modelConfig.gridItemIcon;
			}
			else
			{
				gridIcon = modelConfig.gridIcon;
				gridItemIcon = modelConfig.gridItemIcon;
				Element.Text_float.setActive(false);
			}

			if (string.IsNullOrEmpty(gridIcon))
			{
				Ctrl.localLogError("大富翁格子模块没有配置地块图标,id is " + modelConfig.id);
			}

			InitGridIcon(CubeLoader, gridIcon);
			InitGridItemIcon(Element.Image_float, gridItemIcon);
		}

		private void InitGridShowNumber(UIText text, string num)
		{
			if (!string.IsNullOrEmpty(num))
			{
				text.setString(num);
				text.setActive(true);
			}
			else
			{
				text.setActive(false);
			}
		}

		private void InitGridItemIcon(UIImageLoader loader, string gridItemIcon)
		{
			if (!string.IsNullOrEmpty(gridItemIcon))
			{
				loader.transform.gameObject.SetActive(true);
				loader.setOverFunc(() =>
				{
					// Wide icons (150 or more) sit at y 8 and narrower ones at y 16, applied after
					// the image has loaded and its size is known.
					if (loader.transform.rect.width >= 150)
					{
						loader.transform.anchoredPosition = new Vector2(loader.transform.anchoredPosition.x, 8);
					}
					else
					{
						loader.transform.anchoredPosition = new Vector2(loader.transform.anchoredPosition.x, 16);
					}
				});
				loader.load(gridItemIcon);
			}
			else
			{
				loader.transform.gameObject.SetActive(false);
			}
		}

		private void InitGridIcon(ImageLoader cubeLoader, string gridIcon)
		{
			if (!string.IsNullOrEmpty(gridIcon))
			{
				cubeLoader.load(gridIcon);
			}
		}

		/// <summary>
		/// Stores the new amount as the target and animates it, but only when the amount text is
		/// visible.
		/// </summary>
		public void CubeGiftAni(int bet)
		{
			if (Element?.Text_float?.transform == null)
			{
				return;
			}

			SetDataInfo(bet, true);
			if (Element.Text_float.gameObject.activeSelf)
			{
				SpinBetAni(Element.Text_float.text);
			}
		}

		public void CheckSpinBetAni()
		{
			if (_slotTweener != null && _slotTweener.IsPlaying())
			{
				_slotTweener.Kill(false);
			}

			if (_textBetweener != null && _textBetweener.IsPlaying())
			{
				_textBetweener.Kill(false);
			}
		}

		private void SpinBetAni(Text text)
		{
			text.transform.localScale = Vector3.one;
			_textBetweener = text.transform.DOScale(Vector3.one * 2, 0.3f).OnComplete(() =>
			{
				_textBetweener = null;
				_textBetweener = text.transform.DOScale(Vector3.one, 0.3f).OnComplete(() =>
				{
					_textBetweener = null;
				});
			});

			_slotTweener = DOTween.To(() => _curSlotValue, x =>
				{
					_textBetSB.Clear();
					_curSlotValue = x;
					_textBetSB.Append(Math.Round(_curSlotValue, 0));
					text.text = _textBetSB.ToString();
				},
				_endSlotValue, 0.3f).OnComplete(() =>
			{
				_textBetSB.Clear();
				_textBetSB.Append(_endSlotValue);
				_slotTweener = null;
				_curSlotValue = _endSlotValue;
			});
		}

		/// <summary>
		/// Destroys the cloned cube element; the cell transform itself belongs to the map prefab.
		/// </summary>
		public void Dispose()
		{
			if (Element.transform != null)
			{
				Object.Destroy(Element.gameObject);
			}
		}
	}

	/// <summary>
	/// 收集条目数据
	/// </summary>
	private class CollectorData
	{
		/// <summary>
		/// One collector row: the item id, the needed and shown counts, and the row's icon, count
		/// text and finish mark, which the constructor finds by child name.
		/// </summary>
		public int itemId;
		public int needNum;
		public int curNum;
		public ImageLoader icon;
		public Text numText;
		public Transform finish;
		public GameObject obj;
		public bool isShow;
		public bool isFinish;

		public CollectorData(GameObject obj)
		{
			this.obj = obj;
			icon = this.obj.transform.Find("itemIcon").GetComponent<ImageLoader>();
			numText = this.obj.transform.Find("itemNum").GetComponent<Text>();
			finish = this.obj.transform.Find("finish");
		}

		/// <summary>
		/// When lvSame is false, the row shows its full needed count instead of the fetched one.
		/// </summary>
		public void Init(int id, int needNum, bool lvSame = true)
		{
			SetShow(true);
			itemId = id;
			this.needNum = needNum;
			ItemConfig config = ItemConfig.get(id);
			if (config != null)
			{
				icon.load(config.icon);
			}

			if (lvSame)
			{
				RefreshNum();
			}
			else
			{
				RefreshNum(needNum);
			}
		}

		public void SetShow(bool show)
		{
			obj.SetActive(show);
			isShow = show;
		}

		/// <summary>
		/// A negative num fetches the current count. The finish mark and isFinish follow curNum ≥
		/// needNum.
		/// </summary>
		public void RefreshNum(int num = -1)
		{
			if (num >= 0)
			{
				curNum = num;
			}
			else
			{
				curNum = HGameC.player.monoply.GetTaskItemNum(itemId);
			}

			numText.text = $"{curNum}/{needNum}";
			if (curNum >= needNum)
			{
				isFinish = true;
				finish.gameObject.SetActive(true);
			}
			else
			{
				finish.gameObject.SetActive(false);
				isFinish = false;
			}
		}

		public void Destory()
		{
			if (obj != null)
			{
				Object.Destroy(obj);
			}
		}

		/// <summary>
		/// Shows the row as complete without changing curNum or isFinish.
		/// </summary>
		public void MoveToNeedNum()
		{
			numText.text = $"{needNum}/{needNum}";
			finish.gameObject.SetActive(true);
		}

		/// <summary>
		/// A fetched count not above the shown one counts as a rollover unless isAuto, and needNum
		/// is added. The zero-length tween writes the label at once, then the finish mark follows
		/// the new count; curNum is not updated here.
		/// </summary>
		public void MoveNum(bool isAuto = false, Action action = null)
		{
			int num = HGameC.player.monoply.GetTaskItemNum(itemId);
			if (num <= curNum && !isAuto)
			{
				num = needNum + num;
			}

			DOTween.To(() => curNum, x =>
			{
				numText.text = $"{x}/{needNum}";
			}, num, 0f).onComplete = () =>
			{
				if (num >= needNum)
				{
					finish.gameObject.SetActive(true);
				}
				else
				{
					finish.gameObject.SetActive(false);
				}

				action?.Invoke();
			};
		}
	}

	/// <summary>
	/// 积分礼物数据
	/// </summary>
	private class GiftItemData
	{
		/// <summary>
		/// One score gift marker: its threshold index, required points, reward id, claimed and
		/// claimable flags, whether it is the last threshold, and its UI element.
		/// </summary>
		public int index;
		public int integral;
		public int rewardId;
		public bool isReward;
		public bool canReward;
		public bool maxReward;
		public UIElement_klondikeScoreGift element;
	}
}
