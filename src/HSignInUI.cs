/*
 * Runs the daily sign-in popup. On entry it checks that the player is online, that the feature is
 * open and that its config and sign-in data exist, and hides itself if any check fails. It then
 * works out today's slot in the seven-day grid and how far the monthly bar is filled, and draws
 * both. When signing in is allowed, it sends the sign-in request and queues a five-step animation
 * chain on a StepTool, which the server's success event advances and each step continues by
 * calling completeStep. While the chain exists the popup cannot be closed and daily refreshes are
 * ignored, and a five-second timeout drops the chain if no success event arrives.
 */
using ShineEngine;
using System;
using GamePlus.Analysis;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;
using src.hotfix.logUtils;
using src.game.view.tool;
using System.Linq;

/// <summary>
/// 签到弹框
/// </summary>
public class HSignInUI : HGameUIBase
{
        #region logic
        private UIModel_signInUI _model;

				public HPlayer hme=HGameC.player;

				string[] _rewardIcons = new string[]{"uiTexture/monthlysignin/qiandao_ui_icon_libao_01.png","uiTexture/monthlysignin/qiandao_ui_icon_libao_02.png","uiTexture/monthlysignin/qiandao_ui_icon_libao_03.png","uiTexture/monthlysignin/qiandao_ui_icon_libao_04.png"};
				string _normalBg = "uiTexture/monthlysignin/qiandao_ui_icon_kuang_01.png";
				string _todayBg = "uiTexture/monthlysignin/qiandao_ui_icon_kuang_02.png";
				string _normalSign = "uiTexture/monthlysignin/qiandao_ui_icon_jiaobiao_02.png";
				string _todaySign = "uiTexture/monthlysignin/qiandao_ui_icon_jiaobiao_01.png";
				GSignInMainConfig _gSignInMainConfig;
				SignInPartData _signInPartData;
				/// <summary>
				/// Markers for the monthly milestones, instantiated from a template on the first
				/// refresh and reused on later entries.
				/// </summary>
				List<UIElement_signInRewardItem> _signRewardItems;
				/// <summary>
				/// Entries for the day slots come first, then those for the last-day item row, so
				/// last-day entry i sits at i plus the number of day slots.
				/// </summary>
				List<ItemCommonShowTool> _itemCommonShowTools;
				List<UIElement_signInItem> _signDayItems;
				Color _itemMaskColor;
				/// <summary>
				/// Full width of the progress bar; bar widths are computed as fractions of it.
				/// </summary>
				Vector2 _sliderSize;
				/// <summary>
				/// Non-null while the sign-in animation chain is pending; OnCloseClick and OnDaily
				/// check it.
				/// </summary>
				StepTool _stepTool;
				Color _normalColor;
				Color _todayColor;
				/// <summary>
				/// Zero-based slot of today within the seven-day grid.
				/// </summary>
				int _todayIndex;
				/// <summary>
				/// Number of monthly days drawn as filled on the progress bar.
				/// </summary>
				int _accumulatedShowIndex;
				/// <summary>
				/// Coin balance expected after today's reward, or 0 when today's reward has no
				/// coin.
				/// </summary>
				long _continuousRewardCoinEnd;
				/// <summary>
				/// Set by OnSignInResult and read by CheckAutoSignResult to tell whether the server
				/// answered in time.
				/// </summary>
				bool _signInSuccess;
				/// <summary>
				/// 创建唯一UI模型（若本类继承IUIEventHandler接口，且在initUIEvent注册过相关事件，则此毁灭前，先毁灭UIModel，再执行remakeModel生成新的模型，完成刷新操作
				/// </summary>
				protected override UIModel createModel()
				{
								return this._model = new UIModel_signInUI();
				}

    /// <summary>
    /// 准备逻辑体们(在init之前)
    /// </summary>
    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// 初始化(profile之后,第一次show之前)
    /// </summary>
    protected override void init()
    {
        base.init();
        this.registPlayerEventListener(EventType.Daily, OnDaily);
        this.registPlayerEventListener(EventType.SIGN_IN_SUCCESS, OnSignInResult);
				this._itemMaskColor = GGameUtils.HexToColor("877979");
				this._model.Button_close.click = OnCloseClick;
				// Captured in init, before any refresh resizes the bar, so it holds the full
				// length.
				this._sliderSize = this._model.slider.transform.sizeDelta;
				this._itemCommonShowTools = new List<ItemCommonShowTool>();

				this._signDayItems = new List<UIElement_signInItem>();
				//七日奖励+day7Items
				for (int i = 0; i < this._model.days.transform.childCount; i++)
				{
						UIElement_signInItem element = new UIElement_signInItem();
						element.init(this._model.days.transform.GetChild(i).gameObject);
						this._signDayItems.Add(element);
						ItemCommonShowTool tool = new ItemCommonShowTool(element.itemCommon2, CommonTextPosition.UP, true, true, false);
						this._itemCommonShowTools.Add(tool);
				}

				//day7Items
				for (int i = 0; i < this._model.day7Items.transform.childCount; i++)
				{
						UIElement_itemCommon2 itemCommon2 = new UIElement_itemCommon2();
						itemCommon2.init(this._model.day7Items.transform.GetChild(i).gameObject);
						ItemCommonShowTool tool = new ItemCommonShowTool(itemCommon2, CommonTextPosition.UP, true, true, false);
						this._itemCommonShowTools.Add(tool);
				}
				
				this._normalColor = GGameUtils.HexToColor("C63939");
				this._todayColor = GGameUtils.HexToColor("129D12");
    }

    /// <summary>
    /// UI的析构方法(手动关闭进程,打开了distory开关)
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
				// Nulling _signRewardItems makes RefreshAccumulatedReward instantiate new markers
				// if the popup is shown again.
				if (this._signRewardItems != null)
				{
						for (int i = 0; i < this._signRewardItems.Count; i++)
						{
								GameObject.Destroy(this._signRewardItems[i].gameObject);
						}
						this._signRewardItems = null;
				}
				if (this._itemCommonShowTools != null)
				{
						for (int i = 0; i < this._itemCommonShowTools.Count; i++)
						{
								this._itemCommonShowTools[i].dispose();
						}

						this._itemCommonShowTools = null;
				}
				if (this._signDayItems != null)
				{
						for (int i = 0; i < this._signDayItems.Count; i++)
						{
								GameObject.Destroy(this._signDayItems[i].gameObject);
						}
						this._signDayItems = null;
				}
				// Clears the chain's states before dropping it.
				if (this._stepTool != null)
				{
						this._stepTool.clearStates();
						this._stepTool = null;
				}
    }

    /// <summary>
    /// UI的打开方法
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();

				// Each guard hides the popup and stops, so the refresh code below can rely on
				// config and part data being set.
				if(!this.hme.hsystem.checkOnline(true))
				{
						this.hide();
						return;
				}
				if(!HGameC.player.hfunc.isFunctionOpen(998))
				{
						this.hide();
						return;
				}
				this._gSignInMainConfig = GSignInMainConfig.getG(998);
				if (this._gSignInMainConfig == null)
				{
						this.hide();
						return;
				}
				this._signInPartData = this.hme.signIn.getHPartData();
				if (this._signInPartData == null)
				{
						this.hide();
						return;
				}
				//打点
				var analysisOpenType = 0;
				// The second show argument, when present, is logged as the open type; otherwise 0
				// is logged.
				if (_showArgs != null && _showArgs.Length > 1) {
						analysisOpenType = (int)_showArgs[1];
				}
				EventTracker.Instance().Add("open_type",analysisOpenType).LogEventThinkData("day_sign_in");
				
				// Order matters: both refresh methods read _todayIndex and _accumulatedShowIndex,
				// and AutoSignIn uses _todayIndex to pick today's reward.
				this.CalcTodayIndex();
				this.RefreshAccumulatedReward();
				this.RefreshContinuousReward();
				this.AutoSignIn();
    }

		/// <summary>
		/// Picks the grid slot to highlight from the streak and the day distance since the last
		/// login, then the filled length of the monthly bar.
		/// </summary>
		private void CalcTodayIndex()
		{
				// Example with continuousDay 9: a last login yesterday gives slot 9 % 7 = 2, the
				// next one to sign. A last login today gives (9 - 1) % 7 = 1, the slot already
				// signed. A gap of two days or more restarts at slot 0.
				this._todayIndex = this._signInPartData.continuousDay % 7;
				var lastLoginDay = TimeUtils.getDisBetweenDay(this._signInPartData.lastLoginTime, DateControl.getTimeMillis());
				if (lastLoginDay == 0 && this._signInPartData.continuousDay > 0)
				{
						this._todayIndex = (this._signInPartData.continuousDay - 1) % 7;
				}
				else if (lastLoginDay > 1) //断签了
				{
						this._todayIndex = 0;
				}
				// With a 30-day month, 12 accumulated days shows 12; 30 or 60 gives 0 from the
				// modulo, so the next check shows a full bar of 30 instead.
				this._accumulatedShowIndex = GetAccumulatedDay();
				// 如果刚好是7日的倍数
				if (GetAccumulatedDay() == 0 && this._signInPartData.accumulatedDay > 0)
				{
						this._accumulatedShowIndex = this._gSignInMainConfig.accumulatedDay;
				}
				// A full bar with a sign-in still available means a new month is starting, so the
				// bar is drawn empty.
				if (this.hme.signIn.CanSignIn() && this._accumulatedShowIndex == this._gSignInMainConfig.accumulatedDay)
				{
						this._accumulatedShowIndex = 0;
				}
		}

		private int GetContinuousDay()
		{
				// 当前阶段中的第几个格子
				return this._signInPartData.continuousDay % 7;
		}

		private int GetAccumulatedDay()
		{
				// 第几个月中的第几日
				return this._signInPartData.accumulatedDay % this._gSignInMainConfig.accumulatedDay;
		}

		/// <summary>
		/// Fills the seven-day grid and the last-day block from the continuous reward list and
		/// marks which slots count as passed.
		/// </summary>
		private void RefreshContinuousReward()
		{
				for (int i = 0; i < this._model.days.transform.childCount; i++)
				{
						if (this._gSignInMainConfig.continuousReward.Length > i)
						{
								// Each day slot shows only the first item of that day's reward.
								var items = RewardConfig.get(this._gSignInMainConfig.continuousReward[i].value).items;
								if (items != null && items.Length > 0 && i < _itemCommonShowTools.Count)
								{
										_itemCommonShowTools[i]
												.itemData(((Player) me).bag.createItem(items[0].key,
														items[0].value));
								}
						}
				}

				// The last continuous reward fills the separate last-day row with all its items;
				// row slots beyond the reward's item count are hidden.
				var last7Rewards =
						RewardConfig.get(this._gSignInMainConfig.continuousReward.Last().value).items;
				if (last7Rewards != null)
				{
						for (int i = 0; i < this._model.day7Items.transform.childCount; i++)
						{
								if (last7Rewards.Length > i && i + this._model.days.transform.childCount < this._itemCommonShowTools.Count)
								{
										this._itemCommonShowTools[i + this._model.days.transform.childCount].itemData(((Player) me).bag.createItem(last7Rewards[i].key, last7Rewards[i].value));
										this._itemCommonShowTools[i + this._model.days.transform.childCount].setActive(true);
								}
								else
								{
										this._itemCommonShowTools[i + this._model.days.transform.childCount].setActive(false);
								}
						}
				}
				
				for (int i = 0; i < this._model.days.transform.childCount; i++)
				{
						var element = this._signDayItems[i];
						element.Text_day.setString((i + 1).ToString());
						var outline = element.Text_day.gameObject.GetComponent<NicerOutline>();
						// Today's slot gets the highlight background, corner sign and outline
						// colour; all other slots get the normal set.
						if (i == this._todayIndex)
						{
								element.Image_bg1.load(this._todayBg);
								element.Image_day.load(this._todaySign);
								outline.effectColor = this._todayColor;
						}
						else
						{
								element.Image_bg1.load(this._normalBg);
								element.Image_day.load(this._normalSign);
								outline.effectColor = this._normalColor;
						}

						// Slots up to and including _todayIndex show the check and the grey mask
						// on the item icon; later slots show neither.
						if (i > this._todayIndex)
						{
								element.Image_check.transform.localScale = Vector3.zero;
								element.itemCommon2.prop_Image_item.image.color = Color.white;
						}
						else
						{
								element.Image_check.transform.localScale = Vector3.one;
								element.itemCommon2.prop_Image_item.image.color = this._itemMaskColor;
						}
				}

				this._model.Text_day
						.setString(this._gSignInMainConfig.continuousReward.Length.ToString());
				var outline2 = this._model.Text_day.gameObject.GetComponent<NicerOutline>();
				// The last-day block stands for the final continuous reward, so with 7 rewards its
				// index is 6, and it is compared with _todayIndex the same way as the grid slots.
				var last7showIndex = this._gSignInMainConfig.continuousReward.Length - 1;
				if (last7showIndex == this._todayIndex)
				{
						this._model.Image_bg1.load(this._todayBg);
						this._model.Image_day.load(this._todaySign);
						outline2.effectColor = this._todayColor;
				}
				else
				{
						this._model.Image_bg1.load(this._normalBg);
						this._model.Image_day.load(this._normalSign);
						outline2.effectColor = this._normalColor;
				}
				if (last7showIndex > this._todayIndex)
				{
						this._model.Image_check.transform.localScale = Vector3.zero;
						for (int i = 0; i < this._model.day7Items.transform.childCount; i++)
						{
								if (this._itemCommonShowTools.Count > i + this._model.days.transform.childCount)
								{
										this._itemCommonShowTools[i + this._model.days.transform.childCount]
												.getModel().prop_Image_item.image.color = Color.white;
								}
						}
				}
				else
				{
						this._model.Image_check.transform.localScale = Vector3.one;
						for (int i = 0; i < this._model.day7Items.transform.childCount; i++)
						{
								if (this._itemCommonShowTools.Count > i + this._model.days.transform.childCount)
								{
										this._itemCommonShowTools[i + this._model.days.transform.childCount]
												.getModel().prop_Image_item.image.color = this._itemMaskColor;
								}
						}
				}
		}

		private void RefreshAccumulatedReward()
		{
				// Example: 12 filled days in a 30-day month on a 600-wide bar gives a width of
				// 240.
				float width = this._accumulatedShowIndex * this._sliderSize.x / this._gSignInMainConfig.accumulatedDay;
				this._model.slider.transform.sizeDelta = new Vector2(width, this._sliderSize.y);
				// Markers are created only on the first refresh after init or after dispose; later
				// calls just update their state.
				if (this._signRewardItems == null)
				{
						this._signRewardItems = new List<UIElement_signInRewardItem>(this._gSignInMainConfig.accumulatedReward.Length);
						for (int i = 0; i < this._gSignInMainConfig.accumulatedReward.Length; i++)
						{
								var itemObj = UnityEngine.Object.Instantiate(this._model.signInRewardItem.gameObject, this._model.reward.transform);
								UIElement_signInRewardItem element = new UIElement_signInRewardItem();
								element.init(itemObj);
								this._signRewardItems.Add(element);
								itemObj.SetActive(true);
								var rewardData = this._gSignInMainConfig.accumulatedReward[i];
								// Each marker is anchored at its day over the month length, e.g.
								// day 15 of 30 sits at the horizontal midpoint.
								var pos = new Vector2(rewardData.key * 1f / this._gSignInMainConfig.accumulatedDay, 0.5f);
								itemObj.GetComponent<RectTransform>().anchorMax = pos;
								itemObj.GetComponent<RectTransform>().anchorMin = pos;
								element.Text_day.setString(rewardData.key.ToString());
								// Background icons cycle through the four textures by marker
								// index.
								element.Image_bg1.load(this._rewardIcons[i % this._rewardIcons.Length]);
								element.Button_item.click = () =>
								{
										// rewardData and element are declared inside the loop, so
										// each click handler shows the tips for its own milestone.
										HGameUI.itemTips.showTips(this, RewardConfig.get(rewardData.value).getShowItems(),
												element.gameObject, true, true);
								};
						}
				}

				// States are updated only when the marker list matches the config length.
				if (this._signRewardItems.Count == this._gSignInMainConfig.accumulatedReward.Length)
				{
						for (int i = 0; i < this._gSignInMainConfig.accumulatedReward.Length; i++)
						{
								var element = this._signRewardItems[i];
								var rewardData = this._gSignInMainConfig.accumulatedReward[i];
								// A milestone counts as received once the filled days reach its
								// day; the check then shows and the icon is hidden.
								var isReceive = this._accumulatedShowIndex >= rewardData.key;
								element.Image_check.setActive(isReceive);
								element.Image_bg1.setActive(!isReceive);
						}
				}
		}

    /// <summary>
    /// UI的关闭方法
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
    }

		private void AutoSignIn()
		{
				// When sign-in is not possible or the player is offline, nothing is animated, and
				// the null tool leaves closing and daily refresh enabled.
				if (!hme.signIn.CanSignIn() || !hme.hsystem.checkOnline(true))
				{
						this._stepTool = null;
						return;
				}
				var rewards = RewardConfig.get(this._gSignInMainConfig.continuousReward[this._todayIndex].value).getShowItems();
				this._continuousRewardCoinEnd = 0;
				for (int i = 0; i < rewards.Count; i++)
				{
						var itemData = rewards[i] as ItemData;
						// Only the first coin item of today's reward is used; e.g. a balance of
						// 100 and a reward of 50 gives 150 as the fly-in target.
						if (GItemConfig.getG(itemData.id).isTargetCurrency(EquipType.COIN))
						{
								this._continuousRewardCoinEnd = hme.role.getCurrency(EquipType.COIN) + itemData.num;
								break;
						}
				}
				if (this._continuousRewardCoinEnd > 0)
				{
						this.hme.hrole.delayRefreshCoin.reStart();
				}
				this._signInSuccess = false;
				// The request is sent before the chain is built; the chain only moves on once
				// OnSignInResult calls checkStep.
				SignInRequest.create().send();
				this._stepTool = new StepTool();
				// Steps run in the order added: receive effect, check mark, trail to the bar, bar
				// growth, milestone effect.
				this._stepTool.addNext((int) DailyRewardStepType.EffReward, this.EffReward);
				this._stepTool.addNext((int) DailyRewardStepType.Check, this.Check);
				this._stepTool.addNext((int) DailyRewardStepType.EffFly, this.EffFly);
				this._stepTool.addNext((int) DailyRewardStepType.ProgressChange, this.ProgressChange);
				this._stepTool.addNext((int) DailyRewardStepType.EffAccumulate, this.EffAccumulate);
				// Five seconds after sending, CheckAutoSignResult drops the chain if no success
				// event has arrived, which unblocks closing.
				this.setTimeOut(this.CheckAutoSignResult, 5000);
		}

		private void CheckAutoSignResult()
		{
				if (this._signInSuccess)
				{
						return;
				}
				if (this._stepTool != null)
				{
						this._stepTool.clearStates();
						this._stepTool = null;
				}
		}

		private void OnSignInResult()
		{
				this._signInSuccess = true;
				if (this._stepTool != null)
				{
						this._stepTool.checkStep();
				}
				
				// 打点 月签和日签分别打点
				// 日签当前阶段的奖励
				int day_reward_id = this._gSignInMainConfig.continuousReward[this._todayIndex].value;
				EventTracker.Instance()
						.Add("reward_id",day_reward_id)
						.Add("reward_array",ItemLogUtils.GetItemArrayByReward(day_reward_id))
						.Add("day_n",this._signInPartData.continuousDay)
						.LogEventThinkData("day_sign_reward");
				
				// 月签的--找当前奖励
				int month_reward_id = -1;
				// The milestone looked up is the one whose day equals the filled days plus one,
				// the day this sign-in reaches; e.g. 14 filled days looks for key 15. It is logged
				// only when such a milestone exists.
				for (int i = 0; i < this._gSignInMainConfig.accumulatedReward.Length; i++)
				{
						var itemData = this._gSignInMainConfig.accumulatedReward[i];
						if (itemData.key == this._accumulatedShowIndex + 1)
						{
								month_reward_id = itemData.value;
								break;
						}
				}
				if (month_reward_id >= 0)
				{
						EventTracker.Instance()
								.Add("reward_id",month_reward_id)
								.Add("reward_array",ItemLogUtils.GetItemArrayByReward(month_reward_id))
								.Add("day_n",this._signInPartData.accumulatedDay)
								.LogEventThinkData("month_sign_reward");
				}
		}

		private void EffReward()
		{
				// 特效0.5s延迟 + 爆开1s
				this.setTimeOut((() =>
				{
						Vector3 pos;
						// When _todayIndex is past the day item list, the effect plays on the
						// last-day block instead.
						if (this._signDayItems.Count > this._todayIndex)
						{
								pos = HGameUI.gameOuter
										.GetLocalPosByWorldPos(this._signDayItems[this._todayIndex]
												.transform.position);
						}
						else
						{
								pos = HGameUI.gameOuter.GetLocalPosByWorldPos(this._model.Image_bg1
										.transform.position);
						}
						var effReceive = UnityEngine.Object.Instantiate(this._model.eff_receive.gameObject,
								this._model.transform);
						// The copy is positioned while inactive and only then activated, so it
						// first appears at the target spot.
						effReceive.SetActive(false);
						effReceive.transform.localPosition = pos;
						effReceive.SetActive(true);
						this.setTimeOut((() =>
						{
								UnityEngine.Object.Destroy(effReceive);
								this._stepTool.completeStep((int) DailyRewardStepType.EffReward);
						}), 1000);
				}), 500);
		}

		private void Check()
		{
				// Same fallback as EffReward: a slot past the grid marks the whole last-day block.
				if (this._signDayItems.Count > this._todayIndex)
				{
						var element = this._signDayItems[this._todayIndex];
						element.Image_check.transform.localScale = Vector3.one;
						element.itemCommon2.prop_Image_item.image.color = this._itemMaskColor;
				}
				else
				{
						this._model.Image_check.transform.localScale = UnityEngine.Vector3.one;
						for (int i = 0; i < this._model.day7Items.transform.childCount; i++)
						{
								if (this._itemCommonShowTools.Count > i + this._model.days.transform.childCount)
								{
										this._itemCommonShowTools[i + this._model.days.transform.childCount].getModel().prop_Image_item.image.color =
												this._itemMaskColor;
								}
						}
				}
				this._stepTool.completeStep((int) DailyRewardStepType.Check);
		}

		/// <summary>
		/// The values serve as step ids in the StepTool; AutoSignIn decides the run order.
		/// </summary>
		private enum DailyRewardStepType
		{
				EffReward = 0,
				Check,
				EffFly,
				ProgressChange,
				EffAccumulate
		}

		private void EffFly()
		{
				Vector3 fromPos;
				if (this._signDayItems.Count > this._todayIndex)
				{
						fromPos = HGameUI.gameOuter
								.GetLocalPosByWorldPos(this._signDayItems[this._todayIndex].transform.position);
				}
				else
				{
						fromPos = HGameUI.gameOuter.GetLocalPosByWorldPos(this._model.Image_bg1
								.transform.position);
				}
				var flyStar = UnityEngine.Object.Instantiate(this._model.eff_tuowei.gameObject,
						this._model.transform);
				flyStar.SetActive(false);
				flyStar.transform.localPosition = fromPos;
				flyStar.SetActive(true);
				
				var barPos = HGameUI.gameOuter.GetLocalPosByWorldPos(this._model.slider.transform.position);
				// The control point takes the bar's x and the start's y;
				// CalculateQuadraticParameter turns the three points into the path the trail
				// follows over 1 s.
				var controlPos = new Vector3(barPos.x, fromPos.y);
				var path = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(fromPos, barPos, controlPos);
				flyStar.transform.DOLocalPath(path, 1f, PathType.CatmullRom).OnComplete(() =>
				{
						flyStar.gameObject.SetActive(false);
						GameObject.Destroy(flyStar);
						this._stepTool.completeStep((int) DailyRewardStepType.EffFly);
				});
				// Coins fly only when today's reward contains coin.
				if (this._continuousRewardCoinEnd > 0)
				{
					HGameUI.commonColumn.FlyCoinReward(fromPos, null, this._continuousRewardCoinEnd);
				}
		}

		private void ProgressChange()
		{
				// Grows the bar by one day over 1 s; e.g. 12 to 13 of 30 on a 600-wide bar tweens
				// from 240 to 260.
				float from = this._accumulatedShowIndex * this._sliderSize.x /
									this._gSignInMainConfig.accumulatedDay;
				float to = (this._accumulatedShowIndex + 1) * this._sliderSize.x /
								this._gSignInMainConfig.accumulatedDay;
				
				DOTween.To(() => from, x =>
						{
								this._model.slider.transform.sizeDelta = new Vector2(x, this._sliderSize.y);
						}, to, 1)
						.OnComplete(() =>
						{
								this._stepTool.completeStep((int) DailyRewardStepType.ProgressChange);
						});
		}

		private void EffAccumulate()
		{
				// Looks for the milestone reached by this sign-in, at the filled days plus one.
				int index = -1;
				for(int i = 0; i < this._gSignInMainConfig.accumulatedReward.Length; i++)
				{
						if (this._gSignInMainConfig.accumulatedReward[i].key == this._accumulatedShowIndex + 1)
						{
								index = i;
								break;
						}
				}
				if (index >= 0)
				{
						var element = this._signRewardItems[index];
						var rewardData = this._gSignInMainConfig.accumulatedReward[index];
						var pos = HGameUI.gameOuter
								.GetLocalPosByWorldPos(
										element.transform.position);
						var effReceive = UnityEngine.Object.Instantiate(this._model.eff_accumulate.gameObject,
								this._model.transform);
						effReceive.SetActive(false);
						effReceive.transform.localPosition = pos;
						effReceive.SetActive(true);
						this.setTimeOut((() =>
						{
								UnityEngine.Object.Destroy(effReceive);

								var items = RewardConfig.get(rewardData.value).getShowItems();
								bool hasCoin = false;
								for (int i = 0; i < items.Count; i++)
								{
										var itemData = items[i] as ItemData;
										if (GItemConfig.getG(itemData.id).isTargetCurrency(EquipType.COIN))
										{
												hasCoin = true;
												break;
										}
								}
								if (hasCoin)
								{
										hme.hrole.delayRefreshCoin.reStart();
								}
								// The hide callback is set before the item popup is shown; when
								// that popup closes, the marker switches to received and the chain
								// ends.
								HGameUI.awesomeItem.setHideOverCall(() =>
								{
										var isReceive = this._accumulatedShowIndex + 1 >= rewardData.key;
										element.Image_check.setActive(isReceive);
										element.Image_bg1.setActive(!isReceive);
										this._stepTool.completeStep((int) DailyRewardStepType.EffAccumulate);
										// Nulling the tool re-enables closing and daily refreshes.
										this._stepTool = null;
								});
								HGameUI.awesomeItem.show(items);
						}), 1000);
				}
				else
				{
						// With no milestone reached by this sign-in, the chain ends at once.
						this._stepTool.completeStep((int) DailyRewardStepType.EffAccumulate);
						this._stepTool = null;
				}
		}

		/// <summary>
    /// 关闭
    /// </summary>
    private void OnCloseClick()
    {
				if (this._stepTool != null) //在自动签到，不能关闭
				{
						return;
				}
        this.hide();
    }

		private void OnDaily()
		{
				if (this._stepTool != null) //在自动签到，不能关闭
				{
						return;
				}
				// Refreshes only while the popup is shown.
				if (this.isShow)
				{
						this.showOrRefresh(998, 2);
				}
		}

    /// <summary>
    /// 只要有点击就关闭
    /// </summary>
    public override void OnMaskClick()
    {
				// A mask click goes through the same guard as the close button, so it is ignored
				// while the chain runs.
				OnCloseClick();
    }

    #endregion
}
