/*
 * Shows an activity notice whose title and text come from the notice config of the activity's
 * function. Before the activity starts, it counts down to the start time and then reveals the go
 * button, which opens the UI mapped to that activity.
 */
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;

/**活动公告界面*/
public class HActivityNoticeUI:HGameUIBase
{
	/** 玩家类 */
	public HPlayer hme=HGameC.player;
	
	UIModel_activityNoticeUI _model;
	/// <summary>
	/// Set from show argument 0; every config lookup uses it.
	/// </summary>
	private int activityId;

	protected override UIModel createModel()
	{
		return _model=new UIModel_activityNoticeUI();
	}

	protected override void registLogics(){base.registLogics();}

	protected override void init()
	{
		base.init();
		
		_model.Button_level.click=OnClickGo;
		_model.btn_close.click = ()=>{hide();};
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{

		base.onEnter();
		if (_showArgs.Length != 0)
		{
			activityId = (int) _showArgs[0];
			onRefreshLanguage();
			GActivityConfig config = GActivityConfig.getG(activityId);
			_model.img_icon.load(config.noticeBg);
			// During the notice period the go button is hidden, and the countdown to the start
			// time calls RushBtn when it reaches zero.
			if (hme.hactivity.isActivityOpenNotice(activityId))
			{
				_model.node_time.setActive(true);
				if (config != null)
				{
					long exitTime = config.startTimeT.getNextTime() - DateControl.getTimeMillis();
					initTime(_model.node_time.transform,exitTime,() =>
					{
						RushBtn();
					});
				}
				_model.Button_level.setActive(false);
			}
			else
			{
				RushBtn();
			}
		}
	}

	private void RushBtn()
	{
		_model.node_time.setActive(false);
		_model.Button_level.setActive(true);
		// Fires the guide event, with the activity id as text, each time the go button is
		// revealed.
		GameC.guide.triggerEvent(GuideEventConfig.CLICK_ACTIVITY_NOTICE,(activityId.ToString()));
	}

	private void onRefreshLanguage()
	{
		GActivityNoticeConfig config=GActivityNoticeConfig.getG(GActivityConfig.getG(activityId).functionID);
		
		_model.txt_title.setString(config.title);
		_model.txt_dse.setString(config.dse);
	}
	
	private void OnClickGo()
	{
		hide();
		// Hides first, then opens the window that UIConfig maps to this activity, passing the
		// activity's function id.
		int functionID = GActivityConfig.getG(activityId).functionID;
		int UIId = UIConfig.activityIDToUIIDdic.get(activityId);
		var ui  = HGameC.ui.getUIByID(UIId);
		WinManager.Instance.OpenWin(ui,false ,-1,functionID,true);
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
