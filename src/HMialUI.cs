/*
 * Shows the player's mail in two panes: a list on the left with the newest mail first, and on the
 * right the selected mail's title, body or picture, expiry countdown and reward items.
 * InitEmailPanel rebuilds sortList from the player's mail list and selects the first entry through
 * OnGridTouchEnd. OnGridTouchEnd marks the mail read and fills the right pane through
 * OnRefreshRightView and UpdateEmailContentUI. The buttons mainly call the player's mail logic,
 * and most list and pane changes happen in the handlers registered for mail player events. A
 * one-second interval, tracked in timeIndex, drives the countdown and is cleared on entry, on each
 * selection, on expiry, on hide and on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tripeaks;
using Tripeaks.Framework;
using Tripeaks.Hongkong;
using Tripeaks.Platform.Unity.view;
using Tripeaks.Framework.Tool;
using Tripeaks.Framework.Utility;
using GamePlus.manager;
using Tripeaks.Core.Json;
using ACTk.Lib.Common;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 邮件UI面板
/// </summary>
public class HMialUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    private UIModel_mailUI _model;

    /// <summary>
    /// Handle of a timeout that onExit clears; -1 means none is pending.
    /// </summary>
    private int textPanelTag = -1;

    /// <summary>
    /// Handle of the countdown interval returned by setInterval; -1 means no interval is running,
    /// which ClearTimeInterval relies on.
    /// </summary>
    private int timeIndex = -1;

    /// <summary>
    /// Reused by TimeInterVal on each tick to build the countdown text.
    /// </summary>
    private StringBuilder showValidStr = new StringBuilder();

    string uiName = "FunctionGroupMail";

    private const string mailCloseLight = "uiTexture/mail/mail_ui_icon_01.png";

    private const string mailOpenLight = "uiTexture/mail/mail_ui_icon_02.png";

    /// <summary>
    /// Y offset given to the envelope icon of a read mail; unread mail sits at 0.
    /// </summary>
    private const int mailReadY = 14;

    /// <summary>
    /// Expiry moment of the selected mail in seconds, compared against TimeUtil.GetUtcTsl on each
    /// tick.
    /// </summary>
    private long mailCountDown;

    private SList<MailData> mailDataList;

    /// <summary>
    /// Sorted working list that the left scroll view and selectedIndex refer to; OnDeleteOneMail
    /// removes entries from it.
    /// </summary>
    private SList<MailData> sortList;

    private MailData selectedMailData;

    /// <summary>
    /// Position in sortList of the highlighted mail, as returned by getGridDataIndex.
    /// </summary>
    private int selectedIndex;

    private Slider slider;

    private ScrollRect scrollView;

    private Transform contentTrans;

    /// <summary>
    /// Height given to the body content in UpdateEmailContentUI; the slider and scroll handlers use
    /// this value minus 380 as their travel range.
    /// </summary>
    private float contentRealheight;

    protected override UIModel createModel()
    {
        return _model = new UIModel_mailUI();
    }


    protected override void init()
    {
        base.init();

        _model.Button_close.click = hide;

        _model.right_Button_receive.click = OnReceiveBtnClick;

        _model.Button_receiveAll.click = OnReceiveAllBtnClick;

        _model.Button_deleteAll.click = OnDeleteAllBtnClick;

        _model.right_Button_delete.click = OnDeleteBtnClick;

        // Each handler below runs on a mail player event; a GM sync update rebuilds the whole
        // panel, the same as a full list event.
        registPlayerEventListener(PlayerEvent.MAIL_LIST, InitEmailPanel); //邮件列表

        registPlayerEventListener(PlayerEvent.MAIL_REFRESH_ONE, OnRefreshOneMail); //读取一封邮件

        registPlayerEventListener(PlayerEvent.MAIL_REWARD_ONE, OnRewardRmail); //领取一封邮件

        registPlayerEventListener(PlayerEvent.MAIL_DELETE_ONE, OnDeleteOneMail); //删除一封邮件

        registPlayerEventListener(PlayerEvent.LANGUAGE_REFRESH, onRefreshLanguage);

        registPlayerEventListener(GGlobal.net_gm_syn_update_one, InitEmailPanel);

        _model.sScrollView_mail.setDataAction(EmailDataAction);

        _model.sScrollView_mail.setGridTouchUpAction(OnGridTouchEnd);

        // The slider and the ScrollRect drive each other: moving one sets the content position or
        // slider value that the other reads.
        slider = _model.right_ScrollView.transform.Find("Slider").GetComponent<Slider>();
        slider.onValueChanged.AddListener(SliderChanged);

        scrollView = _model.right_ScrollView.transform.GetComponent<ScrollRect>();
        scrollView.onValueChanged.AddListener(ScrollChanged);

        //奖励区域滑动组件监听
        _model.sScrollView_item.scrollView.setScrollPosChangeAction(onScrollItemPosChange);

        contentTrans = _model.right_ScrollView.transform.Find("Viewport/Content");

        slider.value = 0;

        _model.Button_receiveAll.setActive(true);
        _model.Button_deleteAll.setActive(true);
    }

    protected override void dispose()
    {
        base.dispose();
        ClearTimeInterval();
    }

    protected override void onEnter()
    {
        // Button captions are set first, and the stale interval is cleared before InitEmailPanel
        // selects the first mail and may start a new one.
        base.onEnter();
        onRefreshLanguage();

        ClearTimeInterval();

        InitEmailPanel();

        GamePlus.Analysis.EventTracker.Instance().LogEvent("email_in");
    }

    protected override void onExit()
    {
        base.onExit();
        // Refreshes the mail red point on leaving, because reads or claims in the panel may have
        // changed it.
        GameC.redPoint.refreshOne(RedPointType.Mail);

        if(textPanelTag != -1)
        {
            TimeDriver.instance.clearTimeOut(textPanelTag);
            textPanelTag = -1;
        }
    }
    void SliderChanged(float curValue)
    {
        // Maps slider 0..1 onto content y 0..(contentRealheight - 380); with a height of 580, a
        // value of 0.5 gives y = 100.
        float targetPosy = (contentRealheight - 380) * curValue;
        contentTrans.localPosition = new Vector2(contentTrans.localPosition.x, targetPosy);
    }

    void ScrollChanged(Vector2 pos)
    {
        // Inverse of SliderChanged: y 100 over a range of 200 gives 0.5, and results above 1 are
        // held at 1.
        float nowPoes = contentTrans.localPosition.y;
        float maxPosy = contentRealheight - 380;
        var newValue = nowPoes / maxPosy;
        slider.value = newValue > 1 ? 1f : newValue;
    }

    private void onScrollItemPosChange(float position)
    {
        // Arrows appear only with more than four rewards: only arrow2 at the start, only arrow1 at
        // the end, and both in between.
        if (selectedMailData != null && selectedMailData.itemList != null && selectedMailData.itemList.Count > 4)
        {
            if (position <= 0)
            {
                _model.Image_arrow1.setActive(false);
                _model.Image_arrow2.setActive(true);
            }
            else if (position >= _model.sScrollView_item.scrollView.getScrollDistance())
            {
                _model.Image_arrow1.setActive(true);
                _model.Image_arrow2.setActive(false);
            }
            else
            {
                _model.Image_arrow1.setActive(true);
                _model.Image_arrow2.setActive(true);
            }
        }
        else
        {
            _model.Image_arrow1.setActive(false);
            _model.Image_arrow2.setActive(false);
        }
    }
    /// <summary>
    /// Rebuilds the panel from the player's current mail list; a null or empty list only swaps in
    /// the empty tip and leaves sortList as it was.
    /// </summary>
    private void InitEmailPanel()
    {
        mailDataList = hme.mail.getMailList();
        if (mailDataList == null || mailDataList.size() == 0)
        {
            refreshViewVisible(false);

            return;
        }
        refreshViewVisible(true);

        // Sorting and removal happen on sortList, so the scroll view and selectedIndex follow its
        // order, while OnRefreshOneMail indexes mailDataList.
        sortList = ObjectUtils.sListCopyToSLst(mailDataList);
        // The right pane stays hidden until OnGridTouchEnd(0) selects the newest mail and shows it
        // again.
        _model.mail_right.setActive(false);
        SetMailStatus(true);
        MailListSort();

        _model.sScrollView_mail.setDataList(sortList);
        if (sortList.Count > 0)
        {
            OnGridTouchEnd(0);
        }

        // Receive-all is greyed unless some mail still has unclaimed rewards.
        bool can = hme.hmail.hasReward();
        _model.Button_receiveAll.setGrayButton(!can, can);

    }

    /// <summary>
    /// The list and the right pane show together, and the empty tip shows only when both are
    /// hidden.
    /// </summary>
    private void refreshViewVisible(bool needShow)
    {
        _model.mail_Image_left.setActive(needShow);
        _model.mail_Text.setActive(!needShow);
        _model.sScrollView_mail.setActive(needShow);
        _model.mail_right.setActive(needShow);
    }

    /// <summary>
    /// 排序顺序为最新的显示在上
    /// </summary>
    private void MailListSort()
    {
        // Sorts by time descending, so larger (newer) times come first; times 100 and 200 end up
        // in the order 200, 100.
        sortList.sort((mailA, mailB) =>
        {
            if (mailA.time < mailB.time)
            {
                return 1;
            }
            else if (mailA.time > mailB.time)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
    }

    //滚动列表数据
    private void EmailDataAction(int index, int dataIndex)
    {
        // Fills a recycled grid: index is the visible grid slot and dataIndex is the position in
        // sortList.
        MailData mailData = sortList[dataIndex];
        GMailConfig config = GMailConfig.getG(mailData.id);

        UIElement_itemEmail element = _model.sScrollView_mail.getGrid(index);

        //设置日期
        DateTime localTime = TimeUtil.GetLocalDt(mailData.time / 1000);
        //起始时间转换字符串
        string dateStart = localTime.ToString("yyyy-MM-dd");

        // The date comes from the mail time in milliseconds, divided by 1000 into the seconds that
        // GetLocalDt takes.
        element.root_Text_date.setString(dateStart);
        if (config.type == 101)
        {
            element.root_Text_title.setString(config.shortTitle);
        }
        else
        {
            element.root_Text_title.setString(config.shortTitle);
        }



        element.root_Image_bg2.setActive(true);
        element.Image_bg1.setActive(false);

        // Once the icon image loads, it is resized to the loaded texture's native size.
        element.root_Image_mail.setOverFunc(() => { element.root_Image_mail.image.SetNativeSize(); });
        // Read mail shows the open icon raised to mailReadY, and unread mail shows the closed icon
        // at y 0; both branches set the position because grids are reused.
        if (mailData.readed)
        {
            element.root_Image_mail.transform.localPosition = new Vector3(element.root_Image_mail.transform.localPosition.x, mailReadY);

            element.root_Image_mail.load(mailOpenLight);

        }
        else
        {
            element.root_Image_mail.transform.localPosition = new Vector3(element.root_Image_mail.transform.localPosition.x, 0);

            element.root_Image_mail.load(mailCloseLight);
        }

        // The gift marker shows only for mail with items not yet claimed, the same test as
        // ShowReceiveBtn.
        element.root_Image_gift.setActive(mailData.rewarded == false && mailData.itemList != null && mailData.itemList.Count > 0);

        //设置选中状态
        if (dataIndex == selectedIndex)
        {
            // The highlight follows the data index, not the grid, so a recycled grid that shows
            // the selected mail stays highlighted after scrolling.
            element.root_Image_bg2.setActive(false);
            element.Image_bg1.setActive(true);
        }
        else
        {
            element.root_Image_bg2.setActive(true);
            element.Image_bg1.setActive(false);
        }


    }

    //滚动列表点击
    private void OnGridTouchEnd(int gridIndex)
    {
        // Stops the previous mail's countdown and returns the body to the top before another mail
        // is shown.
        ClearTimeInterval();
        slider.value = 0;


        // Converts the grid slot to a sortList position, which is the value EmailDataAction
        // compares when it highlights.
        selectedIndex = _model.sScrollView_mail.getGridDataIndex(gridIndex);

        // Marks the mail read as a side effect, so the icon below switches to the open state at
        // once.
        OnRefreshRightView(selectedIndex);

        // Only visible grids are reset here; off-screen ones are redrawn from selectedIndex by
        // EmailDataAction.
        _model.sScrollView_mail.gridForEach(g =>
        {
            g.root_Image_bg2.setActive(true);
            g.Image_bg1.setActive(false);
        });


        UIElement_itemEmail element = _model.sScrollView_mail.getGrid(gridIndex);

        element.root_Image_bg2.setActive(false);
        element.Image_bg1.setActive(true);

        element.root_Image_mail.transform.localPosition = new Vector3(element.root_Image_mail.transform.localPosition.x, mailReadY);
        element.root_Image_mail.load(mailOpenLight);

        VibrationControl.play(VibrationType.LEVEL_END);

    }

    private void OnRefreshRightView(int selectedIndex)
    {
        // An out-of-range index falls back to 0 in this parameter only, and the selectedIndex
        // field keeps its value. The second check returns when sortList is empty, because 0 is
        // then still out of range.
        if (selectedIndex < 0 || selectedIndex >= sortList.length())
            selectedIndex = 0;

        if (selectedIndex >= sortList.length())
            return;

        selectedMailData = sortList[selectedIndex];
        if (selectedMailData != null)
        {

            if (selectedMailData.readed == false)
            {
                // Tells the mail logic by the mail's own index field; the local flag is set as
                // well, so redraws show the mail as read.
                hme.mail.mailReaded(selectedMailData.index);

                //保证数据刷新
                selectedMailData.readed = true;
            }
            UpdateEmailContentUI(selectedMailData);
        }
    }

    /// <summary>
    /// Fills the config content template with the mail args. Compensation mail gets the product
    /// name looked up from args[0], refund mail with at least four args gets its first four, and
    /// all other mail gets every arg.
    /// </summary>
    private string ContentStr(MailData emailData)
    {
        var result = "";
        var config = GMailConfig.getG(emailData.id);
        if (emailData.id == GGlobal.compensationMailId)
        {
            var productName = SdkMnager.PurchaseSup.GetProductName(emailData.args[0]);
            result = StringUtils.replaceWithSign(config.content, productName);
        }
        else if (emailData.id == GGlobal.refundMultiMailId && emailData.args.Length > 3)
        {
            var changew = emailData.args[0];
            var changeh = emailData.args[1];
            var rabbitw = emailData.args[2];
            var rabbith = emailData.args[3];
            result = StringUtils.replaceWithSign(config.content, changew, changeh, rabbitw, rabbith);
        }
        else
        {
            result = StringUtils.replaceWithSign(config.content, emailData.args);
        }
        return result;
    }

    //刷新右侧邮件内容
    private void UpdateEmailContentUI(MailData emailData)
    {
        // Receive and delete share one spot: receive for unclaimed rewards, delete otherwise.
        _model.mail_right.setActive(true);
        SetMailStatus(false);
        GMailConfig config = GMailConfig.getG(emailData.id);
        bool showReceive = ShowReceiveBtn(emailData);
        _model.right_Button_receive.setActive(showReceive);
        _model.right_Button_delete.setActive(!showReceive);
        Text contentText = _model.Text_word.text;

        // Type 101 mail carries its own text: args[0], cut by cutStringByLen to 30, is the title
        // and args[1] is the body; neither goes through the config.
        if (config.type == 101)
        {
            string shortTitle = GStringUtils.cutStringByLen(emailData.args[0], 30);
            string titleText = BaseC.logic.replaceText(20, shortTitle, null);
            _model.right_Text_title.setString(titleText);
            string content = BaseC.logic.replaceText(20, emailData.args[1], null);
            contentText.text = content;
        }
        else
        {
            // A config picture replaces the body text; with no picture the text scroll view is
            // shown.
            if (StringUtils.isNullOrEmpty(config.contentPic))
            {
                _model.right_ScrollView.setActive(true);
                _model.mail_right_Image_pic.setActive(false);
                string content = ContentStr(emailData);
                switch (config.type)
                {
                    // Type 102 passes args[0] as an extra argument to replaceText mode 21; with no
                    // args the body text is left as it was.
                    case 102:
                        if (emailData.args.Length > 0)
                        {
                            contentText.text = BaseC.logic.replaceText(21, content, emailData.args[0]);
                        }
                        break;
                    // Type 103 shows only a rank label: args[0] of 1, 2 or 3 maps to its rank
                    // text, and any other number or a non-number leaves an empty body.
                    case 103:
                        if (emailData.args.Length > 0)
                        {
                            string rankText = "";
                            int rank;
                            if (int.TryParse(emailData.args[0], out rank))
                            {
                                switch (rank)
                                {
                                    case 1:
                                        rankText = GTextEnum.Olympicgame_main_rank_1;
                                        break;
                                    case 2:
                                        rankText = GTextEnum.Olympicgame_main_rank_2;
                                        break;
                                    case 3:
                                        rankText = GTextEnum.Olympicgame_main_rank_3;
                                        break;
                                }
                            }
                            contentText.text = rankText;
                        }
                        break;
                    default:
                        contentText.text = BaseC.logic.replaceText(20, content, null);
                        break;
                }
            }
            else
            {
                _model.right_ScrollView.setActive(false);
                _model.mail_right_Image_pic.setActive(true);
                _model.mail_right_Image_pic.load(config.contentPic);
            }

            string title = StringUtils.replaceWithSign(config.title, emailData.args);
            string titleText = BaseC.logic.replaceText(20, title, null);
            _model.right_Text_title.setString(titleText);
        }

        // Content height is the text's preferred height plus 100; a preferred height of 300 gives
        // 400, which is over the 383 at which the slider shows.
        float contentHeight = contentRealheight = contentText.preferredHeight + 100;
        Vector2 sizeDelta = contentTrans.GetComponent<RectTransform>().sizeDelta;
        contentTrans.GetComponent<RectTransform>().sizeDelta = new Vector2(sizeDelta.x, contentHeight);

        //有效期倒计时
        mailCountDown = emailData.time / 1000 + Global.mailSaveMaxTime * 86400;
        // Expiry in seconds is the mail time in milliseconds divided by 1000, plus mailSaveMaxTime
        // days of 86400 seconds each.
        if (mailCountDown > 0)
        {
            // Draws the countdown at once. The one-second interval starts only while the panel is
            // active in the hierarchy, and any old interval is cleared first so only one runs.
            TimeInterVal(0);
            if (_model.transform.gameObject.activeInHierarchy)
            {
                ClearTimeInterval();
                timeIndex = setInterval(TimeInterVal, 1000);
            }
        }
        else
        {
            _model.right_Text_time.setString(string.Format(GTextEnum.Email_validify, "0H"));
        }

        bool hasItems = emailData.itemList != null && emailData.itemList.Count > 0;
        _model.right_ScrollView.transform.Find("Slider").gameObject.SetActive(contentHeight > 383);
        if (hasItems)
        {
            // More than four rewards unlock scrolling and show both arrows; four or fewer lock
            // scrolling and hide the arrows.
            if (emailData.itemList.Count > 4)
            {
                _model.Image_arrow1.setActive(true);
                _model.Image_arrow2.setActive(true);
                _model.sScrollView_item.scrollView.lockScroll = false;
            }
            else
            {
                _model.Image_arrow1.setActive(false);
                _model.Image_arrow2.setActive(false);
                _model.sScrollView_item.scrollView.lockScroll = true;
            }
            _model.sScrollView_item.setActive(true);
            // The data action is set before the list so that emailRewardAction renders the new
            // items, and resetToInitPos returns to the first item.
            _model.sScrollView_item.setDataAction(emailRewardAction);
            _model.sScrollView_item.setDataList(emailData.itemList);
            _model.sScrollView_item.resetToInitPos();
        }
        else
        {
            _model.Image_arrow1.setActive(false);
            _model.Image_arrow2.setActive(false);
            _model.sScrollView_item.setActive(false);
        }
    }

    //奖励列表数据
    private void emailRewardAction(int gridIndex, int dataIndex)
    {
        // Renders one reward cell of selectedMailData; nothing is drawn without a selected mail.
        if (selectedMailData == null)
            return;

        UIElement_itemCommon grid = _model.sScrollView_item.getGrid(gridIndex);
        ItemData itemData = selectedMailData.itemList[dataIndex];
        GItemConfig itemConfig = GItemConfig.getG(itemData.id);
        // Items for which isTargetCurrency(1) holds show their amount as text formatted by
        // FormatCoinShow instead of as a plain number.
        bool isTimeCurrency = itemConfig.isTargetCurrency(1);

        grid.gameObject.SetActive(true);
        grid.Node_num_Image_infinite.setActive(false);
        if (isTimeCurrency)
        {
            grid.Node_num_Image_num.setActive(false);
            grid.Node_num_Text_time.setActive(true);
            grid.Node_num_Text_num.setString("");
            grid.Node_num_Text_time.setString(GGameUtils.FormatCoinShow(itemData.num, 5) ?? "");
        }
        else
        {
            grid.Node_num_Image_num.setActive(true);
            grid.Node_num_Text_time.setActive(false);
            grid.Node_num_Text_num.setString(itemData.num.ToString());
        }

        grid.Image_item.setActive(true);
        grid.Image_item.image.rectTransform.sizeDelta = new Vector2(130, 130);
        GViewUtils.SetImageItemAuto(grid.Image_item.imageLoader, 130);
        grid.Image_item.load(itemConfig.icon);
        grid.buff.setActive(false);

        // Action types 131 and 130 read useActions[0][2] as a discount and [0][3] as a value. The
        // sale label is 100 minus discount/10 with integer division, so a discount of 200 shows
        // 80, and the sale node hides at a discount of 0.
        if (isActionType(itemConfig, 131) || isActionType(itemConfig, 130))
        {
            grid.buff.setActive(true);
            int discount = itemConfig.useActions[0][2];
            int value = itemConfig.useActions[0][3];
            Text saleText = grid.buff.transform.Find("sale/Text_sale").GetComponent<Text>();
            saleText.gameObject.SetActive(true);
            saleText.text = (100 - discount / 10).ToString();
            Text timesText = grid.buff.transform.Find("times_text").GetComponent<Text>();
            timesText.gameObject.SetActive(true);
            grid.buff.transform.Find("sale").gameObject.SetActive(discount > 0);
            // Type 131 shows the value as a count such as X3. Type 130 treats it as seconds, shown
            // as minutes up to 60 and as whole hours above that, so 3600 gives 60m and 5400 gives
            // 1h after truncation.
            if (isActionType(itemConfig, 131))
            {
                timesText.text = "X" + value;
            }
            else
            {
                int minutes = value / 60;
                if (minutes <= 60)
                    timesText.text = minutes + "m";
                else
                    timesText.text = (minutes / 60) + "h";
            }
        }
        else if (isActionType(itemConfig, 114))
        {
            // Type 114 reads seconds from useActions[0][2] and shows only the duration, using the
            // same minute or hour rule without a sale label.
            grid.buff.setActive(true);
            int seconds = itemConfig.useActions[0][2];
            grid.buff.transform.Find("sale/Text_sale").GetComponent<Text>().gameObject.SetActive(false);
            Text timesText = grid.buff.transform.Find("times_text").GetComponent<Text>();
            timesText.gameObject.SetActive(true);
            grid.buff.transform.Find("sale").gameObject.SetActive(false);
            int minutes = seconds / 60;
            if (minutes <= 60)
                timesText.text = minutes + "m";
            else
                timesText.text = (minutes / 60) + "h";
        }

        // Cells of a claimed mail get the select mark and a mask.
        bool received = selectedMailData != null && !ShowReceiveBtn(selectedMailData);
        grid.Image_select.setActive(received);
        grid.bg_mask.setActive(received);
        grid.Button.gridClick = index =>
        {
            HGameC.tutorial.ShowItemInfo(itemConfig.explain);
        };
    }

    private bool isActionType(GItemConfig itemConfig, int type)
    {
        return itemConfig != null && itemConfig.isActionType(type);
    }

    //有效期倒计时刷新
    private void TimeInterVal(int passTime)
    {
        // Remaining seconds until expiry; once this is negative, the expired text replaces the
        // countdown and the interval stops itself.
        long remainTime = mailCountDown - TimeUtil.GetUtcTsl();
        if (remainTime < 0)
        {
            _model.right_Text_time.setString(GTextEnum.Expire);
            ClearTimeInterval();
            return;
        }

        showValidStr.Clear();
        int[] coolTime = TimeUtil.GetCoolTime(remainTime);
        int days = coolTime[0];
        int hourDays = coolTime[1] / 24;
        // The day count, with the delete label in front, is shown only when days is above zero;
        // GetCoolTimeStr formats the rest after hourDays times 24 hours are taken off.
        if (days > 0)
        {
            showValidStr.Append(GTextEnum.Maile_del + " ");
            showValidStr.Append(days).Append("d ");
        }
        long restTime = remainTime - hourDays * 24 * 3600;
        showValidStr.Append(TimeUtil.GetCoolTimeStr(restTime));
        _model.right_Text_time.setString(showValidStr.ToString());
    }

    /// <summary>
    /// Receive applies only to mail with items still unclaimed, so mail without items always gets
    /// delete.
    /// </summary>
    private bool ShowReceiveBtn(MailData emailData)
    {
        return !emailData.rewarded && emailData.itemList != null && emailData.itemList.Count > 0;
    }

    protected override void hideOver()
    {
        base.hideOver();
        ClearTimeInterval();
    }

    /// <summary>
    /// The -1 sentinel makes a second clear harmless and keeps timeIndex showing whether an
    /// interval is running.
    /// </summary>
    private void ClearTimeInterval()
    {
        if (timeIndex != -1)
        {
            clearInterval(timeIndex);
            timeIndex = -1;
        }
    }

    private void onRefreshLanguage()
    {
        SetMailStatus(true);
        _model.right_Button_receive.setTextString(GTextEnum.Receive);
        _model.right_Button_delete.setTextString(GTextEnum.Delete);
        _model.Button_receiveAll.setTextString(GTextEnum.ReceiveAll);
        _model.Button_deleteAll.setTextString(GTextEnum.DeleteAll);
        _model.mail_Text.setString(GTextEnum.Email_empty_tip);
    }

    //邮件状态
    private void SetMailStatus(bool status)
    {
        var mailList = hme.mail.getMailList();
        if (mailList == null)
            return;

        if (mailList.Count > 0)
        {
            var tipText = GTextEnum.Email_check_tip;
        }
        else
        {
            var tipText = GTextEnum.Email_empty_tip;
        }
    }

    //删除所有邮件
    private void OnDeleteAllBtnClick()
    {
        // Each mail action first checks that the player is online; offline taps do nothing here.
        if (!hme.hsystem.checkOnline())
            return;

        // Deleting everything is refused while any mail holds unclaimed rewards; otherwise a
        // confirmation alert runs deleteAllMail.
        if (hme.hmail.hasReward())
        {
            HGameUI.getTips().showText(GTextEnum.Email_has_reward, Vector3.zero);
            return;
        }

        HGameUI.alert2.showAlert1("", GTextEnum.Email_deleteAll_tips, () =>
        {
            hme.hmail.deleteAllMail();
        });

    }

    private void OnReceiveAllBtnClick()
    {
        if(!hme.hsystem.checkOnline())
            return;

        // The delayed coin and star refreshes restart before claiming, and analytics are logged
        // only when takeAllMail returns true.
        hme.hrole.delayRefreshCoin.reStart();
        hme.hrole.delayRefreshStar.reStart();
        if (hme.hmail.takeAllMail())
            AllRewardMail();
    }

    //邮件奖励数据埋点
    public List<int> AllRewardMail()
    {
        // Logs one button_click_ReceiveEmail event for each mail that is unread or has unclaimed
        // items, and returns those mail ids; a null list gives an empty result.
        SList<MailData> mailList = hme.hmail.getMailList();
        List<int> result = new List<int>();
        if (mailList == null)
            return result;
        for (int i = 0; i < mailList.length(); i++)
        {
            MailData temp = mailList.get(i);
            if (temp == null)
                continue;
            if (!temp.readed ||
                (!temp.rewarded && temp.itemList != null && temp.itemList.length() > 0))
            {
                result.Add(temp.id);
                GamePlus.Analysis.EventTracker.Instance().Add("reward_item", GetItemJson(temp)).Add("Id", temp.id).LogEvent("button_click_ReceiveEmail");

            }
        }
        return result;
    }

    /// <summary>
    /// Serializes rewards as a JSON object of item id to amount, such as {"5":"100"}, and null
    /// items give {}. Dictionary.Add throws if two items share an id.
    /// </summary>
    private string GetItemJson(MailData mailData)
    {
        var rewardDic = new Dictionary<string, string>();
        if (mailData.itemList != null)
        foreach (var item in mailData.itemList)
        {
            rewardDic.Add(item.id.ToString(), item.num.ToString());
        }
        return Facebook.MiniJSON.Json.Serialize(rewardDic);

    }

    private void OnReceiveBtnClick()
    {
        if (!hme.hsystem.checkOnline())
            return;

        if (selectedMailData != null)
        {
            hme.hrole.delayRefreshCoin.reStart();
            hme.hrole.delayRefreshStar.reStart();
            // Claims by the mail's index field; no panel state changes here.
            hme.mail.takeMail(selectedMailData.index);
            GamePlus.Analysis.EventTracker.Instance().Add("Id", selectedMailData.id).Add("reward_item", GetItemJson(selectedMailData)).LogEvent("button_click_ReceiveEmail");
        }

    }

    private void OnDeleteBtnClick()
    {
        if (!hme.hsystem.checkOnline())
            return;

        if (selectedMailData != null)
        {
            // The right pane hides at once; OnDeleteOneMail removes the list entry by instance id.
            hme.mail.deleteMail(selectedMailData.index);
            _model.mail_right.setActive(false);

            SetMailStatus(true);
        }

    }

    //刷新当前选中
    private void OnRefreshOneMail(object index)
    {
        // The event argument indexes mailDataList, the list as last fetched, not sortList. For
        // mail with items the buttons follow the rewarded flag, and once the mail is rewarded the
        // pane and the list's gift markers are redrawn.
        int itemIndex = (int)index;
        if (mailDataList[itemIndex] != null)
        {
            if (mailDataList[itemIndex].itemList != null && mailDataList[itemIndex].itemList.Count > 0)
            {
                _model.right_Button_receive.setActive(!mailDataList[itemIndex].rewarded);
                _model.right_Button_delete.setActive(mailDataList[itemIndex].rewarded);

                if (mailDataList[itemIndex].rewarded)
                {
                    OnRefreshRightView(selectedIndex);
                    _model.sScrollView_mail.setDataList(sortList);
                }
            }
        }

    }

    //领取邮件
    private void OnRewardRmail(object index)
    {
        // The index here points into the player's current mail list. The reward popup opens only
        // for mail with items, and receive-all is greyed again according to hasReward.
        int itemIndex = (int)index;
        MailData mailData = hme.mail.getMailList()[itemIndex];

        if (mailData != null && mailData.itemList != null && mailData.itemList.Count > 0)
        {
            SList<ItemData> data = mailData.itemList;
            HGameUI.awesomeItem.Open(true, data);
            GamePlus.utils.GamePlusLog.Instance.LogReward(data, "email", 0);
            hme.lastWin.logMail(mailData);
            bool can = hme.hmail.hasReward();
            _model.Button_receiveAll.setGrayButton(!can, can);
        }
    }

    //删除邮件
    private void OnDeleteOneMail(object instanceID)
    {
        // The argument is an instanceID, searched linearly in sortList. An id that is not found
        // removes nothing, but the list is still rebound, the right pane hidden and the first mail
        // selected again when any remain.
        if (sortList != null && sortList.Count > 0)
        {
            MailData[] mailDatas = sortList.getValues();
            int index = -1;
            int mId = (int)instanceID;
            for (int i = 0; i < mailDatas.Length; i++)
            {
                var data = mailDatas[i];
                if (data != null && data.instanceID == mId)
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
                sortList.remove(index);

            _model.sScrollView_mail.setDataList(sortList);
            refreshViewVisible(sortList.Count > 0);
            _model.mail_right.setActive(false);

            if (sortList.Count > 0)
            {
                OnGridTouchEnd(0);
            }
        }
    }

}
