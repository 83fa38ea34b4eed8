/*
 * Drives the DIY collection activity screen: a scroll list of free or paid boxes followed by
 * collectible statue items, a score slider toward a final reward, and join, preview and close
 * buttons. RefreshUI rebuilds everything in a fixed order. It runs on enter, after the join
 * animation, after a box-reward popup closes, and on a day change while the screen is shown. Box
 * opens and the final reward are sent to the server as requests, and the joined, box-opened and
 * final-reward events answer them, each checked against _funcId. Free-box countdowns run as
 * one-second intervals recorded in _timerMap, and _isOpeningBox blocks close and preview during
 * the open animation.
 */
using System;
using Spine.Unity;
using ShineEngine;
using UnityEngine;
using DG.Tweening;
using TriPeaks.Global;

public class HDiyCollectionUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_diyCollectionUI _model;
	
	/// <summary>
	/// Shared 1000 ms throttle for box and join clicks; a click within a second of the previous one
	/// is ignored.
	/// </summary>
	private TimePassData _clickTimePassData=TimePassData.createForOver(1000);

	/// <summary>
	/// Set when the box open animation is scheduled and cleared when the open animation completes.
	/// </summary>
	private bool _isOpeningBox;
	
	private int _activityId=489;

	///功能id
	private int _funcId=719;

	private GDiyCollectionMainConfig _mainConfig;

	private DiyCollectData _diyData;

	private SList<DiyCollectionInfo> _infoList=new SList<DiyCollectionInfo>();

	///活动时间的定时器index k boxId v 定时器id
	private IntIntMap _timerMap=new IntIntMap();
	///上次积分
	private int _lastScore;

	protected override UIModel createModel()
	{
		return _model=new UIModel_diyCollectionUI();
	}

	protected override void init()
	{
		base.init();

		_model.button_close.click=Close;
		_model.Button_start.click=OnClickJoin;

		_model.Button_preview.click=OnClickPreview;

		_mainConfig = GDiyCollectionMainConfig.getG(_funcId);

		_model.scrollView.setDataActionWithIndex(SetDataAction);

		
		registPlayerEventListener(GameEventType.DiyCollection_joined,OnJoined);
		registPlayerEventListener(GameEventType.DiyCollection_openBox,OnOpenBoxReward);
		registPlayerEventListener(GameEventType.DiyCollection_finishReward,OnFinishReward);
		registPlayerEventListener(GameEventType.Daily,OnDaily);
	}

	protected override void onEnter()
	{
		base.onEnter();

		RefreshUI();

		GamePlus.Analysis.EventTracker.Instance().LogEvent("diycollection_open");
	}

	/// <summary>
	/// Order matters. RefreshFinReward sets finalDecItemId before InitList filters with it.
	/// InitList loads _diyData, which RefreshSlider and CheckCanJoin then read.
	/// </summary>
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
		// Re-read on every refresh so owned items, free counts and score reflect the latest player
		// data.
		_diyData = hme.diyCollect.getHPartData().funcDataMap[_funcId];

		_infoList.clear();

		// Boxes (Type 1) for this function go first in the list, in the order the config
		// dictionary yields them.
		foreach (GDiyCollectionBoxConfig boxConfig in GDiyCollectionBoxConfig.getGDic())
		{
			if (boxConfig.funcId == _funcId)
			{
				DiyCollectionInfo info = new DiyCollectionInfo();
				_infoList.add(info);
				info.Type = 1;
				info.Id = boxConfig.id;
				
			}
		}
		
		var itemConfigList = GDiyCollectionItemConfig.getGDic().getValueList();
		// Unowned items sort before owned ones. Among unowned items, those obtainable now come
		// before the rest, and each group is in ascending priority. Example: unowned obtainable
		// priority 5, unowned unavailable priority 1 and owned priority 0 sort as 5, 1, 0.
		itemConfigList.sort((a, b) =>
		{
			bool aHas = CheckHasItem(a.id);
			bool bHas = CheckHasItem(b.id);
			
			//都有，优先级
			if (aHas && bHas)
			{
				return a.priority - b.priority;
			}
			if (aHas)
			{
				return 1;
			}
			if (bHas)
			{
				return - 1;
			}
			
			//都没有，时间优先
			bool aCanGet = CheckCanGetItem(a.id);
			bool bCanGet = CheckCanGetItem(b.id);
			
			if (aCanGet && bCanGet)
			{
				return a.priority - b.priority;
			}
			if (aCanGet)
			{
				return - 1;
			}
			if (bCanGet)
			{
				return 1;
			}
			
			//都不能拿，优先级
			return a.priority - b.priority;
			
		});

		for(int i=0;i<itemConfigList.Count;i++)
		{
			//大奖神像不添加
			if(!itemConfigList[i].isFinRward || itemConfigList[i].id!=finalDecItemId)
			{
				DiyCollectionInfo info = new DiyCollectionInfo();
				_infoList.add(info);
				info.Type = 2;
				info.Id = itemConfigList[i].id;
			}
			
		}
		_model.scrollView.setDataList(_infoList);
	}

	private void SetDataAction(UIElement_diyCollectionItem element, int index)
	{
		var info = _infoList[index];


		if (info == null || info.Type==0)
		{
			//没找到基本配置表？策划又添加了其他类型的列表格子?
			return;
		}

		if(info.Type==1)
		{
			//箱子
			element.itemRewardRoot.setActive(false);
			element.box.setActive(true);

			GDiyCollectionBoxConfig boxConfig = GDiyCollectionBoxConfig.getG(info.Id);
			//这个名字配置时改为path了，用沿用的名字
			element.box.load(boxConfig.resPath);

			element.Button_get.setActive(true);
			element.ImageScoreRoot.setActive(false);

			element.Image_cost.setActive(true);
			element.Text_has.setActive(false);

			_index = index;
			// RefreshFree sets the free or cost look and may start a countdown. Its result is
			// captured in the click handler and stays as it was at bind time until the grid is
			// rebound.
			bool isFree = RefreshFree(boxConfig, element);

			element.Button_get.click=()=>
			{
				OnBoxClick(boxConfig, index, isFree);
			};
			return;
		}

		else{

			//神像
			var config = GDiyCollectionItemConfig.getG(info.Id);
			//服务端合并了神像表和物品表
			var itemConfig=GDecorateItemConfig.getG(info.Id);

			// The decorate table is read with the same id as the collection config, so both must
			// hold an entry for info.Id.
			bool hasItem = CheckHasItem(itemConfig.id);
			//物品图标
			element.Image_reward.load(itemConfig.icon);
			element.itemRewardRoot.setActive(true);
			element.box.setActive(false);

			GDecorateQualityConfig qualityConfig=GDecorateQualityConfig.getG(itemConfig.qualityId);
			if(qualityConfig!=null)
			{
				element.Image_item_quality.load(qualityConfig.icon);
			}
			
			if(hasItem)
			{
				//已有
				element.Button_get.setActive(false);
				element.Text_has.setActive(true);
				element.Text_has.setString(GTextEnum.DiyCollection_has);
			}
			else
			{
				//没有
				element.Text_has.setActive(false);
				element.Button_get.setActive(true);
				element.Button_get.click=()=>
				{
					OnItemClick(config);
				};
				//时间
				if(string.IsNullOrWhiteSpace(config.startTime) 
				   || string.IsNullOrWhiteSpace(config.endTime))
				{
					//没时间，直接前往
					element.Text_get.setString(GTextEnum.Decorate_acquire);
				}
				else
				{
					long preTime=config.startTimeT.getPrevTime();
					long nextTime=config.endTimeT.getNextTime();
					long curTime=DateControl.getTimeMillis();
					
					// Outside the window, the button shows the window as month.day-month.day
					// instead of the acquire text.
					if(preTime>0 && nextTime>0 && preTime<curTime && curTime < nextTime){
						//去获取
						element.Text_get.setString(GTextEnum.Decorate_acquire);
					}
					else{
						//时间转换为月份.日 前往
						//其中一个是-1，再获取一次
						if(preTime<0)
						{
							preTime=config.startTimeT.getNextTime();
						}
						if(nextTime<0)
						{
							nextTime=config.endTimeT.getPrevTime();
						}

						element.Text_get.setString(GetStartEndString(preTime,nextTime));
					}
				}
			}
			element.costRoot.setActive(false);
			element.getRoot.setActive(true);
			element.ImageScoreRoot.setActive(true);
			// Shows the item's integral with an x prefix, e.g. "x20".
			element.Text_score.setString("x" + config.integral.ToString());
		}

		// Only the statue branch reaches this, because the box branch returns early after
		// RefreshFree sets the timer text.
		element.Text_free_time.setActive(false);
	}

	private static string GetStartEndString(long start,long end)
	{
		return GetTimeString(start) + "-" + GetTimeString(end);
	}

	/// <summary>
	/// Formats epoch milliseconds as month.day without padding, e.g. a time on 15 March gives
	/// "3.15". Negative input gives "".
	/// </summary>
	private static string GetTimeString(long time)
	{
		if (time < 0)
		{
			return "";
		}

		DateData preTimeData = new DateData();
		preTimeData.initByTimeMillis(time);
		return String.Format("{0}.{1}", preTimeData.getMonth(), preTimeData.getDay());
	}

	private void OnItemClick(GDiyCollectionItemConfig config)
	{
		// jumpUIArgs[0] is the UI type and [1] is the target id. An optional [2] chooses the tip
		// for box jumps.
		if (config.jumpUIArgs.Length == 0)
		{
			return;
		}

		if (!hme.hsystem.checkOnline())
		{
			return;
		}

		int jumpUiId = config.jumpUIArgs[1];

		switch (config.jumpUIArgs[0])
		{
			case (int) GameUIType.Activity:
			{
				if (!hme.hactivity.checkCanJoinActivityForG(jumpUiId))
				{
					//活动还没解锁，无法获取物品
					HGameUI.getTips().showText(GTextEnum.DiyCollection_unavailable);
					return;
				}
				else
				{
					GActivityConfig activityConfig=GActivityConfig.getG(jumpUiId);
					// If the saved start flag for this activity is set, the screen only closes and
					// no jump is opened.
					if(HGameC.playerSave.getBool(ConstData.ACTIVITY_START_ACTION+activityConfig.id.ToString()))
					{
						//已经在本次进入游戏中开始过的活动，不需要再加入jump
						Close();
						return;
					}
				}

				
				break;
			}
			case (int) GameUIType.Box:
			{
				// A box jump pointing at this same function shows a tip (1 senior box, 2 general
				// box, any other value no tip) and stays on this screen.
				if (jumpUiId == _funcId)
				{
					if (config.jumpUIArgs.Length > 2)
					{
						switch (config.jumpUIArgs[2])
						{
							case 1:
								//该道具是豪华版宝箱道具的跳转
								HGameUI.getTips().showText(GTextEnum.DiyCollection_seniorBox);
								break;
							case 2:
								//是 通用版宝箱道具的跳转
								HGameUI.getTips().showText(GTextEnum.DiyCollection_generalBox);
								break;
						}
					}
					return;
				}

				if (!hme.hfunc.isFunctionOpen(jumpUiId))
				{

					HGameUI.getTips().showText(GTextEnum.DiyCollection_unavailable);
					return;
				}
				break;
			}
		}
		
		// Each path that reaches here closes this screen before opening the target UI from the
		// same argument array.
		Close();
		HGameC.ui.showUIByTypeArgs(config.jumpUIArgs);
	}

	private void OnBoxClick(GDiyCollectionBoxConfig config, int index,bool isFree)
	{
		if(!_clickTimePassData.isOver())
		{
			return;
		}

		// The throttle restarts before the online and currency checks, so even a refused click
		// blocks further clicks for a second.
		_clickTimePassData.reStart();

		if(!hme.hsystem.checkOnline())
		{
			return;
		}
		
		// Free boxes skip the currency check. For paid boxes, consumables.key is the currency id
		// and value is the price.
		if (!isFree && !hme.hrole.hasCurrency(config.consumables.key, config.consumables.value))
		{
			HGameUI.getTips().showText(GTextEnum.Decorate_not_enough_money);
			return;
		}
		_index = index;
		// The answer arrives as the DiyCollection_openBox event handled by OnOpenBoxReward.
		DIYCollectOpenGiftRequest.create(_funcId,config.id).send();
	}

	private float _index;

	/// <summary>
	/// 刷新免费状态
	/// 存在定时器
	/// </summary>
	/// <param name="boxConfig"></param>
	/// <param name="element"></param>
	private bool RefreshFree(GDiyCollectionBoxConfig boxConfig, UIElement_diyCollectionItem element)
	{
		//免费剩余时间
		long freeTime;

		// Returns true only when a free open exists and its cooldown time has passed. A pending
		// cooldown shows a countdown together with the paid cost.
		element.Text_free_time.setActive(false);
		element.Text_cost.setString(GTextEnum.Free);
		int freeNum;
		bool hasFreeNum=CheckBoxFreeNum(boxConfig, out freeNum,out freeTime);
		bool isFree = false;
		if (hasFreeNum)
		{
			//有免费次数
			if (freeTime > DateControl.getTimeMillis())
			{
				//开启定时器，倒计时
				element.Text_free_time.setActive(true);
				element.Text_free_time.setString(GTextEnum.DiyCollection_free + TimeUtils.getTimeStringByMillis(freeTime - DateControl.getTimeMillis()));
				RemoveTimer(boxConfig.id);
				
				// Each second the text counts down. Once now passes freeTime, the interval is
				// cleared and every grid is rebound, so RefreshFree runs again for this box.
				int timer=setInterval(v=>
				{
					if (DateControl.getTimeMillis() > freeTime)
					{
						//倒计时结束
						RemoveTimer(boxConfig.id);
						_model.scrollView.refreshGridDatas();
					}
					element.Text_free_time.setString(GTextEnum.DiyCollection_free+TimeUtils.getTimeStringByMillis(freeTime - DateControl.getTimeMillis()));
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
		//倒计时描述，否则就是付费了

		if (isFree)
		{
			element.costRoot.setActive(false);
			element.getRoot.setActive(true);
			element.Text_get.setString("Free");
		}
		else
		{
			// Paid display: the currency config picked by consumables.key gives the icon, and
			// value is shown as the price.
			GCurrencyConfig gCurrencyConfig=GCurrencyConfig.getG(boxConfig.consumables.key);
			element.costRoot.setActive(true);
			element.getRoot.setActive(false);
			element.Image_cost.load(gCurrencyConfig.icon);
			element.Text_cost.setString(boxConfig.consumables.value.ToString());
		}

		return isFree;
	}

	private void RemoveTimer(int id)
	{
		// Clears the interval recorded for this box id, if there is one.
		if (_timerMap.contains(id))
		{
			int timer=_timerMap[id];
			TimeDriver.instance.clearInterval(timer);
		}
	}

	/// <summary>
	/// 系统DIY物品，拥有过返回true
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	private bool CheckHasItem(int id)
	{
		//已拥有
		return _diyData.collectItemIdSet.contains(id);
	}

	/// <summary>
	/// 当前可获取，返回true
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	private bool CheckCanGetItem(int id)
	{
		GDiyCollectionItemConfig config = GDiyCollectionItemConfig.getG(id);
		// A missing config counts as not obtainable, so the sort puts such items with the
		// unavailable group.
		if(config==null)
		{
			return false;
		}

		if (string.IsNullOrWhiteSpace(config.startTime) || string.IsNullOrWhiteSpace(config.endTime))
		{
			//没有时间限制，可以获取
			return true;
		}
		long preTime=config.startTimeT.getPrevTime();
		long nextTime=config.endTimeT.getNextTime();
		long curTime=DateControl.getTimeMillis();
		
		//可获取时间
		return preTime > 0 && nextTime > 0 && preTime < curTime && curTime < nextTime;
	}


	private void OnRefresh()
	{
		RefreshUI();
	}

	/// <summary>
	/// 还剩几次免费
	/// </summary>
	/// <param name="boxConfig"></param>
	/// <param name="freeNum">还剩几次免费</param>
	/// <param name="freeTime">免费是否停止，停止时间</param>
	/// <returns>返回是否有免费次数</returns>
	private bool CheckBoxFreeNum(GDiyCollectionBoxConfig boxConfig, out int freeNum,out long freeTime)
	{
		// With no saved record, a positive freeNum gives a free open with freeTime 0, free at
		// once. With a record whose used count key is below freeNum, the open is free too. When
		// freeCD is positive, freeTime becomes the saved time plus freeCD seconds, e.g. 1,000,000
		// plus 60 s gives 1,060,000 ms. Anything else returns false.
		freeNum = boxConfig.freeNum;
		freeTime = 0;
		// OnDaily clears this map, so after a day change every box is back in the no-record case.
		var intLongData = _diyData.freeBoxMap[boxConfig.id];
		if (intLongData == null)
		{
			if (boxConfig.freeNum > 0)
			{
				//没开过，这应该是第一次免费获取
				return true;
			}

			if (boxConfig.freeNum <= 0 && boxConfig.freeCD <= 0)
			{
				//没有免费 total
				return false;
			}
		}
		else
		{
			if (intLongData.key < boxConfig.freeNum)
			{
				//有免费
				if (boxConfig.freeCD > 0)
				{
					freeNum = boxConfig.freeNum-intLongData.key;
					freeTime = intLongData.value + boxConfig.freeCD * 1000;
					//这时候已经到了刷新的时候，还没有到
					return true;
				}

				return true;
			}
		}

		return false;
	}

	private void OnOpenBoxReward(object arg)
	{
		// Payload layout: [0] function id, [1] success flag, [2] box id, [3] reward id.
		object[] arg1=(object[])arg;

		if((int)(arg1[0])!=_funcId)
		{
			return;
		}

		if(!(bool)arg1[1])
		{
			return;
		}
		int boxId=(int)arg1[2];
		int rewardId=(int)arg1[3];
		
		GamePlus.Analysis.EventTracker.Instance()
			.Add("box_id", boxId)
			.Add("reward_id", rewardId)
			.LogEvent("diycollection_openpack");	
		
		//播开箱动画
		for (int i = 0; i < _model.scrollView.gridSize; i++)
		{
			var infoData = (DiyCollectionInfo)_model.scrollView.getGridData(i);
			if (infoData.Type == 1)
			{
				if (infoData.Id == boxId)
				{
					var element = _model.scrollView.getGrid(i);
					//开箱动画
					GDiyCollectionBoxConfig boxConfig = GDiyCollectionBoxConfig.getG(boxId);

					_isOpeningBox = true;
					// The over callback is set before load, so it runs once the spine asset at
					// spinePath has loaded.
					_model.Spine_box.setOverFunc(()=> 
					{
						_model.boxMask.setActive(true);
						_model.box.setActive(true);
						_model.Spine_box.setActive(true);
						_model.Effect_box.setActive(false);
						
						// The box starts at zero scale on the grid's position. Over 0.3 s it moves
						// to local (0, -100) and scales to 2, and only then does the open
						// animation play.
						_model.Spine_box.transform.localScale=Vector3.zero;
						_model.Spine_box.transform.position=element.box.transform.position;

						var skeletonGraphic=_model.Spine_box.skeletonGraphic;

						skeletonGraphic.AnimationState.SetAnimation(0, boxConfig.spineIdleName, false);

						_model.Spine_box.transform.DOLocalMove(new Vector3(0,-100),0.3f);

						_model.Spine_box.transform.DOScale(2f,0.3f).OnComplete(()=>
						{
							_model.Effect_box.setActive(true);

							var t1 = skeletonGraphic.AnimationState.SetAnimation(0, boxConfig.spineOpenName, false);

							t1.Complete+= ((entry)=>
							{
								_model.box.setActive(false);
								_model.boxMask.setActive(false);
								_isOpeningBox = false;

								// RefreshUI runs only after the reward popup is closed, so list
								// and counts update after the reward is seen.
								HGameUI.awesomeItem.setHideOverCall(RefreshUI);
								
								HGameUI.awesomeItem.show(RewardConfig.get(rewardId).getShowItems());
							});
						});
					});
					_model.Spine_box.load(boxConfig.spinePath);
					return;
				}
			}
		}
	}

	private void OnFinishReward(object arg)
	{
		if(arg==null)
		{
			return;
		}

		object[] arg1=(object[])arg;

		int id=(int)arg1[0];

		if(id!=_funcId)
		{
			return;
		}

		bool isOk=(bool)arg1[1];
		// AutoGainFinReward disabled touch when it sent the claim. It is enabled again on any
		// reply for this function, success or not.
		GUIControl.setTouchEnabled(true);
		if (isOk)
		{
			GDiyCollectionMainConfig mainConfig = GDiyCollectionMainConfig.getG(id);
			if (mainConfig != null)
			{
				int rewardId = mainConfig.finalRewardId;
				
				GamePlus.Analysis.EventTracker.Instance()
					.Add("reward_id", mainConfig.finalRewardId)
					.LogEvent("diycollection_final_reward");
				
				// After the popup closes, SetGainFinRewardState picks the finished or score view
				// from receivedFinalReward.
				HGameUI.awesomeItem.setHideOverCall(()=> 
				{
					SetGainFinRewardState();
				});
				HGameUI.awesomeItem.show(RewardConfig.get(rewardId).getShowItems());
			}
		}
	}

	private int finalDecItemId;

	private void InitBanner()
	{
		_model.Image_banner.load(_mainConfig.previewIcon);
	}

	private void RefreshSlider()
	{
		SetGainFinRewardState();

		//恢复存在本地的最新进度
		_lastScore=HGameC.playerSave.getStringNum(ConstData.DIY_COLLECTION_SCORE);

		int score= _diyData.integral;


		//!!! 读取本地的时候，有可能进度已经刷新
		if (score < _lastScore || score == 0)
		{
			//上次进度比这次高，重新覆盖，活动刷新了
			HGameC.playerSave.setString(ConstData.DIY_COLLECTION_SCORE, score.ToString());
			_lastScore = score;
		}

		// Example: saved 40, current 70, finalRewardIntegral 100. The slider starts at 0.4 with
		// "40/100", tweens to 0.7 and "70/100" over 0.5 s, then AutoGainFinReward runs. The new
		// score is saved at once, before the tween ends.
		if (score != _lastScore)
		{
			_model.Text_score.setString(_lastScore+"/"+_mainConfig.finalRewardIntegral);
			_model.Slider.value=_lastScore*1f/_mainConfig.finalRewardIntegral;
			_model.Slider.slider.handleRect.gameObject.SetActive(true);
			int x=_lastScore;

			DOTween.To(()=>
			{
				return x;
			}, (v) =>
			{
				x=v;
				_model.Slider.value=v*1f/_mainConfig.finalRewardIntegral;
				_model.Text_score.setString(v+"/"+_mainConfig.finalRewardIntegral);
			}, score,0.5f).OnComplete(()=>
			{
				AutoGainFinReward();
			});
			
			HGameC.playerSave.setString(ConstData.DIY_COLLECTION_SCORE, score.ToString());
		}
		else
		{
			//进度没变
			_model.Text_score.setString(score+"/"+_mainConfig.finalRewardIntegral);
			_model.Slider.value=score*1f/_mainConfig.finalRewardIntegral;
			AutoGainFinReward();
		}
	}

	/// <summary>
	/// 设置领取最终大奖的状态
	/// </summary>
	private void SetGainFinRewardState()
	{
		_model.finishRoot.setActive(false);
		_model.socreRoot.setActive(false);
		// The finished or score root is shown only while the activity check passes for
		// _activityId; otherwise both stay hidden.
		if(hme.hactivity.checkCanJoinActivityForHasJoin(_activityId,false,true,false))
		{
			//活动还没有结束
			if(_diyData.receivedFinalReward){
				//已领
				_model.finishRoot.setActive(true);
			}
			else
			{
				//没领
				_model.socreRoot.setActive(true);
			}
		}
	}

	/// <summary>
	/// 领取分数大奖
	/// </summary>
	private void AutoGainFinReward()
	{
		// Hides the handle shown during the tween. The claim is sent only when the score reaches
		// finalRewardIntegral and the reward is not yet received, and touch stays off until
		// OnFinishReward.
		_model.Slider.slider.handleRect.gameObject.SetActive(false);

		if(_diyData.receivedFinalReward)
		{
			//已领取
			return;
		}
		
		if (_diyData.integral >= _mainConfig.finalRewardIntegral)
		{
			//满足积分
			GUIControl.setTouchEnabled(false);
			DIYCollectReceivedRewardRequest.create(_funcId).send();
		}
	}

	private void RefreshFinReward()
	{
		RewardConfig config = RewardConfig.get(_mainConfig.finalRewardId);

		if (config == null)
		{
			Ctrl.localLogError("diy收集活动 最终大奖配置异常，联系策划！！！");
			return;
		}

		// Only the first show item of the final reward is used; its item's first use action
		// decides the decorate id.
		var itemData = config.getShowItems()[0];

		if (itemData == null)
		{
			Ctrl.localLogError("diy收集活动 最终大奖配置异常，联系策划！！！");
			return;
		}

		var itemConfig=GItemConfig.getG(itemData.config.id);

		int functionType=itemConfig.useActions[0][0];
		//解锁家具的物品，装饰家具id
		finalDecItemId=0;

		// For an UnlockDecorateItem action, the second value is the decorate item id that InitList
		// hides. Otherwise finalDecItemId stays 0 and the banner reward stays unset.
		if(functionType==(int)PropConfigType.UnlockDecorateItem)
		{
			finalDecItemId=itemConfig.useActions[0][1];
		}
		
		GDecorateItemConfig decorateItemConfig=GDecorateItemConfig.getG(finalDecItemId);

		if(decorateItemConfig==null)
		{
			return;
		}
		_model.Text_score_reward.setString(decorateItemConfig.prosperity.ToString());
		_model.Image_reward.load(decorateItemConfig.icon);
		_model.boxMask.setActive(false);
		_model.box.setActive(false);
	}

	//刷新状态
	private void CheckCanJoin()
	{
		//未加入activity
		_model.startRoot.setActive(false);
		_model.socreRoot.setActive(false);
		_model.finishRoot.setActive(false);
		// Shows either the start root or the score/finish state, depending on whether the activity
		// check passes.
		if(hme.hactivity.checkCanJoinActivityForHasJoin(_activityId,false,true,false))
		{
			SetGainFinRewardState();
			return;
		}
		//去开始

		_model.startRoot.setActive(true);
	}

	private void PlayJoinTween()
	{
		//参与活动按钮隐藏
		_model.Button_start.setActive(false);
		//滑动窗口动画，do兼容两个脚本的动画
		Vector3 v=_model.scrollView.transform.localPosition;
		// Puts the list one width to the right. After the start background moves up to y 500 in
		// 0.5 s, the list slides back to x 0 in 0.5 s and the UI is rebuilt.
		_model.scrollView.transform.localPosition = new Vector3(_model.scrollView.transform.sizeDelta.x, v.y, 0);
		_model.Image_start_bg.transform.DOLocalMoveY(500, 0.5f).OnComplete((() =>
		{
			_model.scrollView.transform.DOLocalMoveX(0, 0.5f).OnComplete(RefreshUI);
		}));
	}
	
	//请求加入活动
	private void OnClickJoin()
	{
		if(!_clickTimePassData.isOver())
		{
			return;
		}

		_clickTimePassData.reStart();

		if(!hme.hsystem.checkOnline())
		{
			Close();
			return;
		}
		hme.hfunc.joinFunc(_activityId);
	}

	private void OnJoined(object arg)
	{
		// Here the payload is a plain int function id, unlike the array payloads of the other two
		// events.
		if ((int)arg != _funcId)
		{
			return;
		}

		PlayJoinTween();
	}

	//刷新活动时间
	private void InitTime()
	{
		//时间多语言
		initTime(_activityId, _model.node_time.gameObject.transform);
	}

	private void Close()
	{
		if (_isOpeningBox)
		{
			return;
		}

		hide();
	}
	
	
	/**
     * 跨天刷新
     */
	private void OnDaily()
	{
		//跨天了，清数据
		_diyData.freeBoxMap.clear();
		if(isShow)
		{
			RefreshUI();
		}
	}


	protected override void onRefreshLanguage()
	{
		_model.Text_start.setString(GTextEnum.Join_activity);
		_model.Text_finish.setString(GTextEnum.DiyCollection_finish);
	}

	protected override void onActivityEnd()
	{
		//活动结束关闭界面
		GActivityConfig gActivityConfig=GActivityConfig.getG(_activityId);
		if(gActivityConfig==null)
		{
			return;
		}

		long now=DateControl.getTimeMillis();
		// Hides only once the activity's cantSeeTime has passed; before that the screen stays
		// open.
		if(gActivityConfig.cantSeeTimeT.getNextTime()- now <=0)
		{
			HGameUI.alert2.showAlert1(string.Empty,GTextEnum.Activity_end,GTextEnum.Ok,hide);
			hide();
		}
	}


	/// <summary>
	/// 预览神像
	/// </summary>
	private void OnClickPreview()
	{
		if (_isOpeningBox)
		{
			return;
		}
		// An empty list is taken as not joined, and the click does nothing.
		if(_infoList.length()==0)
		{
			//还没加入活动，散了吧
			return;
		}
		//背包点击找到目标移动时会关闭活动界面，预览会刷新数据没数据，报错。。所以不用背包的表
		var itemConfigList = GDiyCollectionItemConfig.getGDic().getValueList();
		// Ascending priority only, unlike the ownership sort in InitList. Every collection item id
		// is passed, including the final reward one that InitList hides.
		itemConfigList.sort((A,B)=>A.priority-B.priority);

		//转成神像列表
		IntList gDecorateIds=new IntList(itemConfigList.Count);

		for(int i=0;i<itemConfigList.Count;++i)
		{
			//因为预览只用到 初装饰的UI，和动画，走物品id取配置，但是活动表是decorateId 他们人工保证两个一样
			gDecorateIds.add(itemConfigList[i].id);
		}

		HGameUI.gameOuter.HideAllUI();
		DecorateControl.Instance.EnterPreviewScene(gDecorateIds);
	}

	protected override void onExit()
	{
		base.onExit();
		//退出界面的时候刷新红点
		HGameC.redPoint.refreshOne(HRedPointType.DiyCollect);
	}

	protected override void dispose()
	{
		base.dispose();
	}
}
