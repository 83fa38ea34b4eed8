/*
 * Tracks card-collection events per function id: the cards got from opened packs, the topics whose
 * completion reward was claimed, the cards not yet viewed, and whether the final prize was taken.
 * Opening the activity resets that function's entry, and closing it first merges the collected
 * cards into historyCardCollectMap, which resets do not touch and which backs the achievement
 * data, then resets. Claims go through a can... check and a server request, and the on... handler
 * applies the result on success and refreshes the CARD_COLLECT_ALL red point. Each opened pack's
 * cards are queued in OpenPackListToShow for display.
 */
using System.Linq;
using GamePlus.Analysis;
using GamePlus.utils;
using ShineEngine;

public class CardCollectPart : PlayerBasePart
{
    /// <summary>
    /// Typed view of the owning player, assigned in setMe; bag, role, activity and send calls all
    /// go through it.
    /// </summary>
    public HPlayer hme;
    CardCollectPartData _d;
    #region 集卡数据

    /// <summary>
    /// onOpenCardPack appends one list per opened pack; this class only appends and never removes
    /// entries.
    /// </summary>
    public SList<SList<CardCollectPackCard>> OpenPackListToShow = new SList<SList<CardCollectPackCard>>();


    #endregion
    public override void setMe(Player player){
        base.setMe(player);
        hme=(HPlayer)player;
    }
    public override void setData(BaseData data){
       base.setData(data);
       _d=(CardCollectPartData)data;
    }
    /** PlayerPart需求 : 获取私有数据 */
    public CardCollectPartData getHPartData()
    {
        return _d;
    }

    /** PlayerPart需求 : 构造数据 */
    protected override BaseData createPartData()
    {
        return new CardCollectPartData();
    }
    public override void init(){
        
    }
    public override void dispose(){
        
    }
    /* 读完数据后(会再额外调用一次) */
    public override void afterReadData()
    {
    
    }

    /** 构造函数 */
    public override void construct()
    {
       
    }

    /** (创建后/初始化后)每次读取数据后调用(cachePartData时) */
    protected override void beforeMakeData()
    {
        
    }
    public override void onFunctionOpen(int id)
    {
       
    }
    public override void onFunctionClose(int id)
    {
        
    }

    public override void onActivityOpen(int id, bool atTime)
    {
        base.onActivityOpen(id, atTime);
        if (id != ActivityType.CARD_COLLECT) {
            return;
        }

        // Opening the card-collect activity clears the function's progress, so each run starts
        // empty.
        resetData(id);
    }

    public override void onActivityClose(int id, bool atTime) {
        base.onActivityClose(id, atTime);
        if (id != ActivityType.CARD_COLLECT) {
            return;
        }

        // 活动结束前先存储可用的记录用于成就
        saveHistory(id);
        // The reset must come after saveHistory, otherwise the cards to archive would already be
        // cleared.
        resetData(id);
    }

    private void saveHistory(int activityId) {
        // The activity id is mapped to its function id, which is the key of funcDataMap.
        var functionId = GActivityConfig.getG(activityId).functionID;
        if (_d.funcDataMap.get(functionId) is { } funcData) {
            funcData.topicCardIdSet.forEach((topicId, cardIds) => {
                // Each topic's history set is created on first use and then unioned with the
                // current cards, so earlier runs are kept; history {1,2} plus current {2,5}
                // becomes {1,2,5}.
                if (_d.historyCardCollectMap.get(topicId) is not { } cardIdSet) {
                    _d.historyCardCollectMap.put(topicId, cardIdSet = new IntSet());
                }
                cardIdSet.addAll(cardIds.toArray());
            });
        }
    }

    private void resetData(int activityId) {
        var functionId = GActivityConfig.getG(activityId).functionID;
        CardCollectData data;
        // A missing entry is created with initDefault; an existing entry keeps its object and has
        // its maps cleared in place.
        if ((data = _d.funcDataMap.get(functionId)) == null) {
            data = new CardCollectData();
            data.initDefault();
            _d.funcDataMap.put(functionId, data);
        }

        data.topicCardIdSet.clear();
        data.rewardsReceived.clear();
        data.newGetCardIdMap.clear();
        data.receivedFinalRewards = false;
    }

    /// <summary>
    /// Applies the cards a pack produced: each card is flagged as a repeat if its topic set already
    /// holds it, repeats log their conversion reward, and first-time cards are added to both the
    /// topic set and newGetCardIdMap.
    /// </summary>
    public void onOpenCardPack(int funcId, SList<IntIntData> cardList, int cardPackId)
    {
        CardCollectData data = _d.funcDataMap.get(funcId);
        if (data == null)
        {
            data = new CardCollectData();
            data.initDefault();
            _d.funcDataMap.put(funcId, data);
        }

        IntObjectMap<IntSet> allCard = data.topicCardIdSet;
        var openResult = new SList<CardCollectPackCard>();
        var getCardList = new SList<string>();
        var repeatCardList = new SList<string>();
        // Two copies of one card in the same pack: the second finds the first already added, so it
        // is flagged and logged as a repeat.
        for (int i = 0; i < cardList.Count; i++)
        {
            IntIntData cardInfo = cardList[i];
            int topicId = cardInfo.key;
            int cardId = cardInfo.value;
            //若不存在该主题的图鉴
            if (!allCard.contains(topicId))
            {
                allCard.put(topicId, new IntSet());
            }
            IntSet cardIds = allCard.get(topicId);
            CardCollectPackCard packCard = new CardCollectPackCard()
            {
                CardPackId = cardPackId,
                TopicId = topicId,
                CardId = cardId,
                IsRepeat = cardIds.contains(cardId)
            };
            openResult.add(packCard);
            getCardList.add($"{topicId},{cardId}");
            //本次拿到的卡是否是当前主题已有的
            if (cardIds.contains(cardId))
            {
                //记录重复持有的卡片
                GCardCollectCardConfig cardConfig = GCardCollectCardConfig.getG(topicId, cardId);
                // Repeats with no card config or with a repetitionRewardId of zero or below are
                // still listed as repeats but log no reward.
                if (cardConfig != null && cardConfig.repetitionRewardId > 0)
                {
                    var langs = RewardConfig.get(cardConfig.repetitionRewardId).getShowItems();
                    GamePlusLog.Instance.LogReward(langs, FlowType.CARD_CONVERT);
                }
                repeatCardList.add($"{topicId},{cardId}");
            }
            //若不存在该卡片，则存储
            if (cardIds.add(cardId))
            {
                // add returns true only for a first-time card, which is then recorded as new for
                // its topic and keeps the red point on until clearTopicNew.
                IntSet cardIdSet;
                if ( (cardIdSet = data.newGetCardIdMap.get(topicId)) == null)
                {
                    data.newGetCardIdMap.put(topicId, cardIdSet = new IntSet());
                }
                cardIdSet.add(cardId);
            }
        }

        //有新的卡，触发红点刷新
        HGameC.redPoint.refreshOne(RPConst.ID.CARD_COLLECT_ALL, null);
        // The red point is refreshed above and the result queued here for every pack, even one
        // that brought nothing new.
        OpenPackListToShow.add(openResult);
        
        // The log joins each card as topic,card separated by semicolons, for example 3,7;3,9.
        GCardCollectCardPackConfig cardPackConfig = GCardCollectCardPackConfig.getG(cardPackId);
        ((EventLog)EventTracker.Instance()).Add(JsonConst.CARD_PACK_ITEM_ID, cardPackConfig.itemID)
            .Add(JsonConst.CARD_PACK_INFO, string.Join(";", getCardList))
            .Add(JsonConst.CARD_PACK_CONVERT_INFO, string.Join(";", repeatCardList))
            .LogEvent(EventLogType.CARD_PACK_OPEN_PACK);
    }

    public int getLayerReward(GCardCollectMainConfig config)
    {
        // bigPrizeRewardId is read as brackets in rising key order, each covering levels above the
        // previous key up to its own; keys 10 and 20 with level 15 give the second value, while
        // level 0 or 25 gives -1.
        int heroLv = hme.hrole.getCurLevelLevel2();
        int lastLv = 0;
        foreach (DIntData bigPrizeReward in config.bigPrizeRewardId)
        {
            if (heroLv > lastLv && heroLv <= bigPrizeReward.key)
            {
                return bigPrizeReward.value;
            }
            lastLv = bigPrizeReward.key;
        }
        return -1;
    }

    /// <summary>
    /// 是否可以领取集满大奖
    /// </summary>
    /// <param name="funcId"></param>
    /// <returns></returns>
    public bool canReceivedCardCollectFinalReward(int funcId)
    {
        // Checks in order: the entry exists, the prize is unclaimed, every current topic is
        // complete, a reward bracket matches the level, and the bag has room for that reward.
        CardCollectData cardCollectData = _d.funcDataMap.get(funcId);
        if (cardCollectData == null)
        {
            Ctrl.localLog("卡片收集，领取最终大奖，cardCollectData 为空,funcId:", funcId);
            return false;
        }

        //若已经领取过了，那么不可以领取
        if (cardCollectData.receivedFinalRewards)
        {
            Ctrl.localLog("卡片收集，领取最终大奖，已经领过了,funcId:", funcId);
            return false;
        }

        GCardCollectMainConfig config = GCardCollectMainConfig.getG(funcId);

        //若有任一主题尚未抽满，那么不能解锁大奖
        foreach (int topicId in config.currTopicIds)
        {
            if (!isCompleteTopic(funcId, topicId))
            {
                Ctrl.localLog("卡片收集，领取最终大奖，有主题还未完成,funcId:", funcId, ",topicId:", topicId);
                return false;
            }
        }

        //若该奖励未开放，那么不可以领取
        var rewardId = getLayerReward(config);
        if (rewardId < 0)
        {
            return false;
        }

        //背包空间不足，不可以领取
        if (!hme.bag.hasRewardPlace(rewardId, 1))
        {
            Ctrl.localLog("卡片收集，领取最终大奖，背包空间不足,funcId:", funcId, ",rewardId:", rewardId);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 领取集满大奖
    /// </summary>
    /// <param name="funcId"></param>
    /// <returns></returns>
    public bool receivedCardCollectFinalReward(int funcId)
    {
        // true only means the request was sent; the result arrives in
        // onReceivedCardCollectFinalReward.
        if (!canReceivedCardCollectFinalReward(funcId))
        {
            return false;
        }
        if (!hme.hsystem.checkOnline())
        {
            return false;
        }
        hme.send(ReceivedCardCollectFinalRewardRequest.create(funcId), false);
        return true;
    }

    public void onReceivedCardCollectFinalReward(int funcId, bool isSuccess)
    {
        if (isSuccess)
        {
            _d.funcDataMap.get(funcId).receivedFinalRewards = true;//已领取
            GCardCollectMainConfig config = GCardCollectMainConfig.getG(funcId);
            // The reward id is recomputed from the player's level at response time rather than
            // kept from the request.
            var rewardId = getLayerReward(config);
            HGameUI.awesomeItem.show(RewardConfig.get(rewardId).getShowItems());
            HGameC.redPoint.refreshOne(RPConst.ID.CARD_COLLECT_ALL, null);
            ((EventLog)EventTracker.Instance()).Add(JsonConst.REWARD_ID, rewardId)
                .LogEvent(EventLogType.CARD_PACK_FINAL_REWARD);
        }
    }

    /// <summary>
    /// 是否可以领取当前主题奖励
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    /// <returns></returns>
    public bool canReceivedCardCollectTopicReward(int funcId, int topicId)
    {
        // Checks in order: the entry exists, the topic is unclaimed, the topic is complete, and
        // the bag has room for the topic's completion reward.
        CardCollectData cardCollectData = _d.funcDataMap.get(funcId);
        if (cardCollectData == null)
        {
            Ctrl.localLog("卡片收集，领取阶段奖励，cardCollectData 为空,funcId:", funcId);
            return false;
        }

        //已经领取过了，那么不能再领取了
        if (cardCollectData.rewardsReceived.contains(topicId))
        {
            Ctrl.localLog("卡片收集，领取阶段奖励，已经领取过当前主题,funcId:", funcId, ",topicId:", topicId);
            return false;
        }

        if (!isCompleteTopic(funcId, topicId))
        {
            Ctrl.localLog("卡片收集，领取阶段奖励，当前主题尚未收集完成,funcId:", funcId, ",topicId:", topicId);
            return false;
        }
        int rewardId = GCardCollectTopicConfig.getG(topicId).completeCollectionRewardId;

        //背包空间不足
        if (!hme.bag.hasRewardPlace(rewardId, 1))
        {
            Ctrl.localLog("卡片收集，领取阶段奖励，背包空间不足,funcId:", funcId, ",topicId:", topicId, ",rewardId:", rewardId);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 领取当前主题奖励
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    /// <returns></returns>
    public bool receivedCardCollectTopicReward(int funcId, int topicId)
    {
        if (!canReceivedCardCollectTopicReward(funcId, topicId))
        {
            return false;
        }
        if (!hme.hsystem.checkOnline())
        {
            return false;
        }
        hme.send(ReceivedCardCollectTopicRewardRequest.create(funcId, topicId), false);
        return true;
    }

    public void onReceivedCardCollectTopicReward(int funcId, int topicId, bool isSuccess)
    {
        if (isSuccess)
        {
            // Recording the topic in rewardsReceived stops canReceivedCardCollectTopicReward from
            // allowing a second claim.
            _d.funcDataMap.get(funcId).rewardsReceived.add(topicId);

            //弹出领取某一主题奖励的界面
            HGameUI.lifeChipCard.ShowTopicReward(topicId);
            GCardCollectTopicConfig config = GCardCollectTopicConfig.getG(topicId);
            HGameC.redPoint.refreshOne(RPConst.ID.CARD_COLLECT_ALL, null);
            ((EventLog)EventTracker.Instance()).Add(JsonConst.TOPIC_ID, topicId)
                .Add(JsonConst.REWARD_ID, config.completeCollectionRewardId)
                .LogEvent(EventLogType.CARD_PACK_TOPIC_REWARD);
        }
    }

    /// <summary>
    /// 某卡片集是否已经集满
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    /// <returns></returns>
    public bool isCompleteTopic(int funcId, int topicId)
    {
        // A function with no entry counts as incomplete.
        CardCollectData cardCollectData = _d.funcDataMap.get(funcId);
        if (cardCollectData == null)
        {
            return false;
        }
        return isCompleteTopic(cardCollectData, topicId);
    }

    /// <summary>
    /// 该卡片集目前收集了几个
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    /// <returns></returns>
    public int topicCardCollected(int funcId, int topicId)
    {
        // The null-conditional chain turns a missing entry or topic into 0.
        IntObjectMap<IntSet> topicCardIdGotMap = _d.funcDataMap.get(funcId)?.topicCardIdSet;
        IntSet topicCardIdGotSet = topicCardIdGotMap?.get(topicId);
        return topicCardIdGotSet?.size() ?? 0;
    }

    /// <summary>
    /// 该卡片集新增的卡片
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    /// <returns></returns>
    public IntSet topicCardNew(int funcId, int topicId)
    {
        // The function entry must exist; a topic with no new cards returns a fresh empty set that
        // is not stored in the map.
        IntSet set = _d.funcDataMap.get(funcId).newGetCardIdMap.get(topicId);
        return set ?? new IntSet();
    }

    /// <summary>
    /// 清掉该主题，新获得卡牌状态
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    public void clearTopicNew(int funcId, int topicId)
    {
        CardCollectData data;
        // A missing entry clears nothing and sends nothing; otherwise the local new-card set is
        // dropped first and then the server is told the topic was viewed.
        if ((data = _d.funcDataMap.get(funcId)) == null)
        {
            return;
        }
        data.newGetCardIdMap.remove(topicId);
        hme.send(LookOverCardTopicRequest.create(funcId, topicId), false);
        HGameC.redPoint.refreshOne(RPConst.ID.CARD_COLLECT_ALL);
    }

    /// <summary>
    /// 该期活动所有主题
    /// </summary>
    /// <param name="funcId"></param>
    /// <returns></returns>
    public IntList getAllTopics(int funcId)
    {
        IntList result = new IntList();
        GCardCollectMainConfig mainConfig = GCardCollectMainConfig.getG(funcId);
        // A missing main config yields an empty list.
        if (mainConfig == null)
        {
            return result;
        }
        foreach (int topicId in mainConfig.currTopicIds)
        {
            result.add(topicId);
        }
        return result;
    }

    /// <summary>
    /// 该卡片集合已经收集的卡id
    /// </summary>
    /// <param name="funcId"></param>
    /// <param name="topicId"></param>
    public IntSet getTopicHaveCardSet(int funcId, int topicId)
    {
        IntObjectMap<IntSet> topicCardIdGotMap = _d.funcDataMap.get(funcId)?.topicCardIdSet;
        // Yields null when either the function entry or the topic is missing.
        return topicCardIdGotMap?.get(topicId);
    }

    /// <summary>
    /// 该主题下所有卡片Id
    /// </summary>
    /// <param name="topicId"></param>
    /// <returns></returns>
    public IntList getTopicAllCards(int topicId)
    {
        var gameConfig = GCardCollectCardConfig.getGDic();
        IntList result = new IntList();
        // Scans every card config, skips null entries, and collects the ids of cards whose topicId
        // matches.
        foreach (var config in gameConfig.Where(config=> config != null && config.topicId == topicId))
        {
            result.add(config.cardId);
        }
        return result;
    }

    private bool isCompleteTopic(CardCollectData cardCollectData, int topicId)
    {
        var topicCardIdGotSet = cardCollectData.topicCardIdSet.get(topicId);
        SList<GCardCollectCardConfig> cards = GCardCollectCardConfig.getCardsByTopicId(topicId);
        var allCardNum = cards.size();//该主题总卡片数
        // Complete means the owned count equals the topic's configured card count; 9 owned of 9 is
        // complete, and a topic never touched is not.
        return topicCardIdGotSet != null && topicCardIdGotSet.size() == allCardNum;
    }

    public bool HasRedPoint(int funcId)
    {
        // Any exception during the checks counts as no red point.
        try
        {
            // The player must be able to join the function's activity; after that a claimable
            // final prize, any claimable topic reward, or any unviewed new card gives true.
            if (!hme.hactivity.checkCanJoinActivityForG(GActivityConfig.getIDByFunctionID(funcId)))
            {
                return false;
            }
            if (canReceivedCardCollectFinalReward(funcId))
            {
                return true;
            }
            if (GCardCollectMainConfig.getG(funcId).currTopicIds.Any(topicId => canReceivedCardCollectTopicReward(funcId, topicId)))
            {
                return true;
            }
            return !_d.funcDataMap.get(funcId).newGetCardIdMap.isEmpty();
        }
        catch
        {
            return false;
        }
    }

    public bool HasAchievement()
    {
        try
        {
            // True once saveHistory has archived at least one topic from an earlier run.
            return !_d.historyCardCollectMap.isEmpty();
        }
        catch
        {
            return false;
        }
    }

    public IntObjectMap<IntSet> GetAchievementData()
    {
        return _d.historyCardCollectMap;
    }

    /// <summary>
    /// Sums over all current topics: total counts every configured card and have counts the owned
    /// ones; two topics of 9 cards with 4 and 9 owned give total 18 and have 13. Returns false with
    /// both at zero when the activity cannot be joined.
    /// </summary>
    public bool CountCardNumber(int funcId, out int total, out int have)
    {
        total = 0;
        have = 0;

        if (!hme.hactivity.checkCanJoinActivityForG(GActivityConfig.getIDByFunctionID(funcId)))
            return false;

        var card = GCardCollectMainConfig.getG(funcId);
        var topicCards = _d.funcDataMap.get(funcId).topicCardIdSet;
        foreach (var i in card.currTopicIds)
        {
            var topicId = i;
            var topics = topicCards.get(topicId);
            var cards = GCardCollectCardConfig.getGDic().Where(c =>c.topicId == topicId);
            foreach (var i1 in cards)
            {
                total++;
                if (topics != null && topics.contains(i1.cardId))
                    have++;
            }
        }
        return true;
    }
}
