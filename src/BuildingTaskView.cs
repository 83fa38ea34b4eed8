/*
 * Shows one building task panel, runs its star payment and then starts the task, for either a
 * normal task or a DLC task. DlcControl.isInDlc picks the mode. Enter stores the config passed as
 * the first show argument and calls ViewRefresh, which reads the player's saved count of accepted
 * steps as the current step and fills the description, star cost, icon, step checks and reward
 * icons. OnClickTaskOK spends that step's stars and locks touch, or opens the star detail window
 * when stars are short. AllFlyEnd reads the step again, starts dialogue, hides the outer UI,
 * blocks building input and runs the step's action before executing the task. Enter must run
 * first, because the click and AllFlyEnd read the config and step it stores.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using UnityEngine;

public class BuildingTaskView
{
	/// <summary>
	/// Set once per Enter from DlcControl.isInDlc; it selects the ViewRefresh branch, so it must
	/// agree with whichever config field Enter filled.
	/// </summary>
	private enum eViewType
	{
		eTask,
		eDlc
	}

	private readonly UIElement_buildingTaskInMapTask _element;

	/// <summary>
	/// Enter and Exit act only when this flag is in the opposite state, so a second Enter without
	/// an Exit keeps the first config and skips the refresh.
	/// </summary>
	private bool _isEntered;

	private BuildingTaskView.eViewType _viewType;

	/// <summary>
	/// Written only by ViewRefresh; OnClickTaskOK reads costStar with it, so the price charged is
	/// the one shown at the last refresh.
	/// </summary>
	private int _curTaskIndex;

	private bool _bIsInTask;

	/// <summary>
	/// Only one of the two config fields is assigned per Enter, depending on mode; the other keeps
	/// whatever an earlier Enter left in it.
	/// </summary>
	private GBuildingTaskConfig _buildingTaskConfig;

	private GBuildingDlcTaskConfig _buildingDlcTaskConfig;
	private Transform _parentTrans;

	private HPlayer hme
	{
		get
		{
			return HGameC.player;
		}
	}

	private BuildingPartData buildingData
	{
		get
		{
			return hme.building.getHPartData();
		}
	}

	private DlcPartData buildingDlcData
	{
		get
		{
			return hme.dlc.getHPartData();
		}
	}

	/// <summary>
	/// Once a click passes the star check this stays true until the next Enter, so further clicks
	/// are ignored while the task runs.
	/// </summary>
	public bool BIsInTask
	{
		get
		{
			return _bIsInTask;
		}
	}

	/// <summary>
	/// The OK button is wired once here; the element and parent transform are kept for the view's
	/// whole life.
	/// </summary>
	public BuildingTaskView(UIElement_buildingTaskInMapTask element, Transform parentTrans)
	{
		_element = element;
		_parentTrans = parentTrans;
		_isEntered = false;
		_element.Button_ok.click = new Action(OnClickTaskOK);
	}

	/// <summary>
	/// showArgs[0] must be a GBuildingTaskConfig outside DLC and a GBuildingDlcTaskConfig inside
	/// it, or the cast throws InvalidCastException. The "openTask" guide event fires before the
	/// refresh and "TaskShow" fires after it.
	/// </summary>
	public void Enter(params object[] showArgs)
	{
		if (!_isEntered)
		{
			GameC.guide.triggerEvent(1028, "openTask");
			_bIsInTask = false;
			// Re-enables touch that a previous successful OK click turned off.
			GUIControl.setTouchEnabled(true, 30000);
			if (!Singleton<DlcControl>.Instance.isInDlc)
			{
				_buildingTaskConfig = (GBuildingTaskConfig)showArgs[0];
			}
			else
			{
				_buildingDlcTaskConfig = (GBuildingDlcTaskConfig)showArgs[0];
			}
			_viewType = (!Singleton<DlcControl>.Instance.isInDlc ? BuildingTaskView.eViewType.eTask : BuildingTaskView.eViewType.eDlc);
			ViewRefresh();
			GameC.guide.triggerEvent(1028, "TaskShow");
			_isEntered = true;
		}
	}

	public void Exit()
	{
		if (_isEntered)
		{
			// Turns touch back on so leaving the panel after a paid click does not leave input
			// locked.
			GUIControl.setTouchEnabled(true, 30000);
			_isEntered = false;
		}
	}

	private void OnClickTaskOK()
	{
		// Set before the star check; cleared again when stars are short and the star detail
		// window opens, and by Enter.
		if (!_bIsInTask)
		{
			_bIsInTask = true;
			GMainC.audio.playSoundByID(15, true);
			if (!Singleton<DlcControl>.Instance.isInDlc)
			{
				// Currency 10 is compared against the star cost of the step shown, for example
				// costStar[1] after one step has been accepted.
				if (hme.role.hasCurrency(10, (long)_buildingTaskConfig.costStar[_curTaskIndex]))
				{
					// Touch stays off after this until Enter or Exit turns it back on.
					GUIControl.setTouchEnabled(false, 30000);
					// Converts the item image's world position into the parent's local space;
					// OnUseStar receives it as the target point.
					Vector3 toTran = _parentTrans.InverseTransformPoint(_element.Image_item.transform.position);
					HGameUI.commonColumn.OnUseStar(toTran, _buildingTaskConfig.costStar[_curTaskIndex]);
					GameC.guide.triggerEvent(1028, "onClickTask");
					HGameUI.sceneTips.StartTask();
				}
				else
				{
					HGameUI.starDetail.Open(false, 1, GTextEnum.Star_detail_tips);
					_bIsInTask = false;
				}
			}
			else
			{
				if (hme.role.hasCurrency(10, (long)_buildingDlcTaskConfig.costStar[_curTaskIndex]))
				{
					GUIControl.setTouchEnabled(false, 30000);
					Vector3 toTran2 = _parentTrans.InverseTransformPoint(_element.Image_item.transform.position);
					HGameUI.commonColumn.OnUseStar(toTran2, _buildingDlcTaskConfig.costStar[_curTaskIndex]);
					GameC.guide.triggerEvent(1028, "onClickTask");
					HGameUI.sceneTips.StartTask();
				}
				else
				{
					HGameUI.starDetail.Open(false, 1, GTextEnum.Star_detail_tips);
					_bIsInTask = false;
				}
			}
		}
	}

	/// <summary>
	/// taskIndex is the count of steps already accepted, used as this step's index into every per-step
	/// config array. In DLC mode a step past joinNpcIds falls back to NpcArray; normal mode then
	/// plays no dialogue.
	/// </summary>
	public void AllFlyEnd()
	{
		// DLC step counts are stored per DLC, keyed first by the current DLC build config id and
		// then by the task id.
		if (Singleton<DlcControl>.Instance.isInDlc)
		{
			int taskIndex = buildingDlcData.dlcs.get(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id).acceptTasks.get(_buildingDlcTaskConfig.id);
			if (taskIndex < _buildingDlcTaskConfig.joinNpcIds.Length)
			{
				int[] talkGroup = _buildingDlcTaskConfig.joinNpcIds[taskIndex];
				Singleton<CharaterControlProxy>.Instance.StartDialog(talkGroup);
			}
			else
			{
				Singleton<CharaterControlProxy>.Instance.StartDialog(Singleton<CharaterControl>.Instance.NpcArray);
			}
			// The same teardown runs in both modes: close windows, put the outer UI into its wait
			// stage, hide it, forbid building input and flag the action controller as in a task.
			Tripeaks.Utils.WinManager.Instance.CloseAll();
			HGameUI.gameOuter.SetWaitStage(true);
			HGameUI.gameOuter.HideAllUI();
			Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
			Singleton<BuildingTaskActionController>.Instance.isInTask = true;
			// When the step has an action id, task execution runs as the action's completion
			// callback; otherwise it runs at once. The lambda captures the taskIndex read above.
			if (taskIndex < _buildingDlcTaskConfig.taskActionId.Length)
			{
				Singleton<BuildingTaskActionController>.Instance.Excute(_buildingDlcTaskConfig.taskActionId[taskIndex], delegate
				{
					toExecuteDlcTask(_buildingDlcTaskConfig, taskIndex, false);
				}, false, true);
			}
			else
			{
				// needWaitUI is false, so toExecuteDlcTask skips the 4000 WaitUIAppear call.
				toExecuteDlcTask(_buildingDlcTaskConfig, taskIndex, false);
			}
		}
		else
		{
			int taskIndex = buildingData.acceptTasks.get(_buildingTaskConfig.id);
			// Called before the dialogue, with the same step index that later goes to
			// ToExecuteTask.
			CheckCoinDelayRefresh(taskIndex);
			if (taskIndex < _buildingTaskConfig.joinNpcIds.Length)
			{
				int[] talkGroup = _buildingTaskConfig.joinNpcIds[taskIndex];
				Singleton<CharaterControlProxy>.Instance.StartDialog(talkGroup);
			}
			Tripeaks.Utils.WinManager.Instance.CloseAll();
			HGameUI.gameOuter.SetWaitStage(true);
			HGameUI.gameOuter.HideAllUI();
			Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
			Singleton<BuildingTaskActionController>.Instance.isInTask = true;
			// The order is room change, then action, then task execution. buildingID2s has no
			// bounds check here, so it must hold an entry for taskIndex.
			Singleton<SubMapControl>.Instance.ChangeStateByRoom(_buildingTaskConfig.buildingID2s[taskIndex], delegate
			{
				// This branch runs inside the room-change callback, so the action starts only
				// after ChangeStateByRoom reports completion.
				if (taskIndex < _buildingTaskConfig.taskActionId.Length)
				{
					Singleton<BuildingTaskActionController>.Instance.Excute(_buildingTaskConfig.taskActionId[taskIndex], delegate
					{
						hotfix.BuildingTaskUtil.ToExecuteTask(_buildingTaskConfig, taskIndex, false);
					}, false, true);
				}
				else
				{
					hotfix.BuildingTaskUtil.ToExecuteTask(_buildingTaskConfig, taskIndex, false);
				}
			});
		}
	}

	/// <summary>
	/// Example: a three-step task with one step accepted sets _curTaskIndex to 1, shows costStar[1]
	/// on the button, and ticks only the first check slot.
	/// </summary>
	private void ViewRefresh()
	{
		switch (_viewType)
		{
		case BuildingTaskView.eViewType.eTask:
		{
			_curTaskIndex = buildingData.acceptTasks.get(_buildingTaskConfig.id);
			// When the index is above owners.Length this logs the error and returns, leaving the
			// panel with the content it had before.
			if (_curTaskIndex > _buildingTaskConfig.owners.Length)
			{
				UnityEngine.Debug.LogError((object)("对应的owner字段，填写错误，任务id ：" + _buildingTaskConfig.id.ToString()));
				break;
			}
			// The check row appears only when the task spans more than one building step.
			bool multiStep = _buildingTaskConfig.buildingID2s.Length > 1;
			_element.check.setActive(multiStep);
			_element.Text_desc.setString(_buildingTaskConfig.getDescribe());
			_element.Button_ok.setTextString(_buildingTaskConfig.costStar[_curTaskIndex].ToString());
			_element.Image_icon.load(_buildingTaskConfig.icon);
			if (multiStep)
			{
				int length = _buildingTaskConfig.buildingID2s.Length;
				TaskCheckConfig(length, _curTaskIndex);
			}
			// In normal mode the reward area stays visible whenever giftRewards is non-empty, even
			// when no entry matches the step and only an error is logged.
			if (_buildingTaskConfig.giftRewards.Length != 0)
			{
				if (_buildingTaskConfig.giftRewards.Length > _curTaskIndex)
				{
					int rewardId = _buildingTaskConfig.giftRewards[_curTaskIndex];
					TaskRewardConfig(rewardId);
				}
				else
				{
					UnityEngine.Debug.LogError((object)("对应的giftRewards字段，填写错误，任务id ：" + _buildingTaskConfig.id.ToString()));
				}
				_element.reward.setActive(true);
			}
			else
			{
				_element.reward.setActive(false);
			}
			break;
		}
		case BuildingTaskView.eViewType.eDlc:
		{
			_curTaskIndex = buildingDlcData.dlcs.get(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id).acceptTasks.get(_buildingDlcTaskConfig.id);
			if (_curTaskIndex > _buildingDlcTaskConfig.owners.Length)
			{
				UnityEngine.Debug.LogError((object)("对应的owner字段，填写错误，任务id ：" + _buildingDlcTaskConfig.id.ToString()));
				break;
			}
			bool multiStep = _buildingDlcTaskConfig.buildingID2s.Length > 1;
			_element.check.setActive(multiStep);
			_element.Text_desc.setString(_buildingDlcTaskConfig.describe);
			_element.Button_ok.setTextString(_buildingDlcTaskConfig.costStar[_curTaskIndex].ToString());
			_element.Image_icon.load(_buildingDlcTaskConfig.icon);
			if (multiStep)
			{
				int length = _buildingDlcTaskConfig.buildingID2s.Length;
				TaskCheckConfig(length, _curTaskIndex);
			}
			// DLC mode differs from normal mode: the reward area is hidden unless giftReward has
			// an entry for this step, and an empty array also logs the error.
			if (_buildingDlcTaskConfig.giftReward.Length > _curTaskIndex)
			{
				_element.reward.setActive(true);
				int rewardId = _buildingDlcTaskConfig.giftReward[_curTaskIndex];
				TaskRewardConfig(rewardId);
			}
			else
			{
				_element.reward.setActive(false);
				UnityEngine.Debug.LogError((object)("对应的giftReward字段，填写错误，任务id ：" + _buildingDlcTaskConfig.id.ToString()));
			}
			break;
		}
		}
	}

	/// <summary>
	/// Finds slots check0 to check2 under the "check" child and hides all three, then shows the
	/// first length slots and ticks those below curIndex. Example: length 3 and curIndex 2 shows
	/// all three slots with slots 0 and 1 ticked.
	/// </summary>
	private void TaskCheckConfig(int length, int curIndex)
	{
		List<Transform> checkSlots = new List<Transform>();
		for (int i = 0; i < 3; i++)
		{
			string slotName = "check" + i;
			Transform slot = _element.check.transform.Find("check").Find(slotName);
			((Component)slot).gameObject.SetActive(false);
			checkSlots.Add(slot);
		}
		for (int j = 0; j < length; j++)
		{
			((Component)checkSlots[j]).gameObject.SetActive(true);
			bool active = curIndex > j;
			((Component)checkSlots[j].Find("Image_check")).gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Hides slots icon_1 and icon_2, then fills one slot per reward item in order with the item's
	/// icon and amount; a single-item reward shows only icon_1.
	/// </summary>
	private void TaskRewardConfig(int rewardId)
	{
		DIntData[] items = RewardConfig.get(rewardId).items;
		int itemCount = items.Length;
		List<Transform> iconSlots = new List<Transform>();
		for (int i = 0; i < 2; i++)
		{
			string slotName = "icon_" + (i + 1);
			Transform slot = _element.icon.transform.Find(slotName);
			((Component)slot).gameObject.SetActive(false);
			iconSlots.Add(slot);
		}
		for (int j = 0; j < itemCount; j++)
		{
			Transform slot = iconSlots[j];
			((Component)slot).gameObject.SetActive(true);
			ImageLoader componentInChildren = ((Component)slot).GetComponentInChildren<ImageLoader>();
			ItemConfig itemConfig = ItemConfig.get(items[j].key);
			componentInChildren.load(itemConfig.icon);
			// A new UIText wrapper is built around the slot's Text child on every refresh.
			UIText uiText = new UIText();
			uiText.init(((Component)slot.Find("Text")).gameObject);
			uiText.setString(items[j].value.ToString());
		}
	}

	/// <summary>
	/// The unlock group defaults to -1 when the step has no entry. A positive group, or a building
	/// id of -2 for the step, opens the skin purchase window. Any other case completes the task
	/// through the DLC part, and a single-cost task first saves its id under TASK_FINISHED_DLC.
	/// </summary>
	private void toExecuteDlcTask(GBuildingDlcTaskConfig config, int taskIndex, bool needWaitUI = true)
	{
		if (needWaitUI)
		{
			HGameUI.gameOuter.WaitUIAppear(4000);
		}
		HGameUI.gameOuter.ShowSnow(false);
		int num = -1;
		if (taskIndex < config.unlockItemGroupID.Length)
		{
			num = config.unlockItemGroupID[taskIndex];
		}
		// Example: if unlockItemGroupID is shorter than taskIndex, num stays -1, so only the -2
		// building marker can open the purchase window.
		if (num > 0 || (config.buildingID2s.Length > taskIndex && config.buildingID2s[taskIndex] == -2))
		{
			HGameUI.dlcBuySkin.Open(false, config.id, config.buildingID2s[taskIndex], num);
		}
		else
		{
			if (config.costStar.Length == 1)
			{
				HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC, config.id.ToString());
			}
			hme.dlc.executeCompleteBuildTask(config.id, -1, true);
		}
	}

	/// <summary>
	/// Returns when the step has no giftRewards entry. Otherwise it scans that reward's items,
	/// stops at the first one whose item config reports target currency 1, and restarts the delayed
	/// coin refresh.
	/// </summary>
	private void CheckCoinDelayRefresh(int taskIndex)
	{
		if (taskIndex < 0 || taskIndex >= _buildingTaskConfig.giftRewards.Length)
		{
			return;
		}
		bool hasCoin = false;
		RewardData rewardData = RewardConfig.get(_buildingTaskConfig.giftRewards[taskIndex]);
		DIntData[] items = rewardData.items;
		foreach (DIntData dIntData in items)
		{
			if (GItemConfig.getG(dIntData.key).isTargetCurrency(1))
			{
				hasCoin = true;
				break;
			}
		}
		if (hasCoin)
		{
			hme.hrole.delayRefreshCoin.reStart();
		}
	}
}
