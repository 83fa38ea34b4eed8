/*
 * Runs a collection activity panel whose scroll list holds purchasable boxes followed by
 * collectible building items, plus a score slider toward a final reward. RefreshUI rebuilds the
 * panel in a fixed order: final reward, banner, countdown, list, slider, join state. Button clicks
 * send join, open-box or claim requests. The player events registered in init answer them by
 * playing the join slide-in, the box-opening animation or the reward popup, and each of these
 * handlers ignores events for another function id. _isOpeningBox blocks closing and preview while
 * the box animation runs, and _timerMap holds free-cooldown interval ids keyed by box config id.
 */
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

public class HBuildCollectionUI:HGameUIBase
{
	private UIModel_buildCollectionUI _model;
	/// <summary>
	/// Used for join checks, joining and the countdown, while functionId keys the configs and the
	/// player's collection data.
	/// </summary>
	private const int ActivityId=511;
	/// <summary>
	/// Shared debounce for the join and box buttons: a click is ignored until this period has
	/// passed since the last accepted click called reStart.
	/// </summary>
	private readonly TimePassData _clickTimePassData = TimePassData.createForOver(1000);
	//data
	private readonly SList<DiyCollectionInfo> _infoList = new SList<DiyCollectionInfo>();
	private readonly IntIntMap _timerMap = new IntIntMap();

	private bool _isOpeningBox = false;
	/// <summary>
	/// Score last shown on the slider, kept in player save so the next refresh can animate from it
	/// up to the current integral.
	/// </summary>
	private int _lastScore = 0;
	private int _finalBuildItemId;
	
	public HPlayer hme = HGameC.player;
	protected override UIModel createModel()
	{
		return _model = new UIModel_buildCollectionUI();
	}
	private GDiyCollectionMainConfig MainConfig => GDiyCollectionMainConfig.getG(functionId);

	/// <summary>
	/// Player collection state for this function (owned item ids, free-box usage, integral,
	/// final-reward flag), looked up again on every access.
	/// </summary>
	private DiyCollectData Data => hme.diyCollect.getHPartData().funcDataMap[functionId];

	protected override void init()
	{
		base.init();
		_model.button_close.click = Close;
		_model.Button_start.click = OnClickJoin;
		_model.Button_preview.click = OnClickPreview;
		// Assigned in init, so MainConfig, Data and every event filter below read this value.
		functionId = 770;
		_model.scrollView.setDataActionWithIndex(SetDataAction);
		registPlayerEventListener(709,OnJoined);
		registPlayerEventListener(710,OnOpenBoxReward);
		registPlayerEventListener(711,OnFinishReward);
		registPlayerEventListener(438,OnDaily);
	}

	protected override void onEnter()
	{
		base.onEnter();
		// When offline the panel hides before any player data is read.
		if(!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}
		RefreshUI();
		GamePlus.Analysis.EventTracker.Instance().LogEvent("diycollection_open");
	}

	private void RefreshUI()
	{
		RefreshFinReward();
		InitBanner();
		InitTime();
		InitList();
		RefreshSlider();
		CheckCanJoin();
	}

	private void InitList()
	{
		// Cleared so that repeated RefreshUI calls rebuild the list instead of appending to it.
		_infoList.clear();
		//宝箱部分
		foreach(var config in GDiyCollectionBoxConfig.getGDic())
		{
			if(config.funcId==functionId)
			{
				var info=new DiyCollectionInfo();
				_infoList.add(info);
				info.Type = 1;
				info.Id = config.id;
			}
		}
		//物品部分
		var itemList = GBuildingCollectionItemConfig.getGDic().getValueList();
		// Owned items sink to the end. Among items not owned, obtainable ones come first, and ties
		// in every group sort by ascending priority. Example: A (priority 5, obtainable) and B
		// (priority 1, expired) give A before B. If both are owned, B comes first.
		itemList.sort((a, b) =>
		{
			//排序规则    配置期内可获得（按配置）>已过期（按配置）>已拥有（按配置）
			var hasItemA = CheckHasItem(a.id);
			var hasItemB = CheckHasItem(b.id);
			if(hasItemA && hasItemB)
			{
				return a.priority - b.priority;
			};
			if(hasItemA) return 1;
			if(hasItemB) return -1;
			var canGetA = CheckCanGetItem(a.id);
			var canGetB = CheckCanGetItem(b.id);
			if(canGetA && canGetB)
			{
				return a.priority - b.priority;
			}
			if(canGetA) return -1;
			if(canGetB) return 1;
			return a.priority - b.priority;
		});
		
		for(int i=0;i<itemList.Count;i++)
		{
			// Items with isFinRward set are left out of the list.
			if(!itemList[i].isFinRward)
			{
				var info=new DiyCollectionInfo();
				_infoList.add(info);
				info.Type = 2;
				info.Id = itemList[i].id;
			}
		}
		_model.scrollView.setDataList(_infoList);
	}

	private void SetDataAction(UIElement_buildCollectionItem element,int index)
	{
		var info = _infoList[index];
		// An entry with the default Type 0 leaves the grid untouched.
		if(info==null||info.Type==0)
		{
			return;
		}
		if(info.Type == 1)
		{	//宝箱
			element.itemRewardRoot.setActive(false);
			element.box.setActive(true);
			GDiyCollectionBoxConfig boxConfig = GDiyCollectionBoxConfig.getG(info.Id);
			element.box.load(boxConfig.resPath);
			element.Button_get.setActive(true);
			element.ImageScoreRoot.setActive(false);
			element.Image_cost.setActive(true);
			element.Text_has.setActive(false);
			// The free flag is captured in the click closure, so a click uses the state from when
			// the grid was bound until the grid is refilled.
			var isFree = RefreshFree(boxConfig, element);
			element.Button_get.click = () => OnBoxClick(boxConfig,index,isFree);
			return;
		}
		else
		{//物品
			var config = GBuildingCollectionItemConfig.getG(info.Id);
			var hasItem = CheckHasItem(info.Id);
			var itemConfig = GBuildingItemConfig.getG(info.Id);
			element.Image_reward.load(itemConfig.icon);
			element.itemRewardRoot.setActive(true);
			element.box.setActive(false);
			if(hasItem)
			{
				//已拥有
				element.Button_get.setActive(false);
				element.Text_has.setActive(true);
				element.Text_has.setString(GTextEnum.Collectbuildingskin_has);
			}
			else
			{
				element.Text_has.setActive(false);
				element.Button_get.setActive(true);
				element.Button_get.click = () => OnItemClick(config);
				// An item missing either time has no window and is always shown as acquirable.
				if(string.IsNullOrWhiteSpace(config.startTime) || string.IsNullOrWhiteSpace(config.endTime))
				{
					element.Text_get.setString(GTextEnum.Decorate_acquire);
				}
				else
				{
					// The window runs from the previous start occurrence to the next end
					// occurrence. Outside it, a negative value means no such occurrence, so the
					// other one is used for the label instead.
					var start = config.startTimeT.getPrevTime();
					var end = config.endTimeT.getNextTime();
					var current = ShineEngine.DateControl.getTimeMillis();
					if(start > 0 && end > 0 && start < current && current < end)
					{
						element.Text_get.setString(GTextEnum.Decorate_acquire);
					}
					else
					{
						if(start < 0) start = config.startTimeT.getNextTime();
						if(end < 0) end = config.endTimeT.getPrevTime();
						// Produces a "month.day-month.day" range, and any side that is still
						// negative becomes an empty string.
						element.Text_get.setString(GetStartEndString(start,end));
					}
				}
			}
			element.costRoot.setActive(false);
			element.getRoot.setActive(true);
			element.ImageScoreRoot.setActive(true);
			element.Text_score.setString("x"+config.integral);
		}
		// Only items reach here, because the box branch returns early and RefreshFree handles
		// Text_free_time for boxes.
		element.Text_free_time.setActive(false);
	}

	private static string GetStartEndString(long start, long end)
	{
		return GetTimeString(start) + "-" + GetTimeString(end);
	}

	/// <summary>
	/// Numbers are not zero-padded: month 3, day 7 gives "3.7".
	/// </summary>
	private static string GetTimeString(long time)
	{
		if(time < 0) return "";
		var dateData=new DateData();
		dateData.initByTimeMillis(time);
		return  $"{dateData.getMonth()}.{dateData.getDay()}";
	}

	private void OnItemClick(GBuildingCollectionItemConfig config)
	{
		// jumpUIArgs holds [0] the jump kind, [1] the target id, and an optional [2] subtype used
		// only for the tip case.
		if(config.jumpUIArgs.Length==0)
		{
			return;
		}

		if(!hme.hsystem.checkOnline(true))
		{
			return;
		}
		int id = config.jumpUIArgs[1];
		switch(config.jumpUIArgs[0])
		{
			case 1:
			{
				// This target only shows a tip text chosen by the subtype and never jumps or
				// closes the panel.
				if(id == 719)
				{
					if(config.jumpUIArgs.Length > 2)
					{
						switch(config.jumpUIArgs[2])
						{
							case 1:
								HGameUI.getTips().showText(GTextEnum.Collectbuildingskin_seniorBox, Vector3.zero);
								break;
							case 2:
								HGameUI.getTips().showText(GTextEnum.Collectbuildingskin_generalBox, Vector3.zero);
								break;
							case 3:
								HGameUI.getTips().showText(GTextEnum.Collectbuildingskin_seniorBox, Vector3.zero);
								break;
							case 4:
								HGameUI.getTips().showText(GTextEnum.Collectbuildingskin_generalBox, Vector3.zero);
								break;
								
						}
					}
					return;
				}
				if(!hme.hfunc.isFunctionOpen(id))
				{
					HGameUI.getTips().showText(GTextEnum.DiyCollection_unavailable, Vector3.zero);
					return;
				}
				break;
			}
			case 2:
			{	//是活动
				if(!hme.hactivity.checkCanJoinActivityForG(id))
				{
					HGameUI.getTips().showText(GTextEnum.DiyCollection_unavailable, Vector3.zero);
					return;
				}
				GActivityConfig activityConfig = GActivityConfig.getG(id);
				// If the player-save start flag for this activity is set, the panel just closes
				// without jumping.
				if(HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION + activityConfig.id))
				{
					Close();
					return;
				}
				break;
			}
		}

		Close();
		// The whole args array is passed on, so the same values that chose the branch also select
		// the UI to open.
		HGameC.ui.showUIByTypeArgs(config.jumpUIArgs);
	}

	private void OnBoxClick(GDiyCollectionBoxConfig config,int index,bool isFree)
	{
		if(!_clickTimePassData.isOver())
		{
			return;
		}
		// The debounce restarts before the online and currency checks, so a rejected attempt still
		// blocks clicks for the period.
		_clickTimePassData.reStart();
		if(!hme.hsystem.checkOnline(true))
		{
			return;
		}
		// Free opens skip the currency check. The result comes back through OnOpenBoxReward.
		if(!isFree && !hme.hrole.hasCurrency(config.consumables.key, config.consumables.value))
		{
			HGameUI.getTips().showText(GTextEnum.Collectbuildingskin_not_enough_money, Vector3.zero);
			return;
		}
		DIYCollectOpenGiftRequest.create(functionId, config.id).send();
	}

	/// <summary>
	/// Returns true only when a free open is available right now. While a cooldown is running, it
	/// shows a countdown and starts an interval that updates the text. Once the time passes, the
	/// interval stops and refreshes all grids, so this box rebinds as free.
	/// </summary>
	private bool RefreshFree(GDiyCollectionBoxConfig boxConfig,UIElement_buildCollectionItem element)
	{
		long freeTime;
		element.Text_free_time.setActive(false);
		element.Text_cost.setString(GTextEnum.Free);
		bool canBuyFree =  CheckBoxFreeNum(boxConfig, out int freeNum,out freeTime);
		bool isFree = false;
		if(canBuyFree)
		{
			if(freeTime > DateControl.getTimeMillis())
			{
				element.Text_free_time.setActive(true);
				element.Text_free_time
					.setString(GTextEnum.Collectbuildingskin_free + TimeUtils.getTimeStringByMillis(freeTime - DateControl.getTimeMillis(),false,true));
				// Grids rebind on every refresh, so any earlier interval for this box is cleared
				// before a new one starts.
				RemoveTimer(boxConfig.id);
				var timer = setInterval(v =>
				{
					if(DateControl.getTimeMillis() > freeTime)
					{
						RemoveTimer(boxConfig.id);
						_model.scrollView.refreshGridDatas();
					}
					element.Text_free_time.setString(GTextEnum.Collectbuildingskin_free + TimeUtils.getTimeStringByMillis(freeTime - DateControl.getTimeMillis(),false,true));
				},1000);
				_timerMap.put(boxConfig.id,timer);
			}
			else
			{
				element.Text_free_time.setActive(false);
				isFree = true;
			}
		}
		else
		{
			element.Text_free_time.setActive(false);
		}
		if(isFree)
		{
			element.costRoot.setActive(false);
			element.getRoot.setActive(true);
			element.Text_get.setString("Free");
		}
		else
		{
			// For a paid open, the currency icon and amount come from the consumables key and
			// value.
			CurrencyConfig c2 = GCurrencyConfig.getG(boxConfig.consumables.key);
			element.costRoot.setActive(true);
			element.getRoot.setActive(false);
			element.Image_cost.load(c2.icon);
			element.Text_cost.setString(boxConfig.consumables.value.ToString());
		}
		return isFree;
	}

	private void RemoveTimer(int id)
	{
		if(_timerMap.contains(id))
		{
			var id1 = _timerMap[id];
			TimeDriver.instance.clearInterval(id1);
		}
	}

	/// <summary>
	/// 是否已获得
	/// </summary>
	private bool CheckHasItem(int id)
	{
		return Data.collectItemIdSet.contains(id);
	}

	/// <summary>
	/// 能否获取
	/// </summary>
	private bool CheckCanGetItem(int id)
	{
		var itemConfig = GBuildingCollectionItemConfig.getG(id);
		if(itemConfig==null)
		{
			return false;
		}
		if(string.IsNullOrWhiteSpace(itemConfig.startTime) || string.IsNullOrWhiteSpace(itemConfig.endTime))
		{
			return true;
		}
		// Obtainable means the current time lies strictly between the previous start and the next
		// end, and both must be positive.
		var start = itemConfig.startTimeT.getPrevTime();
		var end = itemConfig.endTimeT.getNextTime();
		var current = ShineEngine.DateControl.getTimeMillis();
		return start > 0 && end > 0 && start < current && current < end;
	}

	private void OnRefresh()
	{
		RefreshUI();
	}

	/// <summary>
	/// 检查购买免费次数
	/// </summary>
	private bool CheckBoxFreeNum(GDiyCollectionBoxConfig boxConfig,out int freeNum,out long freeTime)
	{
		// The freeBoxMap record holds key = free opens used and value = time of the last one in
		// milliseconds. With no record and freeNum > 0, freeTime stays 0, so the caller treats the
		// box as free now. Example: freeNum 3, key 1, freeCD 600, value 1,000,000 gives freeNum 2
		// and freeTime 1,600,000. Any other case returns false.
		freeNum = boxConfig.freeNum;
		freeTime = 0;
		var data = Data.freeBoxMap[boxConfig.id];
		//第一次购买
		if(data == null && boxConfig.freeNum > 0)
		{
			
			return true;
		}
		//表示没有设置免费
		if(data == null && boxConfig.freeNum <= 0 && boxConfig.freeCD<=0)
		{
			return false;
		}
		//购买宝箱次数 还没到每天可购买的次数
		if((data != null && data.key < boxConfig.freeNum))
		{
			if(boxConfig.freeCD <= 0)
			{
				return true;
			}
			freeNum = boxConfig.freeNum - data.key;//还剩余的可购买次数
			freeTime = data.value + boxConfig.freeCD * 1000;//冷却时间
			return true;
		}
		return false;
	}

	private void OnOpenBoxReward(object arg)
	{
		// arg is {functionId, success, boxId, rewardId}.
		object[] arr=(object[])arg;
		if((int) arr[0]!=functionId)
		{
			return;
		}

		if(!(bool)arr[1])
		{
			//虽然后台要求 失败不能奖励 还是要做兼容处理
			return;
		}

		int boxId = (int) arr[2];
		int rewardId = (int) arr[3];
		EventTracker.Instance().Add("box_id", boxId).Add("reward_id", rewardId)
			.LogEvent("diycollection_openpack");
		// Finds the grid showing the opened box so the overlay animation can start from that
		// grid's position.
		for(int i=0;i<_model.scrollView.gridSize;i++)
		{
			var info= (DiyCollectionInfo) _model.scrollView.getGridData(i);
			if(info.Type==1&&info.Id==boxId)
			{
				var element=_model.scrollView.getGrid(i);
				var boxConfig= GDiyCollectionBoxConfig.getG(boxId);
				_isOpeningBox = true;
				// The sequence is set as Spine_box's over function before its spine path is
				// loaded. The overlay starts at scale 0, moves to (0,-100) and scales to 2 over
				// 0.3 seconds, then plays the open animation.
				_model.Spine_box.setOverFunc(() =>
				{
					//打开框框动效
					_model.boxMask.setActive(true);
					_model.box.setActive(true);
					_model.Spine_box.setActive(true);
					_model.Effect_box.setActive(false);
					_model.Spine_box.transform.localScale = Vector3.zero;
					_model.Spine_box.transform.position = element.box.transform.position;
					var animation = _model.Spine_box.skeletonGraphic;
					animation.AnimationState.SetAnimation (0, boxConfig.spineIdleName, false);
					_model.Spine_box.transform.DOLocalMove(new Vector3(0,-100),.3f);
					_model.Spine_box.transform.DOScale(2f,.3f).OnComplete(() =>
					{
						_model.Effect_box.setActive(true);
						animation.AnimationState.SetAnimation (0, boxConfig.spineOpenName, false)
							.Complete += (t1) =>
						{
							// The flag is cleared only once the open animation has completed,
							// which re-enables Close and preview.
							_model.box.setActive(false);
							_model.boxMask.setActive(false);
							_isOpeningBox = false;
							HGameUI.awesomeItem.setHideOverCall(() =>
							{
								// When the popup closes and the reward skin's room type is not 3
								// and its group is unlocked, the panel reopens after buySkin
								// hides. Otherwise it just refreshes.
								if(PlayerUtil.awesomeSkinId > 0)
								{
									var item = GBuildingItemConfig.getG(PlayerUtil.awesomeSkinId);
									var buildConfig = GBuildingMainConfig.getG(item.roomId);
									var isUnLock = hme.building.IsGroupUnLock(item.roomId,item.itemIndex);
									if(buildConfig!=null && buildConfig.roomType != 3 && isUnLock)
									{
										HGameUI.buySkin.addHideOverCall(() =>
											Open(false, functionId)
										);
									}
									else
									{
										RefreshUI();
									}
								}
								else
								{
									RefreshUI();
								}
							});
							HGameUI.awesomeItem.show((object) RewardConfig.get(rewardId).getShowItems());
						};
					});
				});
				_model.Spine_box.load(boxConfig.spinePath);
				break;
			}
		}
	}

	private void OnFinishReward(object arg)
	{
		if(arg == null)
		{
			return;
		}
		object[] arr=(object[])arg;
		int activityId = (int) arr[0];
		if(activityId != functionId)
		{
			return;
		}
		bool isSuccess = (bool) arr[1];
		// Re-enables the touch that AutoGainFinReward disabled when it sent the request, on both
		// success and failure.
		GUIControl.setTouchEnabled(true,30000);
		if(isSuccess)
		{
			GDiyCollectionMainConfig mainConfig = GDiyCollectionMainConfig.getG(activityId);
			if(mainConfig != null)
			{
				int rewardId = mainConfig.finalRewardId;
				EventTracker.Instance().Add("reward_id", mainConfig.finalRewardId)
					.LogEvent("diycollection_final_reward");

				// Once the popup closes, the roots switch to the received state.
				HGameUI.awesomeItem.setHideOverCall(SetGainFinRewardState);
				HGameUI.awesomeItem.show((object) RewardConfig.get(rewardId).getShowItems());
			}
		}
	}

	private void InitBanner()
	{
		_model.Image_banner.load(MainConfig.previewIcon);
	}

	/// <summary>
	/// 进度条刷新
	/// </summary>
	private void RefreshSlider()
	{
		SetGainFinRewardState();
		_lastScore = HGameC.playerSave.getStringNum(ConstData.DIY_COLLECTION_SCORE);
		var newScore = Data.integral;
		// A stored score above the current one, or a current score of zero, resets the baseline
		// with no animation.
		if(newScore < _lastScore || newScore == 0)
		{
			HGameC.playerSave.setString(ConstData.DIY_COLLECTION_SCORE,newScore.ToString());
			_lastScore = newScore;
		}

		// Example: stored 40, current 70, target 100. The slider tweens from 0.4 to 0.7 over 0.5
		// seconds while the text counts "40/100" up to "70/100". The new score is saved at once,
		// not when the tween ends.
		if(newScore != _lastScore)
		{
			_model.Text_score.setString(_lastScore + "/" + MainConfig.finalRewardIntegral);
			_model.Slider.value = _lastScore * 1.0f / MainConfig.finalRewardIntegral;
			_model.Slider.slider.handleRect.gameObject.SetActive(true);

			int tempVal = _lastScore;
			DOTween.To(() =>  tempVal , x=>
				{
					tempVal = x;
					_model.Slider.value = x * 1.0f / MainConfig.finalRewardIntegral;
					_model.Text_score.setString(x + "/" + MainConfig.finalRewardIntegral);
					
				},newScore,.5f)
				.OnComplete(AutoGainFinReward);
			HGameC.playerSave.setString(ConstData.DIY_COLLECTION_SCORE,newScore.ToString());
			return;
		}
		_model.Text_score.setString(newScore + "/" + MainConfig.finalRewardIntegral);
		_model.Slider.value = newScore * 1.0f / MainConfig.finalRewardIntegral;
		AutoGainFinReward();
	}

	/// <summary>
	/// 设置领取大奖的状态
	/// </summary>
	private void SetGainFinRewardState()
	{
		// Both roots are hidden first, and one is shown only if the player has joined: finish once
		// the final reward is received, otherwise score.
		_model.finishRoot.setActive(false);
		_model.socreRoot.setActive(false);
		if(hme.hactivity.checkCanJoinActivityForHasJoin(ActivityId,false))
		{
			if(Data.receivedFinalReward)
			{
				_model.finishRoot.setActive(true);
			}
			else
			{
				_model.socreRoot.setActive(true);
			}
		}
	}

	private void AutoGainFinReward()
	{
		// Hides the handle that the tween made visible.
		_model.Slider.slider.handleRect.gameObject.SetActive(false);
		if(Data.receivedFinalReward)
		{
			return;
		}
		//满了 自动领取奖励
		if(Data.integral >= MainConfig.finalRewardIntegral)
		{
			// Touch stays disabled until OnFinishReward re-enables it when the claim result
			// arrives.
			GUIControl.setTouchEnabled(false,30000);
			DIYCollectReceivedRewardRequest.create(functionId).send();
		}
	}

	/// <summary>
	/// 最终大奖展示
	/// </summary>
	private void RefreshFinReward()
	{
		RewardConfig c1 = RewardConfig.get(MainConfig.finalRewardId);
		if(c1 == null)
		{
			ShineEngine.Ctrl.localLogError("diy收集活动 最终大奖配置异常，联系策划！！！");
            return;
		}
		// The building item comes from the first use action of the reward's first shown item. Its
		// prosperity sets the score label, and finRewardRoot is hidden when prosperity is zero or
		// less.
		ItemData item = c1.getShowItems()[0];
		if(item == null)
		{
			ShineEngine.Ctrl.localLogError("diy收集活动 最终大奖配置异常，联系策划！！！");
            return;
		}
		GItemConfig itemConfig = GItemConfig.getG(item.config.id);
		_finalBuildItemId = itemConfig.useActions[0][1];
		GBuildingItemConfig config = GBuildingItemConfig.getG(_finalBuildItemId);
		_model.finRewardRoot.setActive(config.prosperity > 0);
		_model.Text_score_reward.setString($"x{config.prosperity}");
		_model.Image_reward.load(config.icon);
		// Also resets the box-opening overlay, so a refresh never leaves it showing.
		_model.boxMask.setActive(false);
		_model.box.setActive(false);
	}

	private void CheckCanJoin()
	{
		_model.startRoot.setActive(false);
		_model.socreRoot.setActive(false);
		_model.finishRoot.setActive(false);
		if(hme.hactivity.checkCanJoinActivityForHasJoin(ActivityId,false))
		{
			//刷新收集活动进度条及领取大奖状态
			SetGainFinRewardState();
		}
		else
		{
			_model.startRoot.setActive(true);
		}
	}

	private void PlayJoinTween()
	{
		_model.Button_start.setActive(false);
		Vector3 pos = _model.scrollView.transform.localPosition;
		// Pushes the list off to the right by its own width. The start background then rises to y
		// 500 and the list slides back to x 0, each over 0.5 seconds, before the UI refreshes.
		_model.scrollView.transform.localPosition = new Vector3(_model.scrollView.transform.sizeDelta.x,pos.y,0);

		_model.Image_start_bg.transform.DOLocalMoveY(500, .5f)
			.OnComplete(()=>
			{
				_model.scrollView.transform.DOLocalMoveX(0, .5f)
					.OnComplete(RefreshUI);
			});
	}

	private void OnClickJoin()
	{
		if(!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();

		if(!hme.hsystem.checkOnline(true))
		{
			Close();
			return;
		}
		
		// The outcome arrives as the joined event handled by OnJoined.
		hme.hfunc.joinFunc(ActivityId);
	}

	private void OnJoined(object arg)
	{
		if((int) arg!=functionId)
		{
			return;
		}
		PlayJoinTween();
	}

	private void InitTime()
	{
		initTime(ActivityId, _model.node_time.gameObject.transform);
	}

	/// <summary>
	/// 点击关闭 界面
	/// </summary>
	private void Close()
	{
		// Ignored during the box animation, so its overlay is never left half-played.
		if(_isOpeningBox)
		{
			return;
		}
		hide();
	}

	private void OnDaily()
	{
		// Daily reset: clearing usage makes every box re-evaluate its free allowance. The UI
		// refreshes only if the panel is visible.
		Data.freeBoxMap.clear();
		if(isShow)
		{
			RefreshUI();
		}
	}

	protected override void onRefreshLanguage()
	{
		_model.Text_start.setString(GTextEnum.Collectbuildingskin_join);
		_model.Text_finish.setString(GTextEnum.Collectbuildingskin_finish);
	}
	protected override void onActivityEnd()
	{
		GActivityConfig config = GActivityConfig.getG(489);
		if(config == null)
		{
			return;
		}

		var currentTime = ShineEngine.DateControl.getTimeMillis();
		// The alert and hide happen only once the next cantSee occurrence has been reached. A
		// missing config does nothing.
		if(config.cantSeeTimeT.getNextTime() - currentTime <= 0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end,
				GTextEnum.Ok,hide);
			hide();
		}
	}

	/// <summary>
	/// 点击最终大奖
	/// </summary>
	private void OnClickPreview()
	{
		if(_isOpeningBox)
		{
			return;
		}
		// Nothing happens until the list has been built.
		if(_infoList.length()==0)
		{
			return;
		}
		var config=GDiyCollectionMainConfig.getG(functionId);
		hme.buildItemPreSale.PreviewBuildingItemInRoom(config);
	}

	protected override void onExit()
	{
		base.onExit();
		HGameC.redPoint.refreshOne(100);
	}
}
