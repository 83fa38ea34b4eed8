/*
 * Shows the unlock panel for one DLC area. onEnter reads the DLC id from the first show argument,
 * fills three skin thumbnails and the cost text from GDlcBuildingConfig, and selects the first
 * skin. Clicking a thumbnail swaps the large preview. The buy button passes a press throttle and
 * an online check before reaching cloverUnclock. That method either spends Clover to unlock the
 * area or, when the area is already owned, enters it; two per-DLC save flags decide whether the
 * new-area panel shows first and whether entry is direct or goes through a camera move and unlock
 * effect.
 */
using UnityEngine;
using System;
using ShineEngine;
using DG.Tweening;
using GamePlus.Analysis;
using TriPeaks.Global;
using TriPeaks.Runtime;
using Tripeaks.Utils;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// (form)Dlc区域解锁面板
/// </summary>
public class HDlcCheckPointUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private UIModel_dlcCheckPointUI _model;

	private UIElement_dlc_building_check[] m_dlcIconArray;//建筑

	/// <summary>
	/// Index of the highlighted skin thumbnail, or -1 when none is selected; onExit does not reset
	/// it, only dispose does.
	/// </summary>
	private int m_chooseIndex = -1;
	private String[] smallIcon;
	private String[] bigIcon;
	private int m_dlcId = -1;

	/// <summary>
	/// Throttles the buy button: BtnBuy ignores presses until this 500 interval has passed since
	/// the last accepted press.
	/// </summary>
	TimePassData m_timePass=TimePassData.create(500);//自动输入限制

	protected override UIModel createModel()
	{
		return _model=new UIModel_dlcCheckPointUI();
	}

	protected override void registLogics()
	{
		base.registLogics(); 
	}

	protected override void init()
	{
		base.init();

		m_dlcIconArray=new UIElement_dlc_building_check[]
		{ _model.dlc_building_check_0, _model.dlc_building_check_1, _model.dlc_building_check_2 };

		_model.Button_close.click=BtnQuit;
		_model.btn_buy.click=BtnBuy;
	}
	
	protected override void dispose()
	{
		base.dispose();

		// Clearing the selection means the next BtnSmallIcon(0) call will not return early on a
		// stale index.
		m_chooseIndex = -1;
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		m_dlcId = (int)_showArgs[0];
		_model.txt_timeCount.setActive(false);
		_model.obj_tryEnd.setActive(false);
		_model.obj_freeTip.setActive(false);
		GDlcBuildingConfig config = GDlcBuildingConfig.getG(m_dlcId);
		smallIcon=new[] {config.skin1_SmallIcon, config.skin2_SmallIcon, config.skin3_SmallIcon};
		bigIcon=new[] {config.skin1_BigIcon, config.skin2_BigIcon, config.skin3_BigIcon};
		for(int j = 0; j < 3; j++)
		{
			m_dlcIconArray[j].icon.load(smallIcon[j]);
			// j is passed by value to InitBtnSmallIcon, so each click handler keeps its own index
			// instead of sharing the loop variable.
			InitBtnSmallIcon(j);
		}
		_model.build_number.setString(config.itemNum.ToString());
		_model.Text_unlock.setString(GTextEnum.Text_unlock);
		_model.Text_unlock_num.setString("x" + config.costStar);
		
		BtnSmallIcon(0);
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	private void BtnQuit()
	{
		hide();
	}

	private void BtnBuy()
	{
		if (!m_timePass.isOver())
		{
			return;
		}
		
		m_timePass.reStart();
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}
		
		cloverUnclock();
	}

	private void cloverUnclock()
	{
		GDlcBuildingConfig config = GDlcBuildingConfig.getG(m_dlcId);
		if (config == null)
		{
			return;
		}

		// Without enough Clover to cover costStar, the player is sent to the main level instead of
		// unlocking.
		if (!hme.role.hasCurrency(ScoreType.Clover, config.costStar))
		{
			hme.hrole.enterMainLevel();
			return;
		}

		var data = hme.dlc.getDlcData(m_dlcId);

		// No record yet, or only a free-trial record, means the area still has to be bought with
		// Clover.
		if (data == null || data.freeTrial)
		{
			if (hme.hsystem.checkOnline(true))
			{
				HGameC.player.dlc.UnlockDlcClover(m_dlcId);
			}
		}
		else
		{
			// A set DlcUnLockViewShow_ flag shows the new-area panel once; its hide callback
			// clears the flag, then DlcUnLockAnimShow_ decides between a direct entry and the
			// unlock animation.
			if (HGameC.playerSave.getBool(ConstData.DlcUnLockViewShow_ + m_dlcId.ToString()))
			{
				WinManager.Instance.CloseAll();
				hide();
				HGameUI.dlcNewarea.Open2(false,m_dlcId);
				HGameUI.dlcNewarea.setHideOverCall(() =>
				{
					HGameC.playerSave.setBool(ConstData.DlcUnLockViewShow_ + m_dlcId.ToString(),false);
					if(HGameC.playerSave.getBool(ConstData.DlcUnLockAnimShow_ + m_dlcId.ToString()))
					{
						StraightEnterDlc();
					}
					else
					{
						DlcEnterAnim();
					}
				});
			}
			else
					StraightEnterDlc();
		}
	}

	private void BtnSmallIcon(int i)
	{
		// Re-selecting the current thumbnail does nothing; otherwise the previous thumbnail is
		// first restored to its normal state.
		if(m_chooseIndex == i)
			return;
		if(m_chooseIndex >= 0)
		{
			m_dlcIconArray[m_chooseIndex].btn_choose.setActive(false);
			m_dlcIconArray[m_chooseIndex].btn_normal.setActive(true);
		}

		m_dlcIconArray[i].btn_choose.setActive(true);
		m_dlcIconArray[i].btn_normal.setActive(false);
		
		_model.buildImage.load(bigIcon[i]);
		m_chooseIndex = i;
	}

	private void InitBtnSmallIcon(int i)
	{	
		m_dlcIconArray[i].btn.click=() =>
		{
			BtnSmallIcon(i);
		};
	}

	private void StraightEnterDlc()
	{
		WinManager.Instance.CloseAll();
		hide();
		GDlcBuildingConfig config = GDlcBuildingConfig.getG(m_dlcId);
		Singleton<DlcControl>.Instance.ShowCurtainEnter(config.buildId);
	}

	private void DlcEnterAnim()
	{
		int roomID= GBuildingMainConfig.getG(GDlcBuildingConfig.getG(m_dlcId).buildId).dlcBuildId;

		if (!Singleton<BuildNewControl>.Instance.RoomEntityDic.ContainsKey(roomID))
		{
			Ctrl.errorLog("不存在dlc 房间ID,"+roomID);
			return;
		}
		
		DlcSceneRoomEntity dlcRoomEntity= (DlcSceneRoomEntity)Singleton<BuildNewControl>.Instance.RoomEntityDic[roomID];

		// The camera is pulled back along negative z by the room centre's vertical distance from
		// 43.3 divided by tan 30°; a centre at y 53.3 gives 10 / 0.577, about 17.3 units.
		var max = Mathf.Abs(dlcRoomEntity.CenterTran.position.y - 43.3f);
		var camPos = dlcRoomEntity.CenterTran.position - max / Mathf.Tan(Mathf.Deg2Rad * 30) * Vector3.forward;
		HGameUI.gameOuter.SetWaitStage(true);
		HGameUI.gameOuter.HideAllUI();
		Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
		Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(camPos);
		// The unlock state and effect are applied 1200 after the camera move is requested, not at
		// the same time.
		TimeDriver.instance.setTimeOut(()=>
		{
			dlcRoomEntity.SetUnLock(true);
			dlcRoomEntity.PlayUnLockEffect();
		}, 1200);
	}
}
