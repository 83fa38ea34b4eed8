/*
 * Shows a collect-and-exchange activity screen: a scrollable list of exchange entries for the
 * function id given as first show argument, the player's point total, a countdown to the
 * activity's end, a quantity popup and item or building tips. onEnter loads the entries through
 * RefreshExchangeItemData, which reruns on each ON_EXCHANGE_EX event, and takes groupId from the
 * first entry. Exchanges go through hme.collectExchange.SendMessage, with quantity 1 from a grid's
 * own button or nowCount from the popup. A one-second interval counts down to the end; onExit
 * clears it and hands off to the ad ticket manager.
 */
using UnityEngine;
using ShineEngine;
using UnityEngine.EventSystems;
using Tripeaks.Utils;
using Tripeaks.Framework.Utility;
using Tripeaks;
using TriPeaks.UI;
using GamePlus.Analysis;
using src.game.view.tool;

/// <summary>
/// 凑图活动界面
/// </summary>
public class HCollectItemActivityUI : HGameUIBase
{
    private UIModel_collectItemActivityUI _model;
    /** 自己数据结构 */
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// -1 until onEnter reads the first show argument.
    /// </summary>
    private int _curFunctionID = -1;

    /// <summary>
    /// One show tool per grid, built once in init and passed to collectExchange.RushExchangeItem to
    /// draw rewards into reused grids.
    /// </summary>
    private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();
    private float curPosition;
    private SList<GExchangeConfig> changeList;
    private int nowExchangeId;
    /// <summary>
    /// Quantity chosen in the popup, kept between 1 and maxCount by LimitPropCount.
    /// </summary>
    private int nowCount;
    private int maxCount;
    /// <summary>
    /// Seconds left until the activity ends, lowered by one each tick.
    /// </summary>
    private long _collectRecoverLastTime;
    private int groupId;
    /// <summary>
    /// Interval handle for the countdown; -1 means none is running.
    /// </summary>
    private int closeTimeId = -1;
    private float spaseLength = -1;
    /// <summary>
    /// Set after an exchange is sent so the next refresh logs the point total once, then cleared.
    /// </summary>
    private bool isClickBuy;
    private string activityScope = "";
    private ActivityAdTicketManager _adTicketManager;

    protected override UIModel createModel()
    {
        return _model = new UIModel_collectItemActivityUI();
    }
    protected override void registLogics()
    {
        base.registLogics();
        // Touches on the main view close any open tip, see OnTouched.
        registPlayerEventListener(EventEnum.GAME_MAIN_VIEW_TOUCH, OnTouched);
    }

    protected override void init()
    {
        base.init();

        // Scroll movement drives Slider through ScrollChange, although init hides that slider.
        _model.sScrollView.scrollView.setScrollPosChangeAction(ScrollChange);
        _model.sScrollView.setDataAction(RushExchangeItem);

        _model.detailUI_Button_Ex.click = OnClickEx;

        //弹出框相关事件
        (_model.detailUI_Slider.onValueChanged).AddListener(OnValueChange);
        _model.detailUI_Button_minus.longPress = OnDesLongPess;
        _model.detailUI_Button_add.longPress = OnAddLongPess;
        _model.detailUI_Button_bg.click = DetailClose;

        _model.Button.click = OnClickPlay;

        _model.Button_help.click = OnHelpClick;

        _model.Button.setTextString(GTextEnum.ActivityDount_btn1);

        _model.Slider.setActive(false);

        _model.Image_close.click = hide;

        // Ad ticket handling for id 29 on its own button; Init here, OnEnter and OnExit follow the
        // screen.
        _adTicketManager = new ActivityAdTicketManager(29, _model.Button_adTicket);
        _adTicketManager.Init();

        _itemCommonShowTools.clear();
        _model.sScrollView.gridForEach((UIElement_collectActivity grid) =>
        {
            _itemCommonShowTools.add(new ItemCommonShowTool(grid.item_collectItem0.itemCommon2));
        });

        registPlayerEventListener(EventEnum.ON_EXCHANGE_EX, RefreshExchangeItemData);
    }

    //商城兑换道具
    public void RefreshExchangeItemData()
    {
        if (isClickBuy)
            EventTracker.Instance().Add("PointNum",hme.collectExchange.GetCollectPonts(_curFunctionID)).Add("functionid",_curFunctionID).LogEvent("collection_points_num");

        isClickBuy = false;

        changeList = GExchangeConfig.getGExchangeConfigList(_curFunctionID);
        // The list is passed by ref, so after this call changeList is whatever RushList left
        // there, the list later read by RushExchangeItem and ScrollChange.
        hme.collectExchange.RushList(_model.sScrollView, ref changeList);
        onRefreshLastExchangeNum();
    }

    protected override void onEnter()
    {
        base.onEnter();

        _curFunctionID = (int)_showArgs[0];
        // Shows the help tips only on the first open, then records it.
        if (hme.hactivity.CheckIsFirstOpen(26))
        {
            HGameUI.activityImageHelp.ShowTips(GTextEnum.CollectExchange_helpTitle, "", 26);
            hme.hactivity.SetIsFirstOpen(26);
        }

        _model.titleDesc.setString(GTextEnum.HowToPlay_magicHouse_content_activity);
        activityScope = PlayerUtil.EventType(_curFunctionID);
        RefreshExchangeItemData();
        // Requires at least one exchange entry; its group id goes with every exchange request.
        groupId = changeList[0].groupID;
        EventTracker.Instance().Add("activity_scope",activityScope).Add("functionid",_curFunctionID).Add("secondary_ID",groupId).LogEvent("enter_function");

        ClearCloseTime();
        CalculatCloseTime();

        _model.tips.gameObject.SetActive(false);
        _model.unlock_tips.gameObject.SetActive(false);
        _model.sScrollView.setScrollProgress(0);

        _adTicketManager.OnEnter();
    }

    /// <summary>
    /// 刷新总兑换量
    /// </summary>
    void onRefreshLastExchangeNum()
    {
        int pointsNum = hme.collectExchange.GetCollectPonts(_curFunctionID);
        _model.lastTime.setString(NumberUtil.SimplifyNumberLength(pointsNum, 3));
    }

    void CalculatCloseTime()
    {
        // Function 68 uses the end time of activity 26; any other id uses the event's remaining
        // time from funEventGroup, both converted to seconds.
        if (_curFunctionID == 68)
        {
            if (hme.hactivity.checkCanJoinActivityForG(26))
            {
                _collectRecoverLastTime = (hme.hactivity.getActivity(26).config.endTimeT.getNextTime() - me.getTimeMillis()) / 1000;
                // Called once at once so the time shows before the first interval tick; since it
                // decrements first, 120 seconds left displays as 119.
                onCollectSecond(0);
                closeTimeId = setInterval(onCollectSecond, 1000);
            }
            else
            {
                HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide);
            }
            return;
        }

        if (hme.collectExchange.isEventOpen())
        {
            _collectRecoverLastTime = (int)(hme.funEventGroup.getEventLastTime(_curFunctionID) / 1000);
            onCollectSecond(0);
            closeTimeId = setInterval(onCollectSecond, 1000);
        }
        else
        {
            HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide);
        }
    }

    void onCollectSecond(int delay)
    {
        // Decrements before checking, and at zero or below clamps, shows the end alert that hides
        // the screen, and stops the interval.
        _collectRecoverLastTime--;
        if (_collectRecoverLastTime <= 0)
        {
            _collectRecoverLastTime=0;
            HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide);
            ClearCloseTime();
            return;
        }
        _model.timeText.setString(TimeUtils.getDayOrTimeStringByMillis2(_collectRecoverLastTime * 1000, false, true));
    }
    void ClearCloseTime()
    {
        if (closeTimeId > 0)
        {
            clearInterval(closeTimeId);
            closeTimeId = -1;
        }
    }

    /** 兑换商品 */
    void OnClickExchange(int id)
    {
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        // Hides this screen first when the reward's first item is a building part.
        checkIsBuilding(id);
        hme.collectExchange.SendMessage(id, 1, groupId, activityScope, _curFunctionID);

        isClickBuy = true;
    }

    void RushExchangeItem(int index, int dataIndex)
    {
        // index is the grid slot being drawn, dataIndex the entry's position in changeList.
        GExchangeConfig changCon = changeList[dataIndex];

        UIElement_collectActivity grid = _model.sScrollView.getGrid(index);
        hme.collectExchange.RushExchangeItem(index, changCon, grid, _itemCommonShowTools, OnClickReward, OnClickExchange);
    }

    void OnClickPlay()
    {
        // Clearing changeList makes ScrollChange skip slider updates; all windows are then closed
        // before entering the main level.
        changeList = null;
        hide();
        ClearCloseTime();

        WinManager.Instance.CloseAll();
        HGameC.player.hrole.preEnterLevel();
        hme.hrole.enterMainLevel();
    }

    void OnClickEx()
    {
        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        // Sends the popup quantity for the selected exchange, then closes the popup.
        hme.collectExchange.SendMessage(nowExchangeId, nowCount, groupId, activityScope, _curFunctionID);
        isClickBuy = true;
        DetailClose();
    }

    void OnHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.CollectExchange_helpTitle, "", 26);
    }

    void checkIsBuilding(int id)
    {
        // Looks at the first shown item of the exchange's reward.
        if (GItemConfig.getG(RewardConfig.get(ExchangeConfig.get(id).rewarID).getShowItems()[0].id).isActionType(ItemActionType.IATBuildPart))
            HGameUI.collectItemActivity.hide();
    }


    //点击道具
    void OnValueChange(float value)
    {
        // The slider value is truncated to an int and clamped before the "count/max" text is
        // written.
        nowCount = (int)value;
        LimitPropCount();
        _model.detailUI_Text_total.setString(string.Format("{0}/{1}", nowCount.ToString(), maxCount)); ;
    }

    void OnDesLongPess()
    {
        GMainC.audio.playSoundByID(73, true);

        nowCount--;
        LimitPropCount();

        // Writing the slider value fires its onValueChanged when the value changes, so
        // OnValueChange refreshes the text too.
        _model.detailUI_Slider.value = nowCount;
    }

    void OnAddLongPess()
    {
        GMainC.audio.playSoundByID(73, true);

        nowCount++;
        LimitPropCount();

        _model.detailUI_Slider.value = nowCount;
    }

    void DetailClose()
    {
        _model.detailUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clamps to 1..maxCount and greys out whichever button hits a bound; with maxCount 5 and
    /// nowCount 7 it becomes 5, add is disabled and minus stays enabled.
    /// </summary>
    void LimitPropCount()
    {
        if (nowCount < 1)
        {
            nowCount = 1;
            Debug.Log(_model.detailUI_Slider.value);
            _model.detailUI_Slider.value = nowCount;
        }

        if (nowCount > maxCount)
        {
            nowCount = (int)maxCount;
            _model.detailUI_Slider.value = nowCount;
        }

        if (nowCount <= 1)
        {
            _model.detailUI_Button_minus.button.enabled = false;
            GGameUtils.turnGray(_model.detailUI_Button_minus.gameObject);
        }
        else
        {
            _model.detailUI_Button_minus.button.enabled = true;
            GGameUtils.removeMaterial(_model.detailUI_Button_minus.gameObject);
        }

        if (nowCount >= maxCount)
        {
            _model.detailUI_Button_add.button.enabled = false;
            GGameUtils.turnGray(_model.detailUI_Button_add.gameObject);
        }
        else
        {
            _model.detailUI_Button_add.button.enabled = true;
            GGameUtils.removeMaterial(_model.detailUI_Button_add.gameObject);
        }

    }

    void ScrollChange(float pos)
    {
        curPosition = pos;
        float scrollDistance = _model.sScrollView.scrollView.getScrollDistance();
        // Normalizes the position by the scroll distance; the slider follows, negated, only when
        // there are more entries than two rows or columns hold.
        curPosition /= scrollDistance;
        if (changeList != null && changeList.length() > _model.sScrollView.scrollView.getRowOrColumn() * 2)
        {
            _model.Slider.value = -curPosition;
        }
    }

    void OnClickReward(int itemid, Transform propPos)
    {
        GItemConfig itemConfig = GItemConfig.getG(itemid);
        // Items whose first use action is a building part get the image tip; all others get the
        // text tip.
        if (itemConfig.useActions.Length != 0 && itemConfig.useActions[0][0] == ItemActionType.IATBuildPart)
        { //建筑或家具
            ClickBuilding(itemConfig,propPos);
        }
        else
        {
            PropClicked(itemConfig,propPos);
        }
    }

    void ClickBuilding(GItemConfig item, Transform propPos)
    {
        // The building config id is the second value of the item's first use action.
        GBuildingItemConfig buildConfig = GBuildingItemConfig.getG(item.useActions[0][1]);
        _model.tips.setActive(true);
        _model.tips_tips.transform.position = propPos.position;

        _model.tips_tips_Image.setOverFunc(() =>
        {
            if (_model.tips_tips_Image.sprite != null)
            {
                // Fits the sprite inside a 363 by 358 box keeping its aspect with the smaller
                // scale; a 726 by 358 sprite gets scale 0.5 and becomes 363 by 179.
                float width = 363;
                float height = 358f;
                float imageW = _model.tips_tips_Image.sprite.rect.width;
                float imageH = _model.tips_tips_Image.sprite.rect.height;
                float sWidth = width / imageW;
                float sHeight = height / imageH;
                float scale = sWidth < sHeight ? sWidth : sHeight;

                _model.tips_tips_Image.transform.sizeDelta = new Vector2(imageW * scale, imageH * scale);
            }
        });
        GGameUtils.adjustPosition(_model.tips_tips.gameObject);

        //调整tips的位置大小
        if (!string.IsNullOrEmpty(buildConfig.itemShow))
        {
            _model.tips_tips_Image.load(buildConfig.itemShow);
        }

        _model.tips_tips_title.setActive(false);
        _model.tips_tips_content.setActive(false);
    }

    void PropClicked(GItemConfig config, Transform propPos)
    {
        _model.unlock_tips.setActive(true);
        string text = "";
        // Currency types 1, 2, 10 and 12 show their explanation as is; other items run it through
        // replaceText first.
        if (config.isTargetCurrency(1)
            || config.isTargetCurrency(2) || config.isTargetCurrency(10) || config.isTargetCurrency(12))
        {
            text = config.name + ":\n" + config.explain;
        }
        else
        {
            string replaceText = BaseC.logic.replaceText(1, config.explain);
            text = config.name + ":\n" + replaceText;
        }

        _model.unlock_tips_Text_level.setString(text);

        float height = _model.unlock_tips_Text_level.text.preferredHeight;
        RectTransform rect = _model.unlock_tips_Text_level.transform;

        RectTransform bgRect = _model.unlock_tips_Image_bg.transform;

        // Text is 430 wide at its preferred height, the background 500 wide and 30 taller.
        rect.sizeDelta = new Vector2(430, height);
        bgRect.sizeDelta = new Vector2(500, height + 30);

        _model.unlock_tips.transform.position = propPos.position;
        Vector3 pos = _model.unlock_tips.transform.localPosition;

        // Shifts the tip by half its background size right and down from the clicked item.
        pos.x += bgRect.rect.width * 0.5f;
        pos.y -= bgRect.rect.height * 0.5f;
        _model.unlock_tips.transform.localPosition = pos;
    }
    void OnTouched(object obj)
    {
        // Only a true touch flag closes the tips.
        bool flag = (bool)obj;
        if (flag && _model.unlock_tips.gameObject.activeSelf)
        {
            _model.unlock_tips.setActive(false);
        }
        if (flag && _model.tips.gameObject.activeSelf)
        {
            _model.tips.setActive(false);
        }
    }

    protected override void onExit()
    {
        base.onExit();

        // Stops the countdown so no tick runs after the screen exits.
        ClearCloseTime();
        _adTicketManager.OnExit();
    }
}
