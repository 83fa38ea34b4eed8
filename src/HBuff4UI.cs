/*
 * Shows a timed buff activity panel. On enter it resolves the activity id from functionId and
 * reads the buff's remaining time from the player's buff activity data. When time is left, a
 * countdown under node_time calls TimeEnd when it runs out. TimeEnd shows an "activity ended"
 * alert whose confirm hides the panel. The play button hides the panel and enters the main level.
 */
using ShineEngine;

public class HBuff4UI:HGameUIBase
{
	private UIModel_buff4UI _model;
	private int _activityId;

	public HPlayer hme = HGameC.player;

	protected override UIModel createModel()
	{
		return _model = new UIModel_buff4UI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = hide;
		_model.Button_level.click = OnLevelClick;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		_activityId = GActivityConfig.getIDByFunctionID(functionId);
		InitTime();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	protected override void onRefreshLanguage()
	{
		base.onRefreshLanguage();
		_model.Button_level.setTextString(GTextEnum.Play);
		_model.Text_title.setString(GTextEnum.Buff4_title);
		_model.Text_desc.setString(GTextEnum.Buff4_desc);
	}

	private void InitTime()
	{
		long lastTime = hme.buffActivity.GetBuffLastTimeByFunctionId(functionId);
		// Zero or negative means the buff has already expired, so the end alert shows at once and
		// no countdown starts.
		if(lastTime <= 0)
		{
			TimeEnd();
			return;
		}
		initTime(_model.node_time.transform, lastTime, TimeEnd, null);
	}

	private void TimeEnd()
	{
		HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end,
			GTextEnum.Ok,hide);
	}

	private void OnLevelClick()
	{
		hide();
		hme.hrole.enterMainLevel(null, null);
	}
}
