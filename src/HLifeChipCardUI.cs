/*
 * Shows every configured card of one collection topic within a function id. It marks owned,
 * missing and new cards, and shows a collection progress bar, the topic's completion reward and a
 * countdown to an activity's end. onEnter takes the topic id and function id from the show
 * arguments, then runs SetTopicHead, ShowTopicCard and InitTime. Paging changes _topicId,
 * refreshes the header, fades the old cards out through HideTopicCard and then shows the new ones,
 * while _isSwitchPage blocks paging during the transition. Clicking a missing card hides this
 * screen, sends the player to the main level or the shop, and registers a callback that reopens
 * this screen on the same topic.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;

public class HLifeChipCardUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_lifeChipCardUI _model = null;
    private int _topicId;
    private int _funcId;

    /// <summary> 当前主题下的卡片配置 </summary>
    private GCardCollectTopicConfig topicConfig => GCardCollectTopicConfig.getG(_topicId);

    /// <summary>
    /// Lists every configured card of the topic, owned or not; ownership comes from
    /// getTopicHaveCardSet in ShowTopicCard.
    /// </summary>
    private SList<GCardCollectCardConfig> cardConfigs => GCardCollectCardConfig.getCardsByTopicId(_topicId);

    /// <summary> 主题ID列表 </summary>
    private IntList topicList => hme.cardCollect.getAllTopics(_funcId);

    /// <summary> 当前主题索引 </summary>
    private int topicIndex => topicList.indexOf(_topicId);

    /// <summary>
    /// Queried again on every read, so ShowCard checks the current new-card set for each card it
    /// draws.
    /// </summary>
    private IntSet topicNewCard => hme.cardCollect.topicCardNew(_funcId, _topicId);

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
        return _model = new UIModel_lifeChipCardUI();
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
        // Needs at least two arguments, both ints: topic id, then function id. Otherwise both
        // fields keep their earlier values, and a zero topic id closes the screen below.
        if (_showArgs != null && _showArgs.Length > 1)
        {
            if (_showArgs[0] is int a && _showArgs[1] is int c)
            {
                _topicId = a;
                _funcId = c;
            }
        }

        if (_topicId <= 0 || topicConfig == null || cardConfigs == null || cardConfigs.Count <= 0)
        {
            hide();
            return;
        }

        _model.videoComponent.setActive(false);
        _isSwitchPage = false;
        SetTopicHead();
        ShowTopicCard();
        // The countdown starts only after the page is drawn.
        InitTime();
    }

    private void InitTime()
    {
        // Uses activity config 488; without it no countdown runs and the screen stays open.
        var actData = GActivityConfig.getG(488);
        if (actData == null)
        {
            return;
        }

        var timeNow = DateControl.getTimeMillis();
        // Remaining time is the next end time minus now. At zero or below, an end alert is shown,
        // and confirming it hides this screen, and the lifeChip screen too if it is showing.
        var endTime = actData.endTimeT.getNextTime() - timeNow;
        if (endTime <= 0)
        {
            HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok,
                () =>
                {
                    hide();
                    if (HGameUI.lifeChip.isShow)
                    {
                        HGameUI.lifeChip.hide();
                    }
                });
            return;
        }

        // clearTime runs before setInterval so that re-entering does not leave a second interval
        // ticking.
        _currentTime = endTime;
        clearTime();
        _timeIndex = setInterval(time =>
        {
            // Subtracts a fixed 1000 per tick instead of re-reading the clock. With 2500
            // remaining, the ticks give 1500, then 500, then clamp to 0, stop the interval and
            // raise the end alert.
            _currentTime -= 1000;
            if (_currentTime <= 0)
            {
                _currentTime = 0;
                clearTime();
                HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok,
                    () =>
                    {
                        hide();
                        if (HGameUI.lifeChip.isShow)
                        {
                            HGameUI.lifeChip.hide();
                        }
                    });
            }
        }, 1000);
    }

    /// <summary>
    /// Interval handle. Only values above 0 are passed to clearInterval; clearTime then sets it to
    /// -1, and it starts at 0.
    /// </summary>
    private int _timeIndex;
    private long _currentTime;

    private void clearTime()
    {
        if (_timeIndex > 0)
        {
            clearInterval(_timeIndex);
        }

        _timeIndex = -1;
    }

    /// <summary>
    /// 初始化元素
    /// </summary>
    private void InitItemElement()
    {
        _leftCards.clear();
        _rightCards.clear();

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

        // The owned count drives both the slider and the text. The float cast avoids integer
        // division, so 3 owned of 12 gives 0.25 and "3/12".
        int hasCard = HGameC.player.cardCollect.topicCardCollected(_funcId, _topicId);

        /// 收集进度条
        _model.slider_progress.SetManualValue((float)hasCard / cardConfigs.Count);

        /// 收集进度
        _model.Text_progress.setString($"{hasCard}/{cardConfigs.Count}");

        /// 收集奖励
        var reward = RewardConfig.get(topicConfig.completeCollectionRewardId);
        // Without a reward entry the screen closes, and it returns before the arrows, page text
        // and watch button are updated.
        if (reward == null || reward.items.Length == 0)
        {
            hide();
            return;
        }

        // Only the first reward item's icon and amount are shown; an amount of 5 reads "x5".
        var vo = reward.items[0];
        var config = GItemConfig.getG(vo.key);
        _model.Image_reward.load(config.icon);
        _model.Text_reward_num.setString($"x{vo.value}");
        _model.Text_reward.setString(GTextEnum.CardCollection_bonus);

        /// 切换主题的按钮
        _model.Button_left.setActive(topicIndex > 0);
        // Arrows appear only when a neighbour topic exists in the function's topic list.
        _model.Button_right.setActive(topicIndex < topicList.Count - 1);

        /// 切换主题页数
        _model.Text_page.setString($"{topicIndex + 1}/{topicList.Count}");

        // Here the video button follows isCompleteTopic for this function and topic, rather than a
        // comparison of card counts.
        _model.Button_watch.setActive(
            (hme.cardCollect.isCompleteTopic(_funcId, _topicId)) &&
            !string.IsNullOrWhiteSpace(topicConfig.topicVideo));
        // Runs on every header refresh, including each page switch, after the header is filled.
        hme.cardCollect.receivedCardCollectTopicReward(_funcId, _topicId);
    }

    /// <summary>
    /// 显示主题卡牌
    /// </summary>
    private bool _isSwitchPage = false;

    private void ShowTopicCard()
    {
        _isSwitchPage = true;

        // A null owned set is treated as empty, so every card is drawn as missing.
        var numSet = hme.cardCollect.getTopicHaveCardSet(_funcId, _topicId) ?? new IntSet();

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
            // A card counts as owned when its cardId is in the owned set.
            ShowCard(element, card, numSet.contains(card.cardId), _showCardNum);
        }

        // Releases the paging lock after ShowInterval per shown card; 5 cards give 250. The
        // new-card marks are cleared right after, once every ShowCard call has read them, so the
        // badges show on this pass and not the next.
        setTimeOut(() => { _isSwitchPage = false; }, ShowInterval * _showCardNum);

        /// 清除卡牌主题新卡标签标记
        hme.cardCollect.clearTopicNew(_funcId, _topicId);
    }

    /// <summary>
    /// 主题卡牌隐藏
    /// </summary>
    private void HideTopicCard(Action callback)
    {
        // Every slot is scheduled to fade, and the callback runs after HideInterval times the slot
        // count.
        _isSwitchPage = true;

        var i = 0;
        for (; i < _leftCards.Count + _rightCards.Count; i++)
        {
            var element = i < _leftCards.Count ? _leftCards[i] : _rightCards[i - _leftCards.Count];
            HideCard(element, i);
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
            // Slot index 2 starts fading at 101; the +1 keeps slot 0's delay above zero.
            setTimeOut(() => { group.DOFade(0, HideTime / 1000f); }, HideInterval * index + 1);
        }
    }

    /// <summary>
    /// 卡牌显示
    /// </summary>
    private void ShowCard(UIElement_lifeChipCard element, GCardCollectCardConfig card, bool isHave, int index)
    {
        element.setActive(true);
        element.Image_white.setActive(true);
        element.front.setActive(true);
        element.back.setActive(false);
        element.Image.load(card.cardImage); /// 卡牌图片
        // The new badge shows when the card id is in the topic's new-card set at the moment this
        // card is drawn.
        element.Image_new.setActive(topicNewCard.contains(card.cardId));
        element.transformation.setActive(false); /// 卡牌可合成提示
        element.Image_name.setActive(true);
        // Missing cards get a grayed button through the third argument; owned cards do not.
        GGameUtils.setGrayButton(element.Button_card, false, !isHave);
        element.Text_name.setString(card.cardName); /// 卡牌名字

        /// 卡牌星级显示
        RectTransform trans = element.grid_level.transform;
        int childCount = trans.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = trans.GetChild(i);
            // One star child is active per level: careLevel 2 turns on children 0 and 1.
            child.gameObject.SetActive(card.careLevel > i);
        }

        GGameUtils.SetGray(element.card.gameObject, !isHave);
        element.Image_mask.setActive(!isHave);

        /// 点击卡牌
        element.Button_card.click = () =>
        {
            if (isHave)
            {
                return;
            }

            try
            {
                var levelSet = new IntSet();
                var cardColMainConfig = GCardCollectMainConfig.getG(_funcId);
                if (cardColMainConfig == null)
                {
                    return;
                }

                // Collects the positive pack ids from the keys of the function's ratePackLevel
                // entries; the set drops duplicate ids.
                var cardPackIdSet = new IntSet();
                foreach (var t in cardColMainConfig.ratePackLevel)
                {
                    var packId = t.key;
                    if (packId > 0)
                    {
                        cardPackIdSet.add(packId);
                    }
                }

                cardPackIdSet.forEach(packId =>
                {
                    var cardColConfig = GCardCollectCardPackConfig.getG(packId);
                    if (cardColConfig == null)
                    {
                        return;
                    }

                    // From each pack's cardRandomConf rows, the first value of each row goes into
                    // levelSet. Empty rows and packs without a config are skipped.
                    foreach (var t in cardColConfig.cardRandomConf)
                    {
                        if (t.Length == 0)
                        {
                            continue;
                        }

                        var probability = t[0];
                        levelSet.add(probability);
                    }
                });

                // Once the lifeChip screen finishes showing, this reopens this screen on the same
                // topic and function and skips lifeChip's splash. On a later frame it sets the UI
                // mask canvas to one below this screen's layer, so the mask sits beneath it.
                Action callback = () =>
                {
                    HGameUI.lifeChipCard.show(_topicId, _funcId);
                    HGameUI.lifeChip.SkipSplash();
                    TimeDriver.instance.callLater(() =>
                    {
                        UIControl.getUIMask().GetComponent<Canvas>().sortingOrder = getUIConfig().layer - 1;
                    });
                };
                // If the card's level matches any collected value (for example level 2 when a pack
                // row starts with 2), the player enters the main level; otherwise the shop opens.
                // Both paths hide this screen first and register the same callback.
                if (levelSet.contains(card.careLevel))
                {
                    hide();
                    HGameUI.lifeChip.setShowOverCall(callback);
                    hme.hrole.enterMainLevel(callback);
                }
                else
                {
                    hide();
                    HGameUI.lifeChip.setShowOverCall(callback);
                    HGameUI.shop.Open(false);
                }
            }
            catch (Exception e)
            {
                // Any exception in this lookup is logged, and the click does nothing more.
                Ctrl.localLogError(e);
            }
        };

        var group = element.front.transform.GetComponent<CanvasGroup>();
        if (group != null)
        {
            // Alpha is forced to 0 before the delayed fade-in so the card does not flash at full
            // opacity before its turn.
            group.alpha = 0;
            setTimeOut(() => { group.DOFade(1, ShowTime / 1000f); }, ShowInterval * index + 1);
        }
    }


    /// <summary>
    /// 显示主题奖励 卡牌集齐，免费获取奖励后调用
    /// </summary>
    public void ShowTopicReward(int topicId)
    {
        // Shows the completion reward items of the given topic; an unknown topic id does nothing.
        var topicConfig = GCardCollectTopicConfig.getG(topicId);
        if (topicConfig == null)
        {
            return;
        }

        HGameUI.awesomeItem.show(RewardConfig.get(topicConfig.completeCollectionRewardId).getShowItems());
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

        // The header, progress and reward switch at once, while the old cards are still fading
        // out.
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

    private void PlayTopicVideo(int topicId)
    {
        if (!isShow)
            return;

        // Checks completion for the topicId argument, which OnClickVideo passes as _topicId.
        var topicConfig = GCardCollectTopicConfig.getG(topicId);
        if (!hme.cardCollect.isCompleteTopic(_funcId, topicId) ||
            string.IsNullOrWhiteSpace(topicConfig.topicVideo))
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

        _videoPlayTool.PlayVideo(topicConfig.topicVideo, true, (isSuccess, isSkip) => { }, true);
    }

    #endregion
}
