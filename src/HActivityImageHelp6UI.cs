/*
 * Shows a picture guide of three or four steps in fixed slots, each slot with its own image size.
 * ShowTip loads the configuration rows for an activity id and flag, sorted by index, into parallel
 * path, text and native-size lists. It also stores an optional icon and then opens the panel.
 * onEnter first sets up the collect area, then fills up to four slots from the start of the lists.
 * It appends item and arrow scale-in tweens to a sequence that shows the continue prompt when
 * done. Clicking the main image hides the panel, and onExit kills the sequence.
 */
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HActivityImageHelp6UI:HGameUIBase
{
	private UIModel_activityImageHelp6UI _model;
	
	public HPlayer hme=HGameC.player;

	private string _title;
	private string _word;
	private SList<string> _imageList;
	private SList<string> _textList;
	private SList<bool> _nativeSizeList;

	private DG.Tweening.Sequence _sequence; //动画播放序列

	private const float IMAGE_SCALE_TIME = 0.5f;
	private const float ARROW_SCALE_TIME = 0.2f;

	protected override UIModel createModel()
	{
		return _model=new UIModel_activityImageHelp6UI();
	}
	
	/// <summary>
	/// These are the fixed sizes for slots one to three when their row is not set to native size.
	/// </summary>
	private static Vector2 image_1_size= new Vector2(207f,320f);
	private static Vector2 image_2_size= new Vector2(260f,251f);
	private static Vector2 image_3_size= new Vector2(349f,260f);

	private int _afId;
	private bool _isActivity;
	///活动累积物品图标
	private string _ActivityIntegralIcon;


	protected override void init()
	{
		base.init();
		// The hide handler is bound once in init, while onEnter refreshes content on every entry.
		_model.Image.click = hide;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// This runs before the list checks, so the collect area is set up even when the steps are
		// not shown.
		showCollectIcon();
		_model.Text_title.setString(logic.replaceText(GTextType.task, _title));
		_model.Text_continue.setString(GTextEnum.Click_to_continue);
		_model.Text_continue.setActive(false);

		if (_imageList == null || _imageList.Count() < 3)
		{
			return;
		}

		if (_textList == null || _textList.Count() < 3)
		{
			return;
		}

		if (_nativeSizeList == null || _nativeSizeList.Count() < 3)
		{
			return;
		}

		_model.Image_arrow1.transform.localScale = Vector3.zero;
		_model.Image_arrow2.transform.localScale = Vector3.zero;
		_model.Image_arrow3.transform.localScale = Vector3.zero;
		_sequence = DG.Tweening.DOTween.Sequence();
		RectTransform parent = _model.items.transform;
		// The first entries are used, up to four: with three rows only item1 to item3 are filled,
		// and any rows beyond four are ignored.
		for (int i = 0; i < 4 && i < _imageList.Count(); i++)
		{
			Transform item = parent.Find("item"+(i+1));


			Transform image = item.Find("Image");
			Transform text = item.Find("Text");
			image.GetComponent<ImageLoader>().setAutoNativeSize(_nativeSizeList[i]);
			if (!_nativeSizeList[i])
			{
				var m=Vector2.one;
				// Slots 0, 1 and 2 take their matching fixed size; a fourth slot keeps the
				// starting value Vector2.one.
				switch (i)
				{
					case 0:
						m=image_1_size;
						break;
					case 1:
						m=image_2_size;
						break;
					case 2:
						m=image_3_size;
						break;
				}
				image.transform.GetComponent<RectTransform>().sizeDelta = m;
			}
			
			image.GetComponent<ImageLoader>().load(_imageList[i]);
			text.GetComponent<Text>().text = logic.replaceText(GTextType.task, _textList[i]);
			item.localScale = Vector3.zero;
			_sequence.Append(item.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack));
			// Only the first three slots are followed by an arrow, so a fourth item ends the
			// sequence.
			if (i == 0)
			{
				_sequence.Append(_model.Image_arrow1.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
			}
			else if (i == 1)
			{
				_sequence.Append(_model.Image_arrow2.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
			}
			else if (i == 2)
			{
				_sequence.Append(_model.Image_arrow3.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
			}
		}

		// This is inserted at the front after the loop, so the 0.3 second wait comes before the
		// first pop.
		_sequence.PrependInterval(0.3f);
		_sequence.OnComplete(() =>
		{
			_model.Text_continue.setActive(true);
		});
	}

	/// <summary>
	/// 显示四步操作提示（服务端配置多步）
	/// </summary>
	/// <param name="title">标题</param>
	/// <param name="word">简介</param>
	/// <param name="afId">活动配置ID</param>
	/// <param name="isActivity">是否是活动界面打开</param>
	public void ShowTip(string title, string word,int afId, bool isActivity = true, string activityIntegralIcon="")
	{
		var imgConfig = GActivityImageHelpConfig.getGDic()
			.Where(c => c.afId == afId && c.isActivity == isActivity)
			.OrderBy(c => c.index)
			.ToList();
		// With fewer than three rows nothing is stored and the panel stays closed.
		if (imgConfig.Count < 3)
		{
			return;
		}
		_title = title;
		_word = word;
		_ActivityIntegralIcon = activityIntegralIcon;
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
		HGameUI.activityImageHelp6.show(true);
	}
	
	private void showCollectIcon()
	{
		var collectPart = new src.game.view.tool.ActivityHelpCollectTool(_model.activityHelpCollect);
		// If ShowTip was given no icon (its default), the collect tool is set up from the activity
		// id and flag; otherwise it is set up from the icon.
		if(_ActivityIntegralIcon.isEmpty())
		{
			collectPart.initData(_afId, _isActivity);
		}
		else
		{
			collectPart.initData(_ActivityIntegralIcon);
		}
	}

	protected override void onExit()
	{
		base.onExit();
		_sequence.Kill();
	}
}
