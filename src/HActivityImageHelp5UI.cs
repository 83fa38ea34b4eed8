/*
 * Shows a scrollable, multi-step picture guide in which a step may split into side-by-side branch
 * images. ShowTips groups the configuration rows for an activity id and flag, ordered by index,
 * into ImageHelpData steps. It gives each step the kind of arrow that leads to the next one, then
 * opens the panel. onEnter hands the steps to the scroll list, whose grid callback DataAction
 * fills each grid with one image or a pair and the matching arrow style. While onEnter runs,
 * DataAction also appends scale-in tweens to a shared sequence. The close button works only once
 * _passData is over, which its timer or the end of the sequence brings about.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 支持有分支
/// </summary>
public class HActivityImageHelp5UI:HGameUIBase
{
    private UIModel_activityImageHelp5UI _model;
	
    public HPlayer hme=HGameC.player;

    private string _title;
    private string _word;
    private const float IMAGE_SCALE_TIME = 0.5f;
    private const float ARROW_SCALE_TIME = 0.2f;
    /// <summary>
    /// This fixed size is forced onto images whose row is not set to native size.
    /// </summary>
    private static Vector2 image_size= new Vector2(260f,251f);

    /// <summary>
    /// One step in the list: either a single plain row, or one or more consecutive branch rows.
    /// arrowType is the style of the arrow drawn from this step toward the next.
    /// </summary>
    private class ImageHelpData
    {
        public int arrowType;
        public bool isBranch;
        public List<GActivityImageHelpConfig> datas;
    }

    private SList<ImageHelpData> _imageHelpDatas;
    private DG.Tweening.Sequence _sequence; //动画播放序列

    /// <summary>
    /// This gates Close and is restarted on every entry.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(2000);

    /// <summary>
    /// This is true only while onEnter runs. DataAction calls made in that window add tweens; later
    /// calls only refill the grid.
    /// </summary>
    private bool _showAnim;
    protected override UIModel createModel()
    {
        return _model=new UIModel_activityImageHelp5UI();
    }

    protected override void init()
    {
        // Registered once. The scroll list calls DataAction with a grid slot and the data index
        // that slot should show.
        _model.scroll.setDataAction(DataAction);
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.Text_title.setString(logic.replaceText(GTextType.task, _title));
        _model.Text_word.setString(logic.replaceText(GTextType.task, _word));
        _model.Button_close.click = Close;
        _showAnim = true;

        _sequence = DG.Tweening.DOTween.Sequence();

        // The scroll is reset to the top before the new data is set, so each opening starts at the
        // first step.
        _model.scroll.scrollView.setScrollPosion(0f);
        _model.scroll.setDataList(_imageHelpDatas);
        _passData.reStart();

        // The wait is put in front of whatever tweens DataAction appended during setDataList.
        _sequence.PrependInterval(0.3f);
        _sequence.OnComplete(() =>
        {
            _passData.setOver();
        });
        _showAnim = false;
    }


    private void DataAction(int gridIndex, int dataIndex)
    {
        UIElement_activityImageHelp grid = _model.scroll.getGrid(gridIndex);

        // The last step has nothing after it, so its connecting arrow is hidden.
        if (dataIndex == _imageHelpDatas.Count - 1)
        {
            grid.arrow.setActive(false);
        }
        else
        {
            grid.arrow.setActive(true);
        }

        ImageHelpData data = _imageHelpDatas[dataIndex];
        if (data == null || data.datas == null || data.datas.Count == 0)
        {
            return;
        }

        // There are three layouts. A plain step uses item0. A branch with two or more rows shows
        // its first two rows in Image1 and Image2. A branch with one row hides item1 and shows
        // only Image2.
        if (!data.isBranch)
        {
            //item0
            grid.item0.setActive(true);
            grid.items.setActive(false);

            grid.Image.imageLoader.setAutoNativeSize(data.datas[0].isNativeSize);
            // Only rows that are not native size get the fixed size; native rows are left to the
            // loader's auto sizing.
            if (!data.datas[0].isNativeSize)
            {
                grid.Image.transform.sizeDelta = image_size;
            }
            grid.Image.load(data.datas[0].path);
            grid.Text.setString(logic.replaceText(GTextType.task, data.datas[0].text));
            if (_showAnim)
            {
                grid.item0.transform.localScale = Vector3.zero;
                _sequence.Append(grid.item0.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack));
            }
        }
        else if (data.datas.Count > 1)
        {
            //item1
            grid.item0.setActive(false);
            grid.items.setActive(true);
            grid.item1.setActive(true);

            grid.Image1.imageLoader.setAutoNativeSize(data.datas[0].isNativeSize);
            if (!data.datas[0].isNativeSize)
            {
                grid.Image1.transform.sizeDelta = image_size;
            }
            grid.Image1.load(data.datas[0].path);
            grid.Text1.setString(logic.replaceText(GTextType.task, data.datas[0].text));

            grid.Image2.imageLoader.setAutoNativeSize(data.datas[1].isNativeSize);
            if (!data.datas[1].isNativeSize)
            {
                grid.Image2.transform.sizeDelta = image_size;
            }
            grid.Image2.load(data.datas[1].path);
            grid.Text2.setString(logic.replaceText(GTextType.task, data.datas[1].text));
            if (_showAnim)
            {
                grid.items.transform.localScale = Vector3.zero;
                _sequence.Append(grid.items.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack));
            }
        }
        else
        {
            //item2
            grid.item0.setActive(false);
            grid.items.setActive(true);
            grid.item1.setActive(false);

            grid.Image2.imageLoader.setAutoNativeSize(data.datas[0].isNativeSize);
            if (!data.datas[0].isNativeSize)
            {
                grid.Image2.transform.sizeDelta = image_size;
            }
            grid.Image2.load(data.datas[0].path);
            grid.Text2.setString(logic.replaceText(GTextType.task, data.datas[0].text));
            if (_showAnim)
            {
                grid.items.transform.localScale = Vector3.zero;
                _sequence.Append(grid.items.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack));
            }
        }

        // Arrow styles come from ShowTips: 0 is the single arrow0, 1 shows the arrows group with
        // arrow1 hidden, and 2 shows it with arrow1. Any other value leaves the arrows as this
        // reused grid last had them.
        switch (data.arrowType)
        {
            case 0:
                //arrow0
                grid.arrow0.setActive(true);
                grid.arrows.setActive(false);
                if (_showAnim)
                {
                    grid.arrow0.transform.localScale = Vector3.zero;
                    _sequence.Append(grid.arrow0.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
                }
                break;
            case 1:
                //arrows1
                grid.arrow0.setActive(false);
                grid.arrows.setActive(true);
                grid.arrow1.setActive(false);
                if (_showAnim)
                {
                    grid.arrows.transform.localScale = Vector3.zero;
                    _sequence.Append(grid.arrows.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
                }
                break;
            case 2:
                //arrows2
                grid.arrow0.setActive(false);
                grid.arrows.setActive(true);
                grid.arrow1.setActive(true);
                if (_showAnim)
                {
                    grid.arrows.transform.localScale = Vector3.zero;
                    _sequence.Append(grid.arrows.transform.DOScale(Vector3.one, ARROW_SCALE_TIME).SetEase(Ease.OutBack));
                }
                break;
        }
    }

    private void Close()
    {
        // Clicks are ignored until the timer has run out or the sequence has completed.
        if (!_passData.isOver())
        {
            return;
        }
        hide();
    }

    /// <summary>
    /// 显示多层图片操作引导
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="word">简要描述</param>
    /// <param name="afId">数据标识</param>
    /// <param name="isActivity">是否是活动界面打开</param>
    public void ShowTips(string title, string word, int afId, bool isActivity)
    {
        var imgConfig = GActivityImageHelpConfig.getGDic()
            .Where(c => c.afId == afId && c.isActivity == isActivity)
            .OrderBy(c => c.index)
            .ToList();
        // With fewer than three rows the panel stays closed and the previous steps are kept.
        if (imgConfig.Count < 3)
        {
            return;
        }
        _title = title;
        _word = word;
        _imageHelpDatas = new SList<ImageHelpData>(imgConfig.Count);
        for (int i = 0; i < imgConfig.Count; i++)
        {
            // Consecutive branch rows join one group. Example with rows A, B*, C*, D (* marks a
            // branch): A makes [A]; B starts [B], since the first row of the last group is not a
            // branch; C joins it as [B, C]; D makes [D].
            if (imgConfig[i].is_branch)
            {
                var t = _imageHelpDatas.getLast();
                // If there is no earlier group (t is null), the branch row is dropped.
                if (t != null)
                {
                    if (t.datas[0].is_branch)
                    {
                        t.datas.Add(imgConfig[i]);
                    }
                    else
                    {
                        t = new ImageHelpData();
                        t.datas = new List<GActivityImageHelpConfig>(1);
                        t.datas.Add(imgConfig[i]);
                        t.isBranch = true;
                        _imageHelpDatas.add(t);
                    }
                }
            }
            else
            {
                ImageHelpData data = new ImageHelpData();
                data.datas = new List<GActivityImageHelpConfig>(1);
                data.datas.Add(imgConfig[i]);
                data.isBranch = false;
                _imageHelpDatas.add(data);
            }
        }

        // Walks backwards and sets the arrow of each step from the kind of step that follows it.
        // For [A], [B, C], [D]: [D] is plain, so [B, C] gets 0; [B, C] is a two-row branch, so [A]
        // gets 2. The last step keeps the default 0, and DataAction hides its arrow.
        for (int i = _imageHelpDatas.Count - 1; i > 0; i--)
        {
            if (!_imageHelpDatas[i].isBranch)
            {
                _imageHelpDatas[i - 1].arrowType = 0;
            }
            else
            {
                if (_imageHelpDatas[i].datas.Count == 1)
                {
                    _imageHelpDatas[i -1].arrowType = 1;
                }
                else
                {
                    _imageHelpDatas[i - 1].arrowType = 2;
                }
            }
        }
        HGameUI.activityImageHelp5.show(true);
    }

    protected override void onExit()
    {
        base.onExit();
        _sequence.Kill();
    }
}
