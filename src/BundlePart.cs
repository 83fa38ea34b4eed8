/*
 * Holds the player's bundle offers. RefreshBundle replaces the automatic and manual bundle lists
 * with server data and saves the next push time locally. RemoveChargedId drops a purchased bundle
 * from one of the two lists, and OnBundleBuySuc logs a finished purchase and passes it to
 * BundleUtil. getNumCoefficient scales coin amounts by the dynamic-coin config for the player's
 * normal level.
 */
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks.UI;

public class BundlePart : PlayerBasePart
{
    public GPlayer gme;

    BundlePartData _d;

    public HPlayer hme;

    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer) player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (BundlePartData) data;
    }

    /** PlayerPart需求 : 获取私有数据 */
    public BundlePartData getGPartData()
    {
        return _d;
    }

    /** 构造函数 */
    public override void construct()
    {

    }

    /** (创建后/初始化后)每次读取数据后调用(cachePartData时) */
    protected override void beforeMakeData()
    {

    }

    /** 初始化 */
    public override void init()
    {

    }

    public override void dispose()
    {

    }

    /* 读完数据后(会再额外调用一次) */
    public override void afterReadData()
    {

    }

    public override void onFunctionOpen(int id)
    {

    }

    public override void onFunctionClose(int id)
    {

    }

    public void RefreshBundle(IntLongMap autoBundle, SList<ManuBundleData> _manuaBundle, long nextPushTime)
    {
        // The auto map is cleared and refilled entry by entry, while the manual list is cleared
        // and then replaced by the caller's list object itself.
        _d.autoBundleLvs.clear();
        autoBundle.forEach((k, v) =>
        {
            _d.autoBundleLvs.addValue(k, v);
        });
        _d.manuBundleLvs.clear();
        _d.manuBundleLvs = _manuaBundle;
        // The next push time goes into local player save, not into part data.
        HGameC.playerSave.setStringLong(SaveConst.BUNDLE_NEXT_PUSH_TIME, nextPushTime);
        // BUNDLE_UPDATE is dispatched only after both lists and the push time are stored.
        hme.dispatch(GameEventType.BUNDLE_UPDATE);
    }

    public void RemoveChargedId(int id, int type)
    {
        // Type 2 selects a manual bundle matched by its id field; any other type removes the id
        // key from the auto map.
        if (type == 2)
        {
            foreach (var v1 in _d.manuBundleLvs)
            {
                if (v1 != null)
                {
                    if (v1.id == id)
                    {
                        _d.manuBundleLvs.removeObj(v1);
                    }
                }
            }
        }
        else
        {
            _d.autoBundleLvs.remove(id);
        }
    }

    /** PlayerPart需求 : 获取私有数据 */
    public BundlePartData getHPartData()
    {
        return _d;
    }

    /** PlayerPart需求 : 构造数据 */
    protected override BaseData createPartData()
    {
        return new BundlePartData();
    }

    public void OnBundleBuySuc()
    {
        // Zero means no purchase is pending, so nothing is logged; the pending id is set back to
        // zero afterwards, so a second call for the same purchase does nothing.
        if (PlayerUtil.curBuyBundle == 0)
        {
            return;
        }
        ((EventLog)EventTracker.Instance()).Add(JsonConst.ITEM_ID, PlayerUtil.curBuyBundle + "")
            .Add(JsonConst.ID, "")
            .LogEvent(EventLogType.BUNDLE_BUY_SUCCESS);
        BundleUtil.Instance.RemoveCharged(PlayerUtil.curBuyBundle, 1);
        PlayerUtil.curBuyBundle = 0;
    }

    public int getNumCoefficient(int itemId)
    {
        // Only the coin item is scaled and every other item gets 1; coin with a config coefficient
        // of 3 returns 3.
        if (itemId != CurrencyConfig.get(CurrencyType.COIN).bindItemID)
        {
            return 1;
        }
        GOperationsActivity1DynamicCoinConfig config = GOperationsActivity1DynamicCoinConfig.getGOperationsActivity1DynamicCoinConfig(hme.hrole.getNormalLeveLevel());
        if (config != null)
            return config.coefficient;
        return 1;
    }

    public int getNumCoefficient()
    {
        // Same lookup as above without the coin check; a level with no config yields 1.
        GOperationsActivity1DynamicCoinConfig config = GOperationsActivity1DynamicCoinConfig.getGOperationsActivity1DynamicCoinConfig(hme.hrole.getNormalLeveLevel());
        if (config != null)
            return config.coefficient;
        return 1;
    }
}
