/*
 * Shows a stage-based exchange shop for the monopoly function in _functionID. onEnter validates
 * the function and its activity, then RefreshScrollList reads the exchange configs, groups them by
 * stage and splits each stage into rows of at most four that feed the scroll list. The scroll
 * calls RushExchangeItem for each visible row, which fills four item slots through
 * RefreshGridItem. A slot's button asks hme.monopolyNew to exchange, and the result arrives as
 * player event 805 in OnExchangeShopResult, which shows the reward, redraws when the popup closes
 * and logs analytics. _exchangeStages and _monopolyNewData are set during onEnter and read by
 * every later callback.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI.Extensions;

public class HExchangeShopUI : HGameUIBase {
    public HPlayer hme = HGameC.player;

    private UIModel_exchangeShopUI _model;
    private MonopolyNewData _monopolyNewData;

    /// <summary>
    /// One scroll row: up to four configs of a single stage, plus whether that stage was unlocked
    /// when the list was built.
    /// </summary>
    private class ExchangeStage {
        public int stage;
        public GMonopolyNewExchangeShopConfig[] datas;
        public bool canBuy;
    }

    private SList<ExchangeStage> _exchangeStages = new SList<ExchangeStage>();
    /// <summary>
    /// Row index of the first unlocked but not yet completed stage, or -1 when there is none; reset
    /// in onEnter before the list is built.
    /// </summary>
    private int _canBuyIndex;
    /// <summary>
    /// Price text color used when the player cannot afford an item.
    /// </summary>
    private Color _color = GGameUtils.HexToColor("D2341F");

    protected override UIModel createModel() {
        return _model = new UIModel_exchangeShopUI();
    }

    protected override void registLogics() {
        base.registLogics();
    }

    protected override void init() {
        base.init();
        _model.Button_close.click = hide;
        _model.sScroll.setDataAction(RushExchangeItem);
        // The event carries the id of the exchanged config, which OnExchangeShopResult reads.
        registPlayerEventListener(805, OnExchangeShopResult);
    }

    protected override void dispose() {
        base.dispose();
    }

    protected override void onEnter() {
        base.onEnter();
        // Each check hides the UI and stops when the function, its activity or the player's access
        // to it is missing, so the later steps can rely on those configs existing.
        if (_functionID <= 0) {
            Ctrl.localLogError("打开积分商店时功能未传入");
            hide();
            return;
        }

        var id = GActivityConfig.getIDByFunctionID(_functionID);
        if (id <= 0) {
            Ctrl.localLogError("打开积分商店时关联活动未找到");
            hide();
            return;
        }

        if (!hme.hactivity.checkCanJoinActivityForG(id)) {
            Ctrl.localLogError("打开积分商店时活动未开启");
            hide();
            return;
        }

        var currencyId = GMonopolyNewMainConfig.getG(_functionID).scoreCurrency;
        HGameUI.commonColumn.ChangeToCurrency(GameCurrencyType.Monopoly_Score, 0, currencyId);
        // Kept for the purchase counts in exchangeShopMap, which RefreshGridItem and
        // OnExchangeShopResult compare against buyLimit.
        _monopolyNewData = hme.monopolyNew.getHPartData().funcMap.get(_functionID);
        _canBuyIndex = -1;
        RefreshScrollList();

        // Scrolls to the row found by RefreshScrollList with the value -_canBuyIndex / (rows - 1);
        // with 5 rows and index 2 this is -2/4 = -0.5, and a single row gives 0.
        if (_canBuyIndex >= 0) {
            var count = _exchangeStages.Count - 1;
            var value = count > 0 ? -_canBuyIndex * 1.0f / count : 0f;
            _model.sScroll.setScrollProgress(value, false);
        }

        _model.Text_title.setString(GTextEnum.Monopoly_shop);
    }

    /// <summary>
    /// Config ids are read from 1 upward until getG returns null, so ids must be contiguous;
    /// configs are grouped by stage and the highest stage is tracked, starting from 1.
    /// </summary>
    void RefreshScrollList() {
        var mapData = new Dictionary<int, List<GMonopolyNewExchangeShopConfig>>();
        var stage = 1;
        for (int i = 1; i < int.MaxValue; i++) {
            var config = GMonopolyNewExchangeShopConfig.getG(_functionID, i);
            if (config == null) {
                break;
            }

            var id = config.stage;
            if (mapData.ContainsKey(id)) {
                mapData[id].Add(config);
            } else {
                List<GMonopolyNewExchangeShopConfig> list = new List<GMonopolyNewExchangeShopConfig>();
                list.Add(config);
                mapData.Add(id, list);
            }

            if (config.stage > stage) {
                stage = config.stage;
            }
        }

        // Every stage from 1 to the highest must have at least one config, or mapData[i] throws.
        // Each stage becomes ceil(n/4) rows: 10 configs give 3 rows of 4, 4 and 2, copied with
        // CopyTo at offsets 0, 4 and 8.
        _exchangeStages.clear();
        for (int i = 1; i <= stage; i++) {
            var list = mapData[i];
            var dataCount = list.Count / 4;
            dataCount = list.Count % 4 == 0 ? dataCount : dataCount + 1;
            for (int j = 0; j < dataCount; j++) {
                var count = list.Count - j * 4;
                count = count > 4 ? 4 : count;
                var exchangeStages = new ExchangeStage();
                var datas = new GMonopolyNewExchangeShopConfig[count];
                list.CopyTo(j * 4, datas, 0, count);
                exchangeStages.stage = i;
                exchangeStages.datas = datas;
                // A stage is unlocked when the previous one is complete; stage 1 asks about stage
                // 0.
                exchangeStages.canBuy = hme.monopolyNew.CheckStageComplete(_functionID, i - 1);
                _exchangeStages.add(exchangeStages);

                // Only the first row that is unlocked while its own stage is incomplete is
                // recorded, because the check requires _canBuyIndex to still be -1.
                if (_canBuyIndex == -1 && exchangeStages.canBuy && !hme.monopolyNew.CheckStageComplete(_functionID, i)) {
                    _canBuyIndex = _exchangeStages.Count - 1;
                }
            }
        }

        _model.sScroll.setDataList(_exchangeStages);
    }

    protected override void onExit() {
        base.onExit();
    }

    /// <summary>
    /// Scroll callback: index is the on-screen grid slot, dataIndex the row in _exchangeStages;
    /// positions 0 to 3 of the row go to the four item views.
    /// </summary>
    void RushExchangeItem(int index, int dataIndex) {
        var stage = _exchangeStages[dataIndex];
        var grid = _model.sScroll.getGrid(index);
        grid.Text_level.setString($"level{stage.stage}");
        RefreshGridItem(grid.item1, 0, stage.datas, stage.canBuy);
        RefreshGridItem(grid.item2, 1, stage.datas, stage.canBuy);
        RefreshGridItem(grid.item3, 2, stage.datas, stage.canBuy);
        RefreshGridItem(grid.item4, 3, stage.datas, stage.canBuy);
    }

    void RefreshGridItem(UIElement_exchangeShopItem item, int index, GMonopolyNewExchangeShopConfig[] datas, bool canBuy) {
        // Positions beyond the row's length are hidden, so a last row of 2 shows only item1 and
        // item2.
        if (datas.Length > index) {
            item.gameObject.SetActive(true);
            var tool = new ItemCommonShowTool(item.itemCommon2, CommonTextPosition.DOWN, true, true, true);
            GMonopolyNewExchangeShopConfig config = datas[index];
            var coinShopConfig = GCoinShopConfig.getG(config.coinShopId);
            var rewardConfig = RewardConfig.get(coinShopConfig.rewardID);
            DIntData dData = rewardConfig.items[0];
            tool.itemData(hme.hbag.createItem(dData.key, dData.value));
            // costCurrency holds the currency id at [0] and the price at [1].
            item.Text_debris.setString($"x{coinShopConfig.costCurrency[1]}");
            item.Image_debris.load(GCurrencyConfig.getG(coinShopConfig.costCurrency[0]).icon);
            var hasCurrency = hme.hrole.hasCurrency(coinShopConfig.costCurrency[0], coinShopConfig.costCurrency[1]);
            // Parts are shown and hidden by scale, Vector3.one versus Vector3.zero, instead of
            // deactivating their objects; Text_limit is always hidden.
            item.Text_limit.GetComponent<RectTransform>().localScale = Vector3.zero;
            // Three states: unlocked and bought up to buyLimit shows the received mark with no
            // button; unlocked below the limit shows the button with the price white and outlined
            // if affordable, red otherwise; locked shows the mask with no button.
            if (canBuy) {
                if (_monopolyNewData.exchangeShopMap.get(config.id) >= config.buyLimit) {
                    item.Image_receive.GetComponent<RectTransform>().localScale = Vector3.one;
                    item.Image_mask.GetComponent<RectTransform>().localScale = Vector3.zero;
                    item.btn.setActive(false);
                } else {
                    item.Image_receive.GetComponent<RectTransform>().localScale = Vector3.zero;
                    item.Image_mask.GetComponent<RectTransform>().localScale = Vector3.zero;
                    item.btn.setActive(true);
                    if (hasCurrency) {
                        item.Text_debris.transform.GetComponent<NicerOutline>().enabled = true;
                        item.Text_debris.text.color = Color.white;
                    } else {
                        item.Text_debris.transform.GetComponent<NicerOutline>().enabled = false;
                        item.Text_debris.text.color = _color;
                    }
                }
            } else {
                item.Image_receive.GetComponent<RectTransform>().localScale = Vector3.zero;
                item.Image_mask.GetComponent<RectTransform>().localScale = Vector3.one;
                item.btn.setActive(false);
            }

            // The handler captures canBuy and hasCurrency as they were at this refresh; an
            // unaffordable unlocked item does nothing on click, a locked one shows a tip.
            item.btn.click = () => {
                if (canBuy) {
                    if (hasCurrency) {
                        hme.monopolyNew.ExchangeShop(_functionID, config.id);
                    }
                } else {
                    HGameUI.getTips().showText(GTextEnum.Monopoly_info1, new Vector3());
                }
            };
        } else {
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// args is the exchanged config id. The redraw is registered before show, so the list picks up
    /// the new purchase counts once the reward popup closes.
    /// </summary>
    void OnExchangeShopResult(object args) {
        int id = (int) args;
        var config = GMonopolyNewExchangeShopConfig.getG(_functionID, id);
        var coinShopConfig = GCoinShopConfig.getG(config.coinShopId);
        HGameUI.awesomeItem.addHideOverCall(() => {
            showOrRefresh();
        });
        HGameUI.awesomeItem.show(RewardConfig.get(coinShopConfig.rewardID).getShowItems());
        
        HGameC.redPoint.refreshOne(RedPointType.GET_MOEPOLY_SCORE);
        // lastCount counts items in unlocked rows whose purchase count in _monopolyNewData has
        // reached buyLimit when the event arrives; it is logged as monopolyshop_time along with
        // the item, price, current score and stage.
        int lastCount = 0;
        foreach (var exchangeStage in _exchangeStages) {
            if (exchangeStage != null) {
                for (int i=0; i<exchangeStage.datas.Length; i++) {
                    GMonopolyNewExchangeShopConfig exchangeShopConfig = exchangeStage.datas[i];
                    if (exchangeStage.canBuy && _monopolyNewData.exchangeShopMap.get(exchangeShopConfig.id) >= exchangeShopConfig.buyLimit) {
                        lastCount++;
                    }
                }
            }
        }
        GamePlus.Analysis.EventTracker.Instance()
            .Add("monopolyshop_item_id", id)
            .Add("monopolyshop_price", coinShopConfig.costCurrency[1])
            .Add("monopolyPoint_num", hme.hrole.getCurrency(RoleCurrencyType.Monopoly_Score))
            .Add("monopolyshop_round", config.stage)
            .Add("monopolyshop_time", lastCount)
            .LogEventThinkData("monopolyNew_exchange");
    }
}
