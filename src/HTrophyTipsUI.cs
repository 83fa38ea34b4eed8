/*
 * Slides an achievement-complete panel in from the right edge, holds it, and slides it back out.
 * It then tries the next completed achievement until GetCompletedAchive(false) returns null.
 * Showing starts on entry after a delay, and again when a floating window closes. A retry runs
 * only if no sequence is active and no floating window is open. The blacklist must be empty, no
 * tutorial mask may be showing, and the normal level must reach GGlobal.achievementUnlock. Opening
 * the buy-skin window puts its id on the blacklist until it closes.
 */
using DG.Tweening;
using Tripeaks.GameSys;
using Tripeaks.Utils;
using UI.Coffee.UIExtensions;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class HTrophyTipsUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_trophyTipsUI _model;
	private Sequence sequence;
	private Text explain;
	private int achiveId;
	// 黑名单
	private System.Collections.Generic.List<int> blackList;
	/// <summary>
	/// Off-screen x for the panel. For example, a real width of 1080 gives 540 + 600 = 1140, and
	/// the slide-in target is 1140 - 1200 = -60.
	/// </summary>
	private float moveWidth;
	private Transform rootTrans;
	protected override UIModel createModel()
	{
		return _model = new UIModel_trophyTipsUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		registPlayerEventListener(EventType.CloseFullWindow, WhenUIClose);
		registPlayerEventListener(EventType.OpenFullWindow, WhenUIOpen);
		_model.Button.click = OpenAchivementUi;
		blackList = new System.Collections.Generic.List<int>();

		InitUi();
	}

	private void InitUi()
	{
		float orginY = _model.animator.transform.anchoredPosition.y;
		moveWidth = ImageMatch.realSize.x / 2 + 600;
		_model.animator.transform.anchoredPosition = new Vector2(moveWidth, orginY);
		rootTrans = _model.animator.transform;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		setTimeOut(StartShow, 1200);
	}

	private void OpenAchivementUi()
	{
		if (sequence != null)
		{
			// Killing the sequence skips its OnComplete, so tapping stops the chain of further
			// popups.
			sequence.Kill();
		}

		rootTrans.DOLocalMoveX(moveWidth, 0.3f);
	}

	private void WhenUIOpen(object args)
	{
		int id = (int)args;
		if (id == HGameUI.buySkin.id)
		{
			blackList.Add(id);
		}
	}

	private void WhenUIClose(object args)
	{
		int id = (int)args;
		// Removal runs for every closing window; ids that were never added are simply not found.
		blackList.Remove(id);

		if (!HUIConfig.getH(id).isFloatWin)
		{
			return;
		}

		setTimeOut(CheckFloatWin, 1000);
	}

	private void CheckFloatWin()
	{
		int level = HGameC.player.hrole.getNormalLeveLevel();
		bool isPass = level >= GGlobal.achievementUnlock;
		if (sequence != null && sequence.IsActive())
		{
			return;
		}

		if (!WinManager.Instance.HaveFloatWindow() && blackList.Count == 0 && !HGameC.tutorial.IsShowTutotialMask() && isPass)
		{
			StartShow();
		}
	}

	private void StartShow()
	{
		var dataStr = hme.hachievement.GetCompletedAchive(false);
		if (dataStr == null)
			return;

		var group = GAchievementGroupConfig.getGroupConfig(dataStr.id);

		if (WinManager.Instance.HaveFloatWindow())
		{
			return;
		}

		var str2 = hme.hachievement.GetCompletedAchive(true);
		var needNum = TaskConfig.get(str2.taskID).needNum;
		_model.Text_name.setString(group.name);
		// The count is shown as needNum/needNum, because the entry is already complete.
		var str = group.explain + "\n" + needNum.ToString() + "/" + needNum.ToString();
		_model.Text_word.setString(BaseC.logic.replaceText(1, str));
		_model.Image_icon.load(group.icon);
		_model.Image_icon.imageLoader.setAutoNativeSize(true);
		achiveId = str2.id;
		InitTweener();
	}

	private void AfterShow()
	{
		StartShow();
	}

	private void InitTweener()
	{
		sequence = DOTween.Sequence();
		sequence.AppendInterval(1);
		sequence.Append(rootTrans.DOLocalMoveX(moveWidth - 1200, 0.3f));
		sequence.AppendInterval(3);
		sequence.Append(rootTrans.DOLocalMoveX(moveWidth, 0.3f));
		// When the sequence finishes, StartShow runs again, so the popups repeat while a completed
		// achievement is still returned.
		sequence.OnComplete(AfterShow);
	}

	protected override void onExit()
	{
		if (sequence != null)
		{
			sequence.Kill();
		}

		base.onExit();
	}

	protected override void onResize()
	{
		base.onResize();
		
	}
}
