/*
 * Runs the collection-points exchange screen for one function id, which is passed as the first
 * show argument. On entry it loads that id's exchange configs, hands them and the scroll view to
 * the player's collectExchange to fill the cells, logs analytics and starts a one-second
 * countdown. When time runs out, or the event is already closed, the countdown shows an end alert
 * whose confirm hides the screen. Cell taps open reward popups or send exchange requests. A detail
 * panel with a slider and long-press buttons picks a count between 1 and maxCount.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using Tripeaks.Utils;
using TriPeaks.UI;
using GamePlus.Analysis;
using src.game.view.tool;

/// <summary>
/// 收集道具兑换
/// </summary>
public class HCollectItemUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    UIModel_collectItemUI _model;

    ///当前位置
    private float curPosition;

    /// <summary>
    /// Exchange configs for the current function id. Cell refreshes index into it, and the collect
    /// manager may replace it through its ref parameter.
    /// </summary>
    private SList<GExchangeConfig> changeList;
    /// <summary>
    /// Stays -1 until onEnter reads the function id from the show arguments.
    /// </summary>
    private int _curFunctionID = -1;
    private int nowExchangeId; //当前兑换id
    private int nowCount; //当前兑换数量
    /// <summary>
    /// Upper bound that LimitPropCount uses when clamping nowCount.
    /// </summary>
    private int maxCount; //当前兑换最大数量
   /// <summary>
   /// Seconds left before the event ends, lowered by one on each onCollectSecond tick.
   /// </summary>
   private long _collectRecoverLastTime = 0;//倒计时
    /// <summary>
    /// Handle returned by setInterval; -1 means no countdown is running.
    /// </summary>
    private int closeTimeId = -1;
    private int groupId;
    private float spaseLength = -1;
    private string activityScope = "";
    /// <summary>
    /// Set when an exchange request is sent, so the next onEnter logs the point total once and then
    /// clears it.
    /// </summary>
    private bool isClickBuy = false;

    /// <summary>
    /// One display helper per scroll grid, built in init in grid order and passed to every cell
    /// refresh.
    /// </summary>
    private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();

    
    protected override UIModel createModel ()
    {
        return _model = new UIModel_collectItemUI ();

    }
    protected override void registLogics ()
    {
        base.registLogics ();
        // Touch-clear events close the item and building tip popups.
        registPlayerEventListener (GameEvent.TouchClear, OnTouched);
    }

    protected override void init ()
    {
        base.init ();

 
        // Rebuilds the list and the point total whenever the player's exchange counts change.
        registPlayerEventListener (GameEvent.CollectionExchangeUpdate, OnBagExchangeTimesRefresh);

        //设置滑动数值回调
        _model.sScrollView.scrollView.setScrollPosChangeAction (ScrollChange);
        _model.Slider.onValueChanged.AddListener (SliderChange);
        // The scroll view calls RushExchangeItem with a grid slot index and a data index each time
        // a cell needs content.
        _model.sScrollView.setDataAction (RushExchangeItem);
        //交换确认窗口
        _model.detailUI_Button_Ex.click = OnClickEx;
        // Dragging the detail slider sets nowCount through OnValueChange.
        _model.detailUI_Slider.onValueChanged.AddListener (OnValueChange);

        _model.detailUI_Button_minus.longPress = OnDesLongPess; //长按减少
        _model.detailUI_Button_add.longPress = OnAddLongPess; //长按增加

        _model.detailUI_Button_bg.click = DetailClose;
        
        
        _model.Button.click = OnClickPlay;

        _model.Button_help.click = ShowDetailTips;
        _model.Button.setTextString (GTextEnum.ActivityDount_btn1);
        _model.Slider.setActive (false);
        
        _itemCommonShowTools.clear();
        // Tools are created from the grids in order, so a tool's position matches the grid index
        // used in RushExchangeItem.
        _model.sScrollView.gridForEach(grid =>
        {
            _itemCommonShowTools.add(new ItemCommonShowTool(grid.item_collectItem0.itemCommon2));
        });
    }
    protected override void onEnter ()
    {
        base.onEnter();
        _model.titleDesc.setString(GTextEnum.HowToPlay_magicHouse_content);
        // The first show argument must be a boxed int. The config list must have at least one
        // entry, because its first entry supplies groupId.
        _curFunctionID = (int)_showArgs[0];
        activityScope = PlayerUtil.EventType(_curFunctionID);
        changeList = GExchangeConfig.getGExchangeConfigList(_curFunctionID);
        groupId = changeList[0].groupID;

        if(isClickBuy)
        {
            // Fires only after a visit in which an exchange was sent, reporting the points left
            // after it.
            EventTracker.Instance().Add("PointNum", hme.collectExchange.GetCollectPonts(_curFunctionID)).Add("functionid", _curFunctionID).LogEvent("collection_points_num");
        }
        isClickBuy = false;
        EventTracker.Instance().Add("activity_scope", activityScope).Add("functionid", _curFunctionID).Add("secondary_ID", groupId).LogEvent("enter_function");
        // changeList is passed by ref, so this call may replace the list that later cell refreshes
        // read.
        hme.collectExchange.RushList(_model.sScrollView, ref changeList);
        // Clearing first keeps a re-entry from stacking a second one-second interval on top of the
        // old one.
        ClearCloseTime();
        CalculatCloseTime();

        _model.tips.gameObject.SetActive (false);
        _model.unlock_tips.gameObject.SetActive (false);
        onRefreshLastExchangeNum ();
    }

    public void ShowDetailTips()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.CollectExchange_helpTitle, "", _curFunctionID);
    }

    void OnBagExchangeTimesRefresh (object args)
    {
        hme.collectExchange.RushList (_model.sScrollView, ref changeList);
        onRefreshLastExchangeNum ();
    }

    private void RushExchangeItem (int index, int dataIndex)
    {
        var config = changeList[dataIndex];
        var grid = _model.sScrollView.getGrid(index);
        // The grid slot index picks the matching display tool; the reward and exchange callbacks
        // come back to this screen.
        hme.collectExchange.RushExchangeItem(index, config, grid, _itemCommonShowTools, OnClickReward, OnClickExchange);
    }

    private void onRefreshLastExchangeNum()
    {
        int collectPoint = hme.collectExchange.GetCollectPonts (_curFunctionID);
        _model.lastTime.setString(collectPoint.ToString()??"");
    }

    private void CalculatCloseTime ()
    {
        // For function id 68 the end time comes from activity 26's config; other ids use the event
        // group's remaining time. Both are converted from milliseconds to seconds, so 125000 ms
        // gives 125.
        if (_curFunctionID == 68)
        {

            if(hme.hactivity.checkCanJoinActivityForG(26))
            {
                _collectRecoverLastTime = (hme.hactivity.getActivity(26).config.endTimeT.getNextTime() - me.getTimeMillis()) / 1000;
                // Called once at once so the time text appears before the first interval tick.
                onCollectSecond(0);
                closeTimeId = setInterval(onCollectSecond, 1000);
            }
            else
            {
                // No timer is started here; confirming the alert hides the screen.
                HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide,
                        null, "", false);
                return;
            }
        }
        else
        {
            if(hme.collectExchange.isEventOpen())
            {
                _collectRecoverLastTime = (int)(HGameC.player.funEventGroup.getEventLastTime(_curFunctionID) / 1000);
                onCollectSecond(0);
                closeTimeId = setInterval(onCollectSecond, 1000);
            }
            else
            {
                HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide,
                        null, "", false);
                return;
            }
        }

        
    }

    private void onCollectSecond(int delay)
    {
        // The value drops before the check, so 90 seconds left shows 89 straight away, and the end
        // alert appears on the tick that reaches 0.
        _collectRecoverLastTime--;
        if (_collectRecoverLastTime <= 0)
        {
            _collectRecoverLastTime = 0;
            HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide,
                        null, "", false);
            ClearCloseTime();
            return;
        }
        // Converted back to milliseconds for the formatter.
        _model.timeText.setString(TimeUtils.getDayOrTimeStringByMillis2(_collectRecoverLastTime * 1000));
    }

    //清除倒计时
    private void ClearCloseTime()
    {
        if (closeTimeId > 0)
        {
            clearInterval(closeTimeId);
            closeTimeId = -1;
        }
    }
    private void OnClickExchange(int id)
    {
        if (!HGameC.player.hsystem.checkOnline (true))
        {
            return;
        }

        // A cell tap always exchanges a single unit.
        hme.collectExchange.SendMessage(id, 1, groupId, activityScope, _curFunctionID);//1代表兑换一个
        isClickBuy = true;
    }

    private void checkIsBuilding(int id)
    {
        // Hides the collect screen when the first item shown by the exchange's reward is a
        // building.
        var rewardid = ExchangeConfig.get(id).rewarID;
        if (GItemConfig.getG(RewardConfig.get(rewardid).getShowItems()[0].id).isActionType(ItemType.Building))
        {
            HGameUI.collectItem.hide();
        }
    }
    private void OnClickPlay()
    {
        // Leaves the screen for the main level: it drops the list, stops the countdown and closes
        // every window.
        @changeList = null;
        hide();
        ClearCloseTime();
        WinManager.Instance.CloseAll ();
        hme.hrole.enterMainLevel();
    }

    /// <summary>
    /// 交换确认
    /// </summary>
    private void OnClickEx()
    {
        if (!HGameC.player.hsystem.checkOnline (true))
        {
            return;
        }
        // The detail panel sends the chosen nowCount for nowExchangeId.
        hme.collectExchange.SendMessage(nowExchangeId, nowCount,groupId, activityScope, _curFunctionID);
        isClickBuy = true;
        DetailClose();
    }

    /// <summary>
    ///  滑动获取值   滑动赋值
    /// </summary>
    /// <param name="value"></param>
    private void OnValueChange(float value)
    {
        // Slider values are truncated to whole counts before clamping.
        nowCount = (int)value;
        LimitPropCount();
        _model.detailUI_Text_total.setString(string.Format("{0}/{1}",nowCount.ToString(),maxCount));
    }

    //减按钮长按触发
    private void OnDesLongPess()
    {
        GMainC.audio.playSoundByID(GameSound.CLICK_0073,true);
        // Setting the slider value raises onValueChanged, so OnValueChange runs and refreshes the
        // total text.
        nowCount--;
        LimitPropCount();
        _model.detailUI_Slider.value = nowCount;
    }
    //增按钮长按触发
    private void OnAddLongPess()
    {
        GMainC.audio.playSoundByID(GameSound.CLICK_0073, true);

        nowCount++;
        LimitPropCount();
        _model.detailUI_Slider.value = nowCount;
    }
    //关闭细节页面
    private void DetailClose()
    {
        _model.detailUI.gameObject.SetActive(false);
    }

    //限制数量
    private void LimitPropCount()
    {
        //最小数量限制
        if (nowCount < 1)
        {
            // Counts below 1 become 1, and the slider is pushed back to match.
            nowCount = 1;
            Debug.Log(_model.detailUI_Slider.value);
            _model.detailUI_Slider.value = nowCount;
        }
        // With maxCount 5, a value of 6 becomes 5 and the slider is reset to 5.
        if (nowCount > maxCount)
        {
            nowCount = maxCount;
            _model.detailUI_Slider.value = nowCount;
        }

        //按钮变灰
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

        // Divides by the full scroll distance to turn the position into a fraction.
        float dis = _model.sScrollView.scrollView.getScrollDistance();
        curPosition /= dis;

        //这里的限制个位并没有太大的实际意义，主要问题还是刷新问题，以个位作为临界点，刷新正好在触发点之后，会闪
        if (changeList != null && changeList.length() > _model.sScrollView.scrollView.getRowOrColumn() * 2)
        {
            // The side slider only tracks scrolling when there are more entries than twice the
            // rows or columns. With 3 that means more than 6 entries. The fraction is negated
            // before it is assigned.
            _model.Slider.value = -curPosition;
        }
    }

    void SliderChange(float value)
    {
    }

    private void OnClickReward(int itemid, Transform propPos)
    {
        var config = GItemConfig.getG(itemid);
        // Items whose first use action is a building show the building picture; all others show a
        // text popup.
        if(config.useActions.Length > 0 && config.useActions[0][0] == ItemType.Building)
        {
            ClickBuilding(config, propPos);
            return;
        }
        PropClicked(config, propPos);
    }

    private void ClickBuilding(GItemConfig item, Transform propPos)
    {
        // The second value of the first use action is the building config id.
        var buildingId = item.useActions[0][1];
        var config = GBuildingItemConfig.getG(buildingId);
        _model.tips.setActive(true);
        _model.tips_tips.transform.position = propPos.position;
        // Fits the sprite inside a 363 by 358 box and keeps its aspect ratio by taking the smaller
        // scale. A 726 by 358 sprite gives scales 0.5 and 1, so it ends up 363 by 179.
        _model.tips_tips_Image.setOverFunc(() =>
        {
                if (_model.tips_tips_Image.sprite != null)
                {
                    var tingDesireth = 363f;
                    var tingDesireH = 358f;

                    var imgWith = _model.tips_tips_Image.sprite.rect.width;
                    var imgHeight = _model.tips_tips_Image.sprite.rect.height;

                    var wScale = tingDesireth / imgWith;
                    var hScale = tingDesireH / imgHeight;

                    var scale = wScale < hScale ? wScale : hScale;

                    _model.tips_tips_Image.transform.sizeDelta = new Vector2(imgWith * scale, imgHeight * scale);
                }
        });
        GGameUtils.adjustPosition(_model.tips_tips.gameObject);
        // An empty itemShow leaves the image as it was.
        if (!string.IsNullOrEmpty(config.itemShow))
        {
            _model.tips_tips_Image.load(config.itemShow);
        }
       _model.tips_tips_title.setActive(false);
    _model.tips_tips_content.setActive(false);
    }
    private void PropClicked(GItemConfig config, Transform propPos)
    {
        _model.unlock_tips.setActive(true);
        string content = "";
        // Coin, token, taste and technology currencies show their raw explain text; other items
        // run it through replaceText first.
        if (config.isTargetCurrency(CurrencyType.Coin) || config.isTargetCurrency(CurrencyType.Tokens) || config.isTargetCurrency(CurrencyType.Taste) || config.isTargetCurrency(CurrencyType.Technological))
        {
            content = config.name + ":\n" + config.explain;
        }
        else
        {
            string contentTest = BaseC.logic.replaceText(1, config.explain, null);
            content = config.name + ":\n" + contentTest;
        }
        _model.unlock_tips_Text_level.setString(content);
        // The text is fixed at 430 wide at its preferred height, and the background is 500 wide
        // and 30 taller.
        float conTextheight = _model.unlock_tips_Text_level.text.preferredHeight;
        _model.unlock_tips_Text_level.GetComponent<RectTransform>().sizeDelta = new Vector2(430f, conTextheight);
        _model.unlock_tips_Image_bg.GetComponent<RectTransform>().sizeDelta = new Vector2(500f, conTextheight + 30f);
        _model.unlock_tips.transform.position = propPos.position;
        Vector3 pos = _model.unlock_tips.transform.localPosition;
        // Moves the popup right by half the background width and down by half its height from the
        // tapped prop. For a 500 by 130 background that is +250 and -65.
        pos.x += _model.unlock_tips_Image_bg.GetComponent<RectTransform>().rect.width / 2;
        pos.y -= _model.unlock_tips_Image_bg.GetComponent<RectTransform>().rect.height / 2;
        _model.unlock_tips.transform.localPosition = pos;
    }
    private void OnTouched(object obj)
    {
        // The event argument must be a boxed bool; tips close only when it is true.
        bool is_mask_hide = (bool)obj;

        if (is_mask_hide)
        {
            if (_model.unlock_tips.gameObject.activeSelf)
            {
                _model.unlock_tips.setActive(false);
            }

            if (_model.tips.gameObject.activeSelf)
            {
                _model.tips.setActive(false);
            }
        }
    }

    protected override  void onExit()
    {
        base.onExit();
        // Stops the countdown so it does not keep ticking after the screen exits.
        ClearCloseTime();
    }
    protected override void dispose()
    {
        base.dispose();
    }

	/// <summary>
	/// 收集点增加的飞行入口
	/// </summary>
	public void CollectPoint()
	{
	}


    //首次打开泡泡癀ui
    #region
    public void FristOpen()
    {
        // Does nothing for function id 68 or when the collect event is closed.
        if(_curFunctionID == 68 || !HGameC.player.collectExchange.isEventOpen())
        {
            return;
        }
        var endTime = HGameC.player.funEventGroup.getEventEndTime(_curFunctionID);
        // Saves the event end time under OPEN_COLLECT only when nothing is saved yet and the end
        // time is positive.
        if(string.IsNullOrEmpty(HGameC.playerSave.getString("OPEN_COLLECT")) && 0 < endTime)
        {
            HGameC.playerSave.setString("OPEN_COLLECT", endTime.ToString());
        }
    }
    #endregion
}
