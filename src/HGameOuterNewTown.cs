/*
 * Lazily loads the new-town panel prefab under the parent UI's lte element, wires its help, close
 * and lottery buttons, and shows progress on the third reward stage. Enter loads or reuses the
 * panel, then refreshes the stage indicators before running its callback. Init runs only after a
 * fresh load; it sets IsReady and asks the parent for movement control. Every button handler
 * ignores clicks while NewTownControl reports a lottery in progress, and help and close also
 * ignore them while the parent is guiding. OnGotReward re-runs the same stage refresh.
 */
using System;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;

public class HGameOuterNewTown
{
	private readonly HGameOuterUI _parentUi;
	private readonly UIModel_gameOuterUI _parentModel;
	
	private UIElement_gameOuterNewTown _model;

	public bool IsReady;
	
	private const int FunctionId = 946;//抽奖函数Id
	
	
	private HPlayer hme { get { return HGameC.player; } }

	public HGameOuterNewTown(HGameOuterUI ui, UIModel_gameOuterUI model)
	{
		_parentUi = ui;
		_parentModel = model;
	}

	public void Dispose()
	{
		
	}

	
	private void LoadModel(Action callback = null)
	{
		// The prefab is reloaded only when the element was never built or its transform is gone.
		// Otherwise the callback runs at once and Init is skipped, so button wiring happens once
		// per load.
		if (_model == null || _model.transform == null)
		{
			var path = "prefabs/gameOuter/gameOuterNewTown.prefab";
			LoadControl.loadOne(path, () =>
			{
				var go = LoadControl.getAsset(path);
				
				_model = new UIElement_gameOuterNewTown();
				_model.init(go);

				// Anchored position and offsets are zeroed and scale and rotation reset, so the
				// panel fills the parent element.
				_model.transform.SetParent(_parentModel.lte.transform);
				_model.transform.anchoredPosition3D = Vector3.zero;
				_model.transform.offsetMin = Vector2.zero;
				_model.transform.offsetMax = Vector2.zero;
				_model.transform.localScale = Vector3.one;
				_model.transform.rotation = Quaternion.Euler(0,0,0);
				
				LoadControl.unloadOne(path);

				Init(callback);
			}, -1);
		}
		else
		{
			callback?.Invoke();
		}
	}
	
	private void Init(Action callback = null)
	{
		IsReady = true;
		
		_model.Button_help.click = OnClickNewTownBtnHelp;
		_model.Button_close.click = OnClickNewTownClose;
		_model.Botton_lottery.click = OnClickLottery;
		
		_parentUi.NewTownMoveCtrl();
		
		callback?.Invoke();
	}
	
	public void Enter(Action callback = null)
	{
		LoadModel(() =>
		{
			RefreshNewTownReward3Stage();//刷新3关
			callback?.Invoke();
		});
	}

	public void Quit()
	{
		
	}
	
	/// <summary>
	/// While a lottery runs, the parent is not switched to move state 2 and the call does nothing.
	/// </summary>
	public void UiMoveInner()
	{
		//抽奖中，先不移动
		if (Singleton<NewTownControl>.Instance.IsLottery)
		{
			return;
		}

		_parentUi.changeMoveState(2);
	}
	
	private void OnClickNewTownBtnHelp()
	{
		if (_parentUi.IsGuidingNewTown) return;
		
		//抽奖中，先不显示
		if (Singleton<NewTownControl>.Instance.IsLottery)
		{
			return;
		}

		HGameUI.activityImageHelp6.ShowTip(GTextEnum.GuessColor_Imghelp_title, "", FunctionId);
	}
	
	private void OnClickNewTownClose()
	{
		if (_parentUi.IsGuidingNewTown) return;
		
		//抽奖中，先不关闭
		if (Singleton<NewTownControl>.Instance.IsLottery)
		{
			return;
		}

		//如果进入过子地图，退出直接到主城
		if (int.TryParse(HGameC.player.hsystem.getKeepString(ConstData.CURRENT_SUB_MAP_ID), out var subMapId))
		{
			if (subMapId > 1)
			{
				Singleton<NewTownControl>.Instance.QuitNewTown(9);
				return;
			}
		}

		Singleton<NewTownControl>.Instance.QuitNewTown(1);
	}
	
	private void OnClickLottery()
	{
		//抽奖中，先不领取
		if (Singleton<NewTownControl>.Instance.IsLottery)
		{
			return;
		}
		
		//可以抽奖则抽
		if (hme.newTown.CheckNewTownLottery(FunctionId))
		{
			hme.hrole.delayRefreshCoin.reStart();
			hme.newTown.GetReward(FunctionId, 3);
		}
		//直接聚焦
		else
		{
			var config = GNewTownMainConfig.getG(FunctionId);
			HGameUI.getTips().showText(String.Format(GTextEnum.Newtown_text_3, config.reward3.value), default, 1200);
			int roomId = hme.newTown.GetMinLockedRoom(FunctionId, false);
			if (roomId > 0)
			{
				Singleton<NewTownControl>.Instance.FocusRoom(roomId);
			}
		}
	}
	
	/// <summary>
	/// Touch always forwards to NewTownControl.OnLotteryComplete, whatever the lottery state.
	/// </summary>
	public void OnTouch()
	{
		Singleton<NewTownControl>.Instance.OnLotteryComplete();
	}
	
	//获得奖励回调
	public void OnGotReward(int funcId, int rewardType, int roomId)
	{
		RefreshNewTownReward3Stage();
	}

	private void RefreshNewTownReward3Stage()
	{
		var data = hme.newTown.getHPartData().functionDataMap[FunctionId];
		
		//刷新抽奖关
		var dData = GNewTownMainConfig.getG(FunctionId).reward3;
		// reward3.key is the stage looked up in rewardMap, and reward3.value is how many
		// indicators count. A missing or non-positive config leaves the indicators and animation
		// untouched.
		if (dData == null || dData.key <= 0 || dData.value <= 0)
		{
			return;
		}

		int currentStage = dData.key;
		int max = dData.value;
		
		int hasGot = 0;//已经拿了几关
		NewTownRewardData rData = data.rewardMap.get(currentStage);
		if (rData != null) hasGot = rData.num;
		
		var layout = _model.Layout_newTownReward3Stage.transform;
		int len = layout.childCount;
		// Example: with max 3, hasGot 2 and 5 children, children 0 and 1 are shown, child 2 is
		// hidden, and children 3 and 4 are hidden as being beyond max.
		for (int i = 0; i < len; i++)
		{
			var child = layout.GetChild(i);
			if (i < max)
			{
				//开与关
				child.gameObject.SetActive(i < hasGot);
			}
			else
			{
				//关掉
				child.gameObject.SetActive(false);
			}
		}
		
		//动画
		_model.Spine_reward3.skeleton.AnimationState.SetAnimation(0, hasGot < max ? "idle" : "zhuan", true);
	}
}
