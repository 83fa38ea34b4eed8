using Hotfix.subGame;
using ShineEngine;

public class HSubGameExitConfirmUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	private UIModel_subGameExitConfirmUI _model;

	private SubGameDefeatUIData _defeatViewParam;

	int _level;

	int _functionId;

	protected override UIModel createModel()
	{
		return _model = new UIModel_subGameExitConfirmUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_continue.click = OnButtonContinueClick;
		_model.Button_end.click = OnButtonGameEndClick;
		_model.Button_skip.click = OnButtonGameSkipClick;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		if (_showArgs is not null && _showArgs.Length > 0 &&
		    _showArgs[0] is SubGameDefeatUIData)
		{
			_defeatViewParam = (SubGameDefeatUIData)_showArgs[0];
		}
		// If the first show argument isn't SubGameDefeatUIData, data from an earlier show is used.
		_functionId = _defeatViewParam.FunctionId;
		_level = _defeatViewParam.Level;
		var config = GSubGameLevelConfig.getG(_functionId, _level);
		// Skip is offered only when this level's config allows it.
		_model.Button_skip.setActive(config.canSkip);
		_model.Button_end.setTextString(GTextEnum.EndGame);
		_model.Button_skip.setTextString(GTextEnum.Videogame_common_desc3);
		_model.Button_continue.setTextString(GTextEnum.ThreeClear_continue);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	void OnButtonGameEndClick()
	{
		// The dialog stays open and the end handler waits until ExitSubGame calls back, so ending
		// always leaves the mini-game first.
		hme.subGame.ExitSubGame(() =>
		{
			hide();
			_defeatViewParam.EndLevelHandler?.Invoke();
		});
	}
	
	void OnButtonGameSkipClick()
	{
		hide();
		_defeatViewParam.SkipLevelHandler?.Invoke();
	}

	private void OnButtonContinueClick()
	{
		Ctrl.localLog("恢复游戏");
		hide();
		_defeatViewParam.ContinueHandler?.Invoke();
	}
	
}
