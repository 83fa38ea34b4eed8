/*
 * Shows a popup announcing a new app version, with a close action on its background button and a
 * download button. On entry it fills its three texts from GTextEnum entries and logs the same
 * remind event as the tips popup.
 */
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using UnityEngine;
using static HGameC;


/// <summary>
/// 新app出提示
/// </summary>
public class HNewAppUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	//---控制---//
	private UIModel_newAppUI _model;

	protected override UIModel createModel()
	{
		return _model = new UIModel_newAppUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		
		_model.bg_Button_close.click = this.hide;
		_model.Button_reconnect.click = this.toDownLoad;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();

		_model.Button_reconnect.setTextString(GTextEnum.DownLoad);
		_model.Text_title.setString(GTextEnum.NewAppTitile);
		_model.Text.setString(GTextEnum.NewAppContent);

		((EventLog)EventTracker.Instance()).LogEvent("new_version_remind");
		playerUtil.NewVersionRemind();
	}
	
	protected override void onExit()
	{
		base.onExit();

	}

	/// <summary>
	/// Records the click and then sends the player through the SDK's rate-app call. The popup
	/// itself stays open.
	/// </summary>
	private void toDownLoad()
	{
		playerUtil.NewVersionClick();
		SdkMnager.RateSup.rateApp();
	}
}
