/*
 * Drives the lobby's clover spin widget and several other lobby controls, including the
 * building-press effect, DLC and adventure mode switches, and timer cleanup on exit. Pending
 * clovers arrive in hme.luckSpin.CloverToShow. ShowCloverSpinEffect queues a switch action that
 * may open the spin, flies clover icons and then tweens the bar from the previous count to the
 * current one. RefreshCloverSpin and UpdateCloverSpin set the bar directly instead. All of these
 * share _prevCloverSpin as the count the bar last showed and _isFlyingClover as a lock against
 * refreshing mid-animation. DLC and adventure entry hide lobby nodes, and the matching quit
 * methods restore them and replay function events cached meanwhile.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using PeltaLor.Analysis;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Video;
using src.game.view.tool;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using hotfix;

public partial class HGameOuterUI:HGameUIBase
{
	private void OnCloverSpinClick()
	{
		var numNow = hme.luckSpin.getHPartData().starAccNum;
		var config = hme.luckSpin.getStarConfigNum();
		var fullNum = hme.luckSpin.spinStarCost();
		hme.luckSpin.CheckMainStarSpin();
		//补埋点
		EventTracker.Instance()
			.Add("functionid", 466)
			.Add("ts", TimeUtil.GetLocalTms2().ToString()).Add("turntable_clover_num", HGameC.player.luckSpin.getHPartData().starAccNum)
			.LogEvent("activity_icon_click");
		HGameC.playerUtil.ActivityIconClick(466);
	}

	private void CheckCloverSpinAnim()
	{
		// The spinner turns while the stars cover the cost or a free ad spin remains. For example,
		// 4 of 10 stars with one free ad still loops "zhuan", and 4 of 10 with no free ad falls
		// back to a single "idle". The time scale is reset first so a previously altered speed
		// does not persist.
		var starAccNum = hme.luckSpin.getHPartData().starAccNum;
		var cost = hme.luckSpin.spinStarCost();
		var config = hme.luckSpin.getStarConfigNum();
		var count = hme.luckSpin.GetFreeAdCount(config.spinFuncId[0]);
		var skeletonGraphic = _model.spin_spine.skeleton;
		skeletonGraphic.timeScale = 1f;
		if (starAccNum >= cost || count > 0)
		{
			skeletonGraphic.AnimationState.SetAnimation(0, "zhuan", true);
		}
		else
		{
			skeletonGraphic.AnimationState.SetAnimation(0, "idle", false);
		}
	}

	public void RefreshCloverSpin()
	{
		var nowCloverSpin = hme.luckSpin.getHPartData().starAccNum;
		var config = hme.luckSpin.getStarConfigNum();
		var fullCloverSpinNum = hme.luckSpin.spinStarCost();
		var isRefreshCloverPopTime = nowCloverSpin > _prevCloverSpin || _prevCloverSpinCost != fullCloverSpinNum;
		if (hme.hactivity.checkCanJoinActivityForG(413, false))
		{
			_model.spin_img50.setActive(true);
		}
		else
		{
			_model.spin_img50.setActive(false);
		}

		CheckCloverSpinAnim();

		// While clovers are still pending, the bar keeps showing the previous count so the later
		// fly-and-scroll can animate from there. _deltaCloverSpin holds the gap still to be shown.
		if (hme.luckSpin.CloverToShow > 0)
		{
			var size = _model.spin_progress.transform.sizeDelta;

			// Width is proportional to count over cost and is clamped to the full width. With a
			// full width of 200, 3 of 10 gives 60, and 12 of 10 gives 240, which is clamped to
			// 200.
			float width = CloverSpinBarFullWidth * _prevCloverSpin / fullCloverSpinNum;
			width = Math.Min(width, CloverSpinBarFullWidth);
			_model.spin_progress.transform.sizeDelta = new Vector2(width, size.y);
			
			_model.spin_txtNum.setString(string.Format("{0}/{1}",
				_prevCloverSpin, fullCloverSpinNum));
			_deltaCloverSpin = nowCloverSpin - _prevCloverSpin;
			_prevCloverSpinCost = fullCloverSpinNum;
		}
		else
		{
			// A fly animation is running and will scroll the bar itself. Snapping it here would
			// jump the bar ahead of the icons. This early return also skips the daily record
			// below.
			if (_isFlyingClover)
			{
				return;
			}
			var size = _model.spin_progress.transform.sizeDelta;
			
			var width = CloverSpinBarFullWidth * nowCloverSpin / fullCloverSpinNum;
			width = Math.Min(width, CloverSpinBarFullWidth);
			_model.spin_progress.transform.sizeDelta = new Vector2(width, size.y);
			
			_model.spin_txtNum.setString(string.Format("{0}/{1}",
				nowCloverSpin, fullCloverSpinNum));
			_prevCloverSpin = nowCloverSpin;
			_deltaCloverSpin = 0;
		}

		//记录每日第一次达成的情况
		if (nowCloverSpin >= fullCloverSpinNum && hme.luckSpin.GetCloverSpinFlag() != 1)
		{
			hme.luckSpin.SetCloverSpinFlag();
			hme.luckSpin.AddTodayCloverSpinTime();
			hme.luckSpin.AddTotalCloverSpinTime();
		}
	}

	/// <summary>
	/// 棋盘上的四叶草图标受到了共鸣
	/// </summary>
	public void ShowCloverSpinEffect(bool countIn)
	{
		//延时转过这两个界面
		if (Singleton<BuildingTaskActionController>.Instance.isInTask)
		{
			// Each early return leaves CloverToShow and _prevCloverSpin untouched, so the pending
			// clovers stay queued for a later call.
			return;
		}

		if (!isShow)
		{
			return;
		}

		if (hMoveCtrl.getCurState() != 2)
		{
			return;
		}

		if (HGameC.tutorial.hasDialog() || HGameC.tutorial.IsGuide)
		{
			// During tutorial dialogs or guides, pending clovers are discarded and the bar is
			// snapped to the real count with no animation or popup.
			hme.luckSpin.CloverToShow = 0;
			RefreshCloverSpin();
			return;
		}

		var nowCloverSpin = hme.luckSpin.getHPartData().starAccNum;
		var fullCloverSpinNum = hme.luckSpin.spinStarCost();
		// The counts are captured in locals, so the queued action works with this call's numbers
		// even though _prevCloverSpin is overwritten below before the action runs.
		var prev = _prevCloverSpin;
		var num = (int)hme.luckSpin.CloverToShow;
		if (countIn && !HGameUI.gameOuter.canPop())
		{
			return;
		}

		if (num > 0)
		{
			_isFlyingClover = true;
		}
		
		if (nowCloverSpin >= fullCloverSpinNum || num > 0)
		{
			hme.hscene.addSwitchAction(() =>
			{
				// There are three ways to open the spin. The first is crossing the cost now: with
				// cost 10, prev 8 and now 11, the first branch fires. The second is reaching
				// GGlobal.starSpinMax for the first time. The third applies while already at the
				// max, once GetMaxCloverLevelCount reaches GGlobal.starSpinMaxPopAfterLevel.
				if (nowCloverSpin >= fullCloverSpinNum && !hme.luckSpin.GetCloverSpinTrigger())
				{
					if (prev < fullCloverSpinNum)
					{
						//前一次不够 这一次够 进行一次弹窗
						AutoOpenCloverSpin();
					}
					else if (nowCloverSpin >= GGlobal.starSpinMax && prev < GGlobal.starSpinMax)
					{
						//自己拥有最大值的时候(比如某个关卡之后就是最大值) 但是前面存储的不是最大值 第一次打开 也会触发一次弹窗
						AutoOpenCloverSpin();
					}
					else if (nowCloverSpin >= GGlobal.starSpinMax &&
					         prev >= GGlobal.starSpinMax &&
					         hme.luckSpin.GetMaxCloverLevelCount() >= GGlobal.starSpinMaxPopAfterLevel)
					{
						//在满的时候 每过一定关卡弹窗一次
						AutoOpenCloverSpin();
					}
				}

				if (num > 0)
				{
					// The bar scroll starts only after the icons land. The guide trigger is
					// checked only after the scroll ends, so the hint appears over a settled bar.
					FlyCloverSpinIcon(_model.center.transform.position, num, () =>
					{
						ScrollCloverSpinBar(prev, nowCloverSpin, CloverSpinUpDuration, () =>
						{
							CheckCloverSpinAnim();	
							_isFlyingClover = false;
							//转盘满星处于需要提示状态
							if (nowCloverSpin >= fullCloverSpinNum && hme.luckSpin.GetCloverSpinTrigger())
							{
								//延时转过这两个界面
								if (Singleton<BuildingTaskActionController>.Instance.isInTask)
								{
									return;
								}
								if (!isShow)
								{
									return;
								}
								if (hMoveCtrl.getCurState() != 2)
								{
									return;
								}
								if (HGameC.tutorial.hasDialog())
								{
									return;
								}
								hme.luckSpin.SetCloverSpinTrigger();
								GameC.guide.triggerEvent(1158);
							}
						});
					});
				}
			}, () => !_isFlyingClover && !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow() &&
			         !HGameC.tutorial.isTutorial(), false);
		}

		// This runs right after queuing, not after the animation, so the next call's prev already
		// equals this call's count.
		_prevCloverSpin = nowCloverSpin;

		hme.luckSpin.CloverToShow = 0;
	}

	private void FlyCloverSpinIcon(Vector3 from, int num,System.Action callback)
	{
		// At most 5 icons fly, whatever the clover count. Eight clovers fly 5 icons, but the bar
		// still scrolls the full amount, because ScrollCloverSpinBar is given counts, not icon
		// numbers.
		if (num > 5)
		{
			num = 5;
		}

		// The start point is jittered by a random offset around the given position.
		var add = RewardFlyAnimUtil.RandomPosition(0.5f, 0.5f);
		var start = from + add;
		var spinTrans = _model.spin_btnSpin.transform;
		var end = spinTrans.position;

		RewardFlyAnimUtil.FlyIcon(start, end, spinTrans, num, GGlobal.clover_Icon, Vector3.one, callback, 1,
			CloverSpinFlyInterval, CloverSpinFlyDelay, "clover_fly");
	}

	private void ScrollCloverSpinBar(long start, long end, float time, System.Action callback=null)
	{
		var config = hme.luckSpin.getStarConfigNum();
		var fullCloverSpinNum = hme.luckSpin.spinStarCost();
		var size = _model.spin_progress.transform.sizeDelta;
		_model.spin_effect.setActive(true);
		// Two tweens of equal length run side by side: one sets the bar width and one sets the
		// counter text. Only the counter tween's completion hides the effect and calls back, so
		// the callback fires once per scroll. The width is clamped in the setter, so scrolling
		// past the cost stops at full width.
		DOTween.To(() => CloverSpinBarFullWidth*start/fullCloverSpinNum, (width) =>
		{
			width = Math.Min(width, CloverSpinBarFullWidth);
			_model.spin_progress.transform.sizeDelta=new Vector2(width,size.y);
		}, CloverSpinBarFullWidth*end/fullCloverSpinNum, time);
		DOTween.To(()=>start,(num)=>
		{
			_model.spin_txtNum.setString(string.Format("{0}/{1}",
				num, fullCloverSpinNum));
		}, end, time).onComplete = () =>
		{
			_model.spin_effect.setActive(false);
			callback?.Invoke();
		};
	}

	/// <summary>
	/// This sets the bar and counter straight to the current count without animation or popup, and
	/// does not check _isFlyingClover. It resets _prevCloverSpin and _deltaCloverSpin so a later
	/// ShowCloverSpinEffect starts from here.
	/// </summary>
	public void UpdateCloverSpin()
	{
		var nowCloverSpin = hme.luckSpin.getHPartData().starAccNum;
		var config = hme.luckSpin.getStarConfigNum();
		var fullCloverSpinNum = hme.luckSpin.spinStarCost();
		var num = nowCloverSpin;
		var size = _model.spin_progress.transform.sizeDelta;
		float width = CloverSpinBarFullWidth*num/fullCloverSpinNum;
		width = Math.Min(width, CloverSpinBarFullWidth);
		_model.spin_progress.transform.sizeDelta=new Vector2(width,size.y);
			
		_model.spin_txtNum.setString(string.Format("{0}/{1}",
			num, fullCloverSpinNum));
		
		CheckCloverSpinAnim();	
		
		_prevCloverSpin = nowCloverSpin;

		_deltaCloverSpin = 0;
		//记录每日第一次达成的情况
		if (nowCloverSpin >= fullCloverSpinNum && hme.luckSpin.GetCloverSpinFlag() != 1)
		{
			// The daily record is written straight to keep ints. The today and total counts are
			// each read and stored plus one, alongside the flag under 466003.
			HGameC.player.system.saveKeepInt(466003, 1);
			var todayAcc = hme.luckSpin.GetTodayCloverSpinTime();
			var totalAcc = hme.luckSpin.GetTotalCloverSpinTime();
			HGameC.player.system.saveKeepInt(466001, todayAcc + 1);
			HGameC.player.system.saveKeepInt(466002, totalAcc + 1);
		}
	}

	private void AutoOpenCloverSpin()
	{
	}

	private void OnTaskClick()
	{
		// A running task action 1000 blocks opening the function group.
		if (Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(1000))
		{
			return;
		}
		HGameUI.functionGroup.Open(false, new object[]{0,0});
		GameC.guide.triggerEvent(1028,new object[]{"openBtn"});
	}

	public void OnBuildingDown(System.Action callback){
		// The effect is loaded once, lazily. The init flag is set before the async load, so a
		// second press during loading returns at once, and that press's callback is never invoked.
		if (null == buildingLoadEff)
		{
			if (isBuildingLoadEffInit)
			{
				return;
			}
			isBuildingLoadEffInit = true;
			LoadControl.loadOne(GGlobal.buildingLoadEff, () =>
			{
				buildingLoadEff = LoadControl.getAsset(GGlobal.buildingLoadEff);
				buildingLoadEff.transform.SetParent(_model.transform);
				buildingLoadEff.transform.localScale = Vector3.one;
				buildingLoadEff.transform.localRotation = Quaternion.identity;
				loadingArrowAnim =  buildingLoadEff.transform.Find("loadingArrow").GetComponent<SkeletonAnimation>();
				OnBuildingClicked(callback);
			});
		}
		else
		{
			OnBuildingClicked(callback);
		}
	}
	public void OnBuildingUp()
	{
		// The effect is hidden only once the load has finished and found the arrow animation.
		// Before that, buildingLoadEff may still be null.
		if (null!=loadingArrowAnim)
		{
			buildingLoadEff.SetActive(false);
		}
	}
	
	private void OnBuildingClicked(System.Action callback)
	{
		// The screen position goes through the UI camera into this model's local space. Z is then
		// zeroed so the effect sits on the UI plane at the press point.
		var mousePos = UIControl.getUICameraComponent().ScreenToWorldPoint(Input.mousePosition);
		mousePos = _model.transform.InverseTransformPoint(mousePos);
		mousePos = new Vector3(mousePos.x, mousePos.y, 0);
		buildingLoadEff.SetActive(true);
		buildingLoadEff.transform.localPosition = mousePos;
		if (null!=loadingArrowAnim)
		{
			// If the skeleton has no state yet, its data asset is loaded first. Both paths then
			// initialize it and play "jiantou2" once. On completion the effect is hidden and the
			// callback runs.
			if (loadingArrowAnim.state == null)
			{
				LoadControl.loadOne(ConstData.loadingArrowPath, () =>
				{
					loadingArrowAnim.skeletonDataAsset =
						LoadControl.getResource(ConstData.loadingArrowPath) as SkeletonDataAsset;
					loadingArrowAnim.Initialize(true);
					loadingArrowAnim.AnimationState.SetAnimation(0, "jiantou2", false).Complete += (TrackEntry entry) =>
					{
						buildingLoadEff.SetActive(false);
						callback?.Invoke();
					};
				});
			}
			else
			{
				loadingArrowAnim.Initialize(true);
				loadingArrowAnim.AnimationState.SetAnimation(0, "jiantou2", false).Complete += (TrackEntry entry) =>
				{
					buildingLoadEff.SetActive(false);
					callback?.Invoke();
				};
			}
		}

		// The sound plays only if more than 500 ms have passed since the previous press. The
		// timestamp updates on every press, so presses at 0, 300 and 900 ms stay silent at 300 and
		// play at 900, because 600 is greater than 500.
		if (DateControl.getTimeMillis() - playAudioTime > 500)
		{
			GMainC.audio.playSoundByID(108, true);
		}

		playAudioTime = DateControl.getTimeMillis();
	}

	protected override void dispose()
	{
		base.dispose();
		hMoveCtrl = null;
		if (buildingLoadEff != null)
		{
			// The init flag is cleared so that a later OnBuildingDown loads the effect again.
			LoadControl.unloadOne(GGlobal.buildingLoadEff);
			isBuildingLoadEffInit = false;
		}
		gameOuterActivity.dispose();
		gameOuterActivity = null;
		_otherActivity.dispose();
		_otherActivity = null;
		_lte?.Dispose();
		_lte = null;
		_adventure?.Dispose();
		_adventure = null;
		_battlePassGameOuterView?.Dispose();
		_battlePassGameOuterView = null;
		_battlePassProGameOuterView?.Dispose();
		_battlePassProGameOuterView = null;
	}

	protected override void onExit()
	{
		base.onExit();
		// Timer handles use -1 for "none". Each handle is cleared and reset so a repeated exit
		// does not clear a stale id.
		if (_intervalIndex != -1)
		{
			clearInterval(_intervalIndex);
			_intervalIndex = -1;
		}
		if (appearTag != -1)
		{
			clearTimeOut(appearTag);
			appearTag = -1;
		}
		if (waitAppearTag != -1)
		{
			clearTimeOut(waitAppearTag);
			waitAppearTag = -1;
		}
		if(tickCheckTag != -1)
		{
			clearInterval(tickCheckTag);
			tickCheckTag = -1;
		}
		if(battlePassTimerID != -1)
		{
			clearInterval(battlePassTimerID);
			battlePassTimerID = -1;
		}
		if (m_activityFuncTickIndex >= 0)
		{
			clearInterval(m_activityFuncTickIndex);
			m_activityFuncTickIndex = -1;
		}
		if (m_activityOtherFuncTickIndex >= 0)
		{
			clearInterval(m_activityOtherFuncTickIndex);
			m_activityOtherFuncTickIndex = -1;
		}
	
		if (_dlcRefreshTimeOut > 0)
		{
			clearTimeOut(_dlcRefreshTimeOut);
			_dlcRefreshTimeOut = -1;
		}

		if (onHotfixIndex > 0)
		{
			clearInterval(onHotfixIndex);
		}
		
		ClearDlcTick();
		clearBuffTick();
		ClearCurUi();
		changeAllInner();
		m_cacheFunction.clear();
		if (_clickEffTool != null)
		{
			_clickEffTool.Dispose();
		}

		if (_lteResourceColumnShowTool != null)
		{
			_lteResourceColumnShowTool.Dispose();
			_lteResourceColumnShowTool = null;
		}

		CloseCommunityRewardTime();
	}

	public Vector3 GetOpenBtnPos()
	{
		return _model.Button_open.transform.localPosition;
	}

	public Vector3 GetOpenBtnWorldPos()
	{
		// Before init, this returns the zero vector instead of reading the button.
		if (inited == false || _model.Button_open.transform == null)
		{
			return Vector3.zero;
		}
		return _model.Button_open.transform.position;
	}

	public void PlayOpenAnim(string type)
	{
		if (inited == false)
		{
			return;
		}
		if (_model == null)
		{
			return;
		}
		Animator animator = null;
		// Only the Prop type has an animator. The "New State" state is replayed on layer 0 from
		// its start.
		if (type.Equals(DayliFlyType.Prop))
		{
			animator = _model.Level_root.transform.GetComponent<Animator>();
		}
		if (animator != null)
		{
			animator.Play("New State", 0, 0);
		}
	}

	private void CompleteAchievement(object args)
	{
		if (args != null)
		{
			// The args are unboxed as int. A non-int argument throws InvalidCastException, and
			// null is ignored.
			var achievementId = (int)args;
			EventTracker.Instance().Add("Id", achievementId.ToString()).LogEvent("acheivement_claim");
		}
	}

	public void SetWaitStage(bool iswait)
	{
		if (iswait)
		{
			// Waiting restarts the wait timer, and not waiting marks it as fully elapsed.
			_needWaitTimePassData.reStart();
		}
		else
		{
			_needWaitTimePassData.fullTime();
		}
	}

	public Vector3 GetLevelPos()
	{
		return _model.Level.transform.localPosition;
	}

	public Vector3 GetLevelWorldPos()
	{
		return _model.Level_root_Button_play.transform.position;
	}

	public Vector3 GetDecorateWorldPos()
	{
		return _model.bottomGroup_Node_decorate.transform.position;
	}

	public void SetHarvest()
	{
		// The refresh is skipped until the UI is initialized and visible.
		if (inited == false || isShow == false)
		{
			return;
		}

		HarvestIconStatus();
	}

	private void HarvestIconStatus()
	{
		// The room and instance lists refresh only while inside the LteFb instance.
		if (LteFbControl.Instance.IsInLteFb)
		{
			LteFbControl.Instance.RefreshRoomList();
			LteFbControl.Instance.RefreshFbList();
		}
	}

	private void OnInteractiveClick()
	{
		var bundleHotfixInfoID = hme.hfunc.getBundleHotfixInfoID(90);
		// If the hotfix bundle for function 90 is not ready, a prompt is shown instead of opening
		// the list.
		if (!GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID))
		{
			DelayHotfixTool.showPromptText(bundleHotfixInfoID);
			return;
		}

		HGameUI.npcStoryList.Open();

	}

	private void CloseNpcUnlock()
	{
		_model.npc_unlock.setActive(false);
	}

	private bool CheckChangeSkinVisible()
	{
		return hme.func.isFunctionOpen(91);
	}
	public void OnBtnChangeSkin()
	{
		var bundleHotfixInfoID = hme.hfunc.getBundleHotfixInfoID(91);
		if (!GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID))
		{
			DelayHotfixTool.showPromptText(bundleHotfixInfoID);
			return;
		}
		// A pending character change is applied before the wardrobe opens.
		if (_needChangeCharacter)
		{
			ChangeCharacter();
		}
		HGameUI.wardrobe.Open();
	}

	public void showLevelBtn(bool showBtn, bool refreshLevelText = false)
	{
		// Calls while the UI is hidden are ignored, including the level text refresh.
		if (isShow)
		{
			_model.Level.setActive(showBtn);
			if (refreshLevelText)
			{
				RefreshLevelText();
			}
		}
	}

	private void OnRefreshBuildingPreSaleActivityItem(object data)
	{
		var funcId = (int)data;
		var cfg = GActivityConfig.getG(60);
		var needShow = false;
		var needId = false;
		var realFuncId = 0;
		realFuncId = funcId;
		// The left button id is resolved in one of three ways. Encore functions use their own open
		// check. The function from activity config 60 maps to that config's activity id, and it is
		// the only case that sets needShow. Any other function shows if it is open or shown as a
		// lobby event.
		if (hme.activityReturnEncore.CheckContains(realFuncId))
		{
			needId = hme.activityReturnEncore.CheckOpen(realFuncId);
		}
		else
		{
			needShow = funcId == cfg.functionID;
			if (needShow)
			{
				realFuncId = cfg.id;
				needId = hme.hactivity.checkCanJoinActivityForG(cfg.id);
			}
			else
			{
				needId = hme.hfunc.isFunctionOpen(funcId) || hme.funEventGroup.isEventShowLobby(funcId);
			}
		}

		gameOuterActivity.onRefreshActivityLeftBtn(needId, needShow, realFuncId);
	}

	private void OnLoadScreenHideOver()
	{
		// Coming back from a game takes priority over coming from login.
		if (HGameC.playerUtil.fromInGame)
		{
			winPopGameToHall();
		}
		else if (GameStateMachine.Instance.PreState == GameState.LoginState)
		{
			winPopLoginToHall();
		}
	}

	public void EnterDLC(int dlcId)
	{
		changeMoveState(3);
		HGameC.playerUtil.EnterFunction(218);
		if (gameOuterActivity != null)
		{
			gameOuterActivity.setLeftScrollActive(false);
			gameOuterActivity.refreshRightGroup();
		}

		_model.bottomGroup.setActive(false);
		_model.Node_drawers.setActive(false);
		_model.dlc.setActive(true);
		_model.adv.setActive(false);
		_model.Button_open.setActive(false);
		// The level button stays visible only while this DLC still has an uncompleted level.
		_model.Level.setActive(!hme.dlc.HasCompleteLevel(dlcId));
		_model.Node_dlcTick.setActive(false);
		_model.Node_lte.setActive(false);
		_model.Node_newTown.setActive(false);
		_model.battlePass.setActive(false);
		_battlePassProGameOuterView.SetActive(false);
		RefreshTaskRedPoint();
		GameC.redPoint.refreshOne(51);
	}

	public void RefreshDlcTicket(DlcItemData dlcItemData)
	{
		if (inited == false || isShow == false)
		{
			return;
		}
		//时间逻辑
		ClearDlcTick();
		// With tickets left, the label shows the count. With none, it shows the recovery
		// countdown, filled at once and then updated every 1000 ms.
		if (dlcItemData.ticket > 0)
		{
			_model.dlc_heartNum.setString(dlcItemData.ticket.ToString());
		}
		else
		{
			TickDlcTime(0);
			dlcTickIndex = TimeDriver.instance.setInterval(TickDlcTime, 1000);
		}
	}

	private void TickDlcTime(int time)
	{
		// The tick argument is ignored. The remaining time is recomputed each tick from the
		// current DLC's recovery time minus now.
		var time2 = hme.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id).ticketRecoverTime -
		            DateControl.getCurrentTimeMillis();
		_model.dlc_heartNum.setString(TimeUtils.getDayOrTimeStringByMillis2(time2,false,true));
	}

	private void ClearDlcTick()
	{
		// Only a handle greater than 0 is treated as live.
		if (dlcTickIndex > 0)
		{
			TimeDriver.instance.clearInterval(dlcTickIndex);
			dlcTickIndex = -1;
		}
	}

	public void QuitDlcScene()
	{
		ClearDlcTick();
		_model.Node_drawers.setActive(true);
		if (gameOuterActivity != null)
		{
			gameOuterActivity.setLeftScrollActive(true);
			gameOuterActivity.refreshRightGroup();
			gameOuterActivity.refreshLeftGroup();
		}
		_model.bottomGroup.setActive(true);
		_model.Button_open.setActive(true);
		_model.dlc.setActive(false);
		_model.Level.setActive(true);
		_model.Node_lte.setActive(hme.func.isFunctionOpen(88));
		_model.Node_newTown.setActive(hme.func.isFunctionOpen(946));
		RefreshFruitSlotFreeAdIcon();
		SetHarvest();
		// Function event windows cached while inside the DLC are shown now, and the cache is
		// cleared so none shows twice.
		m_cacheFunction.forEach((int functionEventId) =>
		{
			PopFuncEventWin(functionEventId);
		});
		m_cacheFunction.clear();
		GameC.redPoint.refreshOne(12);
		changeMoveState(3);
		RefreshTaskRedPoint();
		_model.battlePass.setActive(true);
		RefreshBattlePass();
	}
	
	private void QuitDlc()
	{
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		// When the lobby needs to move back, event 626 is dispatched and the curtain waits
		// GGlobal.moveItemDuration. Touch is disabled first, so input stays blocked during the
		// wait.
		if (HGameC.scene.isSceneID(2, false) && HGameUI.gameOuter.NeedMoveOuter())
		{
			GGameC.player.dispatch(626, null);
			TimeDriver.instance.setTimeOut(DoQuitDlc, GGlobal.moveItemDuration);
		}
		else
		{
			DoQuitDlc();
		}
	}
	
	private void DoQuitDlc()
	{
		Singleton<DlcControl>.Instance.ShowCurtainQuit();
	}

	private void BtnBuyHeart()
	{
		if (Singleton<DlcControl>.Instance.isInDlc)
		{
			var dlc = hme.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id);
			HGameUI.dlcBuyTicket.Open(false, Singleton<DlcControl>.Instance.currentDlcId, dlc.ticket);
		}	
	}

	private void OnDlcClick()
	{
		hme.dlc.enterDlcUI();
	}

	private void OnCampaignClick()
	{
		// Clicks are ignored while a scene switch action is queued.
		if (HGameC.player.hscene.hasSwitchAction())
		{
			return;
		}
		int hotfixID = hme.subGame.CheckSubGameFuncId();
		var bundleHotfixInfoID = hme.hfunc.getBundleHotfixInfoID(hotfixID);
		if (!GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID))
		{
			DelayHotfixTool.showPromptText(bundleHotfixInfoID);
			return;
		}

		int level = HGameC.player.subGame.getCurLevel(hotfixID);
		//神话梦境的特殊处理
		if (943 == hotfixID)
		{
			var cfg = GSubGameKlondikeConfig.getG(level);
			if (cfg != null &&
			    !GameC.resourceInfo.checkDelayHotfix(cfg.bundleHotfixInfoID))
			{
				DelayHotfixTool.showPromptText(cfg.bundleHotfixInfoID);
				return;
			}
		}
		hme.subGame.EnterSubGame();
	}

	public void EnterAdventure(int funcId)
	{
		// The lobby nodes change only in the callback, after the adventure view has entered.
		_adventure.EnterAdventure(funcId, () =>
		{
			HGameUI.commonColumn.ChangeToDataById(2);
            var adventureConfig = GAdventureMainConfig.getG(funcId);
			_model.Node_drawers.setActive(false);
			_model.bottomGroup.setActive(false);
			_model.Node_quickTask.setActive(false);
			_model.spin_btnSpin.setActive(false);
			_model.dlc.setActive(false);
			_model.adv.setActive(true);
			_model.Button_open.setActive(false);
			_model.Activity_Left.setActive(false);
			_model.Button_email.setActive(false);
			_model.Node_lte.setActive(false);
			_model.Node_newTown.setActive(false);
			_model.battlePass.setActive(false);
			_battlePassProGameOuterView.SetActive(false);

			HideAdventureUiMask();
			changeMoveState(3);
			RefreshCurrency(adventureConfig.currencyId);
			refreshBtnPlayActivityIcon();
			gameOuterActivity.refreshLeftGroup();
			gameOuterActivity.refreshRightGroup();
			_isWaitingMoveInnerComplete = false;
		});
	}

	public void QuitAdventureScene()
	{
		_model.Node_drawers.setActive(true);
		if (gameOuterActivity != null)
		{
			gameOuterActivity.setLeftScrollActive(true);
		}
		_model.bottomGroup.setActive(true);
		_model.Node_quickTask.setActive(true);
		_model.spin_btnSpin.setActive(true);
		_model.adv.setActive(false);
		_adventure?.OnExit();
		_model.Button_open.setActive(true);
		_model.Activity_Left.setActive(true);
		_model.Level.setActive(true);
		_model.Button_email.setActive(hme.hmail.showQuickMail());
		_model.Node_lte.setActive(hme.func.isFunctionOpen(88));
		_model.Node_newTown.setActive(hme.func.isFunctionOpen(946));
		RefreshFruitSlotFreeAdIcon();
		_model.battlePass.setActive(true);
		RefreshBattlePass();
		// Function events cached during the adventure are replayed and the cache is then cleared,
		// as in QuitDlcScene.
		m_cacheFunction.forEach((int functionEventId) =>
		{
			PopFuncEventWin(functionEventId);
		});
		m_cacheFunction.clear();
		GameC.redPoint.refreshOne(12);
		ClearDlcTick();
		changeMoveState(3);
		refreshBtnPlayActivityIcon();
		RefScrollActivity();
		if (PlayerUtil.winPopType == 0)
		{
			DlcControl.Instance.CheckShowDlcFreeView();
		}
	}

	public void AdventureMoveCtrl()
	{
		hMoveCtrl.InitAdventure(_model.transform, _model.transform, topCanvasTrans);
	}

	private void AdventureMoveInner()
	{
		// Calls made before the adventure view is ready are dropped without a word.
		// ShowAdventurePreItemPath then never invokes its callback.
		if (_adventure.IsReady)
		{
			_adventure.AdventureMoveInner();
		}
	}

	public void ShowAdventurePreItemPath(Vector3 start, Vector3 end, System.Action callback=null)
	{
		if (_adventure.IsReady)
		{
			_adventure.ShowAdventurePreItemPath(start, end, callback);
		}
	}

	public void ShowAdventureCollectItem(GameObject obj, int itemId)
	{
		if (_adventure.IsReady)
		{
			_adventure.ShowCollectItem(obj, itemId);
		}
	}

	public void ShowAdventurePhaseReward(SList<ItemData> reward)
	{
		if (_adventure.IsReady)
		{
			_adventure.ShowPhaseReward(reward);
		}
	}

	/// <summary>
	/// 检查已参加的冒险活动是否失败，进入活动时检查
	/// </summary>
	public void CheckAdventureAction()
    {
	    // Outside online mode nothing is checked, and the saved map is left as is.
	    if (!hme.hsystem.checkOnline(false))
		{
			return;
		}
		var dic = Singleton<AdventureControl>.Instance.GetJoinedFunctionMap();
		var idlist = new IntList();
		foreach (var pair in dic)
		{
			var FunctionId = pair.Key;
			var lastSkipTime = pair.Value;
			//跳过没有记录或仍开启的
			if (lastSkipTime == 0||hme.funEventGroup.isEventOpen(FunctionId,-1,true))
			{
				continue;
			}
			//活动仍可参加的跳过
			var activityId = GActivityConfig.getIDByFunctionID(FunctionId);
			if (activityId > 0 && hme.hactivity.checkCanJoinActivityForG(activityId))
			{
				continue;
			}
			//检查结果
			var adventureCfg = GAdventureMainConfig.getG(FunctionId);
			if (adventureCfg == null)
			{
				continue;
			}

			//任务失败
			PlayAdventureAction(adventureCfg.failActionId);
			
			// Ids are collected and removed after the loop, because removing from a dictionary
			// during its foreach would throw. The map is saved only if something was removed.
			idlist.add(FunctionId);
		}
		
		//已经处理过的任务进行持久化
		if (idlist.Count > 0)
		{
			foreach (var id in idlist)
			{
				dic.Remove(id);
			}

			Singleton<AdventureControl>.Instance.SaveJoinedFunctionMap(dic);
		}
    }

	/// <summary>
	/// 检查打boss失败不可参加时提示
	/// </summary>
	private void CheckBeatBossAction()
    {
	    if (!hme.hsystem.checkOnline(false))
		{
			return;
		}
        if(hme.hactivity.checkCanJoinActivityForG(448))
        {
            return;
        }
        
        // The stored config id is consumed: it is reset to 0 before the config lookup, so the
        // failure story plays at most once, and an unknown id is discarded too.
        int configId = HGameC.player.system.getKeepInt(448002);
        if (configId <= 0)
        {
            return;
        }
        
        Ctrl.localLog("打boss失败剧情");
        HGameC.player.system.saveKeepInt(448002, 0);//读取后清零
        var cfg = GBeatBossMainConfig.getG(configId);
        if (cfg == null)
        {
            return;
        }
        
        PlayAdventureAction(cfg.failActionId);
    }
}
