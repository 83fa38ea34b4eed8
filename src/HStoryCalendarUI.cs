/*
 * Shows a story day banner: the two ints from the show arguments go into the foreground and
 * background day texts, then the root canvas group fades out after a delay.
 */
using DG.Tweening;
using UnityEngine;

public class HStoryCalendarUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_storyCalendarUI _model;
	private CanvasGroup canvasGroup;

	protected override ShineEngine.UIModel createModel()
	{
		return this._model = new UIModel_storyCalendarUI();
	}
	protected override void init()
	{
		base.init();
		canvasGroup = this._model.root.transform.GetComponent<CanvasGroup>();
	}
	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		var args = (object[])_showArgs;
		int _storyN = (int)args[0];
		int _storyN2 = (int)args[1];

		_model.Text_day_fg.setString(_storyN.ToString());
		_model.Text_day_bg.setString(_storyN2.ToString());

		// Reset to opaque on every entry, because the previous showing ended with the group faded
		// to 0.
		canvasGroup.alpha = 1;

		// After a timeout of 2000, the banner fades over 0.7 seconds; it is not hidden here.
		setTimeOut(() => {
			canvasGroup.DOFade(0, 0.7f);
		}, 2000);
	}
	protected override void onExit()
	{
		base.onExit();
	}

}
