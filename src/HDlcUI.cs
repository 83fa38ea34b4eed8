/*
 * Lists every DLC area and drives one action button for the area in focus. onEnter sorts the
 * configs, then uses a single fixed element when there is exactly one area and a scroll view
 * otherwise, where ScrollComplete sets m_currentDlcId from the centred grid. GetActivityState
 * writes the shared isFree, isGrace and isGraceEnd flags from free-trial timing.
 * RefreshButtonState reads those flags together with the player's DLC record to pick the button
 * text. BtnClick then opens the unlock panel, enters the area, or claims the completion reward and
 * reopens this panel with the DLC id.
 */
using GamePlus.Analysis;
using Tripeaks.Utils;
using UnityEngine;
using ShineEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// (form)dlc面板
/// </summary>
public class HDlcUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;

	private UIModel_dlcUI _model;
	/// <summary>
	/// Id of the area the button acts on; -1 means none, and BtnClick refuses any value of zero or
	/// less.
	/// </summary>
	private int m_currentDlcId = -1;
	
	private SList<GDlcBuildingConfig> gDlcBuildings;

	/// <summary>
	/// Trial flags for the last id passed to GetActivityState; every call shares them, so they must
	/// be recomputed for the focused area before RefreshButtonState reads them.
	/// </summary>
	private bool isFree;
	private bool isGrace;
	private bool isGraceEnd;

	private AnimationClip taskFinishClip; 

	protected override UIModel createModel()
	{
		return _model=new UIModel_dlcUI();
	}


	protected override void registLogics()
	{
		base.registLogics(); 
	}
	
	protected override void init()
	{
		base.init();
		
		_model.Button_close.click=BtnClose;
		_model.butter.click=BtnClick;
	}
	
	protected override void dispose()
	{
		base.dispose();
		if (taskFinishClip != null)
		{
			// The animator asset is released only when a clip was loaded into taskFinishClip.
			LoadControl.unloadOne(GGlobal.dlcFinishTaskAnimator);
			taskFinishClip = null;
		
		}
	}
	
	protected override void onEnter()
	{
		base.onEnter();

		gDlcBuildings = GDlcBuildingConfig.getGDic().getValueList();
		gDlcBuildings.sort(Sort);
		// The scroll view and the single display element are never both active; with one area its
		// element is filled directly and no scroll callbacks are set.
		_model.sScrollView.setActive(gDlcBuildings.Count != 1 );
		_model.dlcShowElement.setActive(gDlcBuildings.Count == 1);
		if (gDlcBuildings.Count == 1)
		{
			InitDlcItem(gDlcBuildings[0].id,_model.dlcShowElement);
			m_currentDlcId = gDlcBuildings[0].id;
			RefreshButtonState();
		}
		else
		{
			_model.sScrollView.setDataAction(ScrollItem);
			_model.sScrollView.setDataList(gDlcBuildings);
			_model.sScrollView.completeAction = ScrollComplete;
			_model.sScrollView.setProgressChangeAction(StartScrollView);
			_model.sScrollView.SetScrollCallback();
		}

		// A single non-negative argument names a DLC whose task just finished; it becomes the
		// current area and its finish animation is requested.
		if (_showArgs.Length == 1 && (int) _showArgs[0] >= 0)
		{
			m_currentDlcId = (int) _showArgs[0];
			PlayTaskFinishAnimation(m_currentDlcId);
		}

	}
	
	protected override void onExit()
	{
		base.onExit();
		m_currentDlcId = -1;
	}

	private void BtnClick()
	{
		if (m_currentDlcId <= 0)
		{
			Ctrl.errorLog("不应该存在dlcId:"+m_currentDlcId);
			return;
		}
		DlcItemData data=hme.dlc.getDlcData(m_currentDlcId);
		// An area with no record or only a free-trial record goes to the unlock panel; a bought
		// area is entered if already rewarded, claims at full progress, and is otherwise entered.
		if (data == null ||data.freeTrial)
		{
			EventTracker.Instance().Add("dlc_id",m_currentDlcId).LogEvent("dlc_unlock_in");
			HGameUI.dlcCheckPoint.Open(false,m_currentDlcId);
		}
		else
		{
			if (data.rewarded)
			{
				Singleton<DlcControl>.Instance.ShowCurtainEnter(
					GDlcBuildingConfig.getG(m_currentDlcId).buildId);
				hide();
			}
			else
			{
				if (hme.dlc.DlcProgress(m_currentDlcId)==1)
				{
					EventTracker.Instance().Add("reward_id",GDlcBuildingConfig.getG(m_currentDlcId).reward)
						.Add("dlc_id",m_currentDlcId)
						.Add("dlc_taskId",data.taskId).Add("dlc_levelId",data.lvId)
						.LogEvent("dlc_scene_in");
					// Copied before the request, since onExit resets m_currentDlcId to -1.
					var claimDlcId = m_currentDlcId;
					hme.dlc.claimReward(claimDlcId,result =>
					{
						if (result)
						{
							var curItemIndex = claimDlcId;
							SList<ItemData> itemDatas= RewardConfig.get(GDlcBuildingConfig.getG(curItemIndex).reward).getShowItems();
							hide();
							HGameUI.awesomeItem.show(itemDatas);
							HGameUI.awesomeItem.setHideOverCall(()=>
							{
								// curItemIndex holds the copied DLC id, so the reopened panel
								// receives it and runs the finish path for that area.
								if (curItemIndex < 0)
								{
									HGameUI.dlc.Open(false);
								}
								else
								{
									HGameUI.dlc.Open(false,curItemIndex);
								}
							});
						}
						else
						{
							// If the claim fails, the player is taken into the area just as in the
							// already-rewarded case.
							Singleton<DlcControl>.Instance.ShowCurtainEnter(
								GDlcBuildingConfig.getG(claimDlcId).buildId);
							hide();
						}
					});
				}
				else
				{
					Singleton<DlcControl>.Instance.ShowCurtainEnter(
						GDlcBuildingConfig.getG(m_currentDlcId).buildId);
					hide();
				}
			}
		}
	
	}
	
	private void BtnClose()
	{
		hide();
	}
	
	/// <summary>
	/// Comparer for the list: areas with a record sort before areas without one, and within each
	/// group higher ids come first, so ids 3 and 5 that both have records sort as 5, 3.
	/// </summary>
	private int Sort(GDlcBuildingConfig d1, GDlcBuildingConfig d2)
	{
		DlcItemData data1=hme.dlc.getDlcData(d1.id);
		DlcItemData data2=hme.dlc.getDlcData(d2.id);
		if (data1 == null &&data2 !=null)
		{
			return 1;
		}
		
		if (data1 != null && data2 == null)
		{
			return -1;
		}

		return d2.id - d1.id;

	}

	private void InitDlcItem(int dlcId,UIElement_dlcShowElement element)
	{
		// Called first so the shared trial flags match this area; while scrolling, this leaves
		// them set for the last item drawn.
		GetActivityState(dlcId);
		GDlcBuildingConfig config = GDlcBuildingConfig.getG(dlcId);
		element.photo_building.load(config.listIcon);
		element.title.setString(config.name);
		DlcItemData data=hme.dlc.getDlcData(dlcId);
		if (data == null)
		{
			//暂未解锁
			element.progress.setString(string.Format(GTextEnum.Dlc_plane_lock_desc,config.unlockLv));
			element.finish.setActive(false);
		}
		else
		{
			// A free trial past both the trial and grace windows is shown as locked, with no
			// progress.
			if (data.freeTrial && HGameC.player.getTimeMillis()-
				data.createTime > config.freeTrialTime*1000+config.freeTrialGraceTime*1000)
			{
				element.progress.setString(string.Format(GTextEnum.Dlc_plane_lock_desc,config.unlockLv));
				element.finish.setActive(false);
				return;
			}
			double progress=hme.dlc.DlcProgress(dlcId);
			{
				// Progress is a fraction shown as a percentage, so 0.4 is displayed as 40.
				element.progress.setString(string.Format(GTextEnum.Dlc_progress,progress*100));
				element.finish.setActive(data.rewarded);
			}
		}
	}
	
	private void ScrollItem(int itemIndex,int dataIndex)
	{
		UIElement_dlcShowElement element = _model.sScrollView.getGrid(itemIndex);

		int dlcId = gDlcBuildings[dataIndex].id;
		InitDlcItem(dlcId,element);
	}
	
	private void ScrollComplete()
	{
		int itemIndex = _model.sScrollView.GetCurrentGridIndex();

		int dataIndex=_model.sScrollView.getGridDataIndex(itemIndex);
		m_currentDlcId = gDlcBuildings[dataIndex].id;
		// Recomputed here because ScrollItem may have left the shared flags set for another
		// visible item.
		GetActivityState(m_currentDlcId);
		RefreshButtonState();
	}

	private void RefreshButtonState()
	{
		// The button stays hidden while the player's normal level is below the area's unlockLv.
		if (GDlcBuildingConfig.getG(m_currentDlcId).unlockLv > hme.hrole.getNormalLeveLevel())
		{
			_model.butter.setActive(false);
			return;
		}
		
		DlcItemData data = hme.dlc.getDlcData(m_currentDlcId);
		if (data == null)
		{
			_model.btn_text.setString(GTextEnum.Text_unlock);
		}
		else if(data.freeTrial)
		{
			// During a trial or its grace period the button reads go; once grace has ended it
			// reads unlock.
			if (isFree&&isGrace)
			{
				
				_model.btn_text.setString(GTextEnum.Text_go);
			}
			else if (isFree && !isGrace && !isGraceEnd)
			{
				_model.btn_text.setString(GTextEnum.Text_go);
			}
			else
			{
				_model.btn_text.setString(GTextEnum.Text_unlock);
			}
		}
		else
		{
			if (data.rewarded)
			{
				_model.btn_text.setString(GTextEnum.Text_go);
			}
			else
			{
				if (hme.dlc.DlcProgress(m_currentDlcId) == 1)
				{
					_model.btn_text.setString(GTextEnum.Text_claim);
				}
				else
				{
					_model.btn_text.setString(GTextEnum.Text_go);
				}
			}
	
		}
		_model.butter.setActive(true);
	}
	
	/// <summary>
	/// Hides the button while the list scrolls; ScrollComplete shows it again through
	/// RefreshButtonState.
	/// </summary>
	private void StartScrollView(float a,float b)
	{
		if (_model.butter.gameObject.activeSelf)
		{
			_model.butter.setActive(false);
		}
	}

	public void PlayTaskFinishAnimation(int dlcId)
	{
		// With one area the fixed element is handled only if its id matches; with several, every
		// visible grid whose data has that id is handled.
		if (gDlcBuildings.Count == 1 && gDlcBuildings[0].id == dlcId)
		{
			PlayTaskAnimation(_model.dlcShowElement);
		}
		else if(gDlcBuildings.Count > 1)
		{
			_model.sScrollView.gridForEach(element =>
			{
				var index = _model.sScrollView.getGridDataIndexByGrid(element);
				if (gDlcBuildings[index].id == dlcId)
				{
					PlayTaskAnimation(element);
				}
			});
		}
	}
	
	/// <summary>
	/// Compares elapsed = now - createTime in ms with freeTrialTime and freeTrialGraceTime in
	/// seconds, taken from the config IsFreeTrail returns rather than one looked up by dlcId. With
	/// trial 3600 and grace 600, 3,000,000 ms sets isFree only, 3,800,000 adds isGrace, and
	/// 4,300,000 sets isGraceEnd. At exactly 4,200,000 no trial branch matches and all flags stay
	/// false. An area with no record during a trial activity counts as free.
	/// </summary>
	private void GetActivityState(int dlcId)
	{
		isFree = false;
		isGrace = false;
		isGraceEnd = false;
		DlcItemData data=hme.dlc.getDlcData(dlcId);
		GDlcBuildingConfig config=hme.dlc.IsFreeTrail();
		//这里判断是否是活动期间，用来区分UI
		if (config != null && config.freeTrial)
		{
			if (data == null)
			{
				isFree = true;
				isGrace = false;
				isGraceEnd = false;
				return;
			}
			if (data!= null && data.freeTrial)
			{
				//免费体验结束
				if (HGameC.player.getTimeMillis() - data.createTime > config.freeTrialTime * 1000 &&
				    HGameC.player.getTimeMillis() - data.createTime <
				    config.freeTrialTime * 1000 + config.freeTrialGraceTime * 1000)
				{
					isGrace = true;
					isFree = true;
					isGraceEnd = false;
				}
				//免费体验中
				else if (HGameC.player.getTimeMillis() - data.createTime <= config.freeTrialTime * 1000)
				{
					isFree = true;
					isGrace = false;
					isGraceEnd = false;
				}
				//免费体验结束，降级UI 
				else if (HGameC.player.getTimeMillis() - data.createTime >
				         config.freeTrialTime * 1000 + config.freeTrialGraceTime * 1000)
				{
					isFree = true;
					isGrace = false;
					isGraceEnd = true;
				}
			}
		}
	}

	private void PlayTaskAnimation(UIElement_dlcShowElement element) {
	}
}
