/*
 * Manages a player's decoration data: the blocks unlocked in each region, the areas inside those
 * blocks, owned item counts, and where each item instance sits. Public methods such as UnlockArea,
 * Decorate, UnDecorate, DecorateAll, BuySkinItem and BuyItem run a private check-and-change step
 * against the shared _d data. On success they hand a record of the change to
 * GameC.offline.addOfflineWork and report through an optional callback. addItem and costItem keep
 * each item's totalNum, buyNum and useNum in step, and copies past the buy limit are paid out as
 * currency and noted in transferMap. setMe and setData must run first, because most methods use
 * hme and _d.
 */
using Facebook.MiniJSON;
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 场景装饰部件
/// </summary>
public class DecoratePart:PlayerBasePart
{
    /// <summary>
    /// The player cast to HPlayer in setMe; it is used for logs, currency, unlock checks and
    /// events.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Maps an item id to the count of surplus copies last turned into currency by addItem; it is
    /// held only in memory and emptied by dispose.
    /// </summary>
    private IntObjectMap<int> transferMap = new IntObjectMap<int>();
    /// <summary>
    /// Part data cast in setData; holds decorateDoMap (block id to DecorateData), dcItems (item id
    /// to counts) and beLikeTimes.
    /// </summary>
    private DecoratePartData _d;

    /** 设置角色  */
    public override void setMe(Player player)
    {
        base.setMe(player);

        hme= (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);

        _d=(DecoratePartData)data;
    }

    public DecoratePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new DecoratePartData();
    }

    public override void init()
    {
    }

    public override void dispose()
    {
        // Only transferMap is cleared here; the saved part data in _d is left as it is.
        transferMap.clear();
    }

    public override void afterReadData()
    {
    }

    public override void construct()
    {
    }

    protected override void beforeMakeData()
    {
    }

    #region 保存结算者方法
    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }
    #endregion
    /// <summary>
    /// Area ids combine region and area as region * 100 + area. The offline record is added only
    /// when unlockArea changed the data, and the callback receives that same result.
    /// </summary>
    public void UnlockArea(int id, System.Action<bool> callBack = null)
    {
        bool ret = unlockArea(id);
        if (ret)
        {
            DecUnlockAreaCWData data = new DecUnlockAreaCWData();
            data.id = id;
            GameC.offline.addOfflineWork(data);
        }
        callBack?.Invoke(ret);
    }

    /// <summary>
    /// With isPreview the instances are still removed from the block, but item use counts are not
    /// given back and no offline record is added.
    /// </summary>
    public void UnDecorate(int blockId, IntList idList, System.Action<bool> callBack = null, bool isPreview = false)
    {
        // unDecorate takes the id list first and the block id second.
        bool ret = unDecorate(idList, blockId, isPreview);
        if (ret && !isPreview)
        {
            UnDecorateItemCWData data = new UnDecorateItemCWData();
            data.blockId = blockId;
            data.instanceIds = idList;
            GameC.offline.addOfflineWork(data);
        }
        callBack?.Invoke(ret);
    }

    /// <summary>
    /// An instanceId above zero moves an existing instance to posDo; otherwise a new instance is
    /// placed, one owned copy is used and a fresh id is made. The callback receives the result and
    /// the final instance id, or -1 on failure.
    /// </summary>
    public void Decorate(int blockId, int instanceId, DecorateItemPosData posDo, System.Action<bool, int> callBack = null)
    {
        doDecorate(blockId, instanceId, posDo, (result, insId) =>
        {
            if (result)
            {
                DecorateItemCWData data = new DecorateItemCWData();
                data.blockId = blockId;
                data.instanceId = insId;
                data.posDo = posDo;
                GameC.offline.addOfflineWork(data);
            }
            callBack?.Invoke(result, insId);
        });
    }

    /// <summary>
    /// Instance ids are made here, one per entry of posDos, so that decorateAll can pair ids with
    /// positions by index. Outside preview the block must be empty first. In preview no items are
    /// used and nothing is recorded offline, but the positions are still written into the block.
    /// </summary>
    public void DecorateAll(int blockId, SList<DecorateItemPosData> posDos, bool isPreview = false, System.Action<bool, IntList> callBack = null)
    {
        DecorateData decorateData = _d.decorateDoMap.get(blockId);
        IntList instanceIds = new IntList();
        if (decorateData == null)
        {
            hme.warnLog("diy摆件,一键摆放,地块不存在", blockId);
            callBack?.Invoke(false, instanceIds);
            return;
        }

        for (int i = 0; i < posDos.Count; i++)
        {
            int instanceId = makeUniqueId(decorateData);
            instanceIds.add(instanceId);
        }

        bool ret = decorateAll(blockId, instanceIds, posDos, isPreview);
        if (ret)
        {
            DecorateAllItemCWData data = new DecorateAllItemCWData();
            data.blockId = blockId;
            data.instanceId = instanceIds;
            data.posDOS = posDos;
            if (!isPreview)
            {
                GameC.offline.addOfflineWork(data);
                // Red points are cleared only for real placements, never for previews.
                Singleton<DecorateControl>.Instance.RemoveRedPointByList(posDos);
            }
        }
        // instanceIds holds an id for every entry of posDos, including any entry that decorateAll
        // skipped as invalid.
        callBack?.Invoke(ret, instanceIds);
    }

    /// <summary>
    /// Buys, for one block, the missing copies of every item of a skin theme whose buyCount is
    /// above zero. The callback receives true with an empty map when the purchase went through, and
    /// true with a map of currency type to shortfall when it did not. It receives false with null
    /// when the block is unknown or the theme was already bought.
    /// </summary>
    public void BuySkinItem(int blockId, int skinType, System.Action<bool, IntLongMap> callBack = null)
    {
        DecorateData data = _d.decorateDoMap.get(blockId);
        if (data == null)
        {
            hme.warnLog("diy摆件,buySkinItem,地块不存在", blockId, skinType);
            callBack?.Invoke(false, null);
            return;
        }

        if (data.buySkins.contains(skinType))
        {
            hme.warnLog("diy摆件,buySkinItem,主题已买过", blockId, skinType);
            callBack?.Invoke(false, null);
            return;
        }

        SList<GDecorateItemConfig> configs = GDecorateItemConfig.getGDic().getValueList();
        IntIntMap costItems = new IntIntMap();
        IntIntMap needCoins = new IntIntMap();
        IntLongMap lackInfo = new IntLongMap();
        // If none are owned, buyCount copies are bought; if some are owned, only the gap is
        // bought. Example: buyCount 3 and totalNum 1 give 2 copies at cost.value each, while
        // totalNum 3 or more gives zero or less, so the item is skipped.
        foreach (var config in configs)
        {
            DecorateItemInfoData itemInfo = _d.dcItems.get(config.id);
            if (config.skinType == skinType && config.buyCount > 0)
            {
                // A config whose buyCount is above its buyLimit ends the method at once, without
                // calling the callback.
                if (config.buyCount > config.buyLimit)
                {
                    Ctrl.errorLog("diy摆件,表配置错误 buyLimit>=buyCount", config.id);
                    return;
                }

                if (itemInfo == null)
                {
                    costItems.put(config.id, config.buyCount);
                    int needCoin = config.cost.value * config.buyCount;
                    needCoins.addValue(config.cost.key, needCoin);
                }
                else
                {
                    int needBuyNum = Mathf.Min(config.buyCount, config.buyCount - itemInfo.totalNum);
                    if (needBuyNum <= 0)
                    {
                        Ctrl.log("diy摆件,主题物件数量足够", config.id);
                        continue;
                    }
                    costItems.put(config.id, needBuyNum);
                    int needCoin = config.cost.value * needBuyNum;
                    needCoins.addValue(config.cost.key, needCoin);
                }
            }
        }
        // Costs are summed per currency type, so each shortfall is checked against the total over
        // all items. Example: needing 500 while holding 320 records 180.
        needCoins.forEach((k, v) =>
        {
            if (!hme.hrole.hasCurrency(k, v))
            {
                long currencyCount = hme.hrole.getCurrency(k);
                lackInfo.put(k, v - currencyCount);
            }
        });

        if (lackInfo.length() == 0)
        {
            // Each item goes through BuyItem, which checks the buy limit and currency again and
            // pays for that item on its own; an item priced in Stamina starts a purchase there
            // instead of being added.
            costItems.forEach(BuyItem);
            data.buySkins.add(skinType);
            BuyDecorateSkinCWData offlineData = new BuyDecorateSkinCWData();
            offlineData.blockId = blockId;
            offlineData.skinType = skinType;
            GameC.offline.addOfflineWork(offlineData);
        }
        else
        {
            Ctrl.log("diy摆件,货币不足", Json.Serialize(lackInfo.toNatureMap()));
        }
        callBack?.Invoke(true, lackInfo);
    }

    /// <summary>
    /// Buys num copies of one item. Items priced in Stamina are not added here: cost.value is
    /// passed to HGameC.purchase.Purchase, and EndCharge adds the copy when a SkinItem charge comes
    /// back.
    /// </summary>
    public void BuyItem(int itemId, int num)
    {
        if (!checkItemCanGain(itemId, num, true))
        {
            return;
        }
        GDecorateItemConfig itemConfig = GDecorateItemConfig.getG(itemId);
        if (itemConfig.cost.key == ECurrencyType.Stamina)
        {
            FbEventLog.Instance.log_view_content(itemConfig.cost.value);
            HGameC.purchase.Purchase((int)itemConfig.cost.value, null, itemId, (int)EntrustSourceType.BUY, "", -1, -1, string.Format("{0}", (int)EPurchaseSource.DECORATEITEM));
            return;
        }
        if (!hme.hrole.hasCurrency(itemConfig.cost.key, itemConfig.cost.value * num))
        {
            Ctrl.log("diy摆件,购买失败,货币不足", itemId);
            return;
        }

        // The copies are added before the currency is taken; both steps use the same price,
        // cost.value times num.
        addItem(itemId, num, false);
        BuyDecorateItemCWData data = new BuyDecorateItemCWData();
        data.itemId = itemId;
        data.num = num;
        GameC.offline.addOfflineWork(data);

        hme.hrole.costCurrency(itemConfig.cost.key, itemConfig.cost.value * num, FuncOpenType.decorate);

        hme.dispatch(GameEventType.BuyDecorateItem, new int[] { itemId, num });
        Ctrl.log($"diy摆件,购买物件成功 itemId:{itemId} num:{num}");

        // Example: decorateType 3 gives the event value "403" and the name "diy_3".
        int params2 = 400 + itemConfig.decorateType;
        FbEventLog.Instance.Log_fb_event((int)EFbEventType.PurchaseContent, "diy_" + itemConfig.decorateType, params2.ToString());
    }

    /// <summary>
    /// Ids are split into region and area by /100 and %100, so 305 is region 3, area 5. An area
    /// unlocks only when its block is unlocked, its config exists, the area just below it in the
    /// region's sorted config list is unlocked, it is not yet unlocked, and its unlockCondition, if
    /// it has one, is met.
    /// </summary>
    private bool unlockArea(int id)
    {
        int regionId = id / 100;
        int areaId = id % 100;
        DecorateData data = _d.decorateDoMap.get(regionId);
        if (data == null)
        {
            hme.warnLog("diy摆件,解锁区域失败,未解锁的地块", id);
            return false;
        }
        GDecorateAreaConfig areaConfig = GDecorateAreaConfig.getG(id);
        if (areaConfig == null)
        {
            hme.warnLog("diy摆件,解锁区域失败,不存在的区域配置", id);
            return false;
        }
        IntList areaIds = new IntList();
        foreach (var conf in GDecorateAreaConfig.getGDic())
        {
            int regionIdTmp = conf.id / 100;
            int areaIdTmp = conf.id % 100;
            if (regionId == regionIdTmp)
            {
                areaIds.add(areaIdTmp);
            }
        }
        // Example: configs 301, 302 and 305 give [1, 2, 5]; unlocking 305 needs 302, while 301, at
        // index 0, needs no earlier area.
        areaIds.sort();
        int index = areaIds.indexOf(areaId);
        if (index < 0)
        {
            hme.warnLog("diy摆件,解锁区域失败,前后端配置不一致", id);
            return false;
        }
        if (index > 0)
        {
            int frontId = areaIds.get(index - 1);
            if (!data.unlockedArea.contains(frontId + regionId * 100))
            {
                hme.warnLog("diy摆件,解锁区域失败,前置区域未解锁", id);
                return false;
            }
        }
        if (data.unlockedArea.contains(id))
        {
            hme.warnLog("diy摆件,解锁区域失败,已经解锁了", id);
            return false;
        }

        if (areaConfig.unlockCondition.Length != 0
            && !hme.hrole.checkUnlock(areaConfig.unlockCondition))
        {
            hme.warnLog("diy摆件,解锁区域失败,解锁条件未达成", id);
            return false;
        }
        data.unlockedArea.add(id);

        Ctrl.log("diy摆件,解锁了一个区域成功", regionId, areaId);
        return true;
    }

    /// <summary>
    /// Creates empty item, area and skin lists for the new block; a block already in decorateDoMap
    /// is left unchanged.
    /// </summary>
    public void unlockBlock(int blockId)
    {
        if (_d.decorateDoMap.contains(blockId))
        {
            hme.warnLog("diy摆件,解锁地块失败,已解锁", blockId);
            return;
        }
        DecorateData data = new DecorateData();
        data.itemInfos = new IntObjectMap<DecorateItemPosData>();
        data.unlockedArea = new IntList();
        data.buySkins = new IntList();
        _d.decorateDoMap.put(blockId, data);
        Ctrl.log($"diy摆件,解锁地块成功 blockId:{blockId}");
    }

    /// <summary>
    /// Ids not found in the block are logged and skipped, and the method still returns true as long
    /// as the block exists.
    /// </summary>
    private bool unDecorate(IntList idList, int blockId, bool isPreview = false)
    {
        DecorateData decorateData = _d.decorateDoMap.get(blockId);
        if (decorateData == null)
        {
            hme.warnLog("diy摆件,解除摆件,地块数据不存在", blockId);
            return false;
        }
        idList.forEach(instanceId =>
        {
            DecorateItemPosData itemPos = decorateData.itemInfos.get(instanceId);
            if (itemPos == null)
            {
                hme.warnLog("diy摆件,解除装饰失败,instanceId无效 instanceId:", instanceId, "blockId:", blockId);
                return;
            }
            decorateData.itemInfos.remove(instanceId);
            if (!isPreview)
            {
                // Gives back one use of the item so it can be placed again; dcItems must hold the
                // item.
                _d.dcItems.get(itemPos.itemId).useNum--;
                hme.warnLog("diy摆件,解除装饰成功instanceId:", instanceId, "blockId:", blockId, "itemId:", itemPos.itemId);
            }
        });
        return true;
    }

    private void doDecorate(int blockId, int instanceId, DecorateItemPosData posDo, System.Action<bool, int> callBack)
    {
        DecorateData decorateData = _d.decorateDoMap.get(blockId);
        if (decorateData == null)
        {
            Ctrl.log($"diy摆件,地块不存在 {blockId}");
            callBack?.Invoke(false, -1);
            return;
        }

        // For an existing instance no item is used; its position data is simply replaced.
        if (instanceId > 0)
        {
            if (!decorateData.itemInfos.contains(instanceId))
            {
                Ctrl.log($"diy摆件,实例id不存在 {blockId} {instanceId}");
                callBack?.Invoke(false, -1);
                return;
            }
        }
        else
        {
            if (GDecorateItemConfig.getG(posDo.itemId) == null)
            {
                Ctrl.log($"diy摆件,物件不存在 {blockId}");
                callBack?.Invoke(false, -1);
                return;
            }
            if (!_d.dcItems.contains(posDo.itemId))
            {
                Ctrl.log($"diy摆件,物件未拥有 {blockId}");
                callBack?.Invoke(false, -1);
                return;
            }
            DecorateItemInfoData data = _d.dcItems.get(posDo.itemId);
            // A new placement needs one free copy: useNum 2 with totalNum 2 fails, while useNum 1
            // with totalNum 2 passes.
            if (data.useNum + 1 > data.totalNum)
            {
                Ctrl.log("diy摆件,物件不足", posDo.itemId, "totalNum:", data.totalNum, "useNum:", data.useNum);

                callBack?.Invoke(false, -1);
                return;
            }
            // costItem repeats these checks and raises useNum; its result is not read, since the
            // same checks have just passed.
            costItem(posDo.itemId);
            instanceId = makeUniqueId(decorateData);
        }
        decorateData.itemInfos.put(instanceId, posDo);
        Ctrl.log($"diy摆件,放置物件成功 blockId:{blockId} itemId:{posDo.itemId} instanceId:{instanceId}");
        callBack?.Invoke(true, instanceId);
        return;
    }

    /// <summary>
    /// Draws random ints until one is found that no instance in this block uses.
    /// </summary>
    private int makeUniqueId(DecorateData decorateData)
    {
        int instanceId = MathUtils.randomInt();
        while (decorateData.itemInfos.contains(instanceId))
        {
            instanceId = MathUtils.randomInt();
        }
        return instanceId;
    }

    /// <summary>
    /// The buy limit is checked only when isBuy is true: buyNum 4, num 2 and buyLimit 5 give 6 &gt;
    /// 5, so it fails. With isBuy false the only check is that the config exists.
    /// </summary>
    public bool checkItemCanGain(int itemId, int num, bool isBuy)
    {
        GDecorateItemConfig itemConfig = GDecorateItemConfig.getG(itemId);
        if (itemConfig == null)
        {
            Ctrl.log("diy摆件,不存在的物件", itemId);
            return false;
        }
        DecorateItemInfoData data = _d.dcItems.get(itemId);
        int buyNum = data == null ? num : data.buyNum + num;
        if (isBuy && buyNum > itemConfig.buyLimit)
        {
            Ctrl.log("diy摆件,超过购买数量", itemId);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Copies past the buy limit are not stored; they are paid out in the config's transfer
    /// currency instead. Example: buyLimit 5, buyNum 4 and num 3 give remainNum 1 and transferNum
    /// 2, so 2 * transfer.value is added and only 1 copy is kept.
    /// </summary>
    public void addItem(int itemId, int num, bool reAdd = false, bool addRedPoint = false)
    {
        GDecorateItemConfig itemConfig = GDecorateItemConfig.getG(itemId);
        DecorateItemInfoData data = _d.dcItems.get(itemId);
        if (data == null)
        {
            data = new DecorateItemInfoData();
            _d.dcItems.put(itemId, data);
        }
        int remainNum = itemConfig.buyLimit - data.buyNum;
        int transferNum = num - remainNum;
        int realAddNum = num;
        if (transferNum > 0)
        {
            AddTransferItem(itemId, transferNum);
            hme.warnLog("diy摆件,超过购买数量,重复物件转化金币 itemId:", itemId, "addNum:", num, "transferNum:", transferNum);
            long currCount = transferNum * itemConfig.transfer.value;
            hme.hrole.addCurrency(itemConfig.transfer.key, currCount, FuncOpenType.decorate);
            realAddNum = remainNum;
        }
        // Prosperity is granted only for the copies kept, and never when reAdd is set.
        if (itemConfig.prosperity > 0 && !reAdd)
        {
            hme.hrole.addCurrency(ECurrencyType.Prosperity, itemConfig.prosperity * realAddNum, FuncOpenType.prosperity);
        }
        // The red point test uses totalNum as it was before this add.
        if (addRedPoint && data.totalNum < itemConfig.buyLimit)
            AddRedPoint(itemConfig);
        // totalNum and buyNum grow together; useNum is left as it is.
        data.totalNum += realAddNum;
        data.buyNum += realAddNum;

        Ctrl.log("diy摆件,添加物件成功", itemId, "totalNum:", data.totalNum, "useNum:", data.useNum);

        GetLog(itemConfig);

        hme.diyCollect.AddItem((int)ERedPointType.DecorateItem, itemId);
    }

    /// <summary>
    /// Returns false and changes nothing when the item is unknown, not owned, or has no free copy.
    /// </summary>
    private bool costItem(int itemId)
    {
        if (GDecorateItemConfig.getG(itemId) == null)
        {
            hme.warnLog("diy摆件,消耗物件失败,不存在的物件", itemId);
            return false;
        }
        DecorateItemInfoData data = _d.dcItems.get(itemId);
        if (data == null)
        {
            hme.warnLog("diy摆件,消耗物件失败,不存在的物件", itemId);
            return false;
        }
        if (data.useNum + 1 > data.totalNum)
        {
            Ctrl.log("diy摆件,物件数量不足", itemId, "totalNum:", data.totalNum, "useNum:", data.useNum);
            return false;
        }
        data.useNum++;

        Ctrl.log("diy摆件,消耗物件成功", itemId, "totalNum:", data.totalNum, "useNum:", data.useNum);
        return true;
    }

    /// <summary>
    /// Invalid results are ignored. For SkinItem goods, one copy of unqueTypeId is added through
    /// addItem, so the buy limit and transfer rules still apply.
    /// </summary>
    public void EndCharge(ChargeResultData resultData)
    {
        if (!resultData.isValid)
        {
            return;
        }
        GRmbShopConfig config = GRmbShopConfig.getG(resultData.goodId);
        if (config.type == ERmbShopType.SkinItem)
        {
            addItem(resultData.unqueTypeId, 1, false);
            hme.dispatch(GameEventType.BuyDecorateItem, new int[] { resultData.unqueTypeId, 1 });
            Ctrl.log("diy摆件,购买物件成功", resultData.unqueTypeId);
        }
    }

    /// <summary>
    /// Outside preview each entry is checked first; entries that fail are skipped and each of the
    /// rest uses one item. The method returns true even when some entries were skipped. In preview
    /// every entry is written with no checks and no items used.
    /// </summary>
    private bool decorateAll(int blockId, IntList instanceIds, SList<DecorateItemPosData> posDos, bool isPreview = false)
    {
        DecorateData decorateData = _d.decorateDoMap.get(blockId);
        if (decorateData == null)
        {
            hme.warnLog("diy摆件,一键摆放,地块不存在", blockId);
            return false;
        }
        if (!isPreview && decorateData.itemInfos.size() != 0)
        {
            hme.warnLog("diy摆件,一键摆放,需要清空所有摆件", blockId);
            return false;
        }
        for (int i = 0; i < instanceIds.size(); i++)
        {
            int instanceId = instanceIds.get(i);
            DecorateItemPosData posDo = posDos.get(i);
            if (!isPreview)
            {
                // checkPosDataValid returns true when the entry must be skipped.
                if (checkPosDataValid(blockId, instanceId, posDo))
                {
                    hme.warnLog("diy摆件,一键摆放,一个摆件摆放失败", blockId, posDo.itemId);
                    continue;
                }
                costItem(posDo.itemId);
            }
            decorateData.itemInfos.put(instanceId, posDo);
        }
        Ctrl.log("diy摆件,一键摆放成功", blockId);
        return true;
    }

    /// <summary>
    /// Returns true on failure (unknown item, bad position, item not owned, or no free copy); false
    /// means the entry can be placed.
    /// </summary>
    private bool checkPosDataValid(int blockId, int instanceId, DecorateItemPosData posDo)
    {
        GDecorateItemConfig itemConfig = GDecorateItemConfig.getG(posDo.itemId);
        if (itemConfig == null)
        {
            hme.warnLog("diy摆件,物件不存在", blockId, instanceId);
            return true;
        }
        if (!checkPosData(instanceId, posDo))
        {
            return true;
        }

        if (!_d.dcItems.contains(posDo.itemId))
        {
            hme.warnLog("diy摆件,物件未拥有", blockId, instanceId);
            return true;
        }
        DecorateItemInfoData data = _d.dcItems.get(posDo.itemId);
        if (data.useNum + 1 > data.totalNum)
        {
            hme.warnLog("diy摆件,物件不足", posDo.itemId, "totalNum:", data.totalNum, "useNum:", data.useNum);
            return true;
        }
        return false;
    }

    /// <summary>
    /// pos must hold exactly two values, neither above 100; there is no lower bound.
    /// </summary>
    private bool checkPosData(int instanceId, DecorateItemPosData posDo)
    {
        if (posDo.pos == null)
        {
            hme.warnLog("diy摆件,物件坐标不存在", instanceId, posDo.itemId);
            return false;
        }
        if (posDo.pos.Length != 2)
        {
            hme.warnLog("diy摆件,物件坐标数据长度不对", instanceId, posDo.itemId);
            return false;
        }
        if (posDo.pos[0] > 100 || posDo.pos[1] > 100)
        {
            hme.warnLog("diy摆件,物件坐标数据异常", instanceId, posDo.itemId);
            return false;
        }
        return true;
    }

    /// <summary>
    /// A block is unlocked when any of its area configs has an empty unlockCondition or one that
    /// the role meets; blocks already present are skipped.
    /// </summary>
    public void onProsperityChange()
    {
        foreach (var conf in GDecorateAreaConfig.getGDic())
        {
            int regionId = conf.id / 100;
            if (_d.decorateDoMap != null && !_d.decorateDoMap.contains(regionId))
            {
                if (conf.unlockCondition.Length != 0)
                {
                    if (hme.hrole.checkUnlock(conf.unlockCondition))
                    {
                        unlockBlock(regionId);
                    }
                }
                else
                {
                    unlockBlock(regionId);
                }
            }
        }
    }

    /// <summary>
    /// Only Stamina-priced items get a goods_id, taken from the GRmbShopConfig row at cost.value;
    /// all other items log their cost as "type:value". Clover items also log the cost and the
    /// current balance minus that cost.
    /// </summary>
    private void GetLog(GDecorateItemConfig itemConfig)
    {
        int goodId = 0;
        string costStr;
        if (itemConfig.cost.key == ECurrencyType.Stamina)
        {
            goodId = GRmbShopConfig.getG(itemConfig.cost.value).id;
        }
        else if(itemConfig.cost.key == ECurrencyType.Clover)
        {
            int cost = itemConfig.cost.value;
            long afterCost = hme.role.getCurrency(ECurrencyType.Clover) - cost;
            hme.hrole.CloverCostLog("diy_item_get", cost, afterCost);
        }

        costStr = string.Empty;
        if (goodId == 0)
        {
            costStr = itemConfig.cost.key.ToString() + ":" +  itemConfig.cost.value.ToString();
        }

        // from is 1 when sellType is 0, and 0 otherwise.
        EventTracker.Instance().Add("decorateItemId", itemConfig.id).Add("from", itemConfig.sellType == 0 ? 1 : 0).Add("goods_id", goodId).Add("cost", costStr).LogEvent("diy_item_get");
    }

    #region 物件转金币结算存储
    /// <summary>
    /// num is the surplus count last stored for the item, or 0 if none was stored.
    /// </summary>
    public bool CanTransfer(int itemId, out int num)
    {
        num = GetTransferItem(itemId);
        return num > 0;
    }

    /// <summary>
    /// Stores num for the item, replacing any earlier count rather than adding to it.
    /// </summary>
    private void AddTransferItem(int itemId, int num)
    {
        if (transferMap.contains(itemId))
        {
            transferMap[itemId] = num;
            return;
        }
        transferMap.put(itemId, num);
    }

    private int GetTransferItem(int itemId)
    {
        if (transferMap.contains(itemId))
        {
            return transferMap[itemId];
        }
        return 0;
    }
    #endregion

    /// <summary>
    /// AddORedPoint is called once for each of decorateType and skinType that is above zero.
    /// </summary>
    private void AddRedPoint(GDecorateItemConfig itemConfig)
    {
        if (itemConfig.decorateType > 0)
            Singleton<DecorateControl>.Instance.AddORedPoint(itemConfig.id);
        if (itemConfig.skinType > 0)
            Singleton<DecorateControl>.Instance.AddORedPoint(itemConfig.id);
    }

    /// <summary>
    /// Returns 0 before any part data is set.
    /// </summary>
    public int GetLikeNum()
    {
        if (_d == null)
        {
            return 0;
        }
        return _d.beLikeTimes;
    }

    public bool ContainsDecorateItem()
    {
        if (_d.dcItems == null)
        {
            return false;
        }

        return _d.dcItems.Count > 0;
    }
}
