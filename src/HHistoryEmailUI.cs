/*
 * Shows a scrollable list of history mails, newest first, each with its send date, sender address
 * or a fallback text, content, a deletion countdown and up to three image buttons. On entering,
 * mailList is refilled from HistoryMailControl and sorted, then handed to the scroll content,
 * which calls SetData with an index into that same sorted list. An image button opens a panel that
 * loads the picture asynchronously, then fits it into a 1288x960 box and scales it in.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.UI;

public class HHistoryEmailUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
	private UIModel_historyEmailUI _model;
    SList<HistoryMailData> mailList = new SList<HistoryMailData>();

    protected override UIModel createModel()
    {
        return _model = new UIModel_historyEmailUI();
    }

    protected override void init()
    {
        base.init();

		_model.Button_close.click = hide;
        _model.Button_panel_close.click = CloseImagePanel;
        _model.content.setDataActionWithIndex(SetData);
    }

    protected override void onEnter()
    {
        base.onEnter();

        // GetMailLocalCache clears and refills the existing mailList instance and returns it, so
        // this assignment keeps the same reference.
        mailList = GetMailLocalCache();
        _model.content.scrollView.resetToInitPos();
        _model.content.setDataList(mailList);
        // With zero or one mail there is nothing to scroll, so scrolling is locked.
        _model.content.scrollView.lockScroll = mailList.Count <= 1;
    }

    private SList<int> timerIds = new SList<int>();
    void SetData(UIElement_historyEmailItem element, int dataIndex)
    {
        HistoryMailData mailData = mailList[dataIndex];
        element.Text_date.setString(TimeUtils.getTimeStr(mailData.sendTimeStamp));
        if (string.IsNullOrEmpty(mailData.sendMailAddress))
        {
            element.Text_email.setString(GTextEnum.History_mail_no_address);
        }
        else
        {
            element.Text_email.setString(mailData.sendMailAddress);
        }
        element.Text_content.setString(mailData.sendMailContent);
        CountDown(dataIndex, element.Text_date_limit, mailData.sendTimeStamp);
        ShowImageBtn(element, mailData.mailPictureDic);
    }

    SList<HistoryMailData> GetMailLocalCache()
    {
        List<HistoryMailData> list = Singleton<HistoryMailControl>.Instance.GetHistoryMailInfoList();
        mailList.clear();
        mailList.addAll(list);

        mailList.sort(SortByStamp);
        return mailList;
    }

    int SortByStamp(HistoryMailData x, HistoryMailData y)
    {
        // Negating the comparison sorts by timestamp descending, putting the newest mail first.
        return -x.sendTimeStamp.CompareTo(y.sendTimeStamp);
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <param name="dataIndex"></param>
    /// <param name="text_time"></param>
    /// <param name="timeStamp"></param>
    void CountDown(int dataIndex, UIText text_time, long timeStamp)
    {
        // Remaining time in milliseconds until ten days after sending; for a mail sent 3.5 days
        // ago this is 6.5 days.
        long temp = timeStamp + 10 * 24 * 60 * 60 * 1000L - HGameC.player.getTimeMillis();
        string dayStr = GetDay(temp);
        text_time.setString(GTextEnum.Maile_del + " " + dayStr);
    }

	string GetDay(long time, bool autoLength = false, bool needHour = true)
    {
        // Whole days, floored; for 6.5 days this gives 6 and the prefix "6d ", while a negative
        // time gives no prefix.
        int day = Mathf.FloorToInt(time * 1f / (24 * 60 * 60 * 1000));
        string str = string.Empty;
        if (day >= 1)
        {
            str = day + "d ";
        }
        // The part left after whole days, for example 12 hours, is formatted by TimeUtils.
        long time2 = time - (day * 24 * 60 * 60 * 1000);// 去掉天剩下的时间
        return str + TimeUtils.getTimeStringByMillis(time2, autoLength, needHour);
    }

    void ShowImageBtn(UIElement_historyEmailItem element,List<string> imagePathMap)
    {
        SList<UIButton> btnList = new SList<UIButton>();
        btnList.add(element.Button_1);
        btnList.add(element.Button_2);
        btnList.add(element.Button_3);

        for (int i = 0; i < btnList.Count; i++)
        {
            UIButton btn = btnList[i];
            btn.setActive(false);
            // Buttons past the number of image paths stay hidden, and any paths beyond three are
            // not shown.
            if (imagePathMap.Count > i)
            {
                btn.setActive(true);
                string imagePath = imagePathMap[i];
                // imagePath is declared inside the loop, so each click closure keeps its own path.
                btn.click = () => { OpenImagePanel(imagePath); };
            }
        }
    }

    float defWidth = 1288;
    float defHeight = 960;

    void CloseImagePanel()
    {
        _model.imagePanel.setActive(false);
    }

    void OpenImagePanel(string imagePath)
    {
        _model.imagePanel.setActive(true);
        _model.loadingRoot.setActive(true);
        _model.image_show.setActive(true);
        // A clear colour keeps the image invisible until the load callback sets it to white.
        _model.image_show.image.color = Color.clear;
        PlayerUtil.SetMailImg(_model.image_show, imagePath, (string v) =>
        {
            _model.image_show.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            _model.image_show.image.color = Color.white;
            _model.loadingRoot.setActive(false);
            // The native size must be set first, because ImageAutoSize reads the picture's own
            // width and height.
            _model.image_show.image.SetNativeSize();
            ImageAutoSize(_model.image_show.transform);
            _model.image_show.transform.DOScale(1, 0.8f);
        });
    }

    void ImageAutoSize(RectTransform rectTran)
    {
        Vector2 vec = Vector2.zero;
        // Fits inside the box and keeps the aspect ratio: a 640x960 image becomes 640x960 because
        // its height is the limit, while a 2576x960 image becomes 1288x480 because its width is
        // the limit.
        if (defWidth / defHeight > (rectTran.rect.width * 1f / rectTran.rect.height))
        {
            vec = new Vector2(rectTran.rect.width * defHeight / rectTran.rect.height, defHeight);
        }
        else
        {
            vec = new Vector2(defWidth, rectTran.rect.height * defWidth / rectTran.rect.width);
        }
        rectTran.sizeDelta = vec;
    }

    protected override void onExit()
    {
        base.onExit();

        mailList.clear();
        timerIds.clear();
    }
    protected override void dispose()
    {
        base.dispose();
    }
}
