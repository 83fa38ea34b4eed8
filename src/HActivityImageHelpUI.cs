/*
 * Shows an activity help panel with a title, a body text and three illustrated steps built from
 * the GActivityImageHelpConfig rows that match an activity id and activity flag. ShowTips sends
 * the request to one of three panels: a branching panel if any row is a branch, this panel for
 * exactly three rows, or a four-item panel for four rows. ShowTip copies the rows' image paths,
 * texts and native-size flags into lists and shows the panel. onEnter then fills in the texts,
 * loads the images and plays a DOTween sequence that pops in each step, reveals the continue
 * prompt at the end, and lets a click on the background image close the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class HActivityImageHelpUI : HGameUIBase {
	public HPlayer hme = HGameC.player;
	/// <summary>
	/// Fixed sizes for items one to three, applied only when that item's config does not ask for
	/// native size.
	/// </summary>
	private static Vector2 image_1_size = new Vector2(207,320);
	private static Vector2 image_2_size = new Vector2(260,251);
	private static Vector2 image_3_size = new Vector2(349,260);
	private UIModel_activityImageHelpUI _model;
	private string _title;
	private string _word;
	private SList<string> _imageList;
	private SList<string> _textList;
	private SList<bool> _nativeSizeList;
	private Sequence _sequence;
	private int _afId;
	private bool _isActivity;
	private const float IMAGE_SCALE_TIME = 0.5f;
	private const float ARROW_SCALE_TIME = 0.2f;

	private string _ActivityIntegralIcon;

	protected override UIModel createModel() {
		return _model = new UIModel_activityImageHelpUI();
	}

	protected override void onEnter(){
		base.onEnter();
		showCollectIcon();
		_model.Text_title.setString(BaseC.logic.replaceText(2, _title));
		_model.Text_word.setString(BaseC.logic.replaceText(2, _word));
		_model.Image.click = hide;
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
		_model.Text_continue.setActive(false);

		// With fewer than three entries the titles still show, but no items are laid out and no
		// sequence is created.
		if (_imageList == null || _imageList.Count() < 3) return;
		if (_textList == null || _textList.Count() < 3) return;
		if (_nativeSizeList == null || _nativeSizeList.Count() < 3) return;
		
		_model.Image_arrow1.transform.localScale = Vector3.zero;
		_model.Image_arrow2.transform.localScale = Vector3.zero;

		_sequence = DOTween.Sequence();
		RectTransform items = _model.items.transform;
		Transform item;
		Transform image;
		Transform text;
		// Appends, in order: item1, arrow1, item2, arrow2, item3, so each arrow grows after the
		// item before it.
		for (int i = 0; i < 3; i++) {
			item = items.Find("item" + (i + 1));
			image = item.Find("Image");
			text = item.Find("Text");
			image.GetComponent<ImageLoader>().setAutoNativeSize(_nativeSizeList[i]);
			if (!_nativeSizeList[i]) {
				Vector2 size = Vector2.one;
				switch (i) {
				case 0:
					size = image_1_size;
					break;
				case 1:
					size = image_2_size;
					break;
				case 2:
					size = image_3_size;
					break;
				}
				image.transform.GetComponent<RectTransform>().sizeDelta = size;
			}
			image.GetComponent<ImageLoader>().load(_imageList[i]);
			text.GetComponent<Text>().text = BaseC.logic.replaceText(2, _textList[i]);

			item.localScale = Vector3.zero;
			// Each item starts at scale zero and grows to full size with an overshoot.
			_sequence.Append(item.transform.DOScale(Vector3.one , IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
			if (i == 0) {
				_sequence.Append(_model.Image_arrow1.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
			}
			else if (i == 1) {
				_sequence.Append(_model.Image_arrow2.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
			}
		}
		// Adds a delay before everything, so the total is 0.3 + 3×0.5 + 2×0.2 = 2.2 seconds.
		_sequence.PrependInterval(0.3f);
		_sequence.OnComplete(() => {
			// The continue prompt appears only once every item and arrow has finished.
			_model.Text_continue.setActive(true);
		});
	}
	/// <summary>
	/// 显示提示
	/// </summary>
	/// <param name="title">标题</param>
	/// <param name="word">文字</param>
	/// <param name="afId">活动id</param>
	/// <param name="isActivity">是否是活动里的帮助</param>
	public void ShowTips(string title, string word, int afId, bool isActivity = true,string activityIntegralIcon ="") {
		// Rows are sorted by index so that list position matches the on-screen step order.
		List<GActivityImageHelpConfig> list =
			GActivityImageHelpConfig.getGDic().Where(c => c.afId == afId && c.isActivity == isActivity)
				.OrderBy(c => c.index).ToList();

		bool is_branch = false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].is_branch == true)
			{
				is_branch  = true;
				break;
			}
		}
		
		if (is_branch)
		{
			//包含分支的指引
			HGameUI.activityImageHelp5.ShowTips(title,word,afId,isActivity);
		}
		else
		{
			// Any row count other than three or four shows nothing.
			if (list.Count == 3) HGameUI.activityImageHelp.ShowTip(title, word, afId, isActivity,activityIntegralIcon);
			else if (list.Count == 4)
			{
				//4项
				HGameUI.activityImageHelp2.ShowTip(title, afId, isActivity);
			}
		}
	}
	private void ShowTip(string title, string word, int afId, bool isActivity, string activityIntegralIcon = "") {
		List<GActivityImageHelpConfig> list = GActivityImageHelpConfig.getGDic().Where(c => c.afId == afId && c.isActivity == isActivity).OrderBy(c => c.index).ToList();
		// Extra rows beyond three are stored, but onEnter only uses the first three.
		if (list.Count < 3) return;
		_title = title;
		_word = word;
		_ActivityIntegralIcon = activityIntegralIcon;
		_imageList = new SList<string>();
		_textList = new SList<string>();
		_nativeSizeList = new SList<bool>();
		foreach (var config in list) {
			_imageList.add(config.path);
			_textList.add(config.text);
			_nativeSizeList.add(config.isNativeSize);
		}
		_afId = afId;
		_isActivity = isActivity;
		// Shows the shared activityImageHelp instance, which onEnter then fills from the fields
		// set above.
		HGameUI.activityImageHelp.show(true);
	}
	
	
	private void showCollectIcon()
	{
		ActivityHelpCollectTool tool = new ActivityHelpCollectTool(_model.activityHelpCollect);
		// Without an integral icon, the collect widget is set up from the activity id and flag
		// instead.
		if (_ActivityIntegralIcon.isEmpty())
		{
			tool.initData(_afId, _isActivity);
		}
		else
		{
			tool.initData(_ActivityIntegralIcon);
		}
	}
	protected override void onExit() {
		base.onExit();
		// Passing false stops the tween without jumping to its end, so OnComplete does not run.
		_sequence.Kill(false);
	}
}
