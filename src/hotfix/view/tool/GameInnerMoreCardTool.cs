/*
 * Drives the in-level more-cards button: its bag count, cost, discount badge, wild or +5
 * background, the card amount label, and two one-time effects, a portal and a connecting rope.
 * OnEnter must run first, because the other methods read the scene and level config it caches.
 * Each effect pops in after a delay while scene clicks are off; onExit and
 * SetMoreCardActive(false) cancel a pending pop and turn clicks back on. Several methods act only
 * while MoreCardBtnState is on, and counters feed analytics logs that are skipped during playback.
 */
using System;
using System.Text;
using DG.Tweening;
using PeltaLor;
using PeltaLor.manager;
using PeltaLor.utils;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix.view.tool;

public class GameInnerMoreCardTool
{
    private UIElement_gameInnerMoreCards _uiElement;
    private CardSceneBase _scene;
    private GMapLevelConfig _levelConfig;
    public HPlayer hme = HGameC.player;

    public UIElement_gameInnerMoreCards UIElement => _uiElement;

    /// <summary>
    /// InitMoreCard writes this field directly, which skips arming logAddFive.
    /// </summary>
    private bool moreCardBtnState;

    public bool MoreCardBtnState
    {
        get => moreCardBtnState;
        // Setting true arms logAddFive so the next addFiveShowLog reports one show; setting false
        // leaves an armed log pending.
        set
        {
            if (value)
                logAddFive = true;
            moreCardBtnState = value;
        }
    }

    public GameInnerMoreCardTool(UIElement_gameInnerMoreCards moreCards)
    {
        _uiElement = moreCards;
        InitAddCardNumPortal();
        InitAddCardConnectNode();
    }

    public void OnEnter()
    {
        // Cached for the level; the refreshes, the log methods and onExit all dereference these.
        _scene = HGameC.card.GetCardSceneBase();
        _levelConfig = _scene.getGMapLevelConfig();
    }

    public void onExit()
    {
        // Cancels pending portal and rope pops so they cannot fire after the level is left.
        if (_portalTimeOutKey != -1)
        {
            ShineEngine.TimeDriver.instance.clearTimeOut(_portalTimeOutKey);
            _portalTimeOutKey = -1;
            // Clicks were disabled when the pop was scheduled, so cancelling it must turn them
            // back on.
            _scene.allclickEnable(true, true);
        }

        if (_connectTimeOutKey != -1)
        {
            ShineEngine.TimeDriver.instance.clearTimeOut(_connectTimeOutKey);
            _connectTimeOutKey = -1;
            _scene.allclickEnable(true, true);
        }
    }

    public void RefreshMoreCard()
    {
        // Bag count of item 111; the same {111, 1} array goes to both buy-count calls.
        var num = hme.hbag.getAllToolPropNum([111, 1]);
        var coast = hme.hrole.needBuyCount1(new[] { 111, 1 });
        // Zero or less shows the enough styling and hides the cost; above zero shows the
        // not-enough styling and the total from getAddCardCost.
        if (coast <= 0)
        {
            _uiElement.BottomAll_MoreCards_root_Count.load(GGlobal.prop_enough_circle);
            _uiElement.BottomAll_MoreCards_root_CountText.text.color = ConstData.PROP_ENOUGH_COLOR;
            _uiElement.BottomAll_MoreCards_root_Coast.setActive(false);
        }
        else
        {
            _uiElement.BottomAll_MoreCards_root_Count.load(GGlobal.prop_not_enough_circle);
            _uiElement.BottomAll_MoreCards_root_CountText.text.color = ConstData.PROP_NOT_ENOUGH_COLOR;
            _uiElement.BottomAll_MoreCards_root_Coast.setActive(true);
            _uiElement.BottomAll_MoreCards_root_Coast_Coast.setString(getAddCardCost().ToString());
        }

        if (num > 0)
        {
            _uiElement.BottomAll_MoreCards_root_Count.setActive(true);
            _uiElement.BottomAll_MoreCards_root_CountText.setString(num.ToString());
            _uiElement.BottomAll_MoreCards_root_sale.setActive(false);
        }
        else
        {
            _uiElement.BottomAll_MoreCards_root_Count.setActive(false);
            var buyPropTimes = _scene.GetGamePropPart().getBuyPropTimes(ConstData.item_add_card);
            var totalCost = getAddCardCost();
            // Integer percent off the full price: a cost of 80 against a total of 100 gives 100 -
            // 8000 / 100 = 20; equal prices give 0 and hide the badge.
            var scale = 100 - totalCost * 100 / hme.hrole.GetTotalCost(_levelConfig, buyPropTimes);
            _uiElement.BottomAll_MoreCards_root_sale.setActive(scale > 0);
            _uiElement.BottomAll_MoreCards_root_sale_Text_sale.setString(scale.ToString());
        }

        // The wild and +5 backgrounds are shown one at a time, as in SetBgIsWild.
        if (_scene != null && _scene.IsAdd5Wild)
        {
            _uiElement.BottomAll_MoreCards_root_wild.setActive(true);
            _uiElement.BottomAll_MoreCards_root_bg5.setActive(false);
        }
        else
        {
            _uiElement.BottomAll_MoreCards_root_wild.setActive(false);
            _uiElement.BottomAll_MoreCards_root_bg5.setActive(true);
        }
    }

    private const string _addFiveStr = "+5";
    private bool _isShowPortal;

    /// <summary>
    /// Refreshes the cost display, then the amount label and portal pop, then the rope pop; the
    /// last two do nothing unless MoreCardBtnState is on.
    /// </summary>
    public void showMoreCardBtn()
    {
        RefreshMoreCard();
        RefreshAddCardNumPortal();
        RefreshAddCardConnectNode();
    }

    /// <summary>
    /// Price of one purchase at the current buy count, times the number still needed: a cost of 20
    /// with a need of 2 gives 40, and a need of 0 gives 0.
    /// </summary>
    public int getAddCardCost()
    {
        var time = _scene.GetGamePropPart().getBuyPropTimes(ConstData.item_add_card);
        var singleCost = hme.hrole.getAddCardCost(_levelConfig, time);
        var needNum = hme.hrole.needBuyCount([111, 1]);
        return singleCost * needNum;
    }

    public void SetBgIsWild(bool isWild)
    {
        _uiElement.BottomAll_MoreCards_root_wild.setActive(isWild);
        _uiElement.BottomAll_MoreCards_root_bg5.setActive(!isWild);
    }

    public void RefreshAddMoreFree(bool isFree)
    {
        _uiElement.BottomAll_MoreCards_root_free.setActive(isFree);
        _uiElement.BottomAll_MoreCards_root_Coast.setActive(!isFree);
    }

    private void RefreshCardNum(string str)
    {
        _uiElement.Text_addNum.setText(str);
    }

    private void InitAddCardNumPortal()
    {
        _uiElement.effect_portal.setActive(false);
    }

    private int _portalTimeOutKey = -1;

    private void RefreshAddCardNumPortal()
    {
        // While the button is off nothing is written, not even the +5 label.
        if (!moreCardBtnState)
            return;

        // Writes +5 first, so the label reads +5 without a portal and while a portal count
        // animates up from 5.
        RefreshCardNum(_addFiveStr);

        if (!hme.hrole.HasAddCardNumPortal)
            return;

        var num = hme.hrole.AddCardNumPortalCardNum;
        // The portal pops once, only for more than five cards: with 8 the label shows +5, and
        // after the delay the portal appears and the label counts from 5 to 8. Later calls, or
        // counts of 5 or less, write the count at once.
        if (num > 5 && !_isShowPortal)
        {
            _isShowPortal = true;
            // Clicks stay off until the delayed pop runs or is cancelled.
            _scene.allclickEnable(false, false);

            // Clearing an older timer needs no click re-enable here, because clicks were just
            // turned off and the new timer turns them back on.
            if (_portalTimeOutKey != -1)
            {
                ShineEngine.TimeDriver.instance.clearTimeOut(_portalTimeOutKey);
                _portalTimeOutKey = -1;
            }

            // Delay of 800 TimeDriver units; the callback resets the key so onExit and
            // SetMoreCardActive see nothing pending.
            _portalTimeOutKey = ShineEngine.TimeDriver.instance.setTimeOut(() =>
            {
                _uiElement.effect_portal.setActive(true);
                // Starts at a tenth of full size and grows to full size over 0.3 seconds.
                _uiElement.effect_portal.transform.localScale = Vector3.one * 0.1f;
                _uiElement.effect_portal.transform.DOScale(Vector3.one, 0.3f);
                _portalTimeOutKey = -1;
                _scene.allclickEnable(true, true);

                AddCardNumChangeAni(5, num, () => { });
            }, 800);
        }
        else
        {
            RefreshCardNum("+" + num);
        }
    }

    /// <summary>
    /// Reused buffer for the label text during the count animation.
    /// </summary>
    private StringBuilder _sb = new();

    /// <summary>
    /// 表格+5数值动态变化
    /// </summary>
    /// <param name="startValue"> 开始值 </param>
    /// <param name="endValue"> 结束值</param>
    /// <param name="callback"> 结束回调 </param>
    private void AddCardNumChangeAni(int startValue, int endValue, Action callback)
    {
        var curValue = startValue;
        // A running count tween is killed without completing, so two tweens never write the label
        // at once.
        if (_tweener != null && _tweener.IsPlaying())
            _tweener.Kill(false);

        // Tweens an int, so each step writes a whole number as +N.
        _tweener = DOTween.To(() => curValue, (x) =>
        {
            _sb.Clear();
            curValue = x;
            _sb.Append("+" + curValue);
            RefreshCardNum(_sb.ToString());
        }, endValue, 0.3f).OnComplete(() =>
        {
            _sb.Clear();
            _sb.Append("+" + endValue);
            RefreshCardNum(_sb.ToString());
        });

        // OnKill clears _tweener, so the next call does not check a dead tween.
        _tweener.OnKill(() => { _tweener = null; }).OnComplete(() => { callback?.Invoke(); });
    }

    /// <summary>
    /// 初始化链接连线显示
    /// </summary>
    private void InitAddCardConnectNode()
    {
        _uiElement.effect_connect.setActive(false);
    }

    /// <summary>
    /// 加牌按钮+5链接卡牌动效
    /// </summary>
    private void RefreshAddCardConnectNode()
    {
        if (!moreCardBtnState)
            return;

        // Shows only when the player's rope check passes, and only once until
        // SetMoreCardActive(false) clears _isShowConnect.
        if (!hme.hrole.CheckAddConnectRopeShow())
            return;

        if (_isShowConnect) return;

        _isShowConnect = true;
        // Same click lock and delayed pop as the portal, without a count animation.
        _scene.allclickEnable(false, false);

        if (_connectTimeOutKey != -1)
        {
            ShineEngine.TimeDriver.instance.clearTimeOut(_connectTimeOutKey);
            _connectTimeOutKey = -1;
        }

        _connectTimeOutKey = ShineEngine.TimeDriver.instance.setTimeOut(() =>
        {
            _uiElement.effect_connect.setActive(true);
            _uiElement.effect_connect.transform.localScale = Vector3.one * 0.1f;
            _uiElement.effect_connect.transform.DOScale(Vector3.one, 0.3f);
            _connectTimeOutKey = -1;
            _scene.allclickEnable(true, true);
        }, 800);
    }

    //埋点
    private bool logAddFive;
    /// <summary>
    /// Analytics counters; InitMoreCard zeroes both show counts and the total cost.
    /// </summary>
    private int addFiveShowTimes;
    private int addCardAllCost;

    public void InitMoreCard()
    {
        addFiveShowTimes = 0;
        addFiveShowTimes2 = 0;
        addCardAllCost = 0;
        moreCardBtnState = false;
    }

    public int GetAddCardNum()
    {
        // Cards per use: the level's extraCardNum, replaced by the portal count when a portal
        // exists, otherwise one more when the rope shows. With 5 extra cards the rope gives 6, and
        // a portal of 8 gives 8 whether or not the rope shows.
        var num = _levelConfig.extraCardNum;
        if (hme.hrole.HasAddCardNumPortal)
            num = hme.hrole.AddCardNumPortalCardNum;
        else if (hme.hrole.CheckAddConnectRopeShow())
            num++;

        return num;
    }

    public void addFiveShowLog()
    {
        if (HGameC.cardRecord.IsPlayBack) return;
        // Logs one show per arming by the MoreCardBtnState setter; the flag is cleared even while
        // the button is off, which spends that arming without a log.
        if (!logAddFive) return;
        logAddFive = false;
        if (!moreCardBtnState)
            return;
        addFiveShowTimes++;
        // Caches the current cost; OnMoreCardAvailable and addFiveActionLog report this cached
        // value.
        addFiveCurCost = getAddCardCost();
        PeltaLorLog.Instance.GpLogAddFiveShow(_scene.IsAdd5Wild, addFiveShowTimes, addFiveCurCost,
            addCardAllCost, _levelConfig.level,_scene.hasBalloon());
        SdkMnager.AdsSup.LogEntrance(2);
        addFiveShowTimesLog();
    }

    //缓存加5背包的道具数，下次操作时候再调用
    public void CacheAddFiveShowItemNum(HGameInnerBottomUILogic.AddFiveActionType actType)
    {
        if (HGameC.cardRecord.IsPlayBack) return;
        if (!moreCardBtnState)
            return;
        PeltaLorLog.Instance.GpCacheAddFiveShowItemNum((int)actType);
    }

    public void addFiveActionLog(HGameInnerBottomUILogic.AddFiveActionType actType, bool forceLog = false)
    {
        if (HGameC.cardRecord.IsPlayBack) return;
        // forceLog sends the action even while the button is off.
        if (moreCardBtnState || forceLog)
        {
            PeltaLorLog.Instance.GpLogAddFiveAction(addFiveShowTimes, addFiveCurCost, addCardAllCost, (int)actType,
                addFiveCostDollar, _levelConfig.level);
            // Each dollar amount set by setAddFiveCostDollar is reported with one action only.
            addFiveCostDollar = 0;
        }
    }

    private int addFiveShowTimes2;
    private int addFiveCurCost;
    private float addFiveCostDollar;

    public void addFiveShowTimesLog()
    {
        if (HGameC.cardRecord.IsPlayBack) return;

        var useTime = _scene.GetGamePropPart().getUsePropTimes(111);
        // Logs only when this counter equals the use count of item 111, then moves ahead by one.
        // With no uses the first show logs 1; later shows stay silent until one use makes the
        // count 1, and the next show logs 2.
        if (addFiveShowTimes2 == useTime)
        {
            addFiveShowTimes2++;
            PeltaLorLog.Instance.GpLogAddFiveShowTime(addFiveShowTimes2, addFiveCurCost, addCardAllCost,
                _levelConfig.level);
        }
    }

    public void OnMoreCardAvailable(bool notFree)
    {
        // Only paid uses add the cached cost to the level total.
        if (notFree)
            addCardAllCost += addFiveCurCost;
    }

    public void SetMoreCardActive(bool active)
    {
        // Hiding the button resets both one-time effects: it cancels pending pops, turns clicks
        // back on, hides the effects and clears the show flags so they can pop again. Passing true
        // does nothing.
        if (!active)
        {
            if (_isShowPortal)
            {
                _isShowPortal = false;
                if (_portalTimeOutKey != -1)
                {
                    ShineEngine.TimeDriver.instance.clearTimeOut(_portalTimeOutKey);
                    _portalTimeOutKey = -1;
                    _scene.allclickEnable(true, true);
                }
                _uiElement.effect_portal.setActive(false);
            }

            if (_isShowConnect)
            {
                _isShowConnect = false;
                if (_connectTimeOutKey != -1)
                {
                    ShineEngine.TimeDriver.instance.clearTimeOut(_connectTimeOutKey);
                    _connectTimeOutKey = -1;
                    _scene.allclickEnable(true, true);
                }
                _uiElement.effect_connect.setActive(false);
            }
        }
    }

    public void setAddFiveCostDollar(float dollar)
    {
        addFiveCostDollar = dollar;
    }

    private bool _isShowConnect;
    private Tweener _tweener;
    private int _connectTimeOutKey = -1;

    public void SetDropItem()
    {
        var dropItem = _scene.CheckMoreCardFiveDropItem();
        // The drop icon appears only when the scene reports an item above zero and the level's
        // useType is neither 18 nor 20.
        if (dropItem > 0 &&
            _levelConfig.useType != 18 &&
            _levelConfig.useType != 20)
        {
            _uiElement.eff_dropItem.setActive(true);
            _uiElement.Image_dropItem.setActive(true);
            var resName = HGameC.player.collectExchange.getItemIcon(dropItem);
            // The image's current height is given to GViewUtils.SetImageItem before the icon
            // loads.
            var height = _uiElement.Image_dropItem.image.rectTransform.sizeDelta.y;
            GViewUtils.SetImageItem(_uiElement.Image_dropItem.imageLoader, height, true);
            _uiElement.Image_dropItem.load(resName);
        }
        else
        {
            _uiElement.eff_dropItem.setActive(false);
            _uiElement.Image_dropItem.setActive(false);
        }
    }
}
