/*
 * Plays a four-step illustrated help sequence for an activity. ShowTip selects the
 * GActivityImageHelpConfig rows matching afId and isActivity, sorts them by index, stores their
 * image paths and texts, and shows the panel through HGameUI.activityImageHelp2. onEnter fills
 * item1 to item4, then scales each item and the arrow after it in from zero. When the sequence
 * completes it reveals the "continue" text, and tapping the image hides the panel. onExit kills
 * the sequence.
 */
using System;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;

public class HActivityImageHelp2UI:HGameUIBase
{
	private UIModel_activityImageHelp2UI _model;
	public HPlayer hme = HGameC.player;
	
	private string _title;
	private SList<string> _imageList;
	private SList<string> _textList;
	private Sequence _sequence;
	
	private int _afId;
	private bool _isActivity;

	private const float IMAGE_SCALE_TIME = 0.5f;
	private const float ARROW_SCALE_TIME = 0.2f;
	
	protected override UIModel createModel()
	{
		return _model = new UIModel_activityImageHelp2UI();
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		showCollectIcon();

		// Both the title and every step text are passed through replaceText with mode 2 before
		// display.
		_model.Text_title.setString(BaseC.logic.replaceText(2, _title));
		_model.Image.click = hide;
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
		_model.Text_continue.setActive(false);
		if (_imageList == null || _imageList.Count() < 3) return;
		if (_textList == null || _textList.Count() < 3) return;

        _sequence = DOTween.Sequence();
        var itemsTrans = _model.items.transform;
        // Each item grows from zero with OutBack over 0.5 s, followed by its arrow over 0.2 s.
        // Only the first three items have a following arrow, so the steps total 4×0.5 + 3×0.2 =
        // 2.6 s.
        for (int i = 0; i < 4; ++i)
        {
	        Transform itemTrans = itemsTrans.Find($"item{i+1}");
	        Transform imageTrans = itemTrans.Find("Image");
	        Transform textTrans = itemTrans.Find("Text");
	        imageTrans.GetComponent<ImageLoader>().load(_imageList[i]);
	        textTrans.GetComponent<Text>().text = BaseC.logic.replaceText(2, _textList[i]);
	        
	        itemTrans.localScale = Vector3.zero;
	        _sequence.Append(itemTrans.transform.DOScale(Vector3.one, IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
	        if(i!=3) {
		        var arrowTrans = itemsTrans.Find($"Image_arrow{i+1}");
		        arrowTrans.localScale = Vector3.zero;
		        _sequence.Append(arrowTrans.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
	        }
        }

        // Adds a 0.3 s pause at the start, bringing the whole animation to 2.9 s.
        _sequence.PrependInterval(0.3f);
        _sequence.OnComplete(() =>
        {
	        _model.Text_continue.setActive(true);
        });

	}

	public void ShowTip(string title, int afId, bool isActivity)
	{
		// Fewer than four matching rows means nothing is shown; with more than four, only the
		// first four by index are used.
		var list = GActivityImageHelpConfig.getGDic().Where(c => c.afId == afId && c.isActivity == isActivity).OrderBy(c => c.index).ToList();
		if (list.Count < 4) return;	//只支持固定展示4张图

		_title = title;
		_imageList = new SList<string>();
		_textList = new SList<string>();
		foreach (GActivityImageHelpConfig activityImageInfo in list)
		{
			_imageList.add(activityImageInfo.path);
			_textList.add(activityImageInfo.text);
		}

		_afId = afId;
		_isActivity = isActivity;
		HGameUI.activityImageHelp2.show(true);
	}

	private void showCollectIcon()
	{
		ActivityHelpCollectTool tool = new ActivityHelpCollectTool(_model.activityHelpCollect);
		tool.initData(_afId, _isActivity);
	}

	/// <summary>
	/// Opens an alert whose Go button enters the main level and whose return button does nothing.
	/// </summary>
	public void ShowNoTicketDialog()
	{
		HGameUI.alert2.showAlert2(
			"",
			GTextEnum.Activity_no_ticket,
			GTextEnum.Go,
			() =>
			{
				hme.hrole.enterMainLevel(null, null);
			},
			() =>
			{
			},
			GTextEnum.Text_return);
	}
	
	protected override void onExit()
	{
		base.onExit();
		// Killing the sequence stops any running tweens, and a killed DOTween sequence does not
		// fire its OnComplete.
		_sequence.Kill();
	}

	private void dok()
	{
		_model.Text_continue.setActive(true);
	}
}
