/*
 * Shows a win-count badge for function 795 during a level. CheckNewEscape shows it only on useType
 * 1 levels and only when EscapeOpenAndFail is true. onEnter reads the id back from the show
 * arguments and closes the UI when it is 0 or less.
 */
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 游戏内大逃杀排行UI
/// </summary>
public class HGameInnerEscapeUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	
	private UIModel_gameInnerEscapeUI _model;

	protected override UIModel createModel()
	{
		return _model=new UIModel_gameInnerEscapeUI();
	}
	
	/** 注册逻辑处理 */
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();

		if (_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is int)
		{
			efq = (int)_showArgs[0];
		}

		if (efq <= 0)
		{
			hide();
			return;
		}
		InitEscape(efq);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	public void CheckNewEscape()
	{
		if (HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType != 1)
		{
			return;
		}
		if (!HGameUI.escape.EscapeOpenAndFail())
		{
			return;
		}
		show(795);
	}


	private void InitEscape(int functionId)
	{
		_model.escape.setActive(true);
		int winCount = HGameUI.escape.GetEscapeWinCount();

		GFunctionConfig functionConfig = GFunctionConfig.getG(functionId);
		_model.escapeIcon.load(functionConfig.drawIcon);
		// The count appears as, for example, "x3" for three wins, next to the function's drawIcon.
		_model.escapeText.setString(string.Format("x{0}",winCount));
		_model.escapeTextDes.setString(GTextEnum.Pubg_win);
	}
}
