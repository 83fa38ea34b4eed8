/*
 * Shows a clickable mask screen. The first show argument, if present and not null, is kept as an
 * Action and run each time the mask's button is clicked.
 */
using ShineEngine;
using UnityEngine;

public class HWindowMaskUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	//---控制---//
	private UIModel_windowMaskUI _model;
	private System.Action onclick;

	protected override UIModel createModel()
	{
		return _model = new UIModel_windowMaskUI();
	}

	protected override void registLogics()
	{
		
	}

	protected override void init()
	{
		base.init();

		_model.Button.click = this.Click;
	}

	private void Click()
	{
		// Without a stored action, a click does nothing.
		onclick?.Invoke();
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// If no argument is given, the action from an earlier showing stays in place.
		if (_showArgs.Length>0 &&_showArgs[0] !=null)
		{
			onclick = (System.Action) _showArgs[0];
		}
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	protected override void onResize()
	{
		base.onResize();
	}
}
