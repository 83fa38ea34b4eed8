/*
 * Builds the adventure energy gift-pack panel inside the parent store UI. On entering, it wraps
 * each child of the pack_items container as an item element, and RefreshList fills those elements
 * in id order from the activity shop configs whose mainFuncId matches the current adventure.
 * Configs of type 1 become free ad entries that show rewards, remaining daily plays and a
 * once-per-second cooldown countdown driven by setInterval. Other types become purchase entries
 * backed by an operations activity config, paid in dollars or gold or claimed for free. Interval
 * ids are kept in _idIntervalMap so that every refresh and onExit can stop running countdowns, and
 * refreshes come from onEnter, the ad callback and the operations activity shop refresh event.
 */
using System.Linq;
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;


public class HAdventureEnergyGiftPackUILogic : HGameUILogicBase
{
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Maps a shop config id to the interval id of its running cooldown countdown; put replaces any
    /// earlier id under the same key, and only the ids stored here are cleared by RefreshList and
    /// onExit.
    /// </summary>
    private readonly IntIntMap _idIntervalMap = new IntIntMap();

    /// <summary>
    /// One throttle shared by every buy button, so a click on any purchase entry blocks clicks on
    /// all entries until isOver reports that the window has passed.
    /// </summary>
    private readonly TimePassData _passData = TimePassData.createForOver(1000);

    private UIModel_adventureEnergyGiftPackUILogic _model;

    private HAdventureEnergyStoreUI _parentUI;

    /// <summary>
    /// Holds one wrapper per child of pack_items and is rebuilt on each onEnter; configs beyond
    /// this count are never shown.
    /// </summary>
    private readonly SList<UIElement_adventureEnergyItem> _elements = new SList<UIElement_adventureEnergyItem>();

    /// <summary>
    /// Returns null outside an adventure, and RefreshList then leaves every element hidden.
    /// Otherwise each read builds a new list of the non-null configs for the current adventure,
    /// sorted by id; e.g. ids 5, 2, 9 where only 2 and 9 match yield [2, 9].
    /// </summary>
    private SList<GActivityShopConfig> Configs
    {
        get
        {
            if (!Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                return null;
            }

            var adventureID = Singleton<AdventureControl>.Instance.CurrentAdventureId;
            var configs = new SList<GActivityShopConfig>();
            foreach (var c in GActivityShopConfig.getGDic().Where(c => c != null).OrderBy(c => c.id))
            {
                if (c.mainFuncId == adventureID)
                {
                    configs.add(c);
                }
            }
            return configs;

        }
    }

    public static HAdventureEnergyGiftPackUILogic create()
    {
        var ui = new HAdventureEnergyGiftPackUILogic();
        ui.construct(UIEnum.AdventureEnergyGiftPack);
        return ui;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_adventureEnergyGiftPackUILogic();
    }

    protected override void initModelObject()
    {
        // The parent is cast to HAdventureEnergyStoreUI, so this logic must be created as a child
        // of that store UI; the model object is then moved under the store's pack node and its
        // local position and scale are reset.
        _parentUI = (HAdventureEnergyStoreUI)getParent();
        _modelObject.transform.SetParent(_parentUI.GetModel().pack.transform, false);
        _modelObject.transform.localPosition = UnityEngine.Vector3.zero;
        _modelObject.transform.localScale = UnityEngine.Vector3.one;
    }

    protected override void init()
    {
        base.init();
        // A shop refresh event rebuilds the whole list through OnRefreshOperationActivity.
        registPlayerEventListener(HGameEventType.OperationsActivityShopRefresh, OnRefreshOperationActivity);
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Cleared first so that entering again does not append a second wrapper for the same
        // children; every wrapper starts hidden until RefreshList assigns it a config.
        _elements.clear();

        for (int i = 0, len = _model.pack_items.transform.childCount; i < len; ++i)
        {
            var childTransform = _model.pack_items.transform.GetChild(i);
            var element = new UIElement_adventureEnergyItem();
            element.init(childTransform.gameObject);
            element.setActive(false);
            _elements.add(element);
        }

        RefreshList();
    }

    private void RefreshList()
    {
        // Stops every countdown from the previous pass before elements are reassigned, since an
        // old timer holds a captured element and would keep writing its text over whatever config
        // that slot now shows.
        _idIntervalMap.forEach((k,v)=>
        {
            if (v > 0)
            {
                clearInterval(v);
            }
        });
        _idIntervalMap.clear();
        
        // Hiding every slot first keeps slots without a config hidden.
        foreach (var element in _elements)
        {
            element?.setActive(false);
        }

        var configs = Configs;

        if (configs == null)
        {
            return;
        }

        // Config i always uses element i, so an entry hidden by continue leaves an empty slot
        // rather than shifting later configs up; e.g. three configs with the first ad unavailable
        // show only slots 2 and 3.
        for (int i = 0; i < configs.Count; i++)
        {
            if (i >= _elements.Count)
            {
                break;
            }

            var element = _elements[i];
            element.setActive(true);
            // Both reward bars are hidden before filling, so a reward with one item leaves bar2
            // hidden and items beyond the second are never shown.
            element.layout_bar.setActive(false);
            element.layout_bar2.setActive(false);
            var config = configs[i];
            if (config.type == 1)
            {
                // AdAvalibleByConfig decides whether the entry appears at all; the separate
                // AdAvalible check further down only grays the button or starts a cooldown.
                var avalible = HGameC.playerUtil.AdAvalibleByConfig(config.adPlacement);
                if (!avalible)
                {
                    element.setActive(false);
                    continue;
                }
                
                var adPlacementData = HGameC.playerUtil.GetAdPlacementData(config.adPlacement);
              
                var reward = RewardConfig.get(adPlacementData.rewardId);
                if (reward.items.Length > 0)
                {
                    var key = reward.items[0];
                    element.layout_bar.setActive(true);
                    element.Image_bar_icon.load(GItemConfig.getG(key.key).icon);
                    element.Text_bar.setString("x" + NumberUtil.SimplifyNumberLength(key.value));
                }
                
                if (reward.items.Length > 1)
                {
                    var key = reward.items[1];
                    element.layout_bar2.setActive(true);
                    element.Image_bar_icon2.load(GItemConfig.getG(key.key).icon);
                    element.Text_bar2.setString("x" + NumberUtil.SimplifyNumberLength(key.value));
                }
                
                element.Image_icon.load(config.icon);
                // 限制次数
                var limits = adPlacementData.dailyPlayTime;
                // A positive dailyPlayTime shows remaining plays over the limit, e.g. limit 5 with
                // 2 plays gives "3/5"; zero or less means no limit and the text is blanked.
                if (limits > 0)
                {
                    element.Text_limit.setActive(true);
                    var hasPlayTimes = hme.advertise.getHPartData().adPlayTimes.get(config.adPlacement);
                    element.Text_limit.setString($"{limits - hasPlayTimes}/{limits}");
                }
                else
                {
                    element.Text_limit.setString(string.Empty);
                }
                element.Btn_ad.setActive(true);
                element.Btn_buy.setActive(false);
                // Availability is checked again at click time because the rendered state can be
                // stale; the ad callback rebuilds the whole list and refreshes the outer red point
                // whatever the result is.
                element.Btn_ad.click = () =>
                {
                    if (HGameC.playerUtil.AdAvalible(config.adPlacement))
                    {
                        GamePlus.manager.SdkMnager.AdsSup.ShowAd(config.adPlacement, (result) =>
                        {
                            RefreshList();
                            HGameUI.gameOuter.RefreshEnergyPackRedPoint();
                        });
                    }
                };
                element.Text_ad.setString(GTextEnum.Free);
                // After the daily maximum, the button stays grayed with the Free text, and no
                // cooldown is computed.
                if (hme.advertise.isReachMaxPlay(config.adPlacement))
                {
                    GGameUtils.setGrayButton(element.Btn_ad,true,false);
                    continue;
                }

                var isAvalible = HGameC.playerUtil.AdAvalible(config.adPlacement);
                if (isAvalible == false)
                { 
                    GGameUtils.setGrayButton(element.Btn_ad,true,false);
                    // Remaining cooldown is the cooldown end minus the current time in seconds,
                    // e.g. end 1000 and now 940 give 60; a value of zero or less ungrays the
                    // button as free even though AdAvalible returned false.
                    var now = DateControl.getTimeSeconds();
                    var endTime = HGameC.player.advertise.GetAdCool(config.adPlacement);
                    var coolTime = endTime - now;
                    if (coolTime <= 0)
                    {
                        element.Text_ad.setString(GTextEnum.Free);
                        GGameUtils.setGrayButton(element.Btn_ad,false,true);
                    }
                    else
                    {
                        element.Text_ad.setString(TimeUtils.getTimeStringBySecond((int)coolTime,false,false));
                        // The captured local coolTime drops by one each tick and the text switches
                        // to Free once it reaches zero; the interval stays registered until
                        // RefreshList or onExit clears it.
                        var id = this.setInterval(t =>
                        {
                            coolTime--;
                            element.Text_ad.setString(TimeUtils.getTimeStringBySecond((int)coolTime,false,false));
                            if (coolTime <= 0)
                            {
                                element.Text_ad.setString(GTextEnum.Free);
                                GGameUtils.setGrayButton(element.Btn_ad,false,true);
                            }
                        }, 1000);
                        _idIntervalMap.put(config.id, id);
                    }
                }
                else
                {
                    GGameUtils.setGrayButton(element.Btn_ad,false,true);
                }
            }
            else
            {
                element.Btn_ad.setActive(false);
                element.Btn_buy.setActive(true);
                //运营活动
                var opConfig = hme.operationsActivity1.GetSingleConfig(config.funcId);
                if (opConfig == null)
                {
                    element.setActive(false);
                    continue;
                }
                int productId = opConfig.productId;
                int rewardId;
                // Currency type 2 shows the dollar icon and the price from OsUtil.Price. Any other
                // type reads the coin shop config and treats the second costCurrency entry as the
                // gold price; zero or less shows the claim text with no icon.
                if (opConfig.shopCurrencyType == 2)
                {
                    element.Image_buy.setActive(true);
                    //rmb购买
                    element.Image_buy.load(GGlobal.dollar_Icon);
                    GRmbShopConfig rmbConfig = GRmbShopConfig.getG(productId);
                    element.Text_buy.setString($"{OsUtil.Price(productId)}");
                    rewardId = rmbConfig.rewardID;
                    // This is logged on every refresh that renders this entry, not once per panel
                    // open.
                    FbEventLog.Instance.log_view_content(productId);
                }
                else
                {
                    GCoinShopConfig coinConfig = GCoinShopConfig.getG(productId);
                    rewardId = coinConfig.rewardID;
                    int price = coinConfig.costCurrency[1];
                    if (price > 0)
                    {
                        element.Image_buy.setActive(true);
                        element.Image_buy.load(GGlobal.gold_Icon);
                        element.Text_buy.setString(price.ToString());
                    }
                    else
                    {
                        element.Image_buy.setActive(false);
                        element.Text_buy.setString(GTextEnum.Text_claim);
                    }
                }

                var rewards = RewardConfig.get(rewardId).items;
                if (rewards.Length > 0)
                {
                    var curReward = rewards[0];
                    element.layout_bar.setActive(true);
                    element.Image_bar_icon.load(GItemConfig.getG(curReward.key).icon);
                    var itemData = hme.hbag.createItem(curReward.key, curReward.value);
                    // The displayed amount is the base reward value times the activity
                    // coefficient, e.g. value 50 with coefficient 2 gives x100 before
                    // SimplifyNumberLength shortens it.
                    var num = hme.operationsActivity1.getNumCoefficient(opConfig, itemData);
                    element.Text_bar.setString("x" + NumberUtil.SimplifyNumberLength(curReward.value*num));
                }
                
                if (rewards.Length > 1)
                {
                    var curReward = rewards[1];
                    element.layout_bar2.setActive(true);
                    element.Image_bar_icon2.load(GItemConfig.getG(curReward.key).icon);
                    var itemData = hme.hbag.createItem(curReward.key, curReward.value);
                    var num = hme.operationsActivity1.getNumCoefficient(opConfig, itemData);
                    element.Text_bar2.setString("x" + NumberUtil.SimplifyNumberLength(curReward.value*num));
                }
                element.Image_icon.load(config.icon);
                var tool = hme.hfunc.getOperationsActivity1Tool(config.funcId); 
                var culData = tool.GetActivityInfoById(opConfig.id);//当前购买数据
                //限制次数
                var limits = opConfig.limitTimes;
                var hasPlayTimes = culData.buyTimes;
                // Shows remaining purchases over the limit, e.g. limit 3 with 1 bought gives
                // "2/3"; a limit of zero or less blanks the text.
                element.Text_limit.setString(limits > 0 ? $"{limits-hasPlayTimes}/{limits}" : string.Empty);

                // 超过购买次数置灰 
                var isGray = limits > 0 && !(hasPlayTimes < limits);
                GGameUtils.setGrayButton(element.Btn_buy,isGray,!isGray);
                element.Btn_buy.click = () =>
                {
                    //运营活动
                    if (!_passData.isOver())
                    {
                        return;
                    }
                    
                    // The window restarts before the online check, so a click while offline still
                    // blocks further clicks for the throttle period.
                    _passData.reStart();
                    if (!hme.hsystem.checkOnline())
                    {
                        return;
                    }

                    // Nothing here redraws the list after buying; it is rebuilt when the
                    // OperationsActivityShopRefresh listener fires.
                    tool.buyOnce(opConfig.id);
                };
            }
        }
    }
    
    
    //刷新按钮状态
    private void OnRefreshOperationActivity(object obj)
    {
        // The event payload is ignored; the list is rebuilt first and then the outer energy-pack
        // red point is refreshed.
        RefreshList();
        HGameUI.gameOuter.RefreshEnergyPackRedPoint();
    }

    protected override void onExit()
    {
        base.onExit();
        
        // This is the same cleanup as at the start of RefreshList, so no countdown keeps running
        // while the panel is not shown.
        _idIntervalMap.forEach((k,v)=>
        {
            if (v > 0)
            {
                clearInterval(v);
            }
        });
        _idIntervalMap.clear();
    }
}
