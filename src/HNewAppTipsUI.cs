/*
 * Shows a popup telling the player that a new app version is needed, with one button that opens
 * the support email screen and one that records a click and starts the login module's new-app
 * download. Each time the popup is entered, its texts are filled from the current language. It
 * also logs a "new_version_remind" analytics event and a player-side remind record.
 */
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;
using static HGameC;

public class HNewAppTipsUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	//---控制---//
	private UIModel_newAppTipsUI _model;

	protected override UIModel createModel()
	{
		return _model = new UIModel_newAppTipsUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		// The support button only opens the GM email screen. This popup stays where it is
		// underneath.
		_model.toGM.click = () =>
		{
			HGameUI.emailGm.show(true);
		};
		
		_model.toStore.click = () =>
		{
			playerUtil.NewVersionClick();
			GMainC.mainLogin.toDownloadNewApp();
		};
		
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		LanguageRegisterTool languageRegisterTool = GMainC.mainLogin.languageRegisterTool;
		// The title and store-button texts come from numbered entries in the current language
		// table.
		this._model.tittle.setString(languageRegisterTool.getCurLanguage(120));

		_model.toStore.setTextString(languageRegisterTool.getCurLanguage(121));
		// iOS shows a single info line. Every other platform shows the info line plus two extra
		// tip lines. All four objects are toggled here so that the right set is visible on each
		// entry.
		if(Tripeaks.Utils.OsUtil.IsIos()){
			_model.iosInfo.setActive(true);
			_model.androidInfo.setActive(false);
			_model.androidTips1.setActive(false);
			_model.androidTips2.setActive(false);
			this._model.iosInfo.setString(languageRegisterTool.getCurLanguage(GMainLoginControl._Alert_GetNewAppMust));
		}else{
			_model.iosInfo.setActive(false);
			_model.androidInfo.setActive(true);
			_model.androidTips1.setActive(true);
			_model.androidTips2.setActive(true);
			this._model.androidInfo.setString(languageRegisterTool.getCurLanguage(GMainLoginControl._Alert_GetNewAppMust));
			this._model.androidTips1.setString(languageRegisterTool.getCurLanguage(118));
			this._model.androidTips2.setString(languageRegisterTool.getCurLanguage(119));
		}

		((EventLog)EventTracker.Instance()).LogEvent("new_version_remind");
		playerUtil.NewVersionRemind();
	}
	
	protected override void onExit()
	{
		base.onExit();

	}

	public override bool escHide()
	{
		return true;
	}
}
