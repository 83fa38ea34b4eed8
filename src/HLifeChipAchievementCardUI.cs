/*
 * Shows the cards recorded in the player's achievement data for one collection topic, and lets the
 * user page between the topics in that data. onEnter reads the topic id from the show arguments,
 * then fills the header with SetTopicHead and lays out the cards with ShowTopicCard. Paging
 * changes _topicId and the header at once, fades the old cards out through HideTopicCard, then
 * calls ShowTopicCard as its callback. The shared _isSwitchPage flag blocks further paging until
 * the staggered fade-in timer clears it. When every card of the topic is recorded and the topic
 * has a video, a watch button plays it through a VideoPlayTool that is built on first use.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 成就图鉴
/// </summary>
public class HLifeChipAchievementCardUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_lifeChipAchievementCardUI _model = null;
    private int _topicId;

    /// <summary> 当前主题下的卡片配置 </summary>
    private GCardCollectTopicConfig topicConfig => GCardCollectTopicConfig.getG(_topicId);

    /// <summary>
    /// Builds a new list on every read from the ids stored for _topicId, in the set's iteration
    /// order, so each loop that reads it per iteration rebuilds it each time.
    /// </summary>
    private SList<GCardCollectCardConfig> cardConfigs
    {
        get
        {
            IntSet idSet = hme.cardCollect.GetAchievementData().get(_topicId);
            SList<GCardCollectCardConfig> configs = new SList<GCardCollectCardConfig>();
            foreach (int cardId in idSet)
            {
                configs.add(GCardCollectCardConfig.getG(_topicId, cardId));
            }
            return configs;
        }
    }

    /// <summary> 主题ID列表 </summary>
    private IntList topicList => hme.cardCollect.GetAchievementData().getSortedKeyList();

    /// <summary> 当前主题索引 </summary>
    private int topicIndex => topicList.indexOf(_topicId);

    /// <summary>
    /// Slot widgets for the children of the left and right scroll roots. Paging code treats them as
    /// one sequence with left slots first: combined index i maps to _leftCards[i], or to
    /// _rightCards[i - _leftCards.Count] once i reaches the left count (with 4 left slots, i = 5 is
    /// _rightCards[1]).
    /// </summary>
    private readonly SList<UIElement_lifeChipCard> _leftCards = new SList<UIElement_lifeChipCard>();
    private readonly SList<UIElement_lifeChipCard> _rightCards = new SList<UIElement_lifeChipCard>();

    /// <summary> 显示间隔 </summary>
    private const int ShowInterval = 50;

    /// <summary> 显示时间 </summary>
    private const int ShowTime = 150;

    /// <summary> 隐藏间隔 </summary>
    private const int HideInterval = 50;

    /// <summary> 隐藏时间 </summary>
    private const int HideTime = 150;

    protected override UIModel createModel()
    {
        return _model = new UIModel_lifeChipAchievementCardUI();
    }

    protected override void init()
    {
        base.init();
        _model.button_close.click = OnClickClose;
        _model.Button_left.click = OnClickLeft;
        _model.Button_right.click = OnClickRight;
        _model.Button_watch.click = OnClickVideo;
        InitItemElement();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // The first show argument must be an int. If it is missing or of another type, _topicId
        // keeps the value it held before (0 on first use), and the check below then rejects it.
        if (_showArgs != null && _showArgs.Length > 0)
        {
            if (_showArgs[0] is int a)
            {
                _topicId = a;
            }
        }

        // Closes at once when the topic id is not positive, has no topic config, or has no
        // recorded card.
        if (_topicId <= 0 || topicConfig == null || cardConfigs == null || cardConfigs.Count <= 0)
        {
            hide();
            return;
        }

        // Hides the video surface and clears any paging lock left from a previous show before the
        // page is drawn.
        _model.videoComponent.setActive(false);
        _isSwitchPage = false;
        SetTopicHead();
        ShowTopicCard();
    }

    /// <summary>
    /// 初始化元素
    /// </summary>
    private void InitItemElement()
    {
        // Clearing first means a repeated call rebuilds the lists instead of appending duplicate
        // slots.
        _leftCards.clear();
        _rightCards.clear();

        // Each child of the root becomes one slot, kept active but with its back, front and white
        // image hidden until ShowTopicCard fills it.
        RectTransform leftRoot = _model.scroll_card_left.transform;
        int leftCount = leftRoot.childCount;

        for (int i = 0; i < leftCount; i++)
        {
            Transform card = leftRoot.GetChild(i);
            UIElement_lifeChipCard element = new UIElement_lifeChipCard();
            element.init(card.gameObject);
            element.setActive(true);
            element.back.setActive(false);
            element.front.setActive(false);
            element.Image_white.setActive(false);
            _leftCards.add(element);
        }

        RectTransform rightRoot = _model.scroll_card_right.transform;
        int rightCount = rightRoot.childCount;

        for (int i = 0; i < rightCount; i++)
        {
            Transform card = rightRoot.GetChild(i);
            UIElement_lifeChipCard element = new UIElement_lifeChipCard();
            element.init(card.gameObject);
            element.setActive(true);
            element.back.setActive(false);
            element.front.setActive(false);
            element.Image_white.setActive(false);
            _rightCards.add(element);
        }
    }

    /// <summary>
    /// 设置前一个和后一个主题名字和主题
    /// </summary>
    private void SetTopicHead()
    {
        /// 主题板
        _model.Image_theme.load(topicConfig.topicIcon);

        /// 主题名字
        _model.Text_theme.setString(topicConfig.topicName);

        /// 切换主题的按钮
        _model.Button_left.setActive(topicIndex > 0);
        // Arrows appear only when a neighbour topic exists. With 4 topics and the current one at
        // index 3, the right arrow hides and the page text reads 4/4.
        _model.Button_right.setActive(topicIndex < topicList.Count - 1);

        /// 切换主题页数
        _model.Text_page.setString($"{topicIndex + 1}/{topicList.Count}");

        // The video button needs the recorded count to equal the topic's full configured card
        // count (for example 6 of 6) and a non-blank video path.
        var cards = GCardCollectCardConfig.getCardsByTopicId(_topicId);
        _model.Button_watch.setActive(cardConfigs.Count == cards.Count &&
                                      !string.IsNullOrWhiteSpace(topicConfig.topicVideo));
    }

    /// <summary>
    /// 显示主题卡牌
    /// </summary>
    private bool _isSwitchPage = false;

    private void ShowTopicCard()
    {
        _isSwitchPage = true;

        // Resets every slot, so slots beyond the new topic's card count stay hidden.
        for (var i = 0; i < _leftCards.Count + _rightCards.Count; i++)
        {
            var element = i < _leftCards.Count ? _leftCards[i] : _rightCards[i - _leftCards.Count];
            element.Image_white.setActive(false);
            element.front.setActive(false);
            element.back.setActive(false);
        }

        /// 展示卡牌数
        int _showCardNum;

        // Fills slots in order until either the slots or the card configs run out. The loop
        // variable ends as the number of cards shown, which sets the unlock delay below.
        for (_showCardNum = 0; _showCardNum < _leftCards.Count + _rightCards.Count; _showCardNum++)
        {
            if (_showCardNum >= cardConfigs.Count)
            {
                break;
            }

            var card = cardConfigs[_showCardNum];
            var element = _showCardNum < _leftCards.Count
                ? _leftCards[_showCardNum]
                : _rightCards[_showCardNum - _leftCards.Count];
            
            // Every card is drawn as owned, because the list holds only recorded ids.
            ShowCard(element, card, true,_showCardNum);
        }

        // Releases the paging lock after ShowInterval per shown card; 8 cards give 400. This timer
        // counts from the same moment as the per-card fade timers.
        setTimeOut(() => { _isSwitchPage = false; }, ShowInterval * _showCardNum);
    }

    /// <summary>
    /// 主题卡牌隐藏
    /// </summary>
    private void HideTopicCard(Action callback)
    {
        // Every slot is scheduled to fade, including slots with no card. The callback runs after
        // HideInterval times the slot count.
        _isSwitchPage = true;

        var i = 0;
        for (; i < _leftCards.Count + _rightCards.Count; i++)
        {
            var element = i < _leftCards.Count ? _leftCards[i] : _rightCards[i - _leftCards.Count];
            HideCard(element,i);
        }
        
        setTimeOut(callback, HideInterval * i);
    }

    /// <summary>
    /// 卡牌隐藏
    /// </summary>
    private void HideCard(UIElement_lifeChipCard element, int index)
    {
        var group = element.front.transform.GetComponent<CanvasGroup>();
        if (group != null)
        {
            // Slot index 2 starts fading at 101, and the +1 keeps slot 0's delay above zero. The
            // fade length is HideTime converted to seconds for DOTween.
            setTimeOut(() => { group.DOFade(0,HideTime / 1000f); }, HideInterval * index + 1);
        }
    }

    /// <summary>
    /// 卡牌显示
    /// </summary>
    private void ShowCard(UIElement_lifeChipCard element, GCardCollectCardConfig card, bool isHave,int index)
    {
        // The front and the card art are shown immediately; only the CanvasGroup alpha is
        // animated, so the slot holds its place in the layout while still transparent.
        element.setActive(true);
        element.Image_white.setActive(true);
        element.front.setActive(true);
        element.back.setActive(false);
        
        element.Image.load(card.cardImage); /// 卡牌图片
        element.Image_new.setActive(false);
        element.transformation.setActive(false); /// 卡牌可合成提示
        element.Image_name.setActive(true);
        GGameUtils.setGrayButton(element.Button_card, false, false);
        element.Text_name.setString(card.cardName); /// 卡牌名字

        /// 卡牌星级显示
        RectTransform trans = element.grid_level.transform;
        int childCount = trans.childCount;
        // Activates one star child per level: careLevel 3 with 5 star children turns on children
        // 0, 1 and 2.
        for (int i = 0; i < childCount; i++)
        {
            Transform child = trans.GetChild(i);
            child.gameObject.SetActive(card.careLevel > i);
        }

        // With isHave false the art is grayed and a mask is shown; this screen always passes true.
        GGameUtils.SetGray(element.card.gameObject, !isHave);
        element.Image_mask.setActive(!isHave);
        var group = element.front.transform.GetComponent<CanvasGroup>();
        if (group != null)
        {
            // Alpha is forced to 0 before the delayed fade so the card does not show at full
            // opacity before its turn. Card index 2 fades in from 101 over ShowTime/1000 seconds.
            group.alpha = 0;
            setTimeOut(() => { group.DOFade(1,ShowTime / 1000f); }, ShowInterval * index + 1);
        }
    }

    protected override void onExit()
    {
        base.onExit();
        // Stops any playing topic video when the screen closes.
        _videoPlayTool?.SkipVideo();
    }

    protected override void dispose()
    {
        base.dispose();
        // Because the field is set to null, a later PlayTopicVideo would build a new tool.
        _videoPlayTool?.Dispose();
        _videoPlayTool = null;
    }

    #region 点击事件

    private void OnClickClose()
    {
        hide();
    }

    private void OnClickLeft()
    {
        // Ignores paging while a hide or show sequence is running.
        if (_isSwitchPage)
        {
            return;
        }

        if (topicIndex <= 0)
        {
            return;
        }

        // The header switches to the new topic while the old cards are still fading out; the new
        // cards appear only when HideTopicCard invokes ShowTopicCard.
        _topicId = topicList[topicIndex - 1];
        SetTopicHead();
        HideTopicCard(ShowTopicCard);
    }

    private void OnClickRight()
    {
        if (_isSwitchPage)
        {
            return;
        }

        if (topicIndex >= topicList.Count - 1)
        {
            return;
        }

        _topicId = topicList[topicIndex + 1];
        SetTopicHead();
        HideTopicCard(ShowTopicCard);
    }

    private void OnClickVideo()
    {
        PlayTopicVideo(_topicId);
    }

    private VideoPlayTool _videoPlayTool;

    /// <summary>
    /// Re-checks the watch-button condition at click time. It reads the card count through _topicId
    /// and the video through the topicId argument, which OnClickVideo passes as the same value.
    /// </summary>
    private void PlayTopicVideo(int topicId)
    {
        if (!isShow)
            return;

        var cards = GCardCollectCardConfig.getCardsByTopicId(_topicId);
        GCardCollectTopicConfig topicConfig = GCardCollectTopicConfig.getG(topicId);
        if (cardConfigs.Count != cards.Count || string.IsNullOrWhiteSpace(topicConfig.topicVideo))
        {
            return;
        }
        
        if (_videoPlayTool == null)
            _videoPlayTool = new VideoPlayTool(_model.videoComponent);

        // While the tool reports a download in progress, a tip is shown and nothing plays.
        if (_videoPlayTool.IsDownloading)
        {
            HGameUI.getTips().showText(GTextEnum.DelayHotfix_tips);
            return;
        }

        // The completion callback ignores its success and skip flags.
        _videoPlayTool.PlayVideo(topicConfig.topicVideo, true,(isSuccess,isSkip) => { }, true);
    }

    #endregion
}
