/*
 * Asks the player to turn on notifications. ShowNotify stores the yes and no callbacks and opens
 * the screen. After Confirm has run the yes callback, pasueFromNotify is set. Further yes taps
 * then do nothing, and close hides without the no callback. When the app resumes from a pause with
 * that flag set, the flag is cleared and the screen hides 50 ms later.
 */
using ShineEngine;
using UnityEngine;
using static HGameC;

/// <summary>
/// 通知提示界面
/// </summary>
public class HNotifyUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	//---控制---//
	private UIModel_notifyUI _model;
	/// <summary>
	/// Set only by Confirm, after the yes callback. It is cleared by ShowNotify and by resuming the
	/// app.
	/// </summary>
	private bool pasueFromNotify; //从ios跳转到系统设置

	protected override UIModel createModel()
	{
		return _model = new UIModel_notifyUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		// The close button is hidden on init and shown on every entry.
		_model.Button_close.setActive(false);
		_model.twoBtn_Button_yes.click = this.Confirm;
		_model.Text_title.setString(GTextEnum.Open_notify_title);
		_model.Text_word.setString(GTextEnum.Open_notify_tips);
		this.registPlayerEventListener(EventType.OnApplicationPause, onApplicationPause);
		_model.twoBtn_Button_yes.setTextString(GTextEnum.Ok);
		_model.Button_close.click = this.Cancle;
	}

	private void Close()
	{
		this.hide();
	}

	protected override void dispose()
	{
		base.dispose();
	}

	private System.Action _yesCallback;
	private System.Action _noCallback;

	protected override void onEnter()
	{
		base.onEnter();
		
		_model.Button_close.setActive(true);
	}

	public void ShowNotify(System.Action okAction, System.Action noAction)
	{
		// Resets the flag so that a flag left over from an earlier prompt cannot make this prompt
		// skip its callbacks.
		pasueFromNotify = false;
		_yesCallback = okAction;
		_noCallback = noAction;
		Open2(true);
	}

	void Cancle()
	{
		GMainC.audio.playSoundByID(UIAudioItemId._common_02);
		// The player already confirmed, so the no callback must not run as well.
		if (pasueFromNotify)
		{
			this.hide();
			return;
		}

		_noCallback?.Invoke();
		this.hide();
	}

	private void Confirm()
	{
		GMainC.audio.playSoundByID(UIAudioItemId._common_02);
		if (pasueFromNotify)
		{
			return;
		}
		
		_yesCallback?.Invoke();
		pasueFromNotify = true;
	}


	private void onApplicationPause(object param)
	{
		var isPausing = (bool) param;
		// The pause event's bool is true while pausing. Only the resume after a confirm hides the
		// screen.
		if ((!isPausing) && pasueFromNotify)
		{
			pasueFromNotify = false;
			setTimeOut(() => { this.hide(); }, 50);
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
