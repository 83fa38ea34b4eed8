/*
 * Shows a three-step picture guide. ShowTips reads the configuration rows for an activity id and
 * open-from-activity flag, sorted by index, into parallel path, text and native-size lists, and
 * then opens the panel. onEnter fills the three item slots from the last three entries of those
 * lists. It builds one tween sequence that pops in each item followed by its arrow, and shows the
 * continue prompt when the sequence ends. A click on the main image hides the panel, and onExit
 * kills the sequence.
 */
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HActivityImageHelp4UI:HGameUIBase
{
	private UIModel_activityImageHelp4UI _model;
	
	public HPlayer hme=HGameC.player;

	private string _title;
	private string _word;
	private SList<string> _imageList;
	private SList<string> _textList;
	private SList<bool> _nativeSizeList;

	private DG.Tweening.Sequence _sequence; //动画播放序列
	private int _afId;
	private bool _isActivity;

	private const int StepImageCount = 3;
	private const float IMAGE_SCALE_TIME = 0.5f;
	private const float ARROW_SCALE_TIME = 0.2f;

	protected override UIModel createModel()
	{
		return _model=new UIModel_activityImageHelp4UI();
	}

	protected override void onEnter()
	{
		base.onEnter();
		_model.activityHelpCollect.setActive(false);
		_model.Text_title.setString(logic.replaceText(GTextType.task, _title));
		_model.Text_word.setString(logic.replaceText(GTextType.task, _word));
		_model.Image.click = hide;
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
		_model.Text_continue.setActive(false);

		// If any of the three lists is missing or shorter than three, the panel shows only its
		// title and intro text, and no sequence is built.
		if (_imageList == null || _imageList.Count() < StepImageCount)
		{
			return;
		}

		if (_textList == null || _textList.Count() < StepImageCount)
		{
			return;
		}

		if (_nativeSizeList == null || _nativeSizeList.Count() < StepImageCount)
		{
			return;
		}

		_model.Image_arrow1.transform.localScale = Vector3.zero;
		_model.Image_arrow2.transform.localScale = Vector3.zero;
		_model.Image_arrow3.transform.localScale = Vector3.zero;
		_model.Image_arrow4.transform.localScale = Vector3.zero;
		_sequence = DG.Tweening.DOTween.Sequence();
		RectTransform parent = _model.items.transform;
		// This offset picks the last three entries: with five rows, num is 2 and the slots show
		// entries 2, 3 and 4.
		int num = _imageList.Count - StepImageCount;
		// There are four arrows but the loop runs three times, so Image_arrow4 is never tweened
		// and stays at zero scale.
		UIImage[] arrows = new UIImage[] { _model.Image_arrow1, _model.Image_arrow2, _model.Image_arrow3, _model.Image_arrow4 };
		for (int i = 0; i < StepImageCount; i++)
		{
			
			Transform item = parent.Find("item" + (i+1));


			Transform image = item.Find("Image");
			Transform text = item.Find("Text");
			image.GetComponent<ImageLoader>().setAutoNativeSize(_nativeSizeList[i + num]);
			image.GetComponent<ImageLoader>().load(_imageList[i + num]);
			text.GetComponent<Text>().text = logic.replaceText(GTextType.task, _textList[i + num]);
			// Each slot starts at zero scale and its tween is appended, so the item and arrow pops
			// play one after another rather than together.
			item.localScale = Vector3.zero;
			_sequence.Append(item.transform.DOScale(Vector3.one, IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
			if (i < arrows.Length)
			{
				// Arrows grow to 0.6 of their full size, not to full size.
				_sequence.Append(arrows[i].transform.DOScale(Vector3.one * 0.6f, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
			}
		}

		// The 0.3 second wait is added in front after all the appends, so it delays the whole
		// sequence.
		_sequence.PrependInterval(0.3f);
		_sequence.OnComplete(() =>
		{
			_model.Text_continue.setActive(true);
		});
	}

	/// <summary>
	/// 显示三步操作提示（服务端配置多步）
	/// </summary>
	/// <param name="title">标题</param>
	/// <param name="word">简介</param>
	/// <param name="afId">活动配置ID</param>
	/// <param name="isActivity">是否是活动界面打开</param>
	/// <returns>数据是否正常获取并初始化</returns>
	public bool ShowTips(string title, string word, int afId, bool isActivity)
	{
		var imgConfig = GActivityImageHelpConfig.getGDic()
						.Where(c => c.afId == afId && c.isActivity == isActivity)
						.OrderBy(c => c.index)
						.ToList();
		// With fewer than three rows this returns false without changing any stored field or
		// opening the panel.
		if (imgConfig.Count < StepImageCount)
		{
			return false;
		}
		// onEnter reads these fields, so they are set before show is called.
		_title = title;
		_word = word;
		_imageList = new SList<string>();
		_textList = new SList<string>();
		_nativeSizeList = new SList<bool>();
		foreach (GActivityImageHelpConfig config in imgConfig)
		{
			_imageList.add(config.path);
			_textList.add(config.text);
			_nativeSizeList.add(config.isNativeSize);
		}
		_afId = afId;
		_isActivity = isActivity;
		HGameUI.activityImageHelp4.show(true);
		return true;
	}

	private void showCollectIcon()
	{
    		var collectPart = new src.game.view.tool.ActivityHelpCollectTool(_model.activityHelpCollect);
    		collectPart.initData(_afId, _isActivity);
	}

	protected override void onExit()
	{
		base.onExit();
		_sequence.Kill();
	}
}
