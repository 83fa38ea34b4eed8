/*
 * Runs an exchange shop in which items are bought with an activity's tokens once that activity is
 * fully completed. construct fills lookup tables from activity config that link activity ids,
 * function ids and token currencies and hold each activity's completion check. The lookups
 * elsewhere resolve through these tables, so they must be filled first. Opening or closing a
 * matching activity or function drops that function's exchange counts and token totals. buy only
 * validates and sends a request; buySuccess applies the server's confirmation by deducting,
 * counting the purchase and notifying the UI.
 */
using GamePlus.Analysis;
using ShineEngine;
using System;
using TriPeaks.Global;

/// <summary>
/// 碎片兑换商店模块
/// </summary>
public class DebrisExchangeShopPart : PlayerBasePart
{
    #region 常量

    /// <summary>
    /// 碎片兑换商店功能开启对应活动id
    /// </summary>
    readonly IntSet openDebrisExchangeShopActId = new IntSet();

    /// <summary>
    /// 货币获得对应功能id映射
    /// </summary>
    readonly IntIntMap currencyToFuncIdMap = new IntIntMap();

    /// <summary>
    /// 功能对应货币id映射
    /// </summary>
    readonly IntIntMap funcIdToCurrencyMap = new IntIntMap();

    /// <summary>
    /// 各功能是否完成函数(返回 true 表示已完成)
    /// </summary>
    readonly IntObjectMap<Predicate<int>> funcIdToPredicate = new IntObjectMap<Predicate<int>>();

    #endregion

    /** 角色类 */
    public HPlayer hme;
    private DebrisExchangeShopPartData _d;

    public override void setMe(Player player)
    {
        base.setMe(player);

        hme = (HPlayer) player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);

        _d = (DebrisExchangeShopPartData) data;
    }

    /** 获取数据类 */
    public DebrisExchangeShopPartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new DebrisExchangeShopPartData();
    }

    public override void init()
    {
    }

    public override void dispose()
    {
    }

    public override void afterReadData()
    {
    }

    public override void construct()
    {
        // Without this every lookup misses: funcIdToActId and actIdToFuncId return -1 and
        // allCompleteByFunc is false for all functions.
        initActFuncMap();
    }

    protected override void beforeMakeData()
    {
    }
    
    public override void onFunctionOpen(int id)
    {
        // Functions whose activity was never registered are ignored; for the others, opening
        // starts the exchange counts and token totals from empty.
        if (funcIdToActId(id) == -1)
        {
            return;
        }

        clearData(id);
    }

    public override void onFunctionClose(int id)
    {
        if (funcIdToActId(id) == -1)
        {
            return;
        }

        clearData(id);
    }

    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);

        int funcId;
        if ((funcId = actIdToFuncId(id)) == -1)
        {
            return;
        }

        // The tables are rebuilt only after actIdToFuncId has found the activity among those
        // already registered, so an activity missing from config at construct time is not picked
        // up here.
        initActFuncMap();
        clearData(funcId);
    }

    public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);

        int funcId;
        if ((funcId = actIdToFuncId(id)) == -1)
        {
            return;
        }

        clearData(funcId);
    }

    /// <summary>
    /// 模块初始化 填充各功能对应活动id映射 及 各功能是否完成表达式
    /// </summary>
    private void initActFuncMap()
    {
        // Only the predicate and currency maps are cleared; openDebrisExchangeShopActId is kept
        // and only grows.
        clearMap();

        addActFuncMap((int) ActivityType.Adventure, (int) CurrencyType.Adventure, hme.adventure.allComplete);
        addActFuncMap((int) ActivityType.DinnerParty, (int) CurrencyType.DinnerParty, hme.dinnerParty.allComplete);
        addActFuncMap((int) ActivityType.BeatBoss, (int) CurrencyType.BeatBoss, hme.beatBoss.allComplete);
        addActFuncMap((int) ActivityType.PuzzleGame, (int) CurrencyType.PuzzleGame, hme.puzzleGame.allComplete);
        addActFuncMap((int) ActivityType.TangramGame, (int) CurrencyType.TangramGame, hme.tangramGame.allComplete);
        // Board game and anniversary pass 0, so they get no currency mapping and are handled by
        // explicit function type checks in onAddToken, getCurrencyIcon and getCurrentDebris.
        addActFuncMap((int) ActivityType.BoardGame, 0, hme.boardGame.allComplete);
        addActFuncMap((int) ActivityType.AnniversaryEvent, 0, hme.anniversary.allComplete);
        addActFuncMap((int) ActivityType.JewelMerge, (int) CurrencyType.JewelMerge, hme.jewelMerge.allComplete);
        addActFuncMap((int) ActivityType.DinnerPartyMerge, (int) CurrencyType.DinnerPartyMerge, hme.dinnerPartyMerge.allComplete);
    }

    private void addActFuncMap(int actId, int currencyType, Predicate<int> allComplete)
    {
        GActivityConfig config;
        // Activities without config are skipped entirely: not registered, no predicate and no
        // currency link.
        if ((config = GActivityConfig.getG(actId)) == null)
        {
            return;
        }

        openDebrisExchangeShopActId.add(actId);

        int funcId = config.functionID;
        funcIdToPredicate.put(funcId, allComplete);

        // Only positive currency types are linked in both directions, which is why 0 above means
        // none.
        if (currencyType > 0)
        {
            currencyToFuncIdMap.put(currencyType, funcId);
            funcIdToCurrencyMap.put(funcId, currencyType);
        }
    }

    private void clearMap()
    {
        funcIdToPredicate.clear();
        currencyToFuncIdMap.clear();
        funcIdToCurrencyMap.clear();
    }

    /// <summary>
    /// 处理活动代币总量累计
    /// </summary>
    public void onAddToken(int currencyType, long value, int way)
    {
        // Negative amounts are ignored, so only gains are counted; zero passes through.
        if (value < 0)
        {
            return;
        }

        // Currency type -1 carries no currency, so the way code decides which function, board game
        // or anniversary, receives the amount; any other way is dropped.
        if (currencyType == -1)
        {
            if (way == (int) CurrencyWayType.BoardGamePass)
            {
                addTotalObtainCurrency((int) FunctionType.BoardGame, value);
            }
            else if (way == (int) CurrencyWayType.AnniversaryEvent)
            {
                addTotalObtainCurrency((int) FunctionType.AnniversaryEvent, value);
            }
            return;
        }

        int funcId;
        // Currencies without a registered function are ignored.
        if ((funcId = currencyToFuncId(currencyType)) != -1)
        {
            addTotalObtainCurrency(funcId, value);
        }
    }

    private void addTotalObtainCurrency(int funId, long value)
    {
    }

    private void clearData(int funId)
    {
        // Both the per-product exchange counts and the accumulated token total for the function
        // are dropped together.
        _d.functionDebrisExchangeNumMap.remove(funId);
        _d.totalObtainCurrencyNumMap.remove(funId);
    }

    // -----------------------此下为对外接口-----------------------

    /// <summary>
    /// 根据功能类型获取累计总获得代币代币
    /// </summary>
    /// <param name="funId">功能id</param>
    /// <returns></returns>
    public long getTotalCurrency(int funId)

    {
        try
        {
            // -1 means no total is recorded, distinct from a recorded 0; an exception is logged
            // and also gives -1.
            if (_d.totalObtainCurrencyNumMap.contains(funId))
            {
                return _d.totalObtainCurrencyNumMap.get(funId);
            }

            return -1;
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            return -1;
        }
    }

    /// <summary>
    /// 设置某功能活动的累计代币获得量
    /// </summary>
    /// <returns></returns>
    public void setTotalCurrency(int funId, long num)

    {
        try
        {
            // Overwrites any earlier total for the function.
            _d.totalObtainCurrencyNumMap.put(funId, num);
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// 获取指定功能产品已兑换数量
    /// </summary>
    /// <param name="funId">功能id</param>
    /// <param name="productId">商品id</param>
    /// <returns></returns>
    public int getItemBuyTimes(int funId, int productId)

    {
        try
        {
            IntIntMap productTimesMap;
            // Returns 0 both when the function has no count map and when the product was never
            // exchanged.
            if ((productTimesMap = _d.functionDebrisExchangeNumMap.get(funId)) == null)
            {
                return 0;
            }

            return productTimesMap.contains(productId) ? productTimesMap.get(productId) : 0;
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            return 0;
        }
    }

    /// <summary>
    /// 兑换商品
    /// </summary>
    /// <param name="productId">兑换商品id</param>
    /// <param name="num">兑换数量</param>
    public void buy(int productId, int num)
    {
        // Checks run in order: arguments, product config, activity joinable, activity fully
        // completed, tokens obtained reaching unlockNeedDebris (an unrecorded total counts as 0),
        // purchase limit, then current debris. Nothing local changes here besides restarting the
        // coin and star refresh timers; counts update only in buySuccess.
        if (productId <= 0 || num <= 0)
        {
            me.warnLog("碎片商店兑换，参数不合法，productId:", productId, ",num:", num);
            return;
        }

        GDebrisExchangeShopConfig config = GDebrisExchangeShopConfig.getG(productId);
        if (config == null)
        {
            me.warnLog("碎片商店兑换错误，没有对应商品信息，productId:", productId);
            return;
        }

        int funId = config.funId;
        int actId = funcIdToActId(funId);
        if (!hme.hactivity.checkCanJoinActivityForG(actId))
        {
            me.warnLog("碎片商店兑换，对应活动尚未开启，funId:", funId, ";actId:", actId);
            return;
        }

        if (!allCompleteByFunc(funId))
        {
            me.warnLog("碎片商店兑换，对应功能活动尚未全部完成或数据为空，funId:", funId);
            return;
        }

        long totalCurrency = _d.totalObtainCurrencyNumMap.getOrDefault(funId, 0);
        if (totalCurrency < config.unlockNeedDebris)
        {
            me.warnLog("碎片商店兑换，对应商品尚未达到解锁限制，funId:", funId, ";productId:", productId,
                ";当前已获得代币数量:", totalCurrency, ";解锁数量:", config.unlockNeedDebris);
            return;
        }

        int totalBuyNumByFunId = getTotalBuyNumByFunId(funId, config.id);
        // limitTimes -1 means unlimited. Example: limit 5 with 3 already bought rejects num 3,
        // since 3 + 3 = 6 > 5.
        if (config.limitTimes > -1 && totalBuyNumByFunId + num > config.limitTimes)
        {
            me.warnLog("碎片商店兑换，兑换数大于配置最大限制，productId:", productId,
                ",totalBuyNumByFunId:", totalBuyNumByFunId, ",num:", num, ";limitTimes:", config.limitTimes);
            return;
        }

        // Needs num × buyNeedDebris, e.g. 3 × 10 = 30; an unmapped function reports -1 and so
        // fails any positive cost. This rejection is not logged.
        if (getCurrentDebris(funId) < num * config.buyNeedDebris)
        {
            return;
        }

        hme.hrole.delayRefreshCoin.reStart();
        hme.hrole.delayRefreshStar.reStart();
        DebrisExchangeShopBuyRequest.create(productId, num).send();
    }

    /// <summary>
    /// 当前功能是否全部完成
    /// </summary>
    /// <param name="funcId">功能id</param>
    /// <returns></returns>
    public bool allCompleteByFunc(int funcId)
    {
        // An unregistered function gets a predicate that always returns false, and a stored null
        // also gives false; a found predicate is called with the function id.
        Predicate<int> predicate = funcIdToPredicate.getOrDefault(funcId, i => false);
        return predicate != null && predicate(funcId);
    }

    public string getCurrencyIcon(int funcId)
    {
        // Board game and anniversary read their item from their own config; other functions go
        // currency → bindItemID → item icon, returning an empty string when any link is missing.
        if (funcId == (int) FunctionType.BoardGame)
        {
            return GItemConfig.getG(GBoardGameConfig.getG(funcId).itemId).icon;
        }

        if (funcId == (int) FunctionType.AnniversaryEvent)
        {
            return GItemConfig.getG(GActivityAnniversaryMainConfig.getG(funcId).itemID).icon;
        }

        int currency;
        if ((currency = funcIdToCurrency(funcId)) == -1)
        {
            return string.Empty;
        }

        GCurrencyConfig config;
        if ((config = GCurrencyConfig.getG(currency)) == null)
        {
            return string.Empty;
        }

        GItemConfig itemConfig;
        if ((itemConfig = GItemConfig.getG(config.bindItemID)) == null)
        {
            return string.Empty;
        }

        return itemConfig.icon;
    }

    /// <summary>
    /// 获取当前功能剩余碎片或代币列表
    /// </summary>
    public long getCurrentDebris(int funcId)
    {
        if (funcId == (int) FunctionType.BoardGame)
        {
            return hme.boardGame.getCurrentDebris(funcId);
        }

        if (funcId == (int) FunctionType.AnniversaryEvent)
        {
            return hme.anniversary.getCurrentDebris(funcId);
        }

        int currency;
        if ((currency = funcIdToCurrency(funcId)) == -1)
        {
            // -1 when the function has no token currency mapped.
            return -1;
        }

        return hme.role.getCurrency(currency);
    }

    private bool debrisExchangeCost(int funcId, int num)
    {
        // Only the anniversary function has its debris deducted here; for any other function
        // nothing is deducted and false is returned.
        if (funcId == (int) FunctionType.AnniversaryEvent)
        {
            return hme.anniversary.debrisExchangeCost(funcId, num);
        }

        return false;
    }

    /// <summary>
    /// 收到兑换成功消息
    /// </summary>
    public void buySuccess(int productId, int num)
    {
        GDebrisExchangeShopConfig config = GDebrisExchangeShopConfig.getG(productId);
        if (config == null)
        {
            me.warnLog("碎片商店兑换错误，没有对应商品信息，productId:", productId);
            return;
        }

        int funId = config.funId;

        // 数据更新
        debrisExchangeCost(funId, num * config.buyNeedDebris);
        DIntData item = config.item;
        me.debugLog("碎片商店兑换，兑换获得：", item, ";num:", num);
        // The per-function count map is created on first purchase, then addValue adds num to the
        // product's running count.
        IntIntMap productTimesMap = _d.functionDebrisExchangeNumMap.get(funId);
        if (productTimesMap == null)
        {
            productTimesMap = new IntIntMap();
            _d.functionDebrisExchangeNumMap.put(funId, productTimesMap);
        }

        productTimesMap.addValue(productId, num);

        HGameUI.debrisExchangeShop.OnExchange(productId, num);

        // The remaining-token figure for the event log comes from GCurrencyConfig by function id,
        // not from funcIdToCurrencyMap.
        int currencyID = GCurrencyConfig.getIDByFunctionID(funId);

        EventLog eventLog = EventTracker.Instance().Add("product_id", productId);
        eventLog.Add("remain_chip", hme.hrole.getCurrency(currencyID)).LogEventThinkData("exchange_shop");
    }

    /// <summary>
    /// 获取某功能某商品总兑换数(包括免费数和消耗兑换数)
    /// </summary>
    /// <param name="funcId">功能id</param>
    /// <param name="productId">商品id</param>
    public int getTotalBuyNumByFunId(int funcId, int productId)
    {
        // Same lookup as getItemBuyTimes, but without exception handling.
        IntIntMap productTimesMap = _d.functionDebrisExchangeNumMap.get(funcId);
        int num = 0;
        if (productTimesMap != null)
        {
            num = productTimesMap.getOrDefault(productId, 0);
        }

        return num;
    }

    /// <summary>
    /// 通过活动Id获取功能Id
    /// </summary>
    /// <param name="actId">活动Id</param>
    /// <returns></returns>
    private int actIdToFuncId(int actId)
    {
        GActivityConfig config;
        // -1 unless the activity was registered by initActFuncMap and still has config.
        if (!openDebrisExchangeShop(actId) || (config = GActivityConfig.getG(actId)) == null)
        {
            return -1;
        }

        return config.functionID;
    }

    /// <summary>
    /// 通过功能Id获取活动Id
    /// </summary>
    /// <param name="funcId">功能Id</param>
    /// <returns></returns>
    private int funcIdToActId(int funcId)
    {
        // Maps back through activity config; -1 when that activity is not registered for the shop.
        int actId = GActivityConfig.getIDByFunctionID(funcId);
        if (openDebrisExchangeShop(actId))
        {
            return actId;
        }

        return -1;
    }

    /// <summary>
    /// 通过获得代币Id获取功能Id
    /// </summary>
    /// <param name="currency">代币Id</param>
    /// <returns></returns>
    private int currencyToFuncId(int currency)
    {
        // -1 when the currency is not linked to any registered function.
        return currencyToFuncIdMap.getOrDefault(currency, -1);
    }

    /// <summary>
    /// 通过功能id获得功能对应的代币Id
    /// </summary>
    public int funcIdToCurrency(int funcId)
    {
        return funcIdToCurrencyMap.getOrDefault(funcId, -1);
    }

    private bool openDebrisExchangeShop(int actId)
    {
        return openDebrisExchangeShopActId.contains(actId);
    }
}
