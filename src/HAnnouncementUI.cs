/*
 * Shows a list of announcements as horizontal pages 1920 units wide. onEnter takes the list from
 * the first show argument, or hides if there is none, then sorts it by priority with the highest
 * first and binds it to a scroll view whose dragging is locked. The left and right buttons,
 * throttled by a timer, move curIndex and tween the scroll position one page at a time.
 * SetDataAction fills each page with text localized to the system language. When the text is
 * taller than the visible area, it also links a slider and the page's vertical scroll in both
 * directions.
 */
using System.Linq;
using ShineEngine;
using DPUITools;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DP.Resources;
using DPData;
using DPUITools.ScrollView;
using TriPeaks.Global;

/// <summary>
/// 系统提示
/// </summary>
public class HAnnouncementUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Throttles page turns: a click is ignored until the 600 span set here has passed since the
    /// last accepted click.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(600);

    UIModel_announcementUI _model;
    private int curIndex;
    /// <summary>
    /// Visible height of a page's text area. Shorter content is padded to this height and gets no
    /// slider.
    /// </summary>
    private float contentHeight = 402;
    private Text text;
    private bool isLeft = false;
    private SList<AnnounceData> announceDoList;

	protected override UIModel createModel()
    {
        return _model = new UIModel_announcementUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        InitUi();
    }

    protected override void dispose()
    {
        base.dispose();
    }

    private void InitUi()
    {
        _model.Button_left.click = OnPageLeft;
        _model.Button_right.click = OnPageRight;
        _model.sScrollView.setDataAction(SetDataAction);
        // Pages change only through the buttons, not by dragging.
        _model.sScrollView.scrollView.lockScroll = true;
        _model.sScrollView.gridForEach(grid =>
        {
            grid.Button_end.gridClick = this.Close;
        });
    }

    protected override void onEnter()
    {
        base.onEnter();
        if (_showArgs.Length > 0 && _showArgs[0] != null)
        {
            this.announceDoList = (SList<AnnounceData>) _showArgs[0];
        }
        else
        {
            hide();
            return;
        }
		
        HGameC.playerUtil.RefDailyInfo(ConstData.OpenAnnounceNum);
        // Comparing y.priority − x.priority puts higher priority first. With priorities 2 and 5,
        // the result is 3, so the item with 5 comes before the item with 2.
        this.announceDoList.sort((x, y) => y.priority - x.priority);
        curIndex = 0;
        _model.sScrollView.setDataList(announceDoList);
        
        
        // curIndex is 0 here, so the view starts at the first page.
        _model.sScrollView.scrollView.setScrollPosion(curIndex * 1920);
        SetPagerStatus();
    }

    private void SetDataAction(int index, int dataIndex)
    {
        // Pages before the current one are not filled.
        if (dataIndex < curIndex)
        {
            return;
        }
        
        

        var achiData = announceDoList.get(dataIndex);
        var lanData = GetLanDesc(achiData);
        var grid = _model.sScrollView.getGrid(index);
        grid.Text_title.setString(lanData.title);
        grid.scroll.image.raycastTarget = true;
        Text text = grid.transform.Find("scroll/Viewport/Content/Text_word").GetComponent<Text>();
        RectTransform rectContent = (RectTransform) grid.transform.Find("scroll/Viewport/Content");
        RectTransform rectText = (RectTransform) text.transform;
        string txt = lanData.content;
        
        txt =  BaseC.logic.replaceText(1, txt);
        // replaceText is applied to the content before it is shown, but the title is set as it
        // stands.
        text.text = txt;
        grid.Button_end.setTextString(GTextEnum.Anounce_btn_text);

        grid.Button_end.click = this.Close;
        grid.Button_end.transform.GetComponent<Image>().raycastTarget = true;

        // The content is the preferred text height plus 100. A preferred height of 250 gives 350,
        // which is below 402, so everything is padded to 402 and the slider is hidden. A height of
        // 600 gives 700 and a slider range of 298.
        float realHeight = text.preferredHeight + 100;
        rectContent.sizeDelta = new Vector2(810, realHeight);
        rectText.sizeDelta = new Vector2(790, text.preferredHeight);

        Slider slider = grid.transform.Find("scroll/Slider").GetComponent<Slider>();
        // Grids are reused across data items, so the listeners from the previous item are removed
        // before any new ones are added.
        slider.onValueChanged.RemoveAllListeners();
        grid.transform.Find("scroll").GetComponent<ScrollRect>().onValueChanged.RemoveAllListeners();
        if (realHeight < contentHeight)
        {
            rectContent.sizeDelta = new Vector2(810, contentHeight);
            rectText.sizeDelta = new Vector2(790, contentHeight);
            slider.transform.gameObject.SetActive(false);
        }
        else
        {
            slider.transform.gameObject.SetActive(true);
            slider.transform.Find("Background").GetComponent<Image>().raycastTarget = true;
			
            slider.onValueChanged.AddListener(arg0 =>
            {
                float pos = (realHeight - contentHeight) * arg0;
                rectContent.localPosition = new Vector2(rectContent.localPosition.x, pos);
            });
            grid.transform.Find("scroll").GetComponent<ScrollRect>().onValueChanged.AddListener((arg0) =>
            {
                float y = rectContent.localPosition.y;
                float length = realHeight - contentHeight;
                float value = y / length;
				
                slider.value = value > 1 ? 1 : value;
            });
        }
    }
    
    private AnnLanData GetLanDesc(AnnounceData achiData)
    {
        // Tries the device language, then English, and then the first entry in the map.
        int langId = (int) Application.systemLanguage;
        if (achiData.annLanMaps.contains(langId))
        {
            return achiData.annLanMaps.get(langId);
        }
        
        if (achiData.annLanMaps.contains((int) SystemLanguage.English))
        {
            return achiData.annLanMaps.get((int) SystemLanguage.English);
        }

        return achiData.annLanMaps.First();
    }

    void OnPageLeft()
    {
        // A throttled click still restarts the timer even when curIndex is then clamped at the
        // first page and no turn happens.
        if (!_passData.isOver())
        {
            return;
        }
        _passData.reStart();

        isLeft = true;
        curIndex--;
        if (curIndex < 0)
        {
            curIndex = 0;
            return;
        }

        TurnPage(true);
    }

    void OnPageRight()
    {
        if (!_passData.isOver())
        {
            return;
        }
        _passData.reStart();

        isLeft = false;
        curIndex++;
        // At the last page the index is clamped back and the click does nothing.
        if (curIndex > announceDoList.Count - 1)
        {
            curIndex = announceDoList.Count - 1;
            return;
        }

        TurnPage(false);
    }

    void TurnPage(bool left)
    {
        float curPos = _model.sScrollView.scrollView.getScrollPosion;
        float target = left ? curPos - 1920 : curPos + 1920;
        // Tweens from the current position by one page width over 0.5 seconds. SetPagerStatus
        // updates the buttons at once, without waiting for the tween to finish.
        DOTween.To(() => curPos, x =>
        {
            _model.sScrollView.scrollView.setScrollPosion(x);
        }, target, 0.5f);
        SetPagerStatus();
    }

    void SetPagerStatus()
    {
        // Disables left on the first page and right on the last, shows a counter such as "2/5",
        // and hides both buttons when there is only one announcement.
        _model.Button_left.button.interactable = curIndex != 0;
        _model.Button_right.button.interactable = curIndex != announceDoList.Count - 1;
        _model.count.setString($"{curIndex + 1}/{announceDoList.Count}");
        _model.Button_left.setActive(announceDoList.Count > 1);
        _model.Button_right.setActive(announceDoList.Count > 1);
    }


    protected override void onExit()
    {
        base.onExit();
    }
    
    protected override void onResize()
	{
		base.onResize();
	}

    private void Close()
    {
        hide();
    }

    /// <summary>
    /// Matches the grid click signature, and the index is ignored.
    /// </summary>
    private void Close(int gridIndex)
    {
        hide();
    }
}
