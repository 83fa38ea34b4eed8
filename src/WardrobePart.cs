/*
 * Client-side wardrobe state for one player. It tracks which outfit items the player owns and when
 * each was granted, which item each character wears in each slot type, and several kinds of "new"
 * markers. It also runs a separate try-on scene that renders a character model. putOn and buyItems
 * check requests locally and send them; refreshEquipItem and addItems apply equip and ownership
 * changes to the part data and dispatch wardrobe events. New-item markers are saved as JSON in a
 * keep string, while shop markers are built from shop config and cleared one item at a time. The
 * try-on flow expects LoadSkinModel, then LoadHero, before its per-hero setters, and DestorySkin
 * tears everything down.
 */
using GameEventKey;
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using GamePlus;
using GamePlus.utils;
using GamePlus.Analysis;
using hotfix;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Utils;
using UnityEngine;

public class WardrobePart : PlayerBasePart
{
    /// <summary>
    /// The owning player cast to HPlayer in setMe; it is used for role, scene, system and event
    /// access alongside the base me.
    /// </summary>
    public HPlayer hme;
    /// <summary>
    /// Typed part data set in setData: ownIDsMap holds owned items with grant times, and
    /// currentEquipMap maps character id to a slot-type-to-item-id map.
    /// </summary>
    WardrobePartData _d;

    #region SkinLogic

    /// <summary>
    /// Instantiated try-on prefab. LoadSkinModel reuses it while it exists, and DestorySkin
    /// destroys it.
    /// </summary>
    public GameObject skinModelObj;
    Camera skinCamera;
    GameObject heroRoot;
    RenderTexture renderTexture;

    const string replaceSkinModelPath = "prefabs/replaceSkin/replaceSkin2.prefab";

    float heroSpace = 0.1f;

    /// <summary>
    /// Try-on entities cached by hero id, so switching back to a hero reuses its loaded model
    /// instead of creating another.
    /// </summary>
    IntObjectMap<NpcWardRobeEntity> m_npcEntityArray = new IntObjectMap<NpcWardRobeEntity>();
    NpcWardRobeEntity m_currentRobeEntity;

    /// <summary>
    /// Shop "new" markers. The key is npcCharaterID * 100 + item type, and the value is the set of
    /// item ids not yet viewed.
    /// </summary>
    IntObjectMap<SSet<int>> m_newWardRobeShop = new IntObjectMap<SSet<int>>();
    IntObjectMap<SSet<int>> m_getNews = new IntObjectMap<SSet<int>>();

    #endregion

    /// <summary>
    /// Callback from the latest public LoadHero call; the private LoadHero invokes it with true
    /// once the model is shown.
    /// </summary>
    System.Action<bool> loadCallback;
    /// <summary>
    /// Set by CheckRecommendRedPoint and cleared by SetRecommentRedPointState.
    /// </summary>
    bool _recommendRedPoint = false;
    bool _checkrecommendRedPoint = true;

    /// <summary>
    /// Snapshot of currentEquipMap taken before try-on. It stays null until beforeChangeTmpCloth
    /// runs.
    /// </summary>
    private IntObjectMap<IntIntMap> realEquipMap = null;

    /// <summary>
    /// Item ids granted by addItems that also appear in some shop config. They stay here until
    /// clearTmpRewardSkin; a non-empty list triggers checkWardrobeAutoOpen.
    /// </summary>
    private IntList tmpRewardSkins;
    private IntList _normalSkins;
    private HashSet<int> _accessoryTypes;

    public WardrobePart()
    {
    }


    public override void setMe(Player player)
    {
        base.setMe(player);
        hme = (HPlayer)player;
    }

    public override void setData(BaseData data)
    {
        base.setData(data);
        _d = (WardrobePartData)data;
    }

    public WardrobePartData getHPartData()
    {
        return _d;
    }

    protected override BaseData createPartData()
    {
        return new WardrobePartData();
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
    }

    protected override void beforeMakeData()
    {
    }

    public override void onFunctionOpen(int id)
    {
    }

    public override void onFunctionClose(int id)
    {
    }

    //putOn
    public void putOn(int id)
    {
        // Wraps the single id so it goes through the same checks as a batch.
        var putOnIds = new IntList();
        putOnIds.add(id);
        
        putOn(putOnIds);
    }

    public void putOn(IntList ids)
    {
        // Read once so every id is checked for expiry against the same moment.
        long timeMillis = me.getTimeMillis();
        for (int n = 0; n < ids.length(); n++)
        {
            var wardrobeItemConfig = GWardrobeItemConfig.getG(ids.get(n));
            if (wardrobeItemConfig == null)
            {
                // One unknown id aborts the whole batch, so nothing is sent.
                return;
            }

            if (!_d.ownIDsMap.contains(ids.get(n)))
            {
                // An item the player doesn't own may still be worn only if it is this character's
                // default for that slot type.
                if (getDefaultWardrobeId(wardrobeItemConfig.npcCharaterID, wardrobeItemConfig.type) != wardrobeItemConfig.id)
                {
                    me.warnLog("穿戴衣橱道具时，还没有此衣橱单品", ids.get(n));
                    return;
                }
            }
            else if (wardrobeItemConfig.validSecondTime != -1)
            {
                var ownIDsData = _d.ownIDsMap.get(ids.get(n));
                if (ownIDsData.addTime + TimeUtils.secondToMillisecond(wardrobeItemConfig.validSecondTime) < timeMillis)
                {
                    me.warnLog("穿戴衣橱道具时，衣橱单品已过期", ids.get(n));
                    return;
                }
            }
        }

        // Only the request is sent; currentEquipMap is not touched here.
        me.send(PutOnWardrobeItemsRequest.create(ids));
    }

    public void buyItems(IntList shopIds, bool batchBuy)
    {
        // costCoin sums every price counted below, while goldCost sums only those whose cost key
        // is 10; goldCost feeds the clover log at the end.
        int costCoin = 0;
        int goldCost = 0;
        long timeMillis = me.getTimeMillis();

        var canBuyShopIds = new IntList();
        List<int> boughtWardrobeIds = new List<int>();
        List<int> boughtShopIds = new List<int>();
        for (int i = 0; i < shopIds.length(); i++)
        {
            var wardrobeShopConfig = GWardrobeShopConfig.getG(shopIds.get(i));
            var wardrobeItemConfig = GWardrobeItemConfig.getG(wardrobeShopConfig.wardrobeItemId);
            // A single shop entry with a productId aborts the whole call, even if other entries
            // could be bought with coins.
            if (wardrobeShopConfig.productId > 0)
            {
                // 内购衣橱道具
                me.warnLog("金币购买衣橱道具时，衣橱单品为内购商品,商品ID", wardrobeShopConfig.id);
                return;
            }

            // The id is queued for the request before the ownership check, so shop ids for items
            // that are still owned and valid are sent too. Only items that need buying feed the
            // logs, prosperity and the cost sums.
            canBuyShopIds.add(shopIds.get(i));
            bool needBuy = false;
            if (!_d.ownIDsMap.contains(wardrobeShopConfig.wardrobeItemId))
            {
                // 没有衣橱道具
                needBuy = true;
            }
            else
            {
                var ownIDsData = _d.ownIDsMap.get(wardrobeShopConfig.wardrobeItemId);
                if (wardrobeItemConfig.validSecondTime != -1 && ownIDsData.addTime + TimeUtils.secondToMillisecond(wardrobeItemConfig.validSecondTime) < timeMillis)
                {
                    // 有过期的衣橱道具
                    needBuy = true;
                }
            }
            if (needBuy)
            {
                boughtWardrobeIds.Add(wardrobeShopConfig.wardrobeItemId);
                boughtShopIds.Add(shopIds.get(i));
                // The limit-time price is used while its end time is still ahead of now; otherwise
                // the regular costCoin applies.
                if (wardrobeShopConfig.limitTimeEndTimeT.getNextTime() > timeMillis)
                {
                    costCoin += wardrobeShopConfig.limitTimeCostCoin.value;
                    if (wardrobeShopConfig.limitTimeCostCoin.key == 10)
                    {
                        goldCost += wardrobeShopConfig.limitTimeCostCoin.value;
                    }
                }
                else
                {
                    costCoin += wardrobeShopConfig.costCoin.value;
                    if (wardrobeShopConfig.costCoin.key == 10)
                    {
                        goldCost += wardrobeShopConfig.costCoin.value;
                    }
                }
            }
        }

        if (costCoin < 0)
        {
            // 没有可购买的
            me.warnLog("金币购买衣橱道具时，没有可购买的");
            return;
        }

        GamePlusLog.Instance.GpLogGoldSpend("gold_buy_prop", costCoin, Json.Serialize(boughtWardrobeIds), "Wardrobe");
        hme.hrole.delayRefreshCoin.reStart();
        // The batch flag and the exact ids sent are kept in fields, so they are still available
        // after this call returns.
        _batchBuy = batchBuy;
        CacheBuyShopIds = canBuyShopIds;
        me.send(BuyWardrobeItemsRequest.create(canBuyShopIds, false));

        Int32 prosperityCost = 0;
        // boughtWardrobeIds and boughtShopIds were filled in step, so index i refers to the same
        // purchase in both lists.
        for (int i = 0; i < boughtWardrobeIds.Count; i++)
        {
            var wardrobeItemConfig = GWardrobeItemConfig.getG(boughtWardrobeIds[i]);
            var wardrobeShopConfig = GWardrobeShopConfig.getG(boughtShopIds[i]);
            prosperityCost += wardrobeItemConfig.prosperity;
            // This checks the regular costCoin key for every bought item. The event id is 300 plus
            // the item type, so type 6 logs "306".
            if (wardrobeShopConfig.costCoin.key == 10)
            {
                var openFBEventId = 300 + wardrobeItemConfig.type;
                FbEventLog.Instance.Log_fb_event(21, "dress_" + wardrobeItemConfig.type, openFBEventId.ToString());
            }
        }


        // Prosperity from all newly bought items is added locally in one call. For example, two
        // items with prosperity 5 and 8 add 13.
        hme.hrole.addCurrency(RoleCurrencyType.prosperity, prosperityCost, ReasonsType.InSystem_Normal);
        EventTracker.Instance().Add("prosperity_way", 2).Add("prosperity_delta", prosperityCost).LogEvent("prosperity_add_prosperity");

        EventTracker.Instance().Add("prosperity_scene", 2).Add("prosperity_num_change", prosperityCost).Add("prosperity_level", hme.building.getHPartData().curProsperityLv).LogEventThinkData("prosperity_add_prosperity");

        // The logged end balance is the current clover amount minus goldCost.
        long endGold = me.role.getCurrency(RoleCurrencyType.clover) - goldCost;
        hme.hrole.CloverCostLog("dress_purchase", goldCost, endGold);
    }

    public void refreshEquipItem(IntList ids)
    {
        // Holds the last item in the batch that fell to the default branch. After the loop, the
        // skin slot (type 6) of that one character is cleared.
        GWardrobeItemConfig skinEntity = null;
        // Character ids whose live NPCs must redraw, each listed once.
        SList<int> changeIds = new SList<int>();
        for (int i = 0; i < ids.length(); i++)
        {
            int itemId = ids.get(i);
            GWardrobeItemConfig itemEntity = GWardrobeItemConfig.getG(itemId);
            switch (itemEntity.type)
            {
                // Type 5 is a bundle. Each included item is equipped through refreshEquipItem2,
                // and the bundle id itself is never stored as equipped.
                case 5: // 专题奖励包
                    for (int j = 0; j < itemEntity.includeItems.Length; j++)
                    {
                        GWardrobeItemConfig itemEntityN = GWardrobeItemConfig.getG(itemEntity.includeItems[j]);
                        refreshEquipItem2(itemEntityN.id);
                        if (!changeIds.contains(itemEntityN.npcCharaterID))
                        {
                            changeIds.add(itemEntityN.npcCharaterID);
                        }
                    }
                    continue;
                // Equipping type 6 first stores it, then clears slots 1 to 4 for that character.
                // Only the skin and slots outside 1 to 6 remain.
                case 6: // 皮肤 ： 默认单品，新单品，清空颈饰单品
                    refreshEquipItem2(itemId);
                    if (_d.currentEquipMap.contains(itemEntity.npcCharaterID))
                    {
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(1);
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(2);
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(3);
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(4);
                    }
                    if (!changeIds.contains(itemEntity.npcCharaterID))
                    {
                        changeIds.add(itemEntity.npcCharaterID);
                    }
                    continue;
                // Type 8 clears slots 2 to 4 but leaves slot 1 and slot 6 as they are.
                case 8: // 礼服 ： 默认单品，新单品，清空耳饰、翅膀、发带单品
                    refreshEquipItem2(itemId);
                    if (_d.currentEquipMap.contains(itemEntity.npcCharaterID))
                    {
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(2);
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(3);
                        _d.currentEquipMap.get(itemEntity.npcCharaterID).remove(4);
                    }
                    if (!changeIds.contains(itemEntity.npcCharaterID))
                    {
                        changeIds.add(itemEntity.npcCharaterID);
                    }
                    continue;
                // Other types store the item and mark skinEntity, which removes slot 6 after the
                // loop. The result depends on order: if [type 2, type 6] arrive for one character,
                // the type 6 step clears slot 2, and the later slot 6 removal leaves neither item
                // equipped.
                default:
                    refreshEquipItem2(itemId);
                    skinEntity = itemEntity;
                    if (!changeIds.contains(itemEntity.npcCharaterID))
                    {
                        changeIds.add(itemEntity.npcCharaterID);
                    }
                    break;
            }
        }

        if (skinEntity != null)
        {
            if (_d.currentEquipMap.contains(skinEntity.npcCharaterID))
            {
                _d.currentEquipMap.get(skinEntity.npcCharaterID).remove(6);
            }
        }

        for (int i = 0; i < changeIds.Count; i++)
        {
            // Live NPCs redraw their skin. A waiting NPC is set to Stop and then back to Running;
            // other AI states are left as they are.
            CharaterEntity npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(changeIds[i], false);
            if (npcEntity != null)
            {
                (npcEntity as HeroEnity).RefreshSkin();
                if (npcEntity.AIStatus == CharaterAIStatus.Job_Waiting)
                {
                    npcEntity.AIStatus = CharaterAIStatus.Stop;
                    npcEntity.AIStatus = CharaterAIStatus.Running;
                }
            }
        }

        // Marks the equipped ids as seen in the new-item list, then notifies listeners.
        RemoveSelfItemNewList(ids);
        hme.dispatch(WardrobeEvents.USE_WARDROBE_SUCC);
    }

    /// <summary>
    /// Equips one item without slot-clearing rules. It creates the character's slot map if missing,
    /// pushes the id to the live NPC if one exists, and stores the id under the item's type,
    /// replacing what was in that slot.
    /// </summary>
    private void refreshEquipItem2(int id)
    {
        GWardrobeItemConfig itemEntity = GWardrobeItemConfig.getG(id);
        if (!_d.currentEquipMap.contains(itemEntity.npcCharaterID))
        {
            _d.currentEquipMap.put(itemEntity.npcCharaterID, new IntIntMap());
        }

        CharaterEntity npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(itemEntity.npcCharaterID, false);
        if (npcEntity != null)
        {
            (npcEntity as HeroEnity).SetWardrobeId(itemEntity.id);
        }

        _d.currentEquipMap.get(itemEntity.npcCharaterID).put(itemEntity.type, itemEntity.id);
    }

    /// <summary>
    /// Grants items locally. Each id, including ones already owned, gets addTime set to now, which
    /// restarts any validSecondTime countdown.
    /// </summary>
    public void addItems(IntList ids)
    {
        if (tmpRewardSkins == null)
        {
            tmpRewardSkins = new IntList();
        }
        var wardrobeshopConfigListDic = GWardrobeShopConfig.getGDic();
        long timeMillis = me.getTimeMillis();
        for (int i = 0; i < ids.length(); i++)
        {
            int iId = ids.get(i);
            if (!_d.ownIDsMap.contains(iId))
            {
                _d.ownIDsMap.put(iId, new WardrobeItemData());
            }
            WardrobeItemData ownIDsData = _d.ownIDsMap.get(iId);
            ownIDsData.id = iId;
            ownIDsData.addTime = timeMillis;
            GWardrobeItemConfig item = GWardrobeItemConfig.getG(iId);
            // A type 5 bundle also grants every included item with the same timestamp, so those
            // items count as owned on their own.
            if (item.type == 5)
            {
                //专题奖励包解锁内部衣橱单品
                for (int j = 0; j < item.includeItems.Length; j++)
                {
                    int includeItem = item.includeItems[j];
                    if (!_d.ownIDsMap.contains(includeItem))
                    {
                        _d.ownIDsMap.put(includeItem, new WardrobeItemData());
                    }
                    WardrobeItemData includeOwnIDsData = _d.ownIDsMap.get(includeItem);
                    includeOwnIDsData.id = includeItem;
                    includeOwnIDsData.addTime = timeMillis;
                }
            }

            if (wardrobeshopConfigListDic != null)
            {
                var wardrobeShopContains = false;
                // Scans the whole shop dictionary for every granted id. Only ids some shop entry
                // sells are queued as temporary reward skins.
                wardrobeshopConfigListDic.forEach((key, shopConfig) =>
                {
                    if (shopConfig.wardrobeItemId == iId)
                    {
                        wardrobeShopContains = true;
                    }
                });
                if (wardrobeShopContains)
                {
                    tmpRewardSkins.add(iId);
                }
            }
        }

        // Adds the granted ids (not the bundle contents) to the persisted new-item list, then
        // dispatches the ids with the add event.
        RefreshSeftItemNews(ids);
        hme.dispatch(WardrobeEvents.ADD_WARDROBE_SUCC, ids);
    }

    /// <summary>
    /// Creates an empty list on demand, so callers never receive null here.
    /// </summary>
    public IntList getTmpRewardSkin()
    {
        if (tmpRewardSkins == null)
        {
            tmpRewardSkins = new IntList();
        }
        return tmpRewardSkins;
    }

    /// <summary>
    /// 获取临时已解锁皮肤的场景UI icon
    /// </summary>
    /// <returns></returns>
    public SList<string> GetTmpRewardIcons()
    {
        // Returns null rather than an empty list when nothing is queued, so callers must check for
        // null. Items whose config is missing are skipped.
        if (tmpRewardSkins == null || tmpRewardSkins.Count == 0)
        {
            return null;
        }
        var icons = new SList<string>();
        tmpRewardSkins.forEach((wardrobeId) =>
        {
            GWardrobeItemConfig itemEntity = GWardrobeItemConfig.getG(wardrobeId);
            if (itemEntity != null)
            {
                icons.add(itemEntity.show);
            }
        });

        return icons;
    }

    public void clearTmpRewardSkin()
    {
        //可能打开过，没拿到就退出游戏，在登陆回来，这个数据就残留在这里，导致无限弹奖励面板
        if (tmpRewardSkins != null)
        {
            tmpRewardSkins.clear();
            // Setting the list to null as well as clearing it makes the next addItems or
            // getTmpRewardSkin start a fresh list.
            tmpRewardSkins = null;
        }
    }

    /// <summary>
    /// 如果有临时奖励的换装在界面关闭的时候才需要打开弹窗
    /// </summary>
    public void checkWardrobeAutoOpen()
    {
        if (tmpRewardSkins != null && tmpRewardSkins.Count > 0)
        {
            // The open action is queued on the scene with a condition that the wardrobe UI isn't
            // already shown.
            hme.hscene.addSwitchAction(() =>
            {
                HGameUI.wardrobe.Open(false);
            }, () =>
            {
                return !HGameUI.wardrobe.isShow;
            }, false);
        }
    }

    public void checkWardrobeMainFlyAni()
    { 
    }

    /// <summary>
    /// A character's default item for its slot counts as obtained even when it isn't in ownIDsMap.
    /// Expiry is not checked.
    /// </summary>
    public bool HasGet(int itemId)
    {
        var wardrobeItemConfig = GWardrobeItemConfig.getG(itemId);
        if (getDefaultWardrobeId(wardrobeItemConfig.npcCharaterID, wardrobeItemConfig.type) == itemId)
        {
            return true;
        }
        return _d.ownIDsMap.contains(itemId);
    }

    public Texture heroTex
    {
        get { return renderTexture; }
    }

    public void LoadSkinModel(Action callback)
    {
        // When the model already exists, the camera and hero root are looked up again and the
        // callback runs synchronously.
        if (skinModelObj != null)
        {
            skinCamera = skinModelObj.transform.Find("Camera").GetComponent<Camera>();
            heroRoot = skinModelObj.transform.Find("heroRoot").gameObject;
            if (callback != null)
            {
                callback();
            }
            return;
        }

        // Otherwise the prefab loads asynchronously. The callback runs only if the asset comes
        // back non-null, so a failed load never calls it.
        LoadControl.loadOne(replaceSkinModelPath, () =>
        {
            object asset = LoadControl.getResource(replaceSkinModelPath);
            if (asset != null)
            {
                skinModelObj = GameObject.Instantiate(asset as GameObject);
                skinCamera = skinModelObj.transform.Find("Camera").GetComponent<Camera>();
                heroRoot = skinModelObj.transform.Find("heroRoot").gameObject;
                // Vector3.left * 4000 places the try-on model at (-4000, 0, 0).
                skinModelObj.transform.position = Vector3.left * 4000;

                if (callback != null)
                {
                    callback();
                }
            }
        });
    }


    // 试穿模块 --------- begin

    /// <summary>
    /// 加载当前选择中的角色
    /// </summary>
    /// <param name="heroId">角色ID</param>
    /// <param name="cb">加载完成回调</param>
    public void LoadHero(int heroId, Action<bool> cb = null)
    {
        // Only the latest callback is kept. A later call replaces it before an earlier model has
        // finished showing.
        loadCallback = cb;

        if (m_currentRobeEntity != null)
        {
            // Switching heroes hides the previous model, cancels its pending show, and calls
            // cb(false) immediately. The same cb is then called with true once the new hero
            // appears, so it can fire twice.
            if (m_currentRobeEntity.HeroId != heroId)
            {
              
                m_currentRobeEntity.SetVisible(false);
                m_currentRobeEntity.CancelShowModel();
                if (cb != null)
                {
                    cb(false);
                }
            }
            else 
            {
                // Reselecting the same hero only turns it back to face 180 degrees on Y.
                m_currentRobeEntity.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
        }

        if (!m_npcEntityArray.contains(heroId))
        {
            // A new entity is created once per hero under heroRoot, set to the UI layer, and
            // starts loading its asset.
            NpcWardRobeEntity npcWardRobeEntity = new NpcWardRobeEntity(heroId, heroRoot.transform,true);
            npcWardRobeEntity.InitLayer("UI");
            npcWardRobeEntity.LoadAsset();
            m_npcEntityArray.put(heroId, npcWardRobeEntity);
        }

        m_currentRobeEntity = m_npcEntityArray[heroId];
        // TryShowModel receives the private LoadHero overload below as the callback that finishes
        // positioning.
        m_currentRobeEntity.TryShowModel(LoadHero);
        
    }
    /// <summary>
    /// Finishes showing a loaded hero. It resets rotation, faces 180 degrees on Y, scales by 1.5,
    /// moves the whole object to the UI layer, and zeroes heroRoot so earlier drag rotation is
    /// gone.
    /// </summary>
    private void LoadHero(int heroId, GameObject heroObj)
    {
        GNPCCharaterConfig npcEntity = GNPCCharaterConfig.getG(heroId);
        float backgroundSpace = npcEntity.wardRobeHeigh / 2;
        float totalSpace = backgroundSpace + heroSpace;

        if (m_currentRobeEntity != null)
        {
            m_currentRobeEntity.ResetHeroRotation();
        }

        heroObj.SetActive(true);
        heroObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
        heroObj.transform.localScale = Vector3.one * 1.5f;

        GGameUtils.SetLayer(heroObj.gameObject, LayerMask.NameToLayer("UI"), false);
        heroRoot.transform.localEulerAngles = Vector3.zero;

        if (loadCallback != null)
        {
            loadCallback(true);
        }
    }

    /// <summary>
    /// 旋转角色
    /// </summary>
    /// <param name="delta">角色旋转速度</param>
    public void RotateHero(float delta)
    {
        // Before LoadSkinModel has run, heroRoot is null and rotation is ignored.
        if (heroRoot == null)
        {
            return;
        }

        var direction = -Vector3.up;
        // Rotates around the downward axis by a tenth of delta; delta 50 turns the root 5 degrees.
        heroRoot.transform.Rotate(direction * delta * 0.1f);
    }

    public void RotateLerp(float delta)
    {
        if (m_currentRobeEntity == null)
        {
            return;
        }
        m_currentRobeEntity.RotateLerp(delta);
    }

    public void StopRotateLerp()
    {
        if (m_currentRobeEntity == null)
        {
            return;
        }
        m_currentRobeEntity.StopRotateLerp();
    }

    public void RotateHero(Vector3 rotation)
    {
        if (m_currentRobeEntity == null)
        {
            return;
        }
        m_currentRobeEntity.Rotate(rotation);
    }

    /// <summary>
    /// 设置当前角色皮肤
    /// </summary>
    /// <param name="wardRobeId">皮肤ID</param>
    public void SetSkinId(int wardRobeId)
    {
        // Unlike the rotation helpers, this method and the setters below have no null guard, so
        // LoadHero must have run first.
        m_currentRobeEntity.SetWardrobeId(wardRobeId);
    }


    public void LoadSkin()
    {
        m_currentRobeEntity.LoadSkin();
    }

    /// <summary>
    /// 当前角色试穿皮肤
    /// </summary>
    /// <param name="wardrobeId">皮肤ID</param>
    public void SetWardrobeId(int wardrobeId, bool isPutOn = true)
    {
        m_currentRobeEntity.SetWardrobeId(wardrobeId, isPutOn);
    }

    /// <summary>
    /// 当前角色试穿饰品
    /// </summary>
    /// <param name="wardrobeId">饰品ID</param>
    public void SetAccessory(int wardrobeId, bool isWear)
    {
        m_currentRobeEntity.SetAccessory(wardrobeId, isWear);
    }

    /// <summary>
    /// 隐藏换肤摄像机
    /// </summary>
    public void HideSkin()
    {
        // Turns the main camera back on and deactivates the try-on model without destroying it, so
        // LoadSkinModel can reuse it.
        CameraMoveControl.Instance.SetMainCameraVisible(true);

        if (skinModelObj != null)
        {
            skinModelObj.SetActive(false);
        }
    }

    /// <summary>
    /// 销毁换肤模块
    /// </summary>
    public void DestorySkin()
    {
        // Every cached hero entity is destroyed and the cache emptied, so the next LoadHero
        // creates new ones.
        foreach (NpcWardRobeEntity entity in m_npcEntityArray)
        {
            entity.Destroy();
        }
        m_npcEntityArray.clear();

        m_currentRobeEntity = null;

        // After DestroyImmediate, Unity's null comparison treats skinModelObj as null, so the next
        // LoadSkinModel loads the prefab again.
        UnityEngine.Object.DestroyImmediate(skinModelObj);
        LoadControl.unloadOne(replaceSkinModelPath);
        RenderTexture.ReleaseTemporary(renderTexture);
        renderTexture = null;
        loadCallback = null;
    }

    /// <summary>
    /// 获取当前角色当前类型的装扮ID
    /// </summary>
    /// <param name="heroId">角色ID</param>
    /// <param name="skinType">类型</param>
    /// <returns></returns>
    public int GetCurrentSkinId(int heroId, int skinType)
    {
        // With no stored entry for the hero or slot, the configured default is returned. That
        // default is -1 when none matches.
        if (!_d.currentEquipMap.contains(heroId))
        {
            //没有装备单品穿默认的皮肤
            return getDefaultWardrobeId(heroId, skinType);
        }
        if (!_d.currentEquipMap.get(heroId).contains(skinType))
        {
            return getDefaultWardrobeId(heroId, skinType);
        }

        return _d.currentEquipMap.get(heroId).get(skinType);
    }

    /// <summary>
    /// 重置角色角度
    /// </summary>
    public void ResetHeroGameObject()
    {
        // Resets every cached hero, not only the current one.
        foreach (NpcWardRobeEntity entity in m_npcEntityArray)
        {
            entity.ResetHeroRotation();
        }
    }

    /// <summary>
    /// 重置角色皮肤
    /// </summary>
    /// <param name="heroId">角色ID</param>
    public void ResetHeroSkin(int heroId)
    {
        if (m_currentRobeEntity == null)
        {
            return;
        }
        m_currentRobeEntity.ResetDefaultSkin();
    }

    public void SetHeroDefaultSkin()
    {
        if (m_currentRobeEntity == null)
        {
            return;
        }
        m_currentRobeEntity.LoadDefaultSkin();
    }
    // 试穿模块 --------- end


    public bool IsCurrentEquipContains(int heroId, int type, int id)
    {
        // Checks only the stored equip map; a default item that is worn but never stored gives
        // false.
        if (!_d.currentEquipMap.contains(heroId))
        {
            return false;
        }
        IntIntMap skins = _d.currentEquipMap.get(heroId);
        if (!skins.contains(type))
        {
            return false;
        }
        if (skins.get(type) != id)
        {
            return false;
        }
        return true;
    }

    public bool hasWardrobeItem(int id)
    {
        return _d.ownIDsMap.contains(id);
    }


    public const string WardrobeItemNewsDefine = "WardrobeItemNewsDefine";

    /// <summary>
    /// Persisted new-item entries, loaded lazily by InitWardrobeItemNew. An entry whose IsPutOn is
    /// false counts as new. Entries are only added and never removed.
    /// </summary>
    List<WardrobeItemNew> _wardrobeItemNews = null;

    /// <summary>
    /// 蹭装机获得的会存下来，切永久解锁道具衣橱会重复刷新，就会变最新
    /// </summary>
    public void RefreshSeftItemNews(IntList itemIds)
    {
        InitWardrobeItemNew();
        bool hasChange = false;
        // Ids already in the list are left alone, including ones already marked IsPutOn, so they
        // do not become new again. The list is saved only when something was added.
        itemIds.forEach((itemId) =>
        {
            bool find = false;
            for (int i = 0; i < _wardrobeItemNews.Count; i++)
            {
                if (_wardrobeItemNews[i].Id == itemId)
                {
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                WardrobeItemNew wardrobeItemNew = new WardrobeItemNew();
                wardrobeItemNew.Id = itemId;
                _wardrobeItemNews.Add(wardrobeItemNew);
                hasChange = true;
            }
        });
        if (hasChange)
        {
            WardrobeItemNewDataChange();
        }
    }

    public void RemoveSelfItemNewList(IntList itemIds)
    {
        InitWardrobeItemNew();
        bool hasChange = false;
        // Ids not in the list are ignored. An entry is marked IsPutOn once, and the list is saved
        // only if any entry changed.
        itemIds.forEach((itemId) =>
        {
            bool find = false;
            WardrobeItemNew wardrobeItemNew = null;
            for (int i = 0; i < _wardrobeItemNews.Count; i++)
            {
                if (_wardrobeItemNews[i].Id == itemId)
                {
                    find = true;
                    wardrobeItemNew = _wardrobeItemNews[i];
                    break;
                }
            }
            if (find && wardrobeItemNew != null)
            {
                if (!wardrobeItemNew.IsPutOn)
                {
                    wardrobeItemNew.IsPutOn = true;
                    hasChange = true;
                }
            }
        });
        if (hasChange)
        {
            WardrobeItemNewDataChange();
        }
    }

    /// <summary>
    /// Single-id form of RemoveSelfItemNewList with the same save-on-change rule.
    /// </summary>
    public void RemoveSelfItemNews(int itemId)
    {
        InitWardrobeItemNew();
        bool find = false;
        WardrobeItemNew wardrobeItemNew = null;
        for (int i = 0; i < _wardrobeItemNews.Count; i++)
        {
            if (_wardrobeItemNews[i].Id == itemId)
            {
                find = true;
                wardrobeItemNew = _wardrobeItemNews[i];
                break;
            }
        }
        if (find && wardrobeItemNew != null)
        {
            if (!wardrobeItemNew.IsPutOn)
            {
                wardrobeItemNew.IsPutOn = true;
                WardrobeItemNewDataChange();
            }
        }
    }

    public bool HasSelfItemNews(int itemId)
    {
        InitWardrobeItemNew();
        bool find = false;
        WardrobeItemNew wardrobeItemNew = null;
        for (int i = 0; i < _wardrobeItemNews.Count; i++)
        {
            if (_wardrobeItemNews[i].Id == itemId)
            {
                find = true;
                wardrobeItemNew = _wardrobeItemNews[i];
                break;
            }
        }
        return find && wardrobeItemNew != null && !wardrobeItemNew.IsPutOn;
    }

    /// <summary>
    /// True when any unseen entry belongs to this hero and slot type. This reads the config for
    /// each unseen entry on every call.
    /// </summary>
    public bool HasSelfKindNews(int heroId, int kindId)
    {
        InitWardrobeItemNew();
        bool has = false;
        for (int i = 0; i < _wardrobeItemNews.Count; i++)
        {
            if (_wardrobeItemNews[i].IsPutOn)
            {
                continue;
            }
            var wardrobeItemConfig = GWardrobeItemConfig.getG(_wardrobeItemNews[i].Id);
            if (wardrobeItemConfig.npcCharaterID == heroId && wardrobeItemConfig.type == kindId)
            {
                has = true;
                break;
            }
        }
        return has;
    }

    public void GetWardRobeShopHasNew()
    {
        // The map is built only while empty. Once every marker has been cleared, each call scans
        // the whole shop config again.
        if (m_newWardRobeShop.Count > 0)
        {
            return;
        }

        GWardrobeShopConfig.getGDic().forEachValueS((wardrobeShop) =>
        {
            var wardrobeItemConfig = GWardrobeItemConfig.getG(wardrobeShop.wardrobeItemId);
            if (wardrobeItemConfig != null)
            {
                // 判断本地是否已经点击过
                string keepString = "wardrobeShop_" + wardrobeItemConfig.id.ToString() as string;
                // An item counts as new until a "wardrobeShop_<id>" keep string exists for it.
                // RemoveShopItemNews writes that string.
                if (string.IsNullOrEmpty(hme.hsystem.getKeepString(keepString)))
                {
                    // For example, hero 12 with item type 3 gives key 1203. Types of 100 or more
                    // would collide with the next hero's keys.
                    int key = wardrobeItemConfig.npcCharaterID * 100 + wardrobeItemConfig.type;
                    if (m_newWardRobeShop.contains(key))
                    {
                        m_newWardRobeShop.get(key).add(wardrobeItemConfig.id);
                    }
                    else
                    {
                        SSet<int> itemList = new SSet<int>();
                        itemList.add(wardrobeItemConfig.id);
                        m_newWardRobeShop.put(key, itemList);
                    }
                }
            }
        });
    }

    public void RemoveShopItemNews(int itemId)
    {
        // 查看该item 如果有点击则将索引去掉
        GWardrobeItemConfig itemEntity = GWardrobeItemConfig.getG(itemId);
        // The viewed flag is saved only when this item's key is in the map; an empty set is
        // removed so HasKindNews and HasShopRedPoint stop reporting it.
        int key = itemEntity.npcCharaterID * 100 + itemEntity.type;
        if (m_newWardRobeShop.contains(key))
        {
            m_newWardRobeShop.get(key).remove(itemEntity.id);
            if (m_newWardRobeShop.get(key).Count == 0)
            {
                m_newWardRobeShop.remove(key);
            }
            string keepString = "wardrobeShop_" + itemId.ToString() as string;
            hme.hsystem.saveKeepStringOffLine(keepString, "1");
        }
    }

    public bool HasItemNews(int itemId)
    {
        GWardrobeItemConfig itemEntity = GWardrobeItemConfig.getG(itemId);
        int key = itemEntity.npcCharaterID * 100 + itemEntity.type;
        if (!m_newWardRobeShop.contains(key))
        {
            return false;
        }
        return m_newWardRobeShop.get(key).contains(itemId);
    }

    /// <summary>
    /// Takes a hero and kind directly, so no item config lookup is needed. Both parts are combined
    /// into the same heroId * 100 + kindId key.
    /// </summary>
    public bool HasKindNews(int heroId, int kindId)
    {
        int key = heroId * 100 + kindId;
        return m_newWardRobeShop.contains(key) && m_newWardRobeShop.get(key).Count > 0;
    }

    /// <summary>
    /// Checks every kind in the kind config for this hero, and returns true on the first one with
    /// an unviewed shop item.
    /// </summary>
    public bool HasShopRedPoint(int heroId)
    {
        foreach (GWardrobeKindConfig entity in GWardrobeKindConfig.getGDic())
        {
            if (entity != null)
            {
                int kindId = entity.id;
                int key = heroId * 100 + kindId;
                SSet<int> list = m_newWardRobeShop.get(key);
                if (list != null && list.Count > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检测无装备衣橱单品红点
    /// </summary>
    private void CheckRecommendRedPoint()
    {
        // Runs once for the life of this part. Afterwards only SetRecommentRedPointState changes
        // _recommendRedPoint.
        if (_checkrecommendRedPoint)
        {
            _checkrecommendRedPoint = false;
            bool hasRecommend = HasRecommendItem();
            bool hasRemin = HGameC.playerSave.getBool(ConstData.WARDROBE_TODAY_REMIN);
            if (hasRecommend && !hasRemin)
            {
                _recommendRedPoint = true;
            }
        }
    }

    public bool HasRecommendItem()
    {
        bool recommend = false;
        // True if any shop entry is flagged recommend, whether or not the player owns it.
        GWardrobeShopConfig.getGDic().forEach((id, item) =>
        {
            if (item.recommend)
            {
                recommend = true;
            }
        });
        return recommend;
    }

    public void SetRecommentRedPointState()
    {
        var change = _recommendRedPoint;
        _recommendRedPoint = false;
        // The red point refreshes only when the flag was actually set.
        if (change)
        {
            GameC.redPoint.refreshOne(FunctionOpenDataConfig.WARDROBE_OPEN);
        }
    }

    private void InitWardrobeItemNew()
    {
        // Loads the list once from the keep string. An empty string or a parse giving null leaves
        // an empty list, so callers can index it without null checks.
        if (_wardrobeItemNews == null)
        {
            string wardrobeItemNewsData = me.system.getKeepString(WardrobeItemNewsDefine);
            if (!string.IsNullOrEmpty(wardrobeItemNewsData))
            {
                _wardrobeItemNews = JsonUtility.FromJson<Tripeaks.Utils.Serialization<WardrobeItemNew>>(wardrobeItemNewsData).ToList();
            }

            if (_wardrobeItemNews == null)
            {
                _wardrobeItemNews = new List<WardrobeItemNew>();
            }
        }
    }

    private void WardrobeItemNewDataChange()
    {
        // Saves the whole list as JSON and then refreshes the wardrobe red point; every change to
        // new items goes through here.
        string json = JsonUtility.ToJson(new Serialization<WardrobeItemNew>(_wardrobeItemNews));
        hme.hsystem.saveKeepStringOffLine(WardrobeItemNewsDefine, json);
        GameC.redPoint.refreshOne(FunctionOpenDataConfig.WARDROBE_OPEN);
    }

    /// <summary>
    /// 是否有红点
    /// </summary>
    public bool HasRedPoint()
    {
        InitWardrobeItemNew();
        bool has = false;
        for (int i = 0; i < _wardrobeItemNews.Count; i++)
        {
            if (!_wardrobeItemNews[i].IsPutOn)
            {
                has = true;
                break;
            }
        }

        return has;
    }
    /// <summary>
    /// 保存试穿之前的数据
    /// </summary>
    public void beforeChangeTmpCloth()
    {
        // Each character's slot map is cloned, so try-on edits to currentEquipMap don't reach the
        // snapshot.
        realEquipMap = new IntObjectMap<IntIntMap>(_d.currentEquipMap.Count);
        _d.currentEquipMap.forEach((k, v) =>
        {
            realEquipMap.put(k, v.clone());
        });
    }

    /// <summary>
    /// Returns null until beforeChangeTmpCloth has run.
    /// </summary>
    public IntObjectMap<IntIntMap> getRealEquipMap()
    {
        return realEquipMap;
    }
    /// <summary>
    /// Searches the character's default accessories or default skins, chosen by the kind's
    /// isAccessory flag, and returns the first item whose type equals kindId. If skins are [101
    /// (type 1), 102 (type 6)], kind 6 gives 102. It returns -1 when nothing matches or the
    /// character config is missing.
    /// </summary>
    public int getDefaultWardrobeId(int characterId, int kindId)
    {
        int rs = -1;
        GNPCCharaterConfig characterConfig = GNPCCharaterConfig.getG(characterId);
        if (characterConfig == null)
        {
            me.errorLog("角色配置不存在，id： ", characterId);
            return rs;
        }
        IntList defaultItemIds = new IntList();
        if (GWardrobeKindConfig.getG(kindId).isAccessory)
        {
            for (int i = 0; i < characterConfig.defaultAccessory.Length; i++)
            {
                defaultItemIds.add(characterConfig.defaultAccessory[i]);
            }
        }
        else
        {
            for (int i = 0; i < characterConfig.defaultSkin.Length; i++)
            {
                defaultItemIds.add(characterConfig.defaultSkin[i]);
            }
        }
        GWardrobeItemConfig itemConfig = null;
        for (int i = 0; i < defaultItemIds.length(); i++)
        {
            itemConfig = GWardrobeItemConfig.getG(defaultItemIds.get(i));
            if (itemConfig != null && itemConfig.type == kindId)
            {
                rs = defaultItemIds.get(i);
                break;
            }
        }
        return rs;
    }
    /// <summary>
    /// Builds the list from the try-on snapshot, so beforeChangeTmpCloth must have run first or the
    /// null map is dereferenced.
    /// </summary>
    public IntList GetRealEquipWardrobeIds(int characterId)
    {
        var realEquipMap = this.realEquipMap;
        return GetEquipWardrobeIdList(characterId, realEquipMap);
    }

    public IntList GetEquipWardrobeIds(int characterId, bool getDefaultSkin = false)
    {
        IntObjectMap<IntIntMap> currentEquipMap = null;
        if (getDefaultSkin)
        {
            // An empty map makes every slot fall back to the character's configured defaults.
            currentEquipMap = new IntObjectMap<IntIntMap>();
        }
        else
        {
            currentEquipMap = _d.currentEquipMap;
        }
        return GetEquipWardrobeIdList(characterId, currentEquipMap);
    }
    /// <summary>
    /// Returns one id per default skin, then per default accessory. A slot uses the equipped id
    /// when the map holds a value above 0, and the default otherwise. For example, default skin 102
    /// (type 6) with 250 equipped for type 6 gives 250. Equipped items whose type has no default
    /// entry are not listed.
    /// </summary>
    public IntList GetEquipWardrobeIdList(int characterId, IntObjectMap<IntIntMap> currentEquipMap)
    {
        IntList skinIds = new IntList();
        IntIntMap equipMap = currentEquipMap.get(characterId);
        GNPCCharaterConfig characterConfig = GNPCCharaterConfig.getG(characterId);

        for (int i = 0; i < characterConfig.defaultSkin.Length; i++)
        {
            var defaultItemConfig = GWardrobeItemConfig.getG(characterConfig.defaultSkin[i]);
            if (defaultItemConfig != null)
            {
                var itemid = defaultItemConfig.id;
                if (equipMap != null) 
                {
                    var defindId = equipMap.get(defaultItemConfig.type);
                    if (defindId > 0)
                    {
                        itemid = defindId;
                    }
                }
                skinIds.add(itemid);
            }
        }

        for (int i = 0; i < characterConfig.defaultAccessory.Length; i++)
        {
            var defaultItemConfig = GWardrobeItemConfig.getG(characterConfig.defaultAccessory[i]);
            // An accessory is skipped when its default id is already in the list. The check
            // compares default ids, not the equipped replacements.
            if (defaultItemConfig != null && !skinIds.contains(defaultItemConfig.id))
            {
                var itemid = defaultItemConfig.id;
                if (equipMap != null)
                {
                    var defindId = equipMap.get(defaultItemConfig.type);
                    if (defindId > 0)
                    {
                        itemid = defindId;
                    }
                }
                skinIds.add(itemid);
            }
        }

        return skinIds;
    }

    public void LogWardrobeThemeOpen()
    {
        EventTracker.Instance().LogEvent("wardrobe_theme_open");
        EventTracker.Instance().LogEventThinkData("wardrobe_theme_open");
    }


    public void LogWardrobeThemePurchase(object goods_id)
    {
        EventTracker.Instance().Add("goods_id", goods_id).LogEvent("wardrobe_theme_purchase");
        EventTracker.Instance().Add("goods_id", goods_id).LogEventThinkData("wardrobe_theme_purchase");
    }

    public Camera GetCamera()
    {
        return skinCamera;
    }

    public GameObject GetHeroRoot()
    {
        return heroRoot;
    }

    public NpcWardRobeEntity GetCurNpc()
    {
        return m_currentRobeEntity;
    }
    /// <summary>
    /// The shop ids sent by the latest buyItems call, including ids the local check considered
    /// already owned.
    /// </summary>
    public IntList CacheBuyShopIds = new IntList();
    private bool _batchBuy;
}
