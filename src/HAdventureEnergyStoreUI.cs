/*
 * A window with two tab logics, tasks and gift packs, each registered both as a UI logic and on a
 * tab tool bound to label_up. On enter it closes at once if the player is offline. Otherwise it
 * refreshes the enter-level button, opens a tab and starts a countdown to the next daily reset. On
 * exit it hides the tabs and asks the outer game UI to refresh its energy task red point.
 */
using System.Linq;
using ShineUI;
using ShineEngine;
using UnityEngine;
using src.game.view.tool;

public class HAdventureEnergyStoreUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_adventureEnergyStoreUI _model;
	private readonly GUITabLogicTool _uiTabLogicTool=new GUITabLogicTool();
	
	private HAdventureEnergyGiftPackUILogic giftPackUILogic= HAdventureEnergyGiftPackUILogic.create();
	private HAdventureEnergyTaskUILogic taskUILogic=HAdventureEnergyTaskUILogic.create();

	private EnterLevelBtnViewTool _enterLevelBtnViewTool;

	protected override UIModel createModel()
	{
		return _model=new UIModel_adventureEnergyStoreUI();
	}
	
	public UIModel_adventureEnergyStoreUI GetModel()
	{
		return _model;
	}
	
	protected override void registLogics()
	{
		addLogic(taskUILogic);
		addLogic(giftPackUILogic);
	}
	
	private void AddTabLogic()
	{
		_uiTabLogicTool.addLogic(this.taskUILogic);
		_uiTabLogicTool.addLogic(this.giftPackUILogic);
	}
	
	protected override void init()
	{
		base.init();
		
		_uiTabLogicTool.init(_model.label_up);
		// Tabs are added in the same order as registLogics, task logic first, then gift pack.
		this.AddTabLogic();
		
		_model.Button_close.click=hide;
		this._enterLevelBtnViewTool = new EnterLevelBtnViewTool(_model.enterLevelBtnView, this.OnButtonEnterLevelClick);
	}

	protected override void onEnter()
	{
		base.onEnter();
		if (!hme.hsystem.checkOnline()){
			this.hide();
			return;
		}

		this._enterLevelBtnViewTool.RefreshLevel();
		// The first show argument, cast to int, picks the tab; without arguments the tool's
		// current tab is reused, and any negative result falls back to tab 0.
		var arg0 = _showArgs != null && _showArgs.Length > 0
			? (int) _showArgs[0]
			: _uiTabLogicTool.getTab();
		if (arg0 < 0) arg0 = 0;
		_uiTabLogicTool.setTabAndOn(arg0,_showArgs);
		this.RefreshTime();
	}

	protected override void onExit()
	{
		_uiTabLogicTool.hide();
		base.onExit();
		HGameUI.gameOuter.RefreshEnergyTaskRedPoint();
	}

	protected override void dispose()
	{
		base.dispose();
		_uiTabLogicTool.dispose();
		this._enterLevelBtnViewTool?.Dispose();
		this._enterLevelBtnViewTool = null;
	}

	public void RefreshTaskRedPoint()
	{
		if (!Singleton<AdventureControl>.Instance.IsInAdventure)
		{
			return;
		}

		// Hidden first so that a missing adventure data entry leaves the red point off.
		_model.TaskRedPoint.setActive(false);
		var data =
			hme.adventure.getHPartData().funcDataMap.get(Singleton<AdventureControl>.Instance.CurrentAdventureId);
		if (data == null) return;
		// Lit when any completed daily task still has its reward uncollected.
		var flag = data.completeDailyTaskIDMap.Any((t) => !t.hasGotReward);
		_model.TaskRedPoint.setActive(flag);
	}
	
	private int _timeIndex;
	private long _currentTime=0L;

	private void RefreshTime()
	{
		var t = (long) TimeUtils.getNextDailyTime();
		// Milliseconds left until reset, for example a next reset at 90 000 000 and a current time
		// of 86 400 000 leave 3 600 000.
		_currentTime = t - DateControl.getTimeMillis();
		_model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true));
		// Drops any earlier interval so that re-entering or re-running does not stack timers.
		ClearTime();
		_timeIndex = (int) setInterval((time) =>{
			// Each one-second tick subtracts the elapsed time passed to the callback.
			_currentTime -= time;
			if (_currentTime <= 0)
			{
				_currentTime = 0;
				ClearTime();
				_model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true));
				//这个时间包含cd,所以需要重调
				RefreshTime();
				return;
			}
			_model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false, true));
		}, 1000);
	}
	
	private void ClearTime()
	{
		// Only positive handles are cleared; -1, and the initial 0, mean no timer is running.
		if (_timeIndex > 0) {
			clearInterval(_timeIndex);
		}
		_timeIndex = -1;
	}
	
	private void OnButtonEnterLevelClick()
	{
		hme.hrole.enterMainLevel();
	}
}
