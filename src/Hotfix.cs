/*
 * These classes are game UI screens built on HGameUIBase, and each follows the same lifecycle.
 * createModel builds and stores the screen's model, init wires its buttons once, and onEnter fills
 * the screen from `_showArgs` each time it is shown. onExit stops any timers or tweens started on
 * enter. The screens are an unlock notice, a network-error dialog, a list of places to obtain a
 * currency, a loading spinner, and a login screen. The login screen sends the Play button to
 * Facebook, Apple, Google or visitor login, based on the platform saved on the device.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Facebook.Unity;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.support;
using GamePlus.utils;
using ShineEngine;
using Spine.Unity;
using System;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using TriPeaks.Card.Node.Tripeaks;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;

/// <summary>
/// Popup shown when a function unlocks. It expects the function id as the first show argument.
/// </summary>
public class HDeblockingUI : HGameUIBase
{
	private UIModel_deblockingUI _model;

	/// <summary>
	/// Set from the first show argument in onEnter. onClose passes it on so the outer screen plays
	/// the unlock effect on that function's icon.
	/// </summary>
	private int _funcId;

	public HPlayer hme = HGameC.player;

	protected override UIModel createModel()
	{
		return _model = new UIModel_deblockingUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button.click = onClose;
		_model.Text_tap.setString(GTextEnum.Click_to_close);
	}

	private void onClose()
	{
		// The outer screen's icon effect starts only when the player closes this popup, not when
		// it opens.
		hide();
		HGameUI.gameOuter.unlockFuncIconEffect(_funcId);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		GMainC.audio.playSoundByID(4);
		// With an empty argument array the labels and icon keep whatever they showed before, and
		// _funcId keeps its previous value.
		if (((object[])_showArgs).Length != 0)
		{
			_funcId = (int)((object[])_showArgs)[0];
			GFunctionConfig config = GFunctionConfig.getG(_funcId);
			_model.Text.setString(config.showName);
			_model.Text_desc.setString(config.desc);
			// Registered before load, so the image is resized to its native size once the icon
			// finishes loading.
			_model.center_Image_item.setOverFunc(delegate
			{
				_model.center_Image_item.image.SetNativeSize();
			});
			_model.center_Image_item.load(config.drawIcon);
			// Only function 66 also refreshes red point 17.
			if (_funcId == 66)
			{
				GameC.redPoint.refreshOne(17);
			}
		}
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
/// <summary>
/// Network-error dialog. It logs a ping result when shown and closes itself if the tutorial mask
/// appears.
/// </summary>
public class HErrorUI : HGameUIBase
{
	private UIModel_errorUI _model;

	public HPlayer hme = HGameC.player;

	/// <summary>
	/// -1 means no tutorial-check interval is running. onEnter starts one only in that state, so
	/// showing the dialog twice does not stack intervals.
	/// </summary>
	private int _timeIndex = -1;

	protected override UIModel createModel()
	{
		return _model = new UIModel_errorUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.bg_Button_close.click = hide;
		// Reconnect only hides the dialog.
		_model.Button_reconnect.click = delegate
		{
			hide();
		};
		_model.Button_reconnect.setTextString("Reconnect");
		// The close button is hidden, so Reconnect and the tutorial check are the only ways this
		// dialog closes.
		_model.bg_Button_close.setActive(false);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Sends the ping before the texts are set. The analytics event is logged later, from the
		// request callback.
		LogNet();
		_model.Text_title.setString(GTextEnum.Break_net_title);
		_model.Text_word.setString(GTextEnum.Break_net_tips);
		if (_timeIndex == -1)
		{
			_timeIndex = setInterval(checkTutorial, 300);
		}
	}

	private void LogNet()
	{
		// Pings the login HTTP server. The callback logs a network_abnormal_in event with the
		// local timestamp, local IP and the error string it received.
		string url = LocalSetting.loginHttpURL + "/ping";
		SdkMnager.Instance.GetRequest(url, delegate (string error, bool valid)
		{
			string timestamp = TimeUtil.GetLocalTms2().ToString() ?? "";
			string ipAddress = SdkMnager.GetLocalIPAddress();
			EventTracker.Instance().Add("ts", timestamp).Add("ip_address", ipAddress)
				.Add("error_code", error)
				.LogEvent("network_abnormal_in");
		});
	}

	protected override void onExit()
	{
		base.onExit();
		// Resetting to -1 after clearing lets the next onEnter start a fresh interval.
		if (_timeIndex > 0)
		{
			clearInterval(_timeIndex);
			_timeIndex = -1;
		}
	}

	/// <summary>
	/// Runs on the 300 interval set in onEnter and hides the dialog whenever the tutorial mask is
	/// showing.
	/// </summary>
	private void checkTutorial(int delay)
	{
		if (HGameC.tutorial.IsShowTutotialMask())
		{
			hide();
		}
	}
}
/// <summary>
/// Lists the activities and functions where a currency can be obtained. The currency id comes from
/// the first show argument.
/// </summary>
public class HJumpEntryUI : HGameUIBase
{
	/// <summary>
	/// funActivityId holds an activity id when isActivity is true and a function id otherwise.
	/// isUnlock is computed once, in initData.
	/// </summary>
	private class JumpEntry
	{
		public int funActivityId;

		public bool isActivity;

		public bool isUnlock;
	}

	private UIModel_jumpEntryUI _model;

	/// <summary>
	/// Rebuilt on every onEnter, so entries from a previous showing never remain.
	/// </summary>
	private SList<JumpEntry> jumpEntryList;

	public HPlayer hme = HGameC.player;

	protected override UIModel createModel()
	{
		return _model = new UIModel_jumpEntryUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button.click = hide;
		// The scroll view calls jumpEntryItemAction with a grid index and a data index whenever it
		// fills a grid.
		_model.rank_sScrollView.setDataAction(jumpEntryItemAction);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		jumpEntryList = new SList<JumpEntry>();
		// With no currency id the screen closes immediately.
		if (((object[])_showArgs).Length == 0)
		{
			hide();
		}
		else
		{
			initData();
		}
	}

	private void initData()
	{
		GCurrencyConfig currencyConfig = GCurrencyConfig.getG((int)((object[])_showArgs)[0]);
		// An unknown currency id also closes the screen.
		if (currencyConfig == null)
		{
			hide();
			return;
		}
		// Activity entries are added before function entries.
		for (int i = 0; i < currencyConfig.activityIDs.Length; i++)
		{
			JumpEntry jumpEntry = new JumpEntry();
			jumpEntry.funActivityId = currencyConfig.activityIDs[i];
			jumpEntry.isActivity = true;
			jumpEntry.isUnlock = hme.hactivity.checkCanJoinActivityForG(currencyConfig.activityIDs[i]);
			jumpEntryList.add(jumpEntry);
		}
		for (int j = 0; j < currencyConfig.functionIDs.Length; j++)
		{
			JumpEntry functionEntry = new JumpEntry();
			functionEntry.funActivityId = currencyConfig.functionIDs[j];
			functionEntry.isActivity = false;
			functionEntry.isUnlock = hme.func.isFunctionOpen(currencyConfig.functionIDs[j]);
			jumpEntryList.add(functionEntry);
		}
		// CheckJump moves unlocked entries ahead of locked ones.
		jumpEntryList.sort(CheckJump);
		_model.rank_sScrollView.setDataList(jumpEntryList);
	}

	/// <summary>
	/// Orders only by unlock state. If a is unlocked and b is locked it returns -1, so a comes
	/// first. Two entries with the same state compare as 0.
	/// </summary>
	private static int CheckJump(JumpEntry a, JumpEntry b)
	{
		if (a.isUnlock && !b.isUnlock)
		{
			return -1;
		}
		if (!a.isUnlock && b.isUnlock)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// index picks the reusable grid and dataIndex picks the entry. Every branch sets the lock
	/// image and the click handler again, because a grid may still hold a previous entry's handler.
	/// </summary>
	private void jumpEntryItemAction(int index, int dataIndex)
	{
		JumpEntry jumpEntry = jumpEntryList[dataIndex];
		UIElement_jumpEntryItem grid = _model.rank_sScrollView.getGrid(index);
		// Turned on so the background receives clicks in both states.
		grid.bg.image.raycastTarget = true;
		if (jumpEntry.isActivity)
		{
			GActivityConfig activityConfig = GActivityConfig.getG(jumpEntry.funActivityId);
			GFunctionConfig activityFunctionConfig = GFunctionConfig.getG(activityConfig.functionID);
			grid.Image_icon.load(activityFunctionConfig.drawIcon);
			grid.Text.setString(activityConfig.displayName);
			if (jumpEntry.isUnlock)
			{
				grid.Image_lock.setActive(false);
				grid.bg.click = delegate
				{
					// An activity with no entry in activityIDToUIIDdic does nothing when clicked.
					if (UIConfig.activityIDToUIIDdic.contains(jumpEntry.funActivityId))
					{
						GameUIBase activityUI = HGameC.ui.getUIByID(UIConfig.activityIDToUIIDdic.get(jumpEntry.funActivityId));
						// Opens the mapped UI through WinManager, with the activity's function id
						// as its argument.
						WinManager.Instance.OpenWin(activityUI, true, -1, new object[1] { activityConfig.functionID });
					}
				};
			}
			else
			{
				grid.Image_lock.setActive(true);
				grid.bg.click = delegate
				{
					// This default tip is replaced by the first unmet condition found below.
					string text = GTextEnum.Jump_lock_tip;
					// The open level is checked first. Join conditions are examined only when the
					// player meets it.
					if (hme.hrole.getHPartData().levelLevel < activityConfig.openLevel)
					{
						text = string.Format(GTextEnum.Jump_lock_tip_level, activityConfig.openLevel);
					}
					else
					{
						// Each row is [type, value]. Type 100 compares the player's level to
						// value, and type 101 requires building task `value` to be complete. The
						// loop stops at the first unmet condition that produces a message.
						for (int i = 0; i < activityConfig.joinConditions.Length; i++)
						{
							if (activityConfig.joinConditions[i][0] == 100 && hme.hrole.getHPartData().levelLevel < activityConfig.joinConditions[i][1])
							{
								text = string.Format(GTextEnum.Jump_lock_tip_level, activityConfig.joinConditions[i][1]);
								break;
							}
							if (activityConfig.joinConditions[i][0] == 101)
							{
								int taskId = activityConfig.joinConditions[i][1];
								if (!hme.building.getHPartData().completeSets.contains(taskId))
								{
									GBuildingTaskConfig taskConfig = GBuildingTaskConfig.getG(taskId);
									// A task id with no config is skipped, and the loop moves on
									// to the next condition.
									if (taskConfig != null)
									{
										// The tip is memory type 1's lockTips, formatted with the
										// task description and then passed through replaceText
										// with 20.
										string lockText = string.Format(GMemoryTypeConfig.getG(1).lockTips, taskConfig.getDescribe());
										text = BaseC.logic.replaceText(20, lockText);
										break;
									}
								}
							}
						}
					}
					HGameUI.getTips().showText(text, new Vector3(0f, 0f, 0f), 1200);
				};
			}
		}
		else
		{
			GFunctionConfig functionConfig = GFunctionConfig.getG(jumpEntry.funActivityId);
			grid.Image_icon.load(functionConfig.drawIcon);
			grid.Text.setString(functionConfig.showName);
			if (jumpEntry.isUnlock)
			{
				grid.Image_lock.setActive(false);
				grid.bg.click = delegate
				{
					// Function 323 opens a random map task instead of a UI.
					if (functionConfig.id == 323)
					{
						HGameC.player.building.OpenMapTaskRandom();
					}
					else
					{
						// Every other unlocked function is opened with showUIByTypeArgs(1, id).
						HGameC.ui.showUIByTypeArgs(1, functionConfig.id);
					}
				};
			}
			else
			{
				grid.Image_lock.setActive(true);
				grid.bg.click = delegate
				{
					string text = GTextEnum.Jump_lock_tip;
					// Same search as the activity case, but over openConditions, with type 103 for
					// building tasks and no separate open-level check.
					for (int i = 0; i < functionConfig.openConditions.Length; i++)
					{
						if (functionConfig.openConditions[i][0] == 100 && hme.hrole.getHPartData().levelLevel < functionConfig.openConditions[i][1])
						{
							text = string.Format(GTextEnum.Jump_lock_tip_level, functionConfig.openConditions[i][1]);
							break;
						}
						if (functionConfig.openConditions[i][0] == 103)
						{
							int taskId = functionConfig.openConditions[i][1];
							if (!hme.building.getHPartData().completeSets.contains(taskId))
							{
								GBuildingTaskConfig taskConfig = GBuildingTaskConfig.getG(taskId);
								if (taskConfig != null)
								{
									string lockText = string.Format(GMemoryTypeConfig.getG(1).lockTips, taskConfig.getDescribe());
									text = BaseC.logic.replaceText(20, lockText);
									break;
								}
							}
						}
					}
					HGameUI.getTips().showText(text, new Vector3(0f, 0f, 0f), 1200);
				};
			}
		}
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
/// <summary>
/// Loading overlay with an endlessly spinning image. A close button appears if loading runs longer
/// than the timeout.
/// </summary>
public class HLoadingUI : HGameUIBase
{
	private UIModel_loadingUI _model;

	/// <summary>
	/// Angle driven by the tween and copied to the image's Z rotation on each update.
	/// </summary>
	private float rote;

	private RectTransform loadImgTrans;

	/// <summary>
	/// Created on the first onEnter only. Later showings replay it, and onExit pauses it.
	/// </summary>
	private Tween rotate;

	public HPlayer hme = HGameC.player;

	private int showBtnTag = -1;

	protected override UIModel createModel()
	{
		return _model = new UIModel_loadingUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		loadImgTrans = _model.Image.transform;
		_model.Button.click = Close;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	private void Close()
	{
		hide();
	}

	protected override void onEnter()
	{
		base.onEnter();
		_model.Button.setActive(false);
		// The close button stays hidden for the first 4000 of each showing.
		showBtnTag = setTimeOut(delegate
		{
			_model.Button.setActive(true);
		}, 4000);
		// Reuses the paused tween instead of building a second one.
		if (rotate != null)
		{
			rotate.Play();
			return;
		}
		// Tweens rote to -360 over 1 second, linearly, and SetLoops(-1) repeats it forever. Each
		// restart jumps back to the start angle of 0, which is the same orientation as -360, so
		// the spin looks continuous.
		rotate = DOTween.To(() => rote, delegate (float x)
		{
			rote = x;
		}, -360f, 1f).SetEase(Ease.Linear).OnUpdate(delegate
		{
			loadImgTrans.eulerAngles = new Vector3(0f, 0f, rote);
		})
			.SetLoops(-1);
	}

	protected override void onExit()
	{
		base.onExit();
		// Paused rather than killed, so the next onEnter can call Play on it.
		rotate.Pause();
		if (showBtnTag != -1)
		{
			clearTimeOut(showBtnTag);
		}
	}

	protected override void onResize()
	{
		base.onResize();
	}
}
/// <summary>
/// Title/login screen. It picks the Play label from saved account data, animates the buttons, and
/// sends Play to the login path for the saved platform.
/// </summary>
public class HLoginUI : HGameUIBase
{
	private UIModel_loginUI _model;

	public HPlayer hme = HGameC.player;

	private int appearTag = -1;

	private Vector3 rightPos;

	private Vector3 bottomPos;

	private GameObject test;

	/// <summary>
	/// Interval handle from RefreshAttr, cleared through ClearRefreshAttrInterval.
	/// </summary>
	private int RefreshAttrIndex = -1;

	private SkeletonGraphic _giftSkeleAnim;

	/// <summary>
	/// Captured in init. showSaveBtn moves the Play button relative to this position.
	/// </summary>
	private Vector3 btnOriginPos;

	protected override UIModel createModel()
	{
		return _model = new UIModel_loginUI();
	}

	protected override void registLogics()
	{
	}

	protected override void init()
	{
		base.init();
		_model.bottom_Button.click = OnPlayClick;
		_model.bottom_Button_save.click = onSaveClick;
		_model.set_Button_gm.click = OnContactUs;
		_model.set_set.click = onClickSet;
		_model.set_Button_music.click = onClickMusic;
		_model.set_Button_sound.click = onClickSound;
		// dispose removes these same four handlers, so every subscription added here needs a
		// matching removal there.
		FacebookSup.FbLoginHandler += FacebookSup_fbLoginHandler;
		FacebookSup.OnFbLoginFail += FacebookSupFail;
		AppleSup.loginResult += AppleSupFail;
		GoogleSignInSup.loginResult += GoogleSupFail;
		btnOriginPos = _model.bottom_Button.transform.localPosition;
		GMainC.audio.playSoundByID(331);
		PlayerUtil.ForbidAds();
	}

	protected override void onRefreshLanguage()
	{
		base.onRefreshLanguage();
	}

	protected override void dispose()
	{
		base.dispose();
		FacebookSup.FbLoginHandler -= FacebookSup_fbLoginHandler;
		FacebookSup.OnFbLoginFail -= FacebookSupFail;
		AppleSup.loginResult -= AppleSupFail;
		GoogleSignInSup.loginResult -= GoogleSupFail;
	}

	private void OnAnounceClick()
	{
		RequestAnnounce();
	}

	private void onSaveClick()
	{
		HGameUI.connectFb.show(true);
	}

	private void OnContactUs()
	{
		HGameUI.emailGm.show(false);
	}

	private void onClickSet()
	{
		// Toggles the settings panel and refreshes both switch icons from the current audio state.
		_model.set_open.setActive(!_model.set_open.gameObject.activeSelf);
		ShowSound(MainC.audio.soundSwitch);
		ShowMusic(MainC.audio.musicSwitch);
	}

	private void onClickSound()
	{
		// Flips the stored sound switch. The "closed" overlay is visible while sound is off.
		bool isOn = (MainC.audio.soundSwitch = !MainC.audio.soundSwitch);
		ShowSound(isOn);
		EventTracker.Instance().Add("Status", isOn.ToString() ?? "").LogEvent("set_out_Sound_switch");
	}

	private void ShowMusic(bool isOpen)
	{
		_model.Button_musicClose.gameObject.SetActive(!isOpen);
	}

	private void ShowSound(bool isOpen)
	{
		_model.Button_soundClose.gameObject.SetActive(!isOpen);
	}

	private void onClickMusic()
	{
		bool isOn = (MainC.audio.musicSwitch = !MainC.audio.musicSwitch);
		ShowMusic(MainC.audio.musicSwitch);
		EventTracker.Instance().Add("Status", isOn.ToString() ?? "").LogEvent("set_out_music_switch");
	}

	/// <summary>
	/// Buttons are deactivated here and then reactivated by playTween, which scales them up from
	/// zero.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		hme.hsystem.refreshInternetIP();
		BaseSetting.isHotfixIng = false;
		if (BaseSetting.useEditorDefineID && OsUtil.IsEditor())
		{
			HGameC.loginController.saveLocalPlatform(EditorHelper.Ins.selfDefineId, EditorHelper.Ins.selfDefinePlatform, false);
		}
		_model.set_open.setActive(false);
		_model.bottom_Button.setActive(false);
		_model.bottom_Button_save.setActive(false);
		_model.set_set.setActive(false);
		playTween();
		MainC.audio.musicVolume = 0.5f;
		_model.bottom_Button_save.setTextString(GTextEnum.Save_progress);
		// No saved uid gives "Quick play", a non-visitor platform gives "Play", and a visitor
		// account goes to ShowYoukeBtns.
		string platform = MainC.save.getString(ConstData.USER_PLATFORM);
		if (string.Empty == MainC.save.getString(ConstData.USER_UID))
		{
			_model.bottom_Button.setTextString(GTextEnum.Quick_play);
		}
		else if (!"visitor".Equals(platform))
		{
			_model.bottom_Button.setTextString(GTextEnum.Play);
		}
		else
		{
			ShowYoukeBtns();
		}
		// The conflict flag is cleared before login starts, so the automatic login runs only once
		// per flag set.
		if (PlayerUtil.BindConflict)
		{
			PlayerUtil.BindConflict = false;
			StartLogin();
		}
		SdkMnager.notifyUtils.CleanNotification();
		if (OsUtil.IsIos())
		{
			SdkMnager.FirebasePush.Utils.init();
		}
		// Any exception from link handling is swallowed, so the rest of onEnter still runs.
		try
		{
			DelayCheckCode();
		}
		catch (Exception)
		{
		}
		SdkMnager.valdazoSup.InitTestAppflyerInfo();
	}

	/// <summary>
	/// If the dynamic link already has a URL, activation is checked only in the editor. Otherwise
	/// Application.absoluteURL is stored as the link, and activation is checked if a player exists.
	/// </summary>
	public void DelayCheckCode()
	{
		SdkMnager.DynamicLinks.Init();
		if (SdkMnager.DynamicLinks.urlOriginalString.Length > 0)
		{
			if (OsUtil.IsEditor())
			{
				GGameC.playerUtil.CheckActivation();
			}
		}
		else
		{
			string absoluteURL = Application.absoluteURL;
			if (!string.IsNullOrEmpty(absoluteURL))
			{
				SdkMnager.DynamicLinks.urlOriginalString = absoluteURL;
				if (PlayerUtil.IsPlayerExist())
				{
					HGameC.playerUtil.CheckActivation();
				}
			}
		}
	}

	private void DeferLink()
	{
		// Runs only off-editor, when the FirstLanuch pref is 1.
		int firstLaunch = PlayerPrefs.GetInt(ConstData.FirstLanuch, 0);
		if (!OsUtil.IsEditor() && firstLaunch == 1)
		{
			FB.Mobile.FetchDeferredAppLinkData(DeepLinkCallback);
		}
	}

	private void DeepLinkCallback(IAppLinkResult result)
	{
		if (!OsUtil.IsEditor())
		{
			Ctrl.log("DeferLink,result:" + result.RawResult);
			EventTracker.Instance().Add("RawResult", result.RawResult).LogEvent("DeferLink");
		}
	}

	private void RefreshAttr()
	{
		if (PlayerPrefs.GetInt(ConstData.FirstLanuch, 0) == 1 && !OsUtil.IsEditor())
		{
			// Under the same first-launch condition, refreshes attribution every 2000 on
			// TimeDriver.
			RefreshAttrIndex = TimeDriver.instance.setInterval(delegate
			{
				HGameC.playerUtil.RefreshAttr();
			}, 2000);
		}
	}

	public void ClearRefreshAttrInterval()
	{
		TimeDriver.instance.clearInterval(RefreshAttrIndex);
	}

	/// <summary>
	/// Buttons scale in over 0.6 seconds. 700 later a pulse starts, repeating every 4000.
	/// </summary>
	private void playTween()
	{
		_model.bottom_Button.setActive(true);
		_model.bottom_Button_save.setActive(true);
		_model.set_set.setActive(true);
		ShowFbBtn();
		doTweenAppear(_model.bottom_Button.transform);
		doTweenAppear(_model.bottom_Button_save.transform);
		doTweenAppear(_model.set_set.transform);
		setTimeOut((Action)delegate
		{
			setInterval(buttonInterval, 4000);
		}, 700);
	}

	private void doTweenAppear(Transform ts)
	{
		ts.localScale = Vector3.zero;
		ts.DOScale(Vector3.one, 0.6f);
	}

	/// <summary>
	/// The Play button pulses first and the save button follows 400 later.
	/// </summary>
	private void buttonInterval(int delay)
	{
		doButtonInterval(_model.bottom_Button.transform);
		setTimeOut(delegate
		{
			doButtonInterval(_model.bottom_Button_save.transform);
		}, 400);
	}

	/// <summary>
	/// Scale goes 1.04 (0.25s), then 0.96 (0.2s), then 1.02 (0.2s), then back to 1 (0.15s), for 0.8
	/// seconds in total.
	/// </summary>
	private void doButtonInterval(Transform ts)
	{
		Sequence sequence = DOTween.Sequence();
		TweenerCore<Vector3, Vector3, VectorOptions> t = ts.DOScale(new Vector3(1.04f, 1.04f, 1f), 0.25f);
		sequence.Append(t);
		t = ts.DOScale(new Vector3(0.96f, 0.96f, 1f), 0.2f);
		sequence.Append(t);
		t = ts.DOScale(new Vector3(1.02f, 1.02f, 1f), 0.2f);
		sequence.Append(t);
		t = ts.DOScale(Vector3.one, 0.15f);
		sequence.Append(t);
	}

	/// <summary>
	/// A new device logs in directly. With the repeat flag set or a visitor platform, the repeat
	/// flag is cleared before login. If no visitor account exists, login waits for OK on the alert,
	/// and cancel does nothing.
	/// </summary>
	private void OnPlayClick()
	{
		if (HGameC.playerUtil.IsNewDevice())
		{
			StartLogin();
			return;
		}
		string platform = MainC.save.getString(ConstData.USER_PLATFORM);
		if (HGameC.playerUtil.GetRpeatStatus() || "visitor".Equals(platform))
		{
			if (HGameC.playerUtil.HaveVisitorAccount())
			{
				HGameC.playerUtil.SetRepeatLogin(false);
				StartLogin();
			}
			else
			{
				HGameUI.alert2.showAlert2("", GTextEnum.Create_account_tip, GTextEnum.Ok, delegate
				{
					HGameC.playerUtil.SetRepeatLogin(false);
					StartLogin();
				}, delegate
				{
				});
			}
		}
		else
		{
			StartLogin();
		}
	}

	/// <summary>
	/// Logs login_start, then dispatches on the saved platform. Empty, visitor or any other value
	/// goes to OnDefaultClick.
	/// </summary>
	private void StartLogin()
	{
		SdkMnager.thinkData.LogLoginEvent("login_start");
		string platform = MainC.save.getString(ConstData.USER_PLATFORM);
		switch (platform)
		{
		case "facebook":
			OnFbClick();
			break;
		case "apple":
			OnAppleClick();
			break;
		case "google":
			OnGoogleClick();
			break;
		default:
			OnDefaultClick(platform);
			break;
		}
	}

	private void OnFbClick()
	{
		HGameC.loginController.LoginOnClickFb();
	}

	private void OnAppleClick()
	{
		HGameC.loginController.LoginOnAppleClick();
	}

	private void OnGoogleClick()
	{
		HGameC.loginController.LoginOnGoogleClick();
	}

	private void OnDefaultClick(string platform)
	{
		GamePlusLog.Instance.LogOnece("tutorial_click_play");
		string uid = MainC.save.getString(ConstData.USER_UID);
		// An empty uid or platform, or a visitor platform, becomes a visitor login with the device
		// UUID, unless USER_UID_RESET is set. In that case the platform stays as saved.
		if ((string.Empty == uid || string.Empty == platform || platform == "visitor") && !MainC.save.getBool(ConstData.USER_UID_RESET))
		{
			platform = "visitor";
			HGameC.loginController.saveLocalPlatform(DeviceUtils.GetUuid(), "visitor", false);
		}
		int loadingTypeByPlatform = GetLoadingTypeByPlatform(platform);
		// The actual login call runs inside the loading callback.
		HGameUI.loadScene.showLoad(2, delegate
		{
			switch (platform)
			{
			case "visitor":
				HGameC.loginController.LoginSever();
				break;
			case "facebook":
				HGameC.loginController.LoginFacebook();
				break;
			case "apple":
				HGameC.loginController.LoginApple();
				break;
			case "google":
				HGameC.loginController.LoginGoogle();
				break;
			}
		}, loadingTypeByPlatform);
	}

	/// <summary>
	/// visitor is 1, facebook 2, apple 3, google 9. Any other platform gives -1.
	/// </summary>
	private int GetLoadingTypeByPlatform(string platform)
	{
		int result = -1;
		switch (platform)
		{
		case "visitor":
			result = 1;
			break;
		case "facebook":
			result = 2;
			break;
		case "apple":
			result = 3;
			break;
		case "google":
			result = 9;
			break;
		}
		return result;
	}

	private void ShowFbBtn()
	{
		string platform = MainC.save.getString(ConstData.USER_PLATFORM);
		// An empty platform counts as visitor. Visitors see the save button, and other platforms
		// see the account-record text instead.
		bool isVisitor = "visitor".Equals(platform) || platform.Equals("");
		showSaveBtn(isVisitor);
		_model.bottom_Text.setActive(!isVisitor);
		_model.bottom_Text.setString(GTextEnum.Account_record_tips);
	}

	private void RequestAnnounce()
	{
	}

	public void ShowYoukeBtns()
	{
		if (!OsUtil.IsEditor())
		{
			string text = "";
			// When USER_UID_RESET is set, the saved uid is kept. Otherwise the device UUID becomes
			// the visitor id.
			text = (MainC.save.getBool(ConstData.USER_UID_RESET) ? MainC.save.getString(ConstData.USER_UID) : DeviceUtils.GetUuid());
			HGameC.loginController.saveLocalPlatform(text, "visitor", false);
		}
		_model.bottom_Button.setTextString(GTextEnum.Play);
		showSaveBtn(show: true);
		_model.bottom_Text.setActive(false);
	}

	public void FacebookSup_fbLoginHandler(IResult result)
	{
		Debug.Log("HLoginUI FacebookSup_fbLoginHandler Hide");
		hide();
	}

	/// <summary>
	/// A failed third-party login falls back to a visitor account on the device UUID and refreshes
	/// the buttons. The Apple and Google handlers do the same only when result is false.
	/// </summary>
	public void FacebookSupFail(string reson)
	{
		HGameUI.loadScene.hideLoad();
		Debug.Log("HLoginUI FacebookSupFail show all login option");
		HGameUI.getTips().showText("Login failed please try again later", new Vector3(0f, 0f, 0f), 1200);
		HGameC.loginController.saveLocalPlatform(DeviceUtils.GetUuid(), "visitor", false);
		ShowFbBtn();
	}

	public void AppleSupFail(bool result)
	{
		if (!result)
		{
			HGameUI.loadScene.hideLoad();
			Debug.Log("HLoginUI AppleSupFail do nothing show all login option");
			HGameUI.getTips().showText("Login failed please try again later", new Vector3(0f, 0f, 0f), 1200);
			HGameC.loginController.saveLocalPlatform(DeviceUtils.GetUuid(), "visitor", false);
			ShowFbBtn();
		}
	}

	public void GoogleSupFail(bool result)
	{
		if (!result)
		{
			HGameUI.loadScene.hideLoad();
			Debug.Log("HLoginUI GoogleSignInSupFail do nothing show all login option");
			HGameUI.getTips().showText("Login failed please try again later", new Vector3(0f, 0f, 0f), 1200);
			HGameC.loginController.saveLocalPlatform(DeviceUtils.GetUuid(), "visitor", false);
			ShowFbBtn();
		}
	}

	private void showSaveBtn(bool show)
	{
		_model.bottom_Button_save.setActive(show);
		// With show false, the button moves 100 units down from btnOriginPos. With show true, it
		// returns to that position.
		_model.bottom_Button.transform.localPosition = btnOriginPos - new Vector3(0f, show ? 0 : 100);
	}

	protected override void onExit()
	{
		base.onExit();
		if (appearTag != -1)
		{
			clearTimeOut(appearTag);
			appearTag = -1;
		}
	}

	protected override void onResize()
	{
		base.onResize();
	}
}
