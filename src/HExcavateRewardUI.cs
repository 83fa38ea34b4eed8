/*
 * Drives a treasure-dig activity window: the player digs board cells, a score bar fills, and a
 * stacked set of score gifts can be claimed. onEnter reads config and player state and rebuilds
 * the view, and clicks send dig or claim requests through the player's excavateReward module.
 * Server replies arrive as player events and drive the chained animations that follow: cell
 * reveal, reward popup, flying icons, dollar counter, slider tween and board reset. While a reply
 * or animation is pending, maskRoot blocks input and excavateRewardState blocks a second dig. A
 * tutorial step stored under TutorialStateKeepKey advances from Step1 to Step2 to End across
 * visits.
 */
using hotfix;
using System;
using System.Linq;
using DG.Tweening;
using PeltaLor.utils;
using ShineEngine;
using Spine.Unity;
using src.game.view.tool;
using TriPeaks.Card;
using Tripeaks.Framework.Utility;
using Feature.Variant.Settings;
using Spine;
using UnityEngine;

public partial class HExcavateRewardUI : HGameUIBase
{
	/// <summary>
	/// Keep-int key holding the tutorial step: ShowTutorial writes Step1, ShowDollarTotorial moves
	/// Step1 to Step2, and ShowBigRewardTotorial moves Step2 to End. Each step fires its guide
	/// event once, because the stored value no longer matches after it is saved.
	/// </summary>
	private const int TutorialStateKeepKey = 863001;

	private EnterLevelBtnViewTool _enterLevelBtnViewTool;

	/// <summary>
	/// One entry per score threshold, cloned from the excavateScoreGift template in
	/// InstantiateProgressObjs. It stays null until the first build and is set back to null in
	/// dispose, so the next open rebuilds it.
	/// </summary>
	private UIElement_excavateScoreGift[] rewardprogressObjs;

	private SList<UIElement_excavateItem> excavateItems;

	private GExcavateRewardMainConfig _config;

	private ResourceColumnShowTool _resourceColumnShowTool;

	/// <summary>
	/// Bottom offset of the score track in the gift layout formula; readonly, and not assigned by
	/// any code here.
	/// </summary>
	private readonly int GroupScoreOffset;

	public HPlayer hme = HGameC.player;

	private ExcavateItemView _itemView;

	/// <summary>
	/// Key for GActivityConfig, used for the end time, tutorial flags and the join check.
	/// </summary>
	private int activityId = 526;
	/// <summary>
	/// Config key passed to every excavateReward call and to GExcavateRewardMainConfig.
	/// </summary>
	private int functionId = 863;
	/// <summary>
	/// Key into scoreSectionTool's dictionaries and into the dig-reward finish checks.
	/// </summary>
	private int scoreFunctionId = 863;
	/// <summary>
	/// -1 means the energy column entry has not been added yet. dispose resets it so the entry is
	/// added again after a rebuild.
	/// </summary>
	private int resrouceToolId = -1;
	/// <summary>
	/// Dollar amount currently shown. PlayUSDAnim compares it with the server value to decide
	/// whether to count up.
	/// </summary>
	private int curDollarNum;
	/// <summary>
	/// Reward id of the score gift last clicked, read when the server confirms the claim.
	/// </summary>
	private int scoreRewardId;
	/// <summary>
	/// Rest position of bigRewardFly, captured on enter so BigRewardAnim can put it back after
	/// FlyBigReward moves it.
	/// </summary>
	private Vector3 bigRewardFlyPos;
	/// <summary>
	/// True from sending a dig until OnExcavateReward arrives; blocks overlapping dig requests.
	/// </summary>
	private bool excavateRewardState;
	protected override ShineEngine.UIModel createModel()
	{
		return _model = new UIModel_excavateRewardUI();
	}
	private UIModel_excavateRewardUI _model;
	/// <summary>
	/// Shared click throttle for digging and the start button: a click is ignored until the
	/// interval since the last accepted click is over.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(500);

	protected override void registLogics()
	{
		base.registLogics();
	}

	/// <summary>
	/// Top y of the score track; gifts are spread between GroupScoreOffset and this value.
	/// </summary>
	private readonly int GroupScoreFullLength = 710;

	protected override void init()
	{
		base.init();

		// Wires the buttons once. The reward and dollar buttons open the same popup, and the bool
		// chooses the dollar view.
		_model.btn_close.click = hide;
		_model.Button_help.click = OnClickHelp;
		_model.rewardShowBtn.click = ShowReward;
		_model.bigRewardBtn.click = ShowReward;
		_model.dollarHelpBtn.click = ShowDollar;
		_model.dollarBtn.click = ShowDollar;
		_itemView = new ExcavateItemView(_model.gameRoot.gameObject);
		_enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.Button_start, OnButtonStartClick);
		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);



		// 侦听服务端发过来的消息
		registPlayerEventListener(ExcavateRewardControl.ExcavateRewardGotReward, OnExcavateRewardGotReward);
		registPlayerEventListener(ExcavateRewardControl.ExcavateReward, OnExcavateReward);
		registPlayerEventListener(ExcavateRewardControl.ExcavateRewardRefreshUSD, OnExcavateRewardRefreshUSD);
		registPlayerEventListener(ExcavateRewardControl.ExcavateRewardReset, OnExcavateRewardReset);
		registPlayerEventListener(PlayerEventKeyT.CURRENCY_NUM_CHANGE, OnRefreshCurrency);



	}

	protected override void onEnter()
	{
		base.onEnter();
		// More than one show argument picks open point 1 instead of 0.
		if (_showArgs.Length > 1)
		{
			HGameC.player.excavateReward.OpenPoint(1);
		}
		else
		{
			HGameC.player.excavateReward.OpenPoint(0);
		}

		bigRewardFlyPos=_model.bigRewardFly.transform.localPosition;
		excavateRewardState=false;
		_config = GExcavateRewardMainConfig.getG(functionId);
		// Adds the energy column only once per window lifetime; its add button goes to
		// AddPhysical.
		if (resrouceToolId == -1)
		{
			resrouceToolId = _resourceColumnShowTool.AddResourceByCurrencyType(_config.energyCurrency, AddPhysical);
			_resourceColumnShowTool.SetImageAddActive(resrouceToolId, true);
		}

		_model.flyItem.setActive(false);
		SetText();
		InitTime();
		SetPhysical();
		SetRewardCount();
		_itemView?.OnEnter(functionId);

		// The tutorial check waits until the board entry animation finishes.
		_itemView?.PlayAnim(() =>
		{
			ShowTutorial();
		});
		_enterLevelBtnViewTool.RefreshLevel();
		// Gifts must exist before InitProgress, which indexes rewardprogressObjs by threshold.
		InstantiateProgressObjs();
		InitProgress();
	}

	private void SetText()
	{
		GFunctionConfig functionConfig = GFunctionConfig.getG(functionId);
		_model.titleText.setString(functionConfig.showTitle);
		_model.fanidlReward.setString(GTextEnum.Activity_treasuredig_desc2);
		_model.topText.setString(GTextEnum.Activity_treasuredig_desc3);
		_model.rewardShowBtnText.setString(GTextEnum.Activity_treasuredig_button1);
		_model.silderText.setString(GTextEnum.Activity_treasuredig_desc6);
		SetBigRewardInfo();
		InitDollar();
	}

	private void SetBigRewardInfo()
	{
		var bColdDataList = HGameC.player.excavateReward.GetRewardListData(functionId);
		// Type 3 entries are the big reward. Only the first one's first show item is displayed, as
		// a formatted dollar amount if it is the USD item, otherwise as "x5" for a count of 5.
		var datas = bColdDataList.Where(sdata => sdata.type == 3).ToArray();
		if (datas != null && datas.Length!=0)
		{
			var itemData = RewardConfig.get(datas[0].rewardId).getShowItems()[0];
			if (itemData.id == _config.usdItemId)
			{
				_model.rewardShowNum.setString(GetDollarStr(itemData.num));
			}
			else
			{
				_model.rewardShowNum.setString($"x{itemData.num}");
			}
		}
	}

	private void InitDollar()
	{
		var usd = HGameC.player.excavateReward.GetExcavateUSD(functionId);
		curDollarNum = usd;
		// The dollar effect is shown only when the balance is positive.
		if (usd > 0)
		{
			_model.dollarEffect.setActive(true);
		}
		else
		{
			_model.dollarEffect.setActive(false);
		}
		_model.dollarShowNum.setString(GetDollarStr(usd));
		_model.dollarText.setString(GTextEnum.Activity_treasuredig_desc12);
	}


	private string GetDollarStr(int num)
	{
		return GGameUtils.FormatExcavateUSD(num);
	}

	private void InitTime()
	{
		var config = GActivityConfig.getG(activityId);
		// With no activity config, no countdown or end alert is set up.
		if (config == null) return;
		long curTime = DateControl.getTimeMillis();
		var loseTime = config.endTimeT.getNextTime() - curTime;
		// If the end time has already passed, the end alert shows at once; otherwise the countdown
		// raises the same alert when it reaches zero. Either way, confirming calls TimeOver.
		if (loseTime <= (long)0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, delegate
			{
				TimeOver();
			}, (Action)null, "", (bool)false);
		}
		else
		{
			initTime(_model.node_time.transform, loseTime, delegate
			{
				HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, (Action)this.TimeOver, (Action)null, "", (bool)false);
			});
		}
	}

	/// <summary>
	/// 活动结束
	/// </summary>
	private void TimeOver()
	{
		// Closes this window and its related popups. If the activity can no longer be joined and
		// the stored dollar value for this function is above zero, the dollar window opens.
		hide();
		if (HGameUI.excavateRewardShow.isShow)
			HGameUI.excavateRewardShow.hide();
		if (HGameUI.activityShop.isShow)
			HGameUI.activityShop.hide();
		if (HGameC.player.hactivity.checkCanJoinActivityForG(activityId))
		{
			return;
		}
		var value = HGameC.player.system.getKeepLong(string.Format("excavateDollar_{0}", (object)functionId));
		if (value <= 0)
		{
			return;
		}
		HGameUI.excavateRewardDollar.Open(false, functionId);
	}

	private void SetRewardCount()
	{
		var bColdDataList = HGameC.player.excavateReward.GetRewardListData(functionId);
		// An entry with a position other than -1 counts as dug. For example, 3 dug out of 12
		// entries shows "3/12" after the label text.
		var rewardCount = bColdDataList.Where(data => data.position != -1).ToArray().Length;
		var allCount = bColdDataList.Count;
		_model.rewardShowText.setString(GTextEnum.Activity_treasuredig_desc5 + string.Format("{0}/{1}", rewardCount, allCount));
	}

	private void SetPhysical()
	{
	}

	private void InstantiateProgressObjs()
	{
		// Runs only once per window lifetime; after dispose clears the array, it rebuilds.
		if (rewardprogressObjs != null)
		{
			return;
		}

		var scoreList = GExcavateRewardMainConfig.scoreSectionTool.needScoreDic.get(scoreFunctionId);

		rewardprogressObjs = new UIElement_excavateScoreGift[scoreList.Count];
		// The last threshold is taken as the maximum, so thresholds are expected in ascending
		// order.
		int maxScore = scoreList.get(scoreList.Count - 1);
		for (int i = 0; i < scoreList.Count; i++)
		{
			var curscore = scoreList.get(i);
			var go = UnityEngine.Object.Instantiate(_model.excavateScoreGift.gameObject
				, _model.excavateScoreGift.gameObject.transform.parent);
			// Each clone is named after its fraction of the maximum; for example, 250 of 1000
			// gives "0.25".
			go.name = ((float)curscore / (float)maxScore).ToString();
			go.SetActive(true);
			int tmpid = i + 1;
			// Gift i sits at (i+1)/count of the track above the offset. With three thresholds the
			// gifts sit at 1/3, 2/3 and the full length, which matches GetPercent returning
			// k/count at the k-th threshold.
			var posy = new Vector3(
			_model.excavateScoreGift.gameObject.transform.localPosition.x,
			(float)(tmpid) / ((float)scoreList.Count) * (GroupScoreFullLength - GroupScoreOffset) + GroupScoreOffset
			);
			go.gameObject.GetComponent<RectTransform>().anchoredPosition = posy;

			var element = new UIElement_excavateScoreGift();
			element.name = "ScoreGift";
			element.init(go);
			rewardprogressObjs[i] = element;
		}
	}
	private void InitProgress()
	{
		var currentScore = HGameC.player.excavateReward.GetDigConsume(functionId);
		_model.score.setString(currentScore.ToString());
		var c = GCurrencyConfig.getG(_config.energyCurrency);
		_model.Image_score.load(c.icon);
		// A stored value of -1 means no earlier score exists, so the current score is used and no
		// tween plays.
		var beforeScore = HGameC.player.excavateReward.beforeDigConsume==-1?currentScore: HGameC.player.excavateReward.beforeDigConsume;
		var scoreList = GExcavateRewardMainConfig.scoreSectionTool.needScoreDic.get(scoreFunctionId);

		// When the score changed since the last view, the slider tweens from the old fraction to
		// the new one over 0.5 seconds. The new score is stored as the old one only after the
		// tween completes.
		if (Mathf.Abs(currentScore - beforeScore) > 0)
		{
			var startpcent = GetPercent(beforeScore);
			var endpcent = GetPercent(currentScore);
			_model.slider_groupScore.slider.value = Mathf.Clamp(startpcent, 0, 1);
			DOTweenModuleUI.DOValue(_model.slider_groupScore.slider, Mathf.Clamp(endpcent, 0, 1), 0.5f, false).SetEase(Ease.Linear).OnComplete(
				() =>
				{
					HGameC.player.excavateReward.beforeDigConsume=currentScore;
					SetSlider(endpcent);
				});
		}
		else
		{
			var endpcent = GetPercent(currentScore);
			SetSlider(endpcent);
		}
		// Reward lookup goes by threshold score and then by the player's level, so the same gift
		// can give different rewards at different levels.
		var roleLv = HGameC.player.hrole.getHPartData().levelLevel;
		var rewardDic =
			GExcavateRewardMainConfig.scoreSectionTool.sectionToolDic.get(scoreFunctionId);
		for (int i = 0; i < rewardprogressObjs.Length; ++i)
		{
			var ScoreGift = rewardprogressObjs[i];
			ScoreGift.eff.setActive(false);
			int score = scoreList.get(i);
			var reward = rewardDic.get(score).get(roleLv);

			ScoreGift.Button.gameObject.transform.GetComponent<Animator>().enabled=false;
			ScoreGift.Image.setActive(true);
			int index = i;
			// The last gift uses the final reward icons and spine; every other gift uses the
			// normal ones. A gift that is reached but unclaimed hides its icon, shows the effect
			// and loops the finish spine once the asset loads.
			if (i == rewardprogressObjs.Length - 1)
			{
				ScoreGift.Image.load(HGameC.player.excavateReward.IsDigRewardFinish(scoreFunctionId, score) ? _config.finalRewardOpenIcon : _config.finalRewardCloseIcon);
				if(currentScore >= score)
				{
					if (!HGameC.player.excavateReward.IsDigRewardFinish(scoreFunctionId, score))
					{
						ScoreGift.Image.setActive(false);
						ScoreGift.eff.setActive(true);
						if (!string.IsNullOrEmpty(_config.finalRewardSmallSpine))
						{
							LoadControl.loadOne(_config.finalRewardSmallSpine, () =>
							{
								ScoreGift.libao.setActive(true);
								ScoreGift.libao.skeleton.skeletonDataAsset = LoadControl.getResource( _config.finalRewardSmallSpine) as SkeletonDataAsset;
								ScoreGift.libao.skeleton.Initialize(true);
								ScoreGift.libao.skeleton.AnimationState.SetAnimation(0, _config.finalRewardFinishSpineAnimation, true);

							},-1);
						}
					}else
					{
						ScoreGift.libao.setActive(false);
					}
				}
			}
			else
			{
				ScoreGift.libao.setActive(false);
				if (currentScore >= score 
					&& !HGameC.player.excavateReward.IsDigRewardFinish(scoreFunctionId, score))
				{
					ScoreGift.Image.setActive(false);
					ScoreGift.eff.setActive(true);
					if (!string.IsNullOrEmpty(_config.norRewardSmallSpine))
					{
						LoadControl.loadOne(_config.norRewardSmallSpine, () =>
						{
							ScoreGift.libao.setActive(true);
							ScoreGift.libao.skeleton.skeletonDataAsset = LoadControl.getResource(_config.norRewardSmallSpine) as SkeletonDataAsset;
							ScoreGift.libao.skeleton.Initialize(true);
							ScoreGift.libao.skeleton.AnimationState.SetAnimation(0, _config.norRewardFinishSpineAnimation, true);

						},-1);
					}
				}
				ScoreGift.Image.load(HGameC.player.excavateReward.IsDigRewardFinish(scoreFunctionId, score)?_config.rewardOpenIcon : _config.rewardCloseIcon);
			}


			ScoreGift.Text_number.setString($"{NumberUtil.SimplifyNumberLength(score)}");
			// The handler captures currentScore at the moment InitProgress runs. InitProgress
			// reassigns the handler on each run, so a claim refresh also refreshes the captured
			// score.
			ScoreGift.Button.click = ()=>
			{
				// A reached and claimed gift, or an unreached gift, only shows its reward tips. A
				// reached and unclaimed gift starts a claim if the player is online.
				if (currentScore >= score)
				{
					if (HGameC.player.excavateReward.IsDigRewardFinish(scoreFunctionId, score))
					{
						if (index == rewardprogressObjs.Length - 1)
						{
							HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
								ScoreGift.Button.gameObject, false, true, "");
						}
						else
						{
							HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
								ScoreGift.Button.gameObject, false, false, "");
						}
						return;
					}
					if (!HGameC.player.hsystem.checkOnline(true))
					{
						return;
					}
					// The mask stays on until OnExcavateRewardGotReward's popup closes.
					// scoreRewardId records which reward to show when the server answers.
					_model.maskRoot.setActive(true);
					scoreRewardId=reward;
					// Without a configured spine the claim is sent at once; otherwise the claim is
					// sent when the open animation completes.
					if (string.IsNullOrEmpty(index==rewardprogressObjs.Length - 1? _config.finalRewardSmallSpine:_config.norRewardSmallSpine))
					{
						HGameC.player.excavateReward.SendExcavateRewardGotReward(functionId, score);
					}
					else
					{
						ScoreGift.libao.setActive(true);
						ScoreGift.Image.setActive(false);
						var animName = index == rewardprogressObjs.Length - 1 ? _config.finalRewardSmallSpineAnimation : _config.norRewardSmallSpineAnimation;
						ScoreGift.libao.skeleton.AnimationState.SetAnimation(0,animName, false).Complete += (entry) =>
						{
							HGameC.player.excavateReward.SendExcavateRewardGotReward(functionId, score);
						};
					}
				}
				else
				{
					if (index == rewardprogressObjs.Length - 1)
					{
						HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
						   ScoreGift.Button.gameObject, false, true, "");
					}
					else
					{
						HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
							ScoreGift.Button.gameObject, false, false, "");
					}
				}
			};
		}
	}

	private void SetSlider(float endPercent)
	{
		_model.slider_groupScore.slider.value = Mathf.Clamp(endPercent, 0, 1);
		var v = _model.slider_groupScore.slider.value;
		// Hides the slider handle when the value is at or above progressFlashMin, or at or below
		// progressFlashMax.
		if (v >= GGlobal.progressFlashMin || v <= GGlobal.progressFlashMax)
		{
			_model.slider_groupScore.slider.handleRect.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Maps a score onto the slider so each threshold falls at an equal step. With thresholds 100,
	/// 200 and 400: a score of 50 gives 50/100*1/3 ≈ 0.167, 150 gives 1/3 + 50/100*1/3 = 0.5, 250
	/// gives 2/3 + 50/200*1/3 = 0.75, and 400 or more gives 1.
	/// </summary>
	private float GetPercent(int score)
	{
		var scoreList = GExcavateRewardMainConfig.scoreSectionTool.needScoreDic.get(scoreFunctionId);

		for (int i = 0; i < scoreList.Count; i++)
		{
			int id = i + 1;
			if (score < scoreList.get(i))
			{
				return score / (float)(scoreList.get(i)) * id / scoreList.Count;
			}
			else if (score >= scoreList.get(i) && score < scoreList.get(i + 1))
			{
				return (float)id / scoreList.Count
					+ (score - scoreList.get(i)) / (float)(scoreList.get(i + 1) - scoreList.get(i))
					* (1f / scoreList.Count);
			}
			else if (score >= scoreList.get(scoreList.Count - 1))
			{
				return 1;
			}
		}
		return score;
	}

	/// <summary>
	/// Opens the reward popup on its item list; ShowDollar opens the same popup on its dollar view.
	/// </summary>
	private void ShowReward()
	{
		HGameUI.excavateRewardShow.ShowReward(functionId,false);
	}

	private void ShowDollar()
	{
		HGameUI.excavateRewardShow.ShowReward(functionId,true);
	}

	private void AddPhysical()
	{
		//已开启点击体力直接进入关卡功能
		if (_config.addPhyEnterLevel)
		{
			HGameC.player.hrole.enterMainLevel(null, null);
			return;
		}

		BuyPhysical();

	}

	private void BuyPhysical()
	{
		// Does nothing when the function has no activity shop. Otherwise the shop's buy callback
		// is replaced once the shop has finished showing, so purchases go through BuyPoint.
		if (HActivityShopUI.HasActivityShop(scoreFunctionId))
		{
			HActivityShopUI.ClickShopButton(scoreFunctionId, SetPhysical);
			HGameUI.activityShop.setShowOverCall(() =>
			{
				HGameUI.activityShop.SetBuyFunc(BuyGiftPoint);
			});

		}
	}
	private void BuyGiftPoint(int type, int productId, int rewardId, float payNum)
	{
		HGameC.player.excavateReward.BuyPoint(productId,rewardId,payNum);
	}

	/// <summary>
	/// Checks run in this order: online, throttle, energy, whether the cell can be dug, then the
	/// in-flight flag. The throttle restarts even when a later check rejects the click. Low energy
	/// opens the shop instead of digging.
	/// </summary>
	public void CheckExcavereReward(int postion)
	{
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();
		// 检查能量是否足够 （客户端只是做拦截或预更新）
		if (!HGameC.player.excavateReward.CheckExcavatePhy(functionId))
		{
			BuyPhysical();
			return;
		}
		else if (!HGameC.player.excavateReward.CanExcavate(functionId, postion))
		{
			return;
		}
		else if (excavateRewardState)
		{
			return;
		}
		else
		{
			excavateRewardState = true;
			//检查当前场景是够否在引导中、如果当前处于引导中，则触发进入下一个步骤的事件
			if (HGameC.tutorial.isTutorial())
				GameC.guide.triggerEvent(TriggerEventEnum.ExcavateRewardItemClick);
			// 发消息挖宝
			HGameC.player.excavateReward.SendExcavateReward(functionId, postion);
		}
	}

	private void OnClickHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", activityId, true);
	}

	private void OnButtonStartClick()
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();
		GMainC.audio.playSoundByID(24, true);
		HGameC.player.hrole.enterMainLevel(null, null);

	}

	/// <summary>
	/// Receives the claimed threshold score. If a gift reward id is set, it applies the stage
	/// reward, logs it and shows it. When the popup closes, it clears the mask and animates the
	/// dollar counter. The progress view is rebuilt in every case.
	/// </summary>
	private void OnExcavateRewardGotReward(object args)
	{
		var score = (int)args;
		if (scoreRewardId>0)
		{
			HGameC.player.excavateReward.ExcavateStageReward(score, scoreRewardId);
			var showItme = RewardConfig.get(scoreRewardId).getShowItems();
			PeltaLorLog.Instance.LogReward(showItme, "excavate_reward");
			HGameUI.awesomeItem.show(showItme);
			HGameUI.awesomeItem.setHideOverCall(()=>
			{
				_model.maskRoot.setActive(false);
				PlayUSDAnim();
			});
		}
		InitProgress();
	}

	private void OnExcavateRewardReset(object data)
	{

	}
	/// <summary>
	/// Runs after a big reward. Once the board reset animation finishes, it refreshes progress,
	/// brings the big reward back, unmasks and recounts the dug entries.
	/// </summary>
	private void ResetView()
	{
		_itemView?.ResetAnim(()=>
		{
			InitProgress();
			BigRewardAnim(true);
			_model.maskRoot.setActive(false);
			SetRewardCount();
		});
	}

	private void OnRefreshCurrency(object args)
	{
		// A null argument is treated as currency 0. Only a change to the energy currency triggers
		// a refresh.
		var key = args == null ? 0 : (int)args;
		if (key == _config.energyCurrency)
		{
			SetPhysical();
		}
	}

	/// <summary>
	/// Reply to a dig: the mask goes up, the dig flag clears so the next dig is allowed, and the
	/// cell plays its reveal.
	/// </summary>
	private void OnExcavateReward(object data)
	{
		var rewardData = (ExcavateRewardRewardData)data;
		PeltaLorLog.Instance.LogRewardByRewardId(rewardData.rewardId, "excavate_reward");
		if (rewardData != null)
		{
			_model.maskRoot.setActive(true);
			excavateRewardState = false;
			SetRewardCount();
			_itemView.ChangeItem(rewardData.position, rewardData.type, rewardData,()=>
			{
				var showItme = RewardConfig.get(rewardData.rewardId).getShowItems();
				// Type 3, the big reward, flies to the window center before the popup and then
				// resets the board when the popup closes. Any other reward flies an icon from the
				// dug cell to the score icon, advances the dollar tutorial and refreshes progress.
				// Both branches then animate the dollar counter.
				if (rewardData.type == 3)
				{
					FlyBigReward(() =>
					{
						HGameUI.awesomeItem.show(showItme, new int[] { CurrencyEnum.FAN });
					});
				}
				else
				{
					HGameUI.awesomeItem.show(showItme);
				}
				HGameUI.awesomeItem.setHideOverCall(() =>
				{
					if (rewardData.type != 3)
					{
						var tmpItem = _itemView.GetItem(rewardData.position);
						FlyIcon(tmpItem.element.transform.position, () =>
						{
							ShowDollarTotorial();
							InitProgress();
							_model.maskRoot.setActive(false);
						});
					}
					else
					{
						ResetView();
					}
					PlayUSDAnim();
				});
			});
		}
	}

	/// <summary>
	/// Counts the displayed dollars from curDollarNum up to the server value over dt seconds, with
	/// a scale pop. On completion it stores the value, calls InitDollar to refresh the effect, and
	/// runs cb. If the values are equal, cb runs at once.
	/// </summary>
	private void PlayUSDAnim(float dt=0.5f,Action cb=null)
	{
		var usd = HGameC.player.excavateReward.GetExcavateUSD(functionId);
		if (curDollarNum != usd)
		{
			int curValue = curDollarNum;
			_model.dollarShowNum.transform.DOScale(1.2f, 0.2f);
			DOTween.To(()=> curValue,(x)=>
			{
				curValue = x;
				_model.dollarShowNum.setString(GetDollarStr(curValue));
			}, usd, dt).onComplete = () =>
			{
				curDollarNum = usd;
				InitDollar();
				_model.dollarShowNum.transform.DOScale(1f, 0.2f);
				cb?.Invoke();
			};
		}
		else
		{
			cb?.Invoke();
		}
	}

	private void OnExcavateRewardRefreshUSD(object data)
	{
	}

	/// <summary>
	/// Showing resets the fly node, refreshes the big reward text and pops the parent to 1.1 and
	/// back to 1. Hiding restores the same transforms without animation.
	/// </summary>
	public void BigRewardAnim(bool isShow)
	{
		if (isShow)
		{
			_model.bigRewardParent.transform.localScale=Vector3.zero;
			_model.bigRewardFly.transform.localScale = Vector3.one;
			_model.bigRewardFly.transform.localPosition = bigRewardFlyPos;
			_model.bigRewardIcon.transform.localScale = Vector3.one;
			_model.bigRewardParent.setActive(true);
			_model.bigRewardFly.setActive(false);
			SetBigRewardInfo();
			Tween tween= _model.bigRewardParent.transform.DOScale(1.1f, 0.3f);
			tween.onComplete = () =>
			{
				_model.bigRewardParent.transform.DOScale(1f, 0.2f);
			};
		}
		else
		{
			_model.bigRewardParent.setActive(false);
			_model.bigRewardFly.setActive(false);
			_model.bigRewardParent.transform.localScale = Vector3.zero;
			_model.bigRewardFly.transform.localPosition = bigRewardFlyPos;
			_model.bigRewardIcon.transform.localScale = Vector3.one;
		}

	}

	/// <summary>
	/// Moves both dig spines to the cell position only when showing; hiding keeps their last
	/// position.
	/// </summary>
	public void SetExcavateSpine(bool show, Vector3 pos)
	{
		if (show)
		{
			_model.excavateSpineTran.transform.position=pos;
			_model.excavateFinishSpineTran.transform.position=pos;
		}
		_model.excavateSpine.setActive(show);
	}

	/// <summary>
	/// A looping animation ends after dt seconds through a timeout; a one-shot animation ends on
	/// the spine's Complete event. Either way the node hides before cb runs.
	/// </summary>
	public void ExcavateSpineAnim(string animName,bool isLoop,float dt,Action cb=null)
	{
		_model.excavateSpineTran.setActive(true);
		_model.excavateFinishSpineTran.setActive(false);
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
			_model.excavateSpine.skeleton.AnimationState.SetAnimation(0, animName, false).Complete+=(entry) =>
			{
				_model.excavateSpineTran.setActive(false);
				cb?.Invoke();
			};
		}
	}
	/// <summary>
	/// After a 200 ms delay, a curve passes through a random midpoint within ±2 units of the start.
	/// The icon then flies along it for 0.6 seconds, and the score icon pops when it lands.
	/// </summary>
	private void FlyIcon(Vector3 fromPos ,Action cb =null)
	{
		var toPos = _model.Image_score.transform.position;
		_model.flyItem.transform.position = fromPos;
		_model.flyItem.setActive(true);
		setTimeOut(() =>
		{
			var midPos = fromPos + new Vector3(ShineEngine.MathUtils.randomRangeF(-2, 2), ShineEngine.MathUtils.randomRangeF(-2, 2), 0);
			Vector3[] path = CardUtility.CalculateQuadraticParameter(fromPos, toPos, midPos);
			_model.flyItem.transform.DOPath(path, 0.6f, PathType.CatmullRom, PathMode.Full3D,10).OnComplete(() =>
			{
				_model.Image_score.transform.DOScale(1.2f, 0.3f).onComplete = () =>
				{
					_model.Image_score.transform.DOScale(1f, 0.3f);
				};
				_model.flyItem.setActive(false);
				cb?.Invoke();
			});
		}, 200);

	}

	private void FlyBigReward(Action cb = null)
	{
		var fromPos = gameObject.transform.position;
		var toPos = _model.bigRewardFly.transform.position;
		_model.bigRewardFlyMask.setActive(true);
		_model.bigRewardFly.setActive(true);
		var midPos = toPos + new Vector3(-3, -5, 0);
		// Start and end are passed in the opposite order to FlyIcon, so the flight starts at the
		// big reward slot and ends at the window root, curving through a point offset (-3, -5)
		// from the slot. After landing and a 300 ms wait, the icon pops to 1.2, shrinks to 0 and
		// is hidden.
		Vector3[] path = CardUtility.CalculateQuadraticParameter(toPos, fromPos, midPos);
		_model.bigRewardFly.transform.DOPath(
			path, 0.6f, PathType.CatmullRom, PathMode.Full3D,10)
			.OnComplete(() =>
			{
			setTimeOut(() =>
			{
				_model.bigRewardFly.transform.DOScale(1.2f, 0.3f).onComplete = () =>
				{
				_model.bigRewardFly.transform.DOScale(0f, 0.3f).onComplete = () =>
				{
					_model.bigRewardFlyMask.setActive(false);
					BigRewardAnim(false);
					cb?.Invoke();
				};
				};
			}, 300);
		});

	}

	/// <summary>
	/// Same timing rules as ExcavateSpineAnim, for the finish spine; it hides the dig spine instead
	/// of showing it.
	/// </summary>
	public void ExcavateFinishSpineAnim(string animName, bool isLoop, float dt, Action cb = null)
	{
		_model.excavateSpineTran.setActive(false);
		_model.excavateFinishSpineTran.setActive(true);
		if (isLoop)
		{
			_model.excavateFinishSpine.skeleton.AnimationState.SetAnimation(0, animName, true);
			setTimeOut(() =>
			{
				_model.excavateFinishSpineTran.setActive(false);
				cb?.Invoke();
			}, (int)(dt * 1000));
		}
		else
		{
			_model.excavateFinishSpine.skeleton.AnimationState.SetAnimation(0, animName, false).Complete += (entry) =>
			{
				_model.excavateFinishSpineTran.setActive(false);
				cb?.Invoke();
			};
		}
	}

	/// <summary>
	/// The first-visit guide fires once per activity and stores Step1. Otherwise the dollar guide
	/// gets a chance to run. The return value says whether the first guide fired.
	/// </summary>
	private bool ShowTutorial()
	{
		if (HGameC.player.hactivity.CheckIsShowTutorial(activityId))
		{
			GameC.guide.triggerEvent(TriggerEventEnum.ExcavateRewardFanTutorial1);
			HGameC.player.hactivity.SetIsShowTutorial(activityId);
			HGameC.player.system.saveKeepInt(TutorialStateKeepKey, (int)ExcavateRewardTutorialStates.Step1);
			return true;
		}
		ShowDollarTotorial();
		return false;
	}

	private void ShowDollarTotorial()
	{
		if (HGameC.player.system.getKeepInt(TutorialStateKeepKey) == (int)ExcavateRewardTutorialStates.Step1)
		{
			GameC.guide.triggerEvent(TriggerEventEnum.ExcavateRewardDollarTutorial);
			HGameC.player.system.saveKeepInt(TutorialStateKeepKey, (int)ExcavateRewardTutorialStates.Step2);
		}
	}

	public void ShowBigRewardTotorial()
	{
		if (HGameC.player.system.getKeepInt(TutorialStateKeepKey) == (int)ExcavateRewardTutorialStates.Step2)
		{
			GameC.guide.triggerEvent(TriggerEventEnum.ExcavateRewardFanTutorial2);
			HGameC.player.system.saveKeepInt(TutorialStateKeepKey, (int)ExcavateRewardTutorialStates.End);
		}
	}

	/// <summary>
	/// Clears the tools and resets resrouceToolId and rewardprogressObjs, so the next open adds the
	/// energy column again and clones the gifts again.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();
		_resourceColumnShowTool?.Dispose();
		_resourceColumnShowTool = null;
		resrouceToolId = -1;

		_enterLevelBtnViewTool?.Dispose();
		_enterLevelBtnViewTool = null;
		_itemView?.Dispose();
		if (rewardprogressObjs != null)
		{
			for (int i = 0; i < rewardprogressObjs.Length; i++)
			{
				UnityEngine.Object.Destroy(rewardprogressObjs[i].gameObject);
			}
			rewardprogressObjs = null;
		}
	}

	/// <summary>
	/// World position of the dollar counter, for flight targets.
	/// </summary>
	public Vector3 GetDollarPos()
	{
		return _model.dollarParent.transform.position;
	}

	protected override void onExit()
	{
		base.onExit();
	}


}
