/*
 * Full-screen holiday preview that closes when its image is tapped and keeps scene tips running
 * while it is open. The hint text is hidden when the first show argument is the bool true; in
 * every other case it is shown.
 */
using ShineEngine;

public class HHolidayPreviewUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_holidayPreviewUI _model;

	protected override UIModel createModel()
	{
		return _model=new UIModel_holidayPreviewUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Image.click=onClose;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Paired with EndTask in onExit.
		HGameUI.sceneTips.StartTask();
		_model.Image_hint.setActive(false);
		if(_showArgs!=null && _showArgs.Length>0)
		{
			if(_showArgs[0] is bool)
			{
				bool value=(bool)_showArgs[0];
				if(value)
				{
					return;
				}
			}
		
		}
		_model.Image_hint.setActive(true);
		_model.Text_hint.setString(GTextEnum.Holiday_preview);
	}

	protected override void onExit()
	{
		base.onExit();
		HGameUI.sceneTips.EndTask();
	}

	private void onClose()
	{
		base.hide();
	}
}
