/*
 * Shows an introduction panel whose three items appear one after another. On entry, the continue
 * text is hidden, the arrows and items are scaled to zero, and the texts are filled from
 * GTextEnum. A single DOTween sequence is then built: a 0.3s lead-in, each item growing over 0.5s,
 * arrow1 after item1 and arrow2 after item2. When the sequence completes, the continue text is
 * revealed. onExit kills the sequence, and the close button hides the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class HEnterLevelIntroductionUI : HGameUIBase
{	
	public HPlayer hme = HGameC.player;

	private UIModel_enterLevelIntroductionUI _model;
	
	private const float IMAGE_SCALE_TIME = 0.5f;
	private const float ARROW_SCALE_TIME = 0.2f;

    private Sequence _sequence;

    protected override UIModel createModel()
	{
		return _model = new UIModel_enterLevelIntroductionUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();

        _model.Button_close.click = OnClickButtonClose;
    }

	protected override void dispose()
	{
		base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        // A new sequence is built on every entry, so the reveal replays each time the panel opens.
        _sequence = DOTween.Sequence();

        _model.Text_continue.setActive(false);

        _model.Image_arrow1.transform.localScale = Vector3.zero;
        _model.Image_arrow2.transform.localScale = Vector3.zero;
        //标题
        _model.Text_title.setString(GTextEnum.EnterLevelIntroductionTitle);
        //继续
        _model.Text_continue.setString(GTextEnum.EnterLevelIntroductionContinue);

        //区域1
        string[] titles = new string[3] {
            GTextEnum.EnterLevelIntroductionBet1Title,
            GTextEnum.EnterLevelIntroductionBet2Title,
            GTextEnum.EnterLevelIntroductionBet3Title,
        };
        string[] texts = new string[3] {
            GTextEnum.EnterLevelIntroductionBet1Text,
            GTextEnum.EnterLevelIntroductionBet2Text,
            GTextEnum.EnterLevelIntroductionBet3Text,
        };

        RectTransform items = _model.items.transform;
        for (int i = 0; i < 3; i++)
        {
            // The children must be named item1, item2 and item3, each with Title and Text
            // children, since the lookups here chain with no null checks.
            Transform item = items.Find(string.Concat("item" + (i + 1)));
            Transform title = item.Find("Title");
            Transform text = item.Find("Text");
            Transform image = item.Find("Image");
            title.GetComponent<Text>().text = titles[i];
            text.GetComponent<Text>().text = texts[i];
            item.localScale = Vector3.zero;

            // Append queues each tween after the previous one. The order is item1, arrow1, item2,
            // arrow2, item3.
            _sequence.Append(item.transform.DOScale(Vector3.one, IMAGE_SCALE_TIME).SetEase(Ease.OutBack));
            if (i == 0)
            {
                _sequence.Append(_model.Image_arrow1.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
            }
            else if (i == 1)
            {
                _sequence.Append(_model.Image_arrow2.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
            }
        }
        // Prepending shifts every queued tween by 0.3s, so the whole reveal takes 0.3 + 3×0.5 +
        // 2×0.2 = 2.2s.
        _sequence.PrependInterval(0.3f);

        _sequence.OnComplete(() =>
        {
            _model.Text_continue.setActive(true);
        });
    }

    protected override void onExit()
    {
        base.onExit();

        // Kill(false) stops the sequence without completing it, so OnComplete does not run and the
        // continue text stays hidden until the next onEnter.
        _sequence.Kill(false);
        _sequence = null;
    }

	//---------------------------------------------------------------

	private void OnClickButtonClose()
	{
		hide();
	}
}
