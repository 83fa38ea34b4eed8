/// <summary>
/// hotfix
/// </summary>
using ShineEngine;

public class HContinuityHelpUI : HGameUIBase
{
	private UIModel_continuityHelpUI _model;
	public HPlayer hme = HGameC.player;

	#region override method
	protected override UIModel createModel()
	{
		return _model=new UIModel_continuityHelpUI();
	}

	protected override void registLogics()
	{
	}

	protected override void init()
	{
		base.init();
		_model.Button.click = Close;
		// Rewrites every text when the language changes, so an open panel follows the switch.
		registPlayerEventListener(EventConsts.LanguageChanged,onRefreshLanguage);
	}

	private void Close()
	{
		hide();
	}
	
	private void onRefreshLanguage()
	{
		_model.Text.setString(GTextEnum.Continue_title);
		_model.item0_text.setString(GTextEnum.Continue_tip_1);
		_model.item1_text.setString(GTextEnum.Continue_tip_2);
		_model.item2_text.setString(GTextEnum.Continue_tip_3);
		_model.Button.setTextString(GTextEnum.Got_it);
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		// Refreshing on each open also covers a language change made while the panel was closed.
		onRefreshLanguage();
	}
	
	protected override void onExit()
	{
		base.onExit();
	}
	
	/// <summary>
	/// 当视口变化时
	/// </summary>
	protected override void onResize()
	{
		base.onResize();
	}
	#endregion
}
