/*
 * Runs the in-game settings panel: music, sound and vibration toggles, the version text, help,
 * email and end-game buttons, and either a card skin selector or a multi-core icon. onEnter picks
 * the mode each time from the player's current multi-core function id, and the close and end-game
 * handlers read that choice. init creates one CardSkinShowTool that is reused across openings.
 * Player events about skin changes and unlocks are forwarded to it, onExit hides it, and dispose
 * releases it. Closing is blocked until a timer set in onEnter fires. Most actions also log an
 * analytics event.
 */
using ShineEngine;
using UnityEngine;
using FancyScrollView;
using Firebase.Analytics;
using Newtonsoft.Json.Linq;
using src.game.view.tool;
using TriPeaks;
using TriPeaks.Global;
using GamePlus.Analysis;
using GamePlus.manager;
using hotfix;
using EnumDeclare = TriPeaks.EnumDeclare;

public class HSetInnerUI:HGameUIBase
{
	private UIModel_setInnerUI _model;

	/** 允许关闭 */
	private bool allowClose;

	/// <summary>
	/// Last tab reported by the card skin tool, passed back to showTab so the same tab shows when
	/// the panel reopens.
	/// </summary>
	private bool isFront;
	
	CardSkinShowTool cardSkinShowTool;
	private bool _isMultiCore;

	public HPlayer hme=HGameC.player;
	
	protected override ShineEngine.UIModel createModel()
	{
		return _model=new UIModel_setInnerUI();
	}

	protected override void registLogics()
	{
	}
	
	protected override void init()
	{
		base.init();

		_model.game_music_Button_sound.click = onMusic;
		_model.game_sound_Button_sound.click = onSound;

		_model.Button_shock.click = onShock;
		_model.Button_close.click = onClose;
		_model.Button_help.click = onHelp;
		_model.Button_email.click = onEmailUs;
		_model.Button_end.click = onEndGame;


		registPlayerEventListener(PlayerEventType.RefreshLanguage, onRefreshLanguage);
		registPlayerEventListener(PlayerEventType.ChangeCardSkin, SelectRoleSkinCallback);
		registPlayerEventListener(PlayerEventType.UnLockCardSkin, UnlockRoleSkinCallBack);
		registPlayerEventListener(PlayerEventType.RefreshSelectExperienceCardSkin, OnSelectExperienceRoleSkin);
		isFront = false;
		cardSkinShowTool = new CardSkinShowTool(_model.cardItem);
		cardSkinShowTool.initData();
		cardSkinShowTool.setChangeTabFunc((InIsFront) =>
		{
			isFront = InIsFront;
		});
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		onRefreshLanguage();

		// Any function id above zero counts as multi-core mode, and this choice holds until the
		// next onEnter.
		_isMultiCore = hme.multiCore.GetCurrFuncId() > 0;

		_model.Image_bg.setActive(!_isMultiCore);
		_model.Image_bgMultiCore.setActive(_isMultiCore);
		
		_model.cardItem.setActive(!_isMultiCore);
		_model.multiCoreRoot.setActive(_isMultiCore);

		if (_isMultiCore)
		{
			RefreshMultiCore();
			_model.Button_help.setActive(false);
		}
		else
		{
			RefreshCardSkin();
			_model.Button_help.setActive(true);
		}
		
		// Sets allowClose after ConstData.CloseDelay; onClose ignores clicks until then and clears
		// the flag again when it closes.
		TimeDriver.instance.setTimeOut(()=>
		{
			this.allowClose = true;
		}, ConstData.CloseDelay);
		
		EventTracker.Instance().LogEvent("set_inner_in");

		_model.Text_version.setString(this.hme.hsystem.getVersionStr(false));

		// The switch images are redrawn from the stored audio states each time the panel opens.
		SwitchStatus(MainC.audio.musicSwitch, _model.game_music_Button_sound.transform.parent, true);
		SwitchStatus(MainC.audio.soundSwitch, _model.game_sound_Button_sound.transform.parent, true);

		ShockRush(true);
	}

	void RefreshCardSkin()
	{
		HGameC.playerUtil.CheckExpireSkin();
		this.cardSkinShowTool.showTab(this.isFront);
	}

	void RefreshMultiCore()
	{
		var multiCoreMainConfig = GMultiCoreMainConfig.getG(hme.multiCore.GetCurrFuncId());
		_model.Image_multiCore.load(multiCoreMainConfig.settingIcon);
	}
	void OnFacebookLink()
	{
		SdkMnager.Instance.OnFbPageClick();
	}

	void onRefreshLanguage()
	{
		_model.Button_email.setTextString(GTextEnum.EmailUs);
		_model.Button_end.setTextString(GTextEnum.EndGame);
		_model.Button_help.setTextString(GTextEnum.Help);
		this.cardSkinShowTool.refreshLanguage();
	}

	private void UnlockRoleSkinCallBack(object args)
	{
		if (args == null)
		{
			return;
		}

		//解锁的时候改成当前选中的的
		int[] _age = (int[])args;
		// The payload is an int array whose first element is the unlocked skin, which becomes the
		// selection.
		this.cardSkinShowTool.selectRoleSkinCallback(_age[0]);
	}

	void SelectRoleSkinCallback(object typeObj)
	{
		// The event payload must be a boxed int, or this cast throws.
		int type = (int)typeObj;
		this.cardSkinShowTool.selectRoleSkinCallback(type);
	}

	void OnSelectExperienceRoleSkin(object typeObj)
	{
		int type = (int) typeObj;
		this.cardSkinShowTool.selectRoleSkinCallback(type);
	}

	protected override void dispose()
	{
		base.dispose();
		if (null != this.cardSkinShowTool)
		{
			this.cardSkinShowTool.Dispose();
			this.cardSkinShowTool = null;
		}
	}

	// //切换开裆状态
	private void SwitchStatus(bool status, Transform conTrans, bool init = false)
	{
		//灰色图片
		conTrans.Find("Image_grey").gameObject.SetActive(!status);
		//绿色图片
		conTrans.Find("Image_green").gameObject.SetActive(status);
	}

	protected override void onExit()
	{
		base.onExit();
		if (this.cardSkinShowTool != null)
		{
			this.cardSkinShowTool.Hide();
		}
	}

	protected override void onResize()
	{
		base.onResize();
	}
	
	private void onMusic()
	{
		// Each toggle flips the stored state, redraws the grey/green images under the button's
		// parent, and plays sound 15.
		bool open = !MainC.audio.musicSwitch;
		MainC.audio.musicSwitch = open;

		SwitchStatus(open, _model.game_music_Button_sound.transform.parent);
		GMainC.audio.playSoundByID(15, true);

		EventTracker.Instance().Add("Status", open.ToString()).LogEvent("set_inner_music_switch");
	}

	private void onSound()
	{
		bool open = !MainC.audio.soundSwitch;
		MainC.audio.soundSwitch = open;

		SwitchStatus(open, _model.game_sound_Button_sound.transform.parent);
		GMainC.audio.playSoundByID(15, true);

		EventTracker.Instance().Add("Status", open.ToString()).LogEvent("set_inner_Sound_switch");
	}

	private void onShock()
	{
		// Unlike the audio switches, vibration is kept in playerSave under ConstData.vibrateSwich
		// and is applied to VibrationControl straight away.
		bool open = !HGameC.playerSave.getBool(ConstData.vibrateSwich);
		HGameC.playerSave.setBool(ConstData.vibrateSwich, open);
		VibrationControl.enable(open);

		SwitchStatus(open, _model.Button_shock.transform.parent);
		GMainC.audio.playSoundByID(15, true);

		EventTracker.Instance().Add("Status", open.ToString()).LogEvent("set_inner_shock_switch");
	}

	private void ShockRush(bool init = false)
	{
		// Only reads the saved vibration flag and redraws its images; nothing is changed.
		bool open = HGameC.playerSave.getBool(ConstData.vibrateSwich);
		SwitchStatus(open, _model.Button_shock.transform.parent, init);
	}

	private void onHelp()
	{
		EventTracker.Instance().LogEvent("set_inner_help");
		HGameUI.gameHelp.Open(false, true);
	}
	
	private void onEmailUs()
	{
		//隐藏 这里的点击的时候需要打开gm面板 显示gm文本提示
		HGameUI.emailGm.Open(false, true);
		EventTracker.Instance().LogEvent("set_inner_gm_email");
	}

	//点击关闭按钮
	private void onClose()
	{
		// Clicks that come before the delay set in onEnter are dropped.
		if(!allowClose)
		{
			return;
		}
		if(!_isMultiCore)
		{
			//记录一条命令
			HGameC.cardRecord.RecordCommand(CardRecordCommandType.SetInnerView, new int[] {2});
		}
		this.allowClose = false;
		this.cardSkinShowTool?.onClose();
		HGameUI.setInner.hide();
	}

	private void onEndGame()
	{
		// The panel hides first, whichever end path follows.
		this.hide();
		if(!_isMultiCore)
		{
			// Levels whose config useType is 22 end as Lost and record no command. Other levels
			// record SetInnerView 3 and then end with End.
			if (HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType == 22)
			{
				HGameC.card.GetCardSceneBase().gameOver(EnumDeclare.EndState.Lost);
				return;
			}

			HGameC.cardRecord.RecordCommand(CardRecordCommandType.SetInnerView, new int[] {3});
			HGameC.card.GetCardSceneBase().gameOver(EnumDeclare.EndState.End);
		}
		else
		{
			// In multi-core mode there is no card scene to end here, so the end-game panel is
			// opened instead.
			HGameUI.endGame.show(false,false);
		}
	}
}
