/*
 * Runs a bingo activity on the client, keeping one BingoData per function id. Opening an activity
 * resets its cards, drawn numbers, completed cards and stage rewards. The server then supplies
 * cards through OnBingoRefreshCard. lotteryNumber checks the stage cost and requests a draw.
 * OnBingoLotteryMachineResult marks the drawn number on each card, and a card completes when a
 * full five-cell line forms through the marked cell. Completed card types accumulate in
 * completeList, every five of them form a stage, and gotStageReward records each stage once.
 */
using ShineEngine;
using Game;
using PeltaLor.utils;
using PeltaLor.Analysis;

/// <summary>
/// BINGO活动
/// </summary>
public class BingoPart:PlayerBasePart
{
	/// <summary>卡片刷新事件</summary>
	private const int EventTransCardChange = 736;
	/// <summary>摇号结果事件</summary>
	private const int EventMachineNumberNtf = 735;
	/// <summary>bingo红点类型</summary>
	private const int BingoRedPoint = 104;

	/// <summary></summary>
	public HPlayer hme;
    private readonly DIntData defaultComplete = DIntData.create(2,2);

	/// <summary></summary>
	private BingoPartData _d;

    /// <summary>x长度</summary>
    private const int xLength = 5;
    /// <summary>y长度</summary>
    private const int yLength = 5;
    /// <summary>一个阶段卡片个数</summary>
    public const int ONE_STAGE_CARD_NUM = 5;

	/// <summary></summary>
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	/// <summary></summary>
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(BingoPartData)data;
	}

	public BingoPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new BingoPartData();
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

	/// <summary>
	/// Only activities whose function id has a bingo main config are handled here. Other activities
	/// are ignored.
	/// </summary>
	public override void onActivityOpen(int id,bool atTime)
	{
		GActivityConfig actConfig = GActivityConfig.getG(id);
		int funcId = actConfig.functionID;
		GBingoMainConfig cfg = GBingoMainConfig.getG(funcId);
		if (cfg == null)
		{
			return;
		}
		openBingo(funcId);
	}

	public override void onActivityClose(int id,bool atTime)
	{
		GActivityConfig actConfig = GActivityConfig.getG(id);
		int funcId = actConfig.functionID;
		GBingoMainConfig cfg = GBingoMainConfig.getG(funcId);
		if (cfg == null)
		{
			return;
		}
		closeBingo(funcId);
	}

    /// <summary>活动开启了</summary>
    private void openBingo(int funcId)
    {
        // Existing data is reused, but the lists below are emptied, so every opening starts from
        // zero progress.
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            bingoData = new BingoData();
            bingoData.initDefault();
            _d.functionDataMap.put(funcId, bingoData);
        }

        // 初始化卡片
        bingoData.cardList.clear();

        // 清空已摇的号码
        bingoData.numberList.clear();

        // 已完成的列表清空
        bingoData.completeList.clear();
        bingoData.stageRewardList.clear();

        bingoData.nextStageRewardId = 0;

        hme.advertise.updateAdLayerType(funcId);
    }

    private void closeBingo(int funcId)
    {
    }

    public void OnBingoRefreshCard(int funcId, SList<BingoCardData> cardList)
    {
        // Creates the entry if the card refresh arrives before any opening, then replaces the card
        // list wholesale.
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            bingoData = new BingoData();
            bingoData.initDefault();
            _d.functionDataMap.put(funcId, bingoData);
        }

        bingoData.cardList = cardList;
        hme.dispatch(EventTransCardChange, cardList);
        HGameC.redPoint.refreshOne(BingoRedPoint);
    }

    /// <summary>
    /// The stage is the number of completed cards, or -1 without data. It indexes the per-stage
    /// cost lookup.
    /// </summary>
    public int GetCurrentStage(int funcId)
    {
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            return -1;
        }
        return bingoData.completeList.size();
    }

    public void lotteryNumber(int funcId)
    {
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            return;
        }
        // A draw needs cards. With none, the red point asks for a card refresh instead.
        if (bingoData.cardList.isEmpty())
        {
            Ctrl.errorLog("bingo 活动，摇号失败，没有卡片,funcId:", funcId);
            return;
        }
        GBingoMainConfig cfg = GBingoMainConfig.getG(funcId);
        int currStage = GetCurrentStage(funcId);
        int consume = GBingoMainConfig.getStageCost(funcId, currStage);
        // A negative cost means that stage has no configured cost.
        if (consume < 0)
        {
            Ctrl.errorLog("bingo 活动，摇号失败，没有配置消耗,funcId:",funcId,", currStage:",currStage);
            return;
        }
        // The currency is only checked here and is not deducted locally. The result arrives in
        // OnBingoLotteryMachineResult.
        if (! hme.hrole.hasCurrency(cfg.scoreCurrency,consume))
        {
            return;
        }
        hme.send(BingoLotteryMachineRequest.create(funcId), false);
    }

    public void OnBingoLotteryMachineResult(int funcId, int number)
    {
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            return;
        }
        // The number is recorded first, then marked on each card, which can complete cards and
        // extend completeList.
        bingoData.numberList.add(number);
        cardGetNumber(funcId,number);

        // check 每张card有没有完成,全完成就清空该活动数据
        bool allComplete = true;
        // An empty card list also counts as all complete.
        foreach (var card in bingoData.cardList)
        {
            allComplete = allComplete && card.isComplete;
        }
        if(allComplete)
        {
            // Logs a phase when the completed count is a multiple of five. For example, 10
            // completed cards give phase 2 and a logged score of 10.
            if(bingoData.completeList.Count % ONE_STAGE_CARD_NUM == 0)
            {
                int phase = bingoData.completeList.Count / ONE_STAGE_CARD_NUM;
                LogScorePhaseFinish(funcId,phase * ONE_STAGE_CARD_NUM);
            }
            // Cards and numbers are cleared for the next round, but completeList is kept, so stage
            // progress carries over.
            bingoData.cardList.clear();
            bingoData.numberList.clear();
            Ctrl.localLog("bingo 活动，funcId:",funcId,"number:",number,"全部完成，清空卡片");
        }
        gotStageReward(funcId);
        hme.dispatch(EventMachineNumberNtf, number);
        HGameC.redPoint.refreshOne(BingoRedPoint);
    }

    public void OnBingoRefreshLoopReward(int funcId,int rewardId)
    {
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            return;
        }

        // Fallback reward id for stages that have no entry in the config stage table.
        bingoData.nextStageRewardId = rewardId;
    }

    /// <summary>卡片收到数字</summary>
    private void cardGetNumber(int funcId,int number)
    {
        var bingoData = _d.functionDataMap.get(funcId);
        if (bingoData == null)
        {
            return;
        }

        foreach (var card in bingoData.cardList)
        {
            cardGetNumber(funcId,card, number);
        }
    }

    private void cardGetNumber(int funcId,BingoCardData cardData, int number)
    {
        // A completed card takes no more numbers.
        if (cardData.isComplete)
        {
            return;
        }

        // 查找对应格子，设置对应格子is_complete 为1
        for (int x = 0; x < cardData.card.Length; x++)
        {
            // The card is treated as square, with the outer length bounding both axes.
            for (int y = 0; y < cardData.card.Length; y++)
            {
                var gridData = cardData.card[x][y];
                if (gridData.isComplete)
                {
                    continue;
                }
                if (number != gridData.number)
                {
                    continue;
                }
                gridData.isComplete = true;
                // 查找card所有的行是否符合条件
                checkGrid(funcId, cardData, x, y);
                // Logs the cell's gold amount. No gold is added here.
                if(gridData.goldNum > 0)
                {
                    PeltaLorLog.Instance.LogGoldReward(gridData.goldNum, "bingo_reward");
                }
                // 只返回第一个符合条件的格子
                return;
            }
        }
    }
    
    // 判断四条线
    private void checkGrid(int funcId,BingoCardData cardData, int x, int y)
    {
        //判断的时候 只判断自己是该行第几列
        if (cardData.card[x][y].isComplete == false)
        {
            Ctrl.localLog("bingo 活动，检查格子失败，起点不是完成的，","[",x,y,"]");
            return;
        }
        // Tests four directions through the cell: along y, along x, the diagonal and the
        // anti-diagonal.
        if (check(cardData, x, y, 0, 1) ||
			check(cardData, x, y, 1, 0) ||
			check(cardData, x, y, 1, 1) ||
			check(cardData, x, y, -1, 1))
        {
            cardData.isComplete = true;
            // The card's type is appended to completeList, and that list's size drives the stage
            // count.
            _d.functionDataMap.get(funcId).completeList.add(cardData.type);
            Ctrl.localLog("bingo 活动，检查格子成功，[",x,y,"]点所在处完成一条线");
        }
    }

    private bool check(BingoCardData cardData, int x, int y, int xDiff, int yDiff)
    {
        var card = cardData.card;
        if (card[x][y].isComplete == false)
        {
            return false;
        }
        // Counts completed cells up to four steps in both directions. On a five-wide board a count
        // of five only happens when a full line through the cell is marked. For example, cell
        // (0,1) on a diagonal reaches at most (3,4), a count of 4, so it can never complete that
        // way.
        int length = 1;
        //检查左下
        for (int m = 1; m < BingoPart.xLength; ++m)
        {
            int leftDownX = x - xDiff*m;
            int leftDownY = y - yDiff*m;
            if (isComplete(card, leftDownX, leftDownY))
            {
                ++length;
            }
        }
        //检查右上
        for (int n = 1; n < BingoPart.xLength; ++n)
        {
            int rightUpX = x + xDiff*n;
            int rightUpY = y + yDiff*n;
            if (isComplete(card, rightUpX, rightUpY))
            {
                ++length;
            }
        }

        return length >= BingoPart.xLength;
    }

    private bool isComplete(BingoGridData[][] card, int x, int y)
    {
        // Cells off the board count as not complete. Both axes are bounded by the outer length.
        if (x < 0 || x >= card.Length || y < 0 || y >= card.Length)
        {
            return false;
        }
        return card[x][y].isComplete;
    }

    /// <summary>检查是否有已完成但是没领取的阶段奖励</summary>
    private void gotStageReward(int funcID)
    {
        var bingoData = _d.functionDataMap.get(funcID);
        if (bingoData == null)
        {
            return;
        }
        int finishNum = bingoData.completeList.size();
        // Every five completed cards form one stage. For example, 12 completed cards give stage 2,
        // and fewer than five give no stage.
        int stage = (finishNum / ONE_STAGE_CARD_NUM);
        if( stage == 0)
        {
            return;
        }
        
        // Each stage is recorded at most once.
        if(bingoData.stageRewardList.contains(stage))
        {
            return;
        }

        IntObjectMap<SectionTool<int>> dic = GBingoMainConfig.getCardStageDic(funcID);
        if( dic == null )
        {
            return;
        }

        // Stages in the config table pick a reward by player level. Other stages fall back to the
        // loop reward id sent by the server.
        SectionTool<int> tool = dic.get(stage);
        int rewardId;
        int level = hme.hrole.getHPartData().levelLevel;
        if( tool == null )
        {
            rewardId = bingoData.nextStageRewardId;
        }
        else
        {
            rewardId = tool.get(level);
        }
  
        if( rewardId == 0 )
        {
            Ctrl.errorLog("bingo 活动，领取阶段奖励失败，rewardId = 0, 当前阶段：", stage,"，完成数量：",finishNum, ";等级：", level );
            return;
        }
        // Only marks the stage as handled. No reward is granted in this method.
        bingoData.stageRewardList.add(stage);
    }

    /// <summary>根据bingo id 获取层级</summary>
    private int getLayer(int funcId)
    {
        int layer = hme.advertise.getAdLayerType(funcId, 1, 1);
        int campaignType = hme.hrole.getCampaignType();

        //非云控
        if (!hme.advertise.isCycle())
        {
            // Outside cycle mode, the player's campaign type is used as the layer instead of the
            // ad layer.
            return campaignType;
        }

        return layer;
    }
    public int getCardGoldNum(int funcId, int cardType)
    {
        int layer = getLayer(funcId);
        SList<GBingoGoldConfig> configs = GBingoGoldConfig.getCardConfig(cardType);
        // Returns the gold of the first config for this card type whose layer matches, or 0 when
        // none does.
        foreach (var it in configs)
        {
            if (it.layer == layer)
            {
                return it.goldNum;
            }
        }
        return 0;
    }

    // 红点逻辑
    public bool HasRedPoint(int funcId)
	{
        try
        {
            int id = GActivityConfig.getIDByFunctionID(funcId);
            bool open = hme.hactivity.checkCanJoinActivityForG(id);
            if(!open)
            {
                return false;
            }
            var bingoData = _d.functionDataMap.get(funcId);
            if (bingoData == null)
            {
                return false;
            }
            // An open activity with no cards shows the red point so the player fetches cards.
            if(bingoData.cardList.Count == 0)
            {
                return true;
            }

            GBingoMainConfig cfg = GBingoMainConfig.getG(funcId);
            int currStage = GetCurrentStage(funcId);
            int consume = GBingoMainConfig.getStageCost(funcId, currStage);
            // Otherwise the red point shows when the current stage has a configured cost the
            // player can pay. Any exception during the check hides the red point.
            if (consume >= 0 && hme.hrole.hasCurrency(cfg.scoreCurrency, consume))
            {
                return true;
            }
            return false;
        }
        catch
        {
            return false;
        }
    }

    private void LogScorePhaseFinish(int functionId, int nowScore)
    {
        PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId,nowScore);
    }
}
