/*
 * Plays a fixed three-step help animation whose texts come from LanguageConfig keys
 * fashiondraw_help1 to 3. The title and close handler are set once in init. onEnter rebuilds a
 * DOTween sequence that scales the items and arrows in from zero and shows the "continue" text on
 * completion. onExit kills the sequence.
 */
using System.Linq;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;

public class HActivityImageHelp3UI:HGameUIBase
{
	private UIModel_activityImageHelp3UI _model;
	public HPlayer hme = HGameC.player;
	
	private const float IMAGE_SCALE_TIME = 0.5f;
	private const float ARROW_SCALE_TIME = 0.2f;

	private Sequence _sequence;
	
	protected override UIModel createModel()
	{
		return _model = new UIModel_activityImageHelp3UI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		
		_model.CloseBtn.click = hide;

		_model.Title.setString(LanguageConfig.getText("fruit_help_title_2"));
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
	}
	
	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();

		_sequence = DOTween.Sequence();
		
		// Every item and arrow is reset to scale zero on each entry, so reopening the panel
		// replays the animation from the start.
		for (int i = 1; i <= 3; ++i)
		{
			_model.items.transform.Find($"item{i}").localScale = Vector3.zero;
			_model.items.transform.Find($"arrow{i}").localScale = Vector3.zero;
			_model.items.transform.Find($"item{i}").Find("Text").GetComponent<Text>().text
				= LanguageConfig.getText($"fashiondraw_help{i}");
		}
		_model.Text_continue.setActive(false);
		
		// The play order is item1, arrow1, item2, arrow3, item3, arrow2, taking 3×0.5 + 3×0.2 =
		// 2.1 s.
		_sequence.Append(_model.items.transform.Find("item1").DOScale(Vector3.one, IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
		_sequence.Append(_model.items.transform.Find("arrow1").DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
		_sequence.Append(_model.items.transform.Find("item2").DOScale(Vector3.one, IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
		_sequence.Append(_model.items.transform.Find("arrow3").DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
		_sequence.Append(_model.items.transform.Find("item3").DOScale(Vector3.one, IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
		_sequence.Append(_model.items.transform.Find("arrow2").DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
		
		// The 0.3 s lead-in brings the total to 2.4 s before the "continue" text appears.
		_sequence.PrependInterval(0.3f);
		_sequence.OnComplete(() =>
		{
			_model.Text_continue.setActive(true);
		});

	}

	protected override void onExit()
	{
		base.onExit();
		// Stops the tweens on close, so OnComplete does not run after the panel has exited.
		_sequence.Kill();
	}
}
