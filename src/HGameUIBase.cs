/*
 * Base for game windows, layered on GameUIBase. initModelObject parents the window under the UI
 * root, takes its canvas sort order from the config layer, centres it at the screen size and
 * applies safe areas. onEnter reads efq from the first int show argument, logs the entry, reports
 * the function entered, reapplies localized texts and fires a guide event. showOverEx and hideOver
 * load animator controllers by path to play open and close animations; hideOver holds back the
 * real hide until the close tween ends unless hideCancel runs first. The timer wrappers refuse to
 * schedule while the window is hidden. The initTime helpers share one interval handle and one
 * remaining-time value for a per-second countdown.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GamePlus.manager;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏UI基类
/// </summary>
public class HGameUIBase : GameUIBase
{
	public HPlayer me = HGameC.player;
	/// <summary>
	/// Set by hideCancel so that a pending close animation does not call base.hideOver a second
	/// time. It is reset at the start of every hideOver.
	/// </summary>
	private bool isHandCancel;
	/// <summary>
	/// Computed in preHide. The close animation plays only when WinManager reports zero windows at
	/// that moment.
	/// </summary>
	protected bool needCloseAim;
	protected int efq;
	/// <summary>
	/// efq (the function id from the first int show argument) under the names the windows read it by.
	/// </summary>
	protected int functionId { get { return efq; } set { efq = value; } }
	protected int _functionID { get { return efq; } set { efq = value; } }
	protected int funcID { get { return efq; } set { efq = value; } }
	protected int funcId { get { return efq; } }
	protected int _funcID { get { return efq; } }
	protected int instanceId { get { return efq; } }
	/// <summary>
	/// The text logic (BaseC.logic).
	/// </summary>
	protected BaseLogicControl logic { get { return BaseC.logic; } }
	/// <summary>
	/// Interval handle for the countdown. clearTime treats only positive values as live and then
	/// stores -1.
	/// </summary>
	private int _timeIndex;
	/// <summary>
	/// Remaining countdown time in milliseconds, shared by both interval-based initTime variants.
	/// </summary>
	private long _currentTime;
	
	protected override void init()
	{
		base.init();
		SetAllTextEnumCom();
	}

	public virtual void OnMaskClick()
	{
		hide();
	}

	// 设置所有资源文本
	private void SetAllTextEnumCom()
	{
		// Without arguments, GetComponentsInChildren skips inactive objects. Text components under
		// hidden children keep their old string until this runs again while they are active.
		TextEnumCom[] allTextEnums = _smodel.transform.GetComponentsInChildren<TextEnumCom>();
		if (allTextEnums != null && allTextEnums.Length > 0)
		{
			for (int i = 0; i < allTextEnums.Length; i++)
			{
				allTextEnums[i].SetString();
			}
		}
	}

	protected override void uiAdaptive()
	{
		base.uiAdaptive();
		// Safe-area fitting applies only when the window has a direct child named root; other
		// windows skip it.
		RectTransform rootTran = _smodel.transform.Find("root") as RectTransform;
		if (rootTran != null)
		{
			SafeAreaMatch.SafeAreaTran(rootTran);
			SafeAreaCom[] safes = rootTran.GetComponentsInChildren<SafeAreaCom>();
			if (safes != null && safes.Length > 0)
			{
				for (int i = 0; i < safes.Length; i++)
				{
					safes[i].SetSafeArea();
				}
			}
		}
	}

	protected override void initModelObject()
	{
		Canvas canvas = _modelObject.GetComponent<Canvas>();
		if (canvas != null)
		{
			canvas.worldCamera = UIControl.getUICamera().GetComponent<Camera>();
			canvas.overrideSorting = true;
			// Each window's canvas sorts by its config layer, so a higher layer draws above a
			// lower one.
			canvas.sortingOrder = _config.layer;
		}

		_modelObject.GetComponent<RectTransform>().SetParent(UIControl.getUIRoot().transform, false);
		_modelObject.layer = (int)UIControl.getUILayer();
		_modelObject.transform.localPosition = Vector3.zero;
		_modelObject.transform.localScale = Vector3.one;
		_modelObject.transform.localRotation = Quaternion.identity;

		//全部重置成中点,把UI元素放置为 屏幕的比列摆放
		RectTransform trs = (RectTransform) _modelObject.transform;
		trs.anchoredPosition3D = Vector3.zero;
		trs.pivot = new Vector2(0.5f, 0.5f);
		trs.anchorMin = new Vector2(0.5f, 0.5f);
		trs.anchorMax = new Vector2(0.5f, 0.5f);
		// The anchors are centred rather than stretched, so the window keeps the BaseSetting real
		// width and height instead of following its parent's size.
		trs.sizeDelta = new Vector2(BaseSetting.Real_Width, BaseSetting.Real_Height);
		uiAdaptive();
	}

	protected override void onEnter()
	{
		base.onEnter();
		if (_showArgs != null && _showArgs.Length > 0)
		{
			// If the first argument is missing or not an int, efq keeps whatever value it held
			// from an earlier show.
			if (_showArgs[0] is int)
			{
				efq = (int) _showArgs[0];
			}
		}

		me.log(LogType.Normal, "onEnter一个UI", id);
		// Reads efq, so it has to follow the assignment above.
		LogEnterFunction();
		onRefreshLanguage();
		GameC.guide.triggerEvent(GameEventType.OnUIOpen, id);
	}

	protected override void onExit()
	{
		base.onExit();
		me.log(LogType.Normal, "onExit一个UI", id);
	}

	protected override void preHide()
	{
		needCloseAim = WinManager.Instance.winCount() == 0;
		base.preHide();
	}

	protected override void showOverEx()
	{
		GameC.guide.triggerEvent(GameEventType.OnUIOpenOver, id);
		HUIConfig config = _config as HUIConfig;
		SdkMnager.FirebasePush.SetCustomKey("showOverEx",
			string.Format("name:{0}_{1}", config.name, config.id));
		if (_smodel != null)
		{
			Transform aniTrans = FindTran(_smodel.transform, "animator");
			if (null != aniTrans)
			{
				if (config.openAnim > 0)
				{
					string strPath = GWinAnimTypeConfig.getG(config.openAnim).path;
					//--替换蒙太奇动画需要延迟播放
					if(config.openAnim == 7)
					{
						aniTrans.gameObject.SetActive(false);
					}
					LoadControl.loadOne(strPath, () =>
					{
						// Reactivating here undoes the hide done above for animation 7, so that
						// node stays hidden until its controller has loaded.
						aniTrans.gameObject.SetActive(true);
						RuntimeAnimatorController rc =
							LoadControl.getResource(strPath) as RuntimeAnimatorController;
						Animator animator = aniTrans.GetComponent<Animator>();
						if (null == animator)
						{
							animator = aniTrans.gameObject.AddComponent<Animator>();
						}

						animator.runtimeAnimatorController = rc;
						// The state length is in seconds and is turned into milliseconds; for
						// example, a 0.5 s state schedules onEnterAniComplete after 500 ms. The
						// setTimeOut wrapper returns -1 and skips this if the window is no longer
						// shown.
						float duration = animator.GetCurrentAnimatorStateInfo(0).length * 1000;
						setTimeOut(onEnterAniComplete, (int)duration);
					});
				}

				// This runs at once whether or not an open animation is configured, so the
				// animator node always gets the window's sort layer.
				Tripeaks.Utils.SpineUtils.SetLayer(aniTrans, _config.layer);
			}
		}
	}

	protected override void showCancel()
	{
	}

	protected virtual void onEnterAniComplete()
	{
	}

	protected override void hideOver()
	{
		GameC.guide.triggerEvent(GameEventType.OnUICloseOver, id);
		isHandCancel = false;
		// While a hotfix is running, the close animation and the crash-report key are skipped and
		// the hide completes at once.
		if (BaseSetting.isHotfixIng)
		{
			base.hideOver();
			return;
		}

		HUIConfig config = _config as HUIConfig;
		SdkMnager.FirebasePush.SetCustomKey("hideOver",
			string.Format("name:{0}_{1}", config.name, config.id));
		if (_smodel != null && (config.closeAnim > 0 & needCloseAim))
		{
			Transform aniTrans = FindTran(_smodel.transform, "animator");
			if (null != aniTrans)
			{
				string strPath = GWinAnimTypeConfig.getG(config.closeAnim).path;
				LoadControl.loadOne(strPath, () =>
				{
					// Unity's overloaded null check is also true for a destroyed transform, so a
					// window torn down during loading stops here.
					if (aniTrans == null)
						return;
					RuntimeAnimatorController rc =
						LoadControl.getResource(strPath) as RuntimeAnimatorController;
					Animator animator = aniTrans.GetComponent<Animator>();
					if (null == animator)
					{
						animator = aniTrans.gameObject.AddComponent<Animator>();
					}

					animator.runtimeAnimatorController = rc;

					// The default is 0.2 s when the controller is missing or has no clips;
					// otherwise the first clip's length is used.
					float duration = 0.2f;
					if (rc != null && rc.animationClips.Length > 0 && rc.animationClips[0] != null)
					{
						duration = rc.animationClips[0].length;
					}
					//动画播放完z轴一定会在0
					aniTrans.DOLocalMoveZ(0, duration).onComplete = () =>
					{
						// If hideCancel has run meanwhile, it has already finished the hide, so
						// the tween must not finish it again.
						if (isHandCancel == false)
						{
							base.hideOver();
						}
					};
				});
			}
			else
			{
				base.hideOver();
			}
		}
		else
		{
			base.hideOver();
		}
	}

	protected override void hideCancel()
	{
		isHandCancel = true;
		base.hideOver();
	}

	public virtual void Open(bool isSub = false, params object[] args)
	{
		// Opening a window that is already shown does nothing. A non-sub open still becomes a sub
		// window when WinManager has a float window. Priority -1 is passed in both cases.
		if (isShow)
		{
			return;
		}
		if (isSub)
		{
			WinManager.Instance.OpenWin(this, true, -1, args);
		}
		else
		{
			bool isF = WinManager.Instance.HaveFloatWindow();
			WinManager.Instance.OpenWin(this, isF, -1, args);
		}
	}

	//不要删，滑动解锁界面上线初期与Open不一样，指引执行中打滑动解锁
	public void Open2(bool isSub = false, params object[] args)
	{
		// Unlike Open, this refuses to open while the outer game screen is guiding, and it does
		// not check isShow.
		if (HGameUI.gameOuter.isGuiding())
		{
			return;
		}
		WinManager.Instance.OpenWin(this, isSub, -1, args);
	}

	public void OpenWithPriority(bool isSub, int priority, params object[] args)
	{
		WinManager.Instance.OpenWin(this, isSub, priority, args);
	}
	protected virtual void onRefreshLanguage()
	{
		SetAllTextEnumCom();
	}

	public override bool escHide()
	{
		// This always reports the escape key as handled, even if the window plays a close
		// animation.
		base.hide();
		return true;
	}

	protected new int setTimeOut(Action func, int delay)
	{
		// These wrappers return -1 and schedule nothing while the window is hidden. clearTime
		// ignores -1, so callers can store the result directly.
		if (!isShow)
			return -1;

		return base.setTimeOut(func, delay);
	}

	protected new int setIntervalFixed(Action func, int delay)
	{
		if (!isShow)
			return -1;

		return base.setIntervalFixed(func, delay);
	}

	protected new int setInterval(Action<int> func, int delay)
	{
		if (!isShow)
			return -1;

		return base.setInterval(func, delay);
	}

	protected new int setFrame(Action<int> func)
	{
		if (!isShow)
			return -1;

		return base.setFrame(func);
	}

	protected new int setFixedUpdate(Action func)
	{
		if (!isShow)
			return -1;

		return base.setFixedUpdate(func);
	}

	protected new int setUpdate(Action func)
	{
		if (!isShow)
			return -1;

		return base.setUpdate(func);
	}

	/// <summary>
	/// Click cooldown used by checkBtnClickCDOnLine, created with a span of 100 on the engine's
	/// time base.
	/// </summary>
	private ShineEngine.TimePassData _clickTimePassData = ShineEngine.TimePassData.createForOver(100);

	protected void initTime(int activityId, Transform nodeTime)
	{
		// If the activity config is unknown, the text is left untouched and onActivityEnd is not
		// called.
		GActivityConfig activityConfig = GActivityConfig.getG(activityId);
		if (activityConfig == null)
		{
			return;
		}

		Transform textTran = nodeTime.transform.Find("Text_time");
		if (textTran == null)
		{
			textTran = nodeTime.transform.Find("Button/Text_time");
		}

		if (textTran == null)
		{
			textTran = nodeTime;
		}

		Text text_time = textTran.GetComponent<Text>();
		if (me.hactivity.checkCanJoinActivityForG(activityId))
		{
			long currentTime = DateControl.getTimeMillis();
			long endTime = activityConfig.endTimeT.getNextTime();
			long resetTimeT = activityConfig.resetTimeT.getNextTime();
			// The countdown ends at whichever comes first: the next reset, if positive, or the end
			// time. With the end in 5 hours and the reset in 2, it counts down 2 hours.
			if (resetTimeT > 0 && resetTimeT < endTime)
			{
				endTime = resetTimeT;
			}
			long diffTime = endTime - currentTime;
			initTime(nodeTime.transform, diffTime
				, () =>
				{
					text_time.text = GTextEnum.Text_over;
					onActivityEnd();
				});
		}
		else
		{
			text_time.text = GTextEnum.Text_over;
			onActivityEnd();
		}

	}

	protected void initTime(Text text_time, long currentTime, Action callback = null,
		Action tickCallback = null)
	{
		// The countdown subtracts the elapsed time that the interval passes in. From 3500 ms, a
		// tick of 1000 leaves 2500, and the tick that reaches zero clamps to 0 and stops the
		// interval.
		_currentTime = currentTime;

		//时间明显不对
		if (_currentTime <= 0)
		{
			text_time.text = "00:00:00";
			return;
		}

		// Starting a new countdown stops the previous one, since every variant shares _timeIndex;
		// only one countdown runs per window.
		clearTime();
		text_time.text = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
		//1秒1次
		_timeIndex = setInterval((time) =>
		{
			_currentTime -= time;
			if (_currentTime <= 0)
			{
				_currentTime = 0;
				clearTime();
				text_time.text = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
				if (callback != null)
				{
					callback();
				}
				else
				{
					HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok);
					HGameUI.alert2.addHideOverCall(this.hide);
				}
			}
			else
			{
				text_time.text = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
			}

			if (tickCallback != null)
			{
				tickCallback();
			}
		}, 1000);
	}

	protected void initTime(Transform nodeTime, long currentTime, Action callback = null,
		Action tickCallback = null)
	{
		// The text is looked up as Text_time, then Button/Text_time, then the node itself,
		// matching the search in the activity-based overload.
		Transform textTran = nodeTime.transform.Find("Text_time");
		if (textTran == null)
		{
			textTran = nodeTime.transform.Find("Button/Text_time");
		}

		if (textTran == null)
		{
			textTran = nodeTime;
		}

		Text text_time = textTran.GetComponent<Text>();
		initTime(text_time, currentTime, callback, tickCallback);
	}

	protected void initTime(long currentTime, Action callback = null, Action<long> tickBack = null)
	{
		_currentTime = currentTime;

		//时间明显不对
		if (_currentTime <= 0)
		{
			// Unlike the text variant, a non-positive start returns before clearTime, so any
			// countdown already running keeps going.
			return;
		}

		clearTime();
		//1秒1次
		_timeIndex = setInterval((time) =>
		{
			// This variant subtracts a fixed 1000 per tick whatever time actually passed. tickBack
			// receives the remaining milliseconds, which is 0 on the last tick.
			_currentTime -= 1000;
			if (_currentTime <= 0)
			{
				_currentTime = 0;
				clearTime();
				if (callback != null)
				{
					callback();
				}
				else
				{
					HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok);
					HGameUI.alert2.addHideOverCall(this.hide);
				}
			}

			if (tickBack != null)
			{
				tickBack(_currentTime);
			}
		}, 1000);
	}

	protected void clearTime()
	{
		if (_timeIndex > 0)
		{
			clearInterval(_timeIndex);
		}

		_timeIndex = -1;
	}

	protected bool checkBtnClickCDOnLine()
	{
		// Returns true at most once per cooldown span, restarting the span on each true result.
		bool isOver = _clickTimePassData.isOver();
		if (isOver)
		{
			_clickTimePassData.reStart();
		}

		return isOver;
	}

	protected virtual void onActivityEnd()
	{
		
	}
	public int GetFunctionId()
	{
		return efq;
	}

	public void PlaySoundByID(int id)
	{
		GMainC.audio.playSoundByID(id);
	}

	public Transform FindTran(Transform parent, string name)
	{
		// Only a direct child named name or one under root/ is found; deeper nodes return null.
		Transform targetTran = parent.Find(name);
		if (targetTran == null)
		{
			return parent.Find(string.Format("root/{0}", name));
		}

		return targetTran;
	}

	public RectTransform GetRootTran()
	{
		Transform rootNode = _smodel.transform.Find("root");
		RectTransform rootTran = rootNode != null ? rootNode.GetComponent<RectTransform>() : null;
		if (rootTran != null)
		{
			return rootTran;
		}

		// This fallback returns the model transform itself when there is no root child or root has
		// no RectTransform.
		return _smodel.transform;
	}

	protected void LogEnterFunction()
	{
		// An efq of 50 or more is reported as the function entered. Smaller values fall back to
		// the config's first functionIDs entry, and nothing is reported when that array is empty.
		if (efq >= 50)
		{
			HGameC.playerUtil.EnterFunction(efq);
		}
		else
		{
			if (_config.functionIDs.Length > 0)
			{
				HGameC.playerUtil.EnterFunction(_config.functionIDs[0]);
			}
		}
	}

	//side logo界面是否显示个人图标 如loding界面就不显示
	public virtual bool ShowOwnColumn()
	{
		return false;
	}

	public void PlayUITweenByGroup(UIModel model, int groupid, Action finishCb = null,
		bool toInit = false, bool forward = true)
	{
		HashSet<DoTweenBase> tweens = GetAllUITweenByGroup(model, groupid);
		if (tweens == null)
		{
			return;
		}

		bool isAddFinishCb = false;
		foreach (DoTweenBase item in tweens)
		{
			// The finish callback goes on only the first tween in HashSet order, not necessarily
			// the one that ends last.
			if (!isAddFinishCb && finishCb != null)
			{
				item.SetActionCallBack(finishCb);
				isAddFinishCb = true;
			}

			item.Play(toInit, forward);
		}
	}

	public void SetUITweenByGroupToPos(UIModel model, int groupid, bool isStart = true)
	{
		HashSet<DoTweenBase> tweens = GetAllUITweenByGroup(model, groupid);
		if (tweens == null)
		{
			return;
		}

		foreach (DoTweenBase item in tweens)
		{
			if (isStart)
			{
				item.SetTransToStart();
			}
			else
			{
				item.SetTransToEnd();
			}
		}
	}

	public HashSet<DoTweenBase> GetAllUITweenByGroup(UIModel model, int groupid)
	{
		if (groupid == 0)
		{
			Ctrl.errorLog("group id  == 0");
			return null;
		}

		if (model == null || model.gameObject == null)
		{
			Ctrl.errorLog("model  == 0");
			return null;
		}

		// The lookup key is the model's hash code plus the group id; for example, hash 1000 with
		// group 3 gives 1003. Group 0 and a missing model return null after an error log.
		return Singleton<UITweenGroupManager>.Instance.FindTweensByGroupId(model.gameObject.GetHashCode() + groupid);
	}
}
