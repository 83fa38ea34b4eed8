/*
 * Sets up and tracks one card level session. The main constructor creates two empty operation logs
 * and works out a user tier from the ad layer value. It passes that tier and the level config to
 * FakeRandomController, pre-rolls the piggy video reward, sets both script ids to a "not yet
 * computed" sentinel and sends a game_begin event. During play, createNode builds node objects,
 * and the clearOperateData overloads add operation records to both logs. The script pickers scan
 * config tables and take the first row whose conditions all match current player data;
 * calcAdd5ScriptId reads the id that calcScriptId found. sucPlayerLocalData updates saved counters
 * after a win.
 */
using System;
using ShineEngine;
using PeltaLor.Analysis;
using PeltaLor.utils;
using TriPeaks.Card;
using TriPeaks.Card.Node;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using hotfix;


public class CardCardDataUtil
{
    readonly NodeInfoCollection _infoCollection;
    /// <summary>
    /// Level config read for useType, level, the difficulty fields and buff checks, and passed to
    /// FakeRandomController when the instance is built.
    /// </summary>
    readonly GMapLevelConfig _config;
    
    /// <summary>
    /// Tier 1 to 4, set by initUserType in the main constructor or passed in by the test
    /// constructor, then handed to FakeRandomController.
    /// </summary>
    private int _userType;//MyLog:用户分层类型

    /// <summary>
    /// Every operation record in order. The non-initiative clearOperateData path changes the last
    /// entry here instead of adding a new one.
    /// </summary>
    public SList<GameLevelOperationData> gameOpretaDatas;

    /// <summary>
    /// Holds the same record objects as gameOpretaDatas, except records for cleared arrow
    /// plus/minus nodes. clearTennisOperate empties only this list.
    /// </summary>
    public SList<GameLevelOperationData> tennisOpretaDatas;

     /// <summary>
     /// DEFAULT_SCRIPT_ID means not computed yet, -1 means computed with no matching row, and any
     /// other value is a config row id.
     /// </summary>
     int gameScriptId;
     int add5ScriptId;
     /// <summary>
     /// Sentinel that calcScriptId and calcAdd5ScriptId check so each runs its selection once per
     /// instance; it must differ from -1, which calcScriptId uses for "no match".
     /// </summary>
     const int DEFAULT_SCRIPT_ID=-2;
     
     /// <summary>
     /// Desktop-left value read from the scene in calcAdd5ScriptId; it picks which road column of
     /// the script config is used.
     /// </summary>
     int desktop_cards_left;
     
    public CardCardDataUtil(NodeInfoCollection infoCollection, GMapLevelConfig config)
    {
        _infoCollection = infoCollection;
        _config = config;
        // The operation lists are created first. initUserType must run before
        // FakeRandomController.init, because that call reads _userType.
        this.initOperateData();
        initUserType();
        
        FakeRandomController.Instance.init(_config, this._userType);
        initRanPigVideoReward();
        
        // Sets the script id sentinels. GameBeginLog runs last, after the fake random type has
        // been set up, which it logs as difficulty_type.
        this.initGameScript();
        
        GameBeginLog();
	}
    
    public CardCardDataUtil(FakeRandomController.FakeRandomType fakeRandomType, NodeInfoCollection infoCollection, GMapLevelConfig config,int userType)
    {
        // Test constructor: it takes the tier directly and uses initTester with an explicit fake
        // random type. It skips the piggy roll, initGameScript and the game_begin event, so the
        // script ids keep the int default of 0 rather than DEFAULT_SCRIPT_ID.
        _infoCollection = infoCollection;
	    _config = config;
	    this.initOperateData();
	    this._userType = userType;
	    FakeRandomController.Instance.initTester(_config, _userType,fakeRandomType);
    }

    /// <summary>
    /// 创建一个基类节点
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public BaseNode createNode(NodeType type)
    {
        // Returns a new node for each listed type. Left/right and up/down variants share a class,
        // so nothing here tells them apart. Types with no case (for example LockerNode,
        // DiamondNode, MagnetNode) log an error and return null, so callers get null for them.
        BaseNode node = null;

        switch (type)
        {
            case NodeType.NumNode:
                node = new CardNumNode();
                break;

            case NodeType.JellyNode:
                node = new CardJellyNode();
                break;

            // MatchNodeLeft and MatchNodeRight build the same CardMatchNode with no direction set
            // here.
            case NodeType.MatchNodeLeft:
                node = new CardMatchNode();
                break;

            case NodeType.MatchNodeRight:
                node = new CardMatchNode();
                break;

            case NodeType.PlusNodeUp:
                node = new CardPlusMinusNode();
                break;

            case NodeType.PlusNodedown:
                node = new CardPlusMinusNode();
                break;

            case NodeType.LaseGunNode:
                node = new CardLaseGunNode();
                break;

            case NodeType.JokerNode:
                node = new CardJokerNode();
                break;

            case NodeType.RectBomb:
                node = new CardRectKillNode();
                break;

            case NodeType.TimeBomb:
                node = new CardTimeBombNode();
                break;

            case NodeType.StepBomb:
                node = new CardStepBombNode();
                break;

            case NodeType.GoldNode:
                node = new CardGoldNode();
                break;

            case NodeType.ExtraCard:
                node = new CardExtraCardBuffNode();
                break;

            case NodeType.TrapNode:
                node = new TrapCatchNode();
                break;

            case NodeType.CardNumNodeBig:
                node = new CardNumBigNode();
                break;

            case NodeType.CardNumNodeSmall:
                node = new CardNumSmallNode();
                break;

            // Only CardLockerNode is mapped here; NodeType.LockerNode, which clearOperateData does
            // handle, falls to default.
            case NodeType.CardLockerNode:
                node = new CardLockerNode();
                break;

            case NodeType.NumConnectNode:
                node = new CardNumConnectNode();
                break;

            case NodeType.NumBalloonNodeTurn:
                node = new CardNumBalloonNode();
                break;

            case NodeType.NumScissorsNode:
                node = new CardNumScissorsNode();
                break;

            case NodeType.NumSpiderNode:
                node = new CardNumSpiderNode();
                break;

            case NodeType.WildSuitNode:
                node = new CardSuitWildNode();
                break;

            case NodeType.MirrorNode:
                node = new CardMirrorNode();
                break;

            // Both arrow directions produce the same CardArrowPlusMinusNode.
            case NodeType.ArrowPlusMinusLeftOrRight:
            case NodeType.ArrowPlusMinusDownOrUp:
                node = new CardArrowPlusMinusNode();
                break;

            // node stays null and is returned as null after the error log.
            default:
                Ctrl.errorLog("未知的类型??????????:", type);
                break;
        }

        return node;
    }

    //MyLog:成功后玩家游戏方面相关数据操作
    public void sucPlayerLocalData()
    {
        // The block below runs only for useType 1 levels. The pay-script counter and the reset of
        // counters further down run for every level type.
        if (_config.useType == 1)
        {
            // The count is read, decremented only when positive, written back, and then queued as
            // DailyRateChangeCWData offline work carrying the new value. For example, 3 becomes 2
            // in both places, while 0 is left alone.
            var dailyRateActiveCount = HGameC.player.hrole.getHPartData().dailyRateActiveCount;
            if (dailyRateActiveCount>0)
            {
                dailyRateActiveCount -= 1;
                HGameC.player.hrole.getHPartData().dailyRateActiveCount = dailyRateActiveCount;
                Ctrl.print("============ 主线关成功后 剩余生效关卡数:" + dailyRateActiveCount + " ============");
                var dailyRateChangeCWData = new DailyRateChangeCWData();
                dailyRateChangeCWData.dailyRateActiveCount = dailyRateActiveCount;
                GameC.offline.addOfflineWork(dailyRateChangeCWData);
            }


            //达到付费开放关卡后，付费简单关使用次数-1
            if (_config.level >= GMapLevelGlobalConfig
                    .getG(HGameC.player.hrole.getNewAbnTestType())
                    .afterPayOpenLevel && _config.difficultyChangeType == 0)
            {
                // Reached only at or past afterPayOpenLevel from the current test group's global
                // config, and only when difficultyChangeType is 0. The counter is checked first,
                // so it stops at 0 instead of going negative.
                int left = HGameC.playerSave.getStringNum("after_pay_level_easy");
                if (left > 0)
                {
                    HGameC.playerSave.addStringValue("after_pay_level_easy", -1);
                    Ctrl.localLog("付费简单，还剩" + (left - 1));
                }
            }
        }
        //付费后n关简单关判定 (备注:这边没写错，付费后n关的剧本对应关卡配置表里的after_pay_level_script字段)
        int pay3Times = HGameC.playerSave.getStringNum("after_pay_level_script");
        // Decremented on each win until it reaches 0. calcScriptId and GetDynamicStreakID treat a
        // value above 0 as being in the paid-script period.
        if (pay3Times > 0)
        {
            HGameC.playerSave.addStringValue("after_pay_level_script", -1);
            Ctrl.localLog("付费脚本，还剩" + (pay3Times - 1));
        }

        // A win resets the three fail counters to "0" and adds 1 to today's and lifetime success
        // counts. calcScriptId reads the daily count as its dailyPassCount input.
        HGameC.playerSave.setString(ConstData.GOLD_LEVEL_FAIL_TIMES, "0");
        HGameC.playerSave.setString(ConstData.EXTRA_CARD_FAIL_TIMES, "0");
        HGameC.playerSave.setString(ConstData.LEVEL_FAIL_TIMES, "0");
        HGameC.playerSave.addStringValue(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES, 1);
        HGameC.playerSave.addStringValue(ConstData.CUMULATIVE_LEVEL_SUC_TIMES, 1);
        // Only when activity 468 can be joined: if the streak feed was triggered, the four keys
        // STREAKFEED_RATE_1 to STREAKFEED_RATE_4 are reset; otherwise the success counter goes up
        // by 1.
        if (HGameC.player.hactivity.checkCanJoinActivityForG(468, false))
        {
            if (HGameC.player.hrole.IsTriggerStreakFeed)
            {
                for (int i = 0; i < 4; i++)
                {
                    HGameC.playerSave.setString(ConstData.STREAKFEED_RATE_ + (i + 1), "0");
                }
            }
            else
            {
                HGameC.playerSave.addStringValue(ConstData.STREAKFEED_SUCCESS_TIMES, 1);
            }
        }
    }

    //MyLog:根据 用户的广告获取次数情况算出用户分层
    void initUserType()
    {
        // The thousands part of the ad layer value picks the tier in reverse order, using integer
        // division. For example, 2500 gives 2 and tier 3, and 4010 gives 4 and tier 1. Values up
        // to 999, or with a thousands part outside 1 to 4 (such as 5000), keep the default tier 4.
        var adClientType = HGameC.player.advertise.getHPartData().adLayerType;

        _userType = 4;

        if (adClientType > 999)
        {
            switch (adClientType / 1000)
            {
                case 1:
                    _userType = 4;
                    break;
                case 2:
                    _userType = 3;
                    break;
                case 3:
                    _userType = 2;
                    break;
                case 4:
                    _userType = 1;
                    break;
            }
        }
        
        // The config lookup and string concatenation run even when printing is off, because
        // arguments are evaluated before print checks needPrintCard.
        print("用户类型 ： "+GUserTypeConfig.getG(_userType).describe);
    }
    
    
    /// <summary> 弱付费、强付费计算小猪奖励预判定 </summary>
    void initRanPigVideoReward()
    {
        // 预计算 小猪奖励测试标签
        if (!HGameC.playerUtil.FlyPiggyStatus())
        {
            // This return and the two below it, plus the tutorial-level return, leave every saved
            // piggy key unchanged, so the next eligible level carries on from the stored rate and
            // flags.
            print("GM 小猪没开");
            return;
        }

        if (!HGameC.player.func.isFunctionOpen(87))
        {
            print("功能未开启 没有小猪");
            return;
        }

        if (_config.useType == 4)
        {
            print("彩虹关没有普通小猪");
            return;
        }

        // The rate saved by the previous run. It is either reused as is or used as the base for
        // the increase.
        int ranVideoRewardRateBefore =
            HGameC.playerSave.getStringNum(ConstData.RAN_VIDEO_REWARD_TRIGGER_RATE);//小猪奖励概率

        // 高ecpm不占用小猪奖励概率
        if (HGameC.playerUtil.isHighEcpmAd)
        {
            // High eCPM sets the pre-trigger flag directly, with no roll, and returns before the
            // saved rate or success flag is rewritten.
            print("高ecpm广告,不占用次数上限,普通飞猪概率保留,小猪奖励概率:" + ranVideoRewardRateBefore);
            HGameC.playerSave.setBool(ConstData.RAN_VIDEO_REWARD_PRE_TRIGGER, true);
            print("小猪预触发");
            return;
        }

        // Linear scan of every tutorial config id against the current level; a match skips the
        // piggy logic entirely.
        int curLevel = HGameC.player.hrole.getCurLevelLevel2();
        //MyLog:避免后续添加了引导关在这里做处理，引导关不触发小猪
        SList<GTutorialLevelConfig> levelLimits = GTutorialLevelConfig.getGDic().getValueList();
        for (int i = 0; i < levelLimits.Count; i++)
        {
            if (levelLimits[i].id == curLevel)
            {
                print("小猪 避免引导关");
                return;
            }
        }

        // False only until the first eligible roll, which stores true below.
        var before = HGameC.playerSave.getBool(ConstData.RAN_VIDEO_REWARD_TRIGGER_BEFORE);

        int rate;
        // A pre-trigger left set by an earlier run is kept: the old rate is reused, no new roll is
        // made and the success flag is not cleared.
        if (HGameC.playerSave.getBool(ConstData.RAN_VIDEO_REWARD_PRE_TRIGGER))
        {
            rate = ranVideoRewardRateBefore;
            print("上次小猪预触发沿用到这次");
        }
        else
        {
            // After the first run, a previous success resets the rate to the base
            // ranVideoRewardRate[0]. Otherwise the saved rate grows by ranVideoRewardRate[1]. For
            // example, with a base of 10, a step of 5 and a saved 15, a miss gives 20 and a
            // success gives 10.
            if (before)
            {
                if (HGameC.playerSave.getBool(ConstData.RAN_VIDEO_REWARD_SUCCESS))
                {
                    rate = GGlobal.ranVideoRewardRate[0];
                }
                else
                {
                    rate = ranVideoRewardRateBefore + GGlobal.ranVideoRewardRate[1];
                }
            }
            else
            {
                // First run: start from the base rate and mark that the rate now exists.
                rate = GGlobal.ranVideoRewardRate[0];
                HGameC.playerSave.setBool(ConstData.RAN_VIDEO_REWARD_TRIGGER_BEFORE, true);
            }

            // The comparison is exclusive, so a rate of 0 never fires.
            if (MathUtils.randomInt(100) < rate)
            {
                // Setting the flag is the only outcome of a successful roll; a failed roll leaves
                // the flag as it was.
                HGameC.playerSave.setBool(ConstData.RAN_VIDEO_REWARD_PRE_TRIGGER, true);
                print("小猪预触发");
            }

            // Cleared after every fresh roll, so the next call grows the rate unless the flag has
            // been set true again before it.
            HGameC.playerSave.setBool(ConstData.RAN_VIDEO_REWARD_SUCCESS, false);
        }

        print("小猪奖励概率:" + rate);
        // Reached from both the carried-over and the fresh-roll branches; the stored value becomes
        // ranVideoRewardRateBefore next time.
        HGameC.playerSave.setString(ConstData.RAN_VIDEO_REWARD_TRIGGER_RATE, rate.ToString());
    }

    private void initOperateData()
    {
        // Both constructors call this before anything is added, so the add methods can assume the
        // lists exist.
        gameOpretaDatas = new SList<GameLevelOperationData>();
        tennisOpretaDatas = new SList<GameLevelOperationData>();
    }
    
    public void revertOperateDatas()
    {
        // A type 1 record with no args, added to both lists.
        var data = new GameLevelOperationData();
        data.type = 1;
        clearOperateData(data,false);
    }
    
    public void addCardOperateDatas()
    {
        var data = new GameLevelOperationData();
        // A type 2 record with no args, added to both lists.
        data.type = 2;
        clearOperateData(data,false);
    }
	
    public void clickSpareOperateDatas(bool initiative)
    {
        // Type 11 for an initiative click, 12 otherwise, with no args, added to both lists.
        var data = new GameLevelOperationData();
        if (initiative)
        {
            data.type = 11;
        }else
        {
            data.type = 12;
        }
        clearOperateData(data,false);
    }

    /// <summary>
    /// With initiative, a new record is built. Its type code comes from sourceType and, for
    /// number-like sources, from the cleared node's own type: 3 for number-like nodes, diamond and
    /// locker, 6 for jelly, 8 for joker, 4 for match, 5 for rect bomb, 7 for laser gun, 9 for
    /// magnet and 10 for piece collect. Without initiative, the node's args are appended to the
    /// last existing record.
    /// </summary>
    public void clearOperateData(NodeType sourceType, BaseNode node = null, bool initiative = true)
    {
        if (initiative)
        {
            var data = new GameLevelOperationData();
            switch (sourceType)
            {
                case NodeType.NumNode:
                case NodeType.JellyNode:
                case NodeType.CardNumNodeSmall:
                case NodeType.NumConnectNode:
                case NodeType.PlusNodedown:
                case NodeType.PlusNodeUp:
                case NodeType.TimeBomb:
                case NodeType.StepBomb:
                case NodeType.GoldNode:
                case NodeType.CardNumNodeBig:
                case NodeType.NumBalloonNodeTurn:
                case NodeType.NumScissorsNode:
                case NodeType.NumSpiderNode:
                case NodeType.WildSuitNode:
                case NodeType.MirrorNode:
                case NodeType.ArrowPlusMinusLeftOrRight:
                case NodeType.ArrowPlusMinusDownOrUp:
                    // For these sources the code depends on the cleared node. Jelly gives 6, the
                    // other listed types give 3, and any other type logs an error and leaves type
                    // 0, so nothing is recorded. node must be non-null here, since its nodeType is
                    // read.
                    switch (node.nodeType)
                    {
                        case NodeType.NumNode:
                        case NodeType.CardNumNodeSmall:
                        case NodeType.NumConnectNode:
                        case NodeType.PlusNodedown:
                        case NodeType.PlusNodeUp:
                        case NodeType.JokerNode:
                        case NodeType.TimeBomb:
                        case NodeType.StepBomb:
                        case NodeType.GoldNode:
                        case NodeType.LockerNode:
                        case NodeType.CardNumNodeBig:
                        case NodeType.NumBalloonNodeTurn:
                        case NodeType.NumScissorsNode:
                        case NodeType.NumSpiderNode:
                        case NodeType.WildSuitNode:
                        case NodeType.MirrorNode:
                        case NodeType.ArrowPlusMinusLeftOrRight:
                        case NodeType.ArrowPlusMinusDownOrUp:
                            data.type = 3;
                            break;
                        case NodeType.JellyNode:
                            data.type = 6;
                            break;
                        default:
                            Ctrl.errorLog("不可能啊!!!,看看还有什么情况! " + node.nodeType);
                            break;
                    }
                    // Args are copied even when the type stayed 0; the record is dropped at the
                    // type check below in that case.
                    data.args = node.getOperationArgs();
                    break;
                // Joker and match records carry the node's args. Rect bomb, laser gun, magnet and
                // piece collect records are given no args.
                case NodeType.JokerNode:
                    data.type = 8;
                    data.args = node.getOperationArgs();
                    break;
                case NodeType.MatchNodeRight:
                case NodeType.MatchNodeLeft:
                    data.type = 4;
                    data.args = node.getOperationArgs();
                    break;
                case NodeType.RectBomb:
                    data.type = 5;
                    break;
                case NodeType.MagnetNode:
                    data.type = 9;
                    break;
                case NodeType.PieceCollectNode:
                    data.type = 10;
                    break;
                case NodeType.LaseGunNode:
                    data.type = 7;
                    break;
                //钢铁铠甲
                case NodeType.DiamondNode:
                    // Diamond records use a fixed argument pair rather than anything read from the
                    // node.
                    data.type = 3;
                    data.args = new[] {69, 0};
                    break;
                case NodeType.LockerNode:
   
                    data.type = 3;
                    data.args = node.getOperationArgs();
                    break;
                default:
                    break;
            }

            // Type 0 means no case set a code. ExtraCard returns silently, while every other
            // unrecorded source logs an error that reads node.nodeType.
            if (data.type == 0)
            {
                if (sourceType != NodeType.ExtraCard)
                {
                    Ctrl.errorLog("还有没处理的类型？？？ ", sourceType, node .nodeType);
                }

                return;
            }

            bool ignoreTennis = false;
            if (node != null)
            {
                // Cleared arrow plus/minus nodes go only into gameOpretaDatas; with a null node
                // the record goes to both lists.
                ignoreTennis = (node.nodeType == NodeType.ArrowPlusMinusLeftOrRight || node.nodeType == NodeType.ArrowPlusMinusDownOrUp);
            }
            clearOperateData(data, ignoreTennis);
        }
        else
        {
            // Takes the most recent record, so this path expects an earlier initiative record and
            // a non-null node.
            var data = gameOpretaDatas.getLast();
            data.args = changeNotActiveOperateData(data, node);
        }
    }

    public int[] changeNotActiveOperateData(GameLevelOperationData operateData, BaseNode node)
    {
        // Returns a new array holding the record's existing args followed by the node's args. For
        // example, [3, 5] and [7] give [3, 5, 7]. The record's args array must be non-null, since
        // its Length is read.
        int[] args = node.getOperationArgs();
        int[] a = new int[operateData.args.Length + args.Length];

        for (int i = 0; i < a.Length; i++)
        {
            if (i < operateData.args.Length)
            {
                a[i] = operateData.args[i];
            }else
            {
                a[i] = args[i - operateData.args.Length];
            }
        }
        return a;
    }

    public void clearOperateData(GameLevelOperationData data,bool ignoreTennis = false)
    {
        // Every record passes through here. The scene is told about the operation, when a scene
        // exists, before the record is added.
        if (HGameC.card.GetCardSceneBase() != null)
        {
            HGameC.card.GetCardSceneBase().operateClick();
        }
        // The same record object goes into both lists, so a later change to its args, as in the
        // non-initiative path, shows up in both.
        gameOpretaDatas.add(data);
        if(!ignoreTennis)
        {
            tennisOpretaDatas.add(data);
        }
    }

    public void clearTennisOperate()
    {
        // Only the tennis list is emptied; gameOpretaDatas keeps the full history.
        if (tennisOpretaDatas != null)
        {
            tennisOpretaDatas.clear();
        }
    }
    
    public int GameScriptId => gameScriptId;
    public int Add5ScriptId => add5ScriptId;
    public int DesktopCardsLeft => desktop_cards_left;


    void initGameScript()
    {
        // Both ids start at the sentinel, so the first calcScriptId and calcAdd5ScriptId calls do
        // their selection.
        gameScriptId = DEFAULT_SCRIPT_ID;
        add5ScriptId = DEFAULT_SCRIPT_ID;
    }

    public void calcScriptId()
    {
        // Runs once per instance. Any value other than the sentinel, including the -1 "no match",
        // returns at once.
        if (gameScriptId != DEFAULT_SCRIPT_ID)
            return;

        // Set before scanning, so a scan that finds nothing leaves -1 and later calls do not
        // rescan.
        gameScriptId = -1;
        int loginDays = CardConditionUtil.Instance.LoginDays;
        int todaylevelsuc = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
        int conSuc = HGameC.player.hrole.getHPartData().nowLastWinTimes;
        int userType = CardConditionUtil.Instance.UserType;
        int afterPayLevel = HGameC.playerSave.getStringNum("after_pay_level_script");
        int levelBet = HGameC.player.hrole.getHPartData().enterRate;
        float goldAdd5Bet = CardConditionUtil.Instance.GoldAdd5Bet;
        int isFirstPass = HGameC.player.hrole.getHPartData().isFirstPass ? 1 : 0;

        Ctrl.localLog("剧本条件:登录天数：" + loginDays + ",当日通关：" + todaylevelsuc + ",连胜情况：" + conSuc + ",玩家分层：" + userType
                      + ",付费后持续n关：" + afterPayLevel
                      + ",剩余金币数比例：" + goldAdd5Bet
                      + ",进入关卡倍数：" + levelBet+",是否首次通关："+isFirstPass);

        // Rows come from the table for the player's current test group and are checked in list
        // order; the first row whose conditions all match wins.
        SList<GGameLevelScriptConfig> allscriptlist =
            GGameLevelScriptConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).getValueList();
        for (int i = 0; i < allscriptlist.Count; i++)
        {
            GGameLevelScriptConfig scriptConfig = allscriptlist.get(i);

            // Login days, daily passes and win streak are range checks. The user tier must equal
            // the row's value unless the row holds -1.
            if (isMatchScriptCondition(scriptConfig.loginDays, loginDays) &&
                isMatchScriptCondition(scriptConfig.dailyPassCount, todaylevelsuc) &&
                isMatchScriptCondition(scriptConfig.conSucCount, conSuc) &&
                isMatchScriptCondition(scriptConfig.userType, (scriptConfig.userType == userType)))
            {
                // A payLevel of 1 needs remaining paid-script levels above 0, and any other value
                // except -1 needs exactly 0. The gold ratio is a float range check.
                if (isMatchScriptCondition(scriptConfig.payLevel, scriptConfig.payLevel == 1 ? afterPayLevel > 0 : afterPayLevel == 0)
                    && isMatchScriptCondition(scriptConfig.goldAdd5Bet, goldAdd5Bet))
                {
                    // An isLevelBet1 of 1 needs an entry rate of exactly 1, and any other value
                    // except -1 needs a rate other than 1. The first-pass flag must equal the
                    // row's value unless the row holds -1.
                    if (isMatchScriptCondition(scriptConfig.isLevelBet1, scriptConfig.isLevelBet1 == 1 ? levelBet == 1 : levelBet != 1)
                        && isMatchScriptCondition(scriptConfig.fisrtPass,scriptConfig.fisrtPass==isFirstPass))
                    {
                        gameScriptId = scriptConfig.id;
                        Ctrl.localLog("找到匹配的剧本id:" + gameScriptId);
                        break;
                    }
                }
            }
        }

        if (gameScriptId == -1)
        {
            Ctrl.localLog("没有匹配的剧本");
        }
    }

    public void calcAdd5ScriptId()
    {
        // Runs once per instance, and looks up the config row by gameScriptId, so calcScriptId
        // should have set a real id first.
        if (add5ScriptId != DEFAULT_SCRIPT_ID)
            return;

        // Read from the scene when first computed and kept in desktop_cards_left, exposed through
        // DesktopCardsLeft.
        desktop_cards_left = HGameC.card.GetCardSceneBase().getDesktopLeftType();

        GGameLevelScriptConfig config =
            GGameLevelScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), gameScriptId);
        int[] roadConfig = config.road4;
        // Values 0 to 4 map in reverse to road4 to road0; any other value keeps the road4 default.
        switch (desktop_cards_left)
        {
            case 0:
                roadConfig = config.road4;
                break;
            case 1:
                roadConfig = config.road3;
                break;
            case 2:
                roadConfig = config.road2;
                break;
            case 3:
                roadConfig = config.road1;
                break;
            case 4:
                roadConfig = config.road0;
                break;
        }

        // The road array is flat [id, weight, id, weight, ...], and weights at odd indices are
        // summed. For [101, 30, 102, 70] the total is 100.
        int totalRote = 0;
        for (int i = 1; i < roadConfig.Length; i += 2)
        {
            totalRote += roadConfig[i];
        }

        // Weighted pick: in the example, a random 45 does not fall under 30 but does under 100, so
        // index 2 gives id 102. If no bucket is hit, index stays 0 and the first id is used.
        int random = MathUtils.randomInt(totalRote);
        int curRote = 0;

        int index = 0;
        for (int i = 1; i < roadConfig.Length; i += 2)
        {
            curRote += roadConfig[i];
            if (random < curRote)
            {
                index = i - 1;
                break;
            }
        }

        add5ScriptId = roadConfig[index];
        
        Ctrl.localLog("剧本： +5剧本id:"+Add5ScriptId);
    }

    public static bool isMatchScriptCondition(int[] scriptConditions, float curData)
    {
        // Matches the range [min, max). For example, [3, 7] accepts 3 to 6 but not 7, and [5, -1]
        // accepts 5 and up. A null array or one with fewer than two entries always matches.
        if (scriptConditions != null && scriptConditions.Length > 1)
        {
            if (scriptConditions[1] == -1) //max==-1代表不限制最大
            {
                return scriptConditions[0] <= curData;
            }
            else
            {
                return scriptConditions[0] <= curData && scriptConditions[1] > curData;
            }
        }

        return true;
    }

    public static bool isMatchScriptCondition(float[] scriptConditions, float curData)
    {
        // Float version of the same range rule, used for gold ratio, skill and card remaining
        // ratio. The -1 test is an exact float comparison.
        if (scriptConditions != null && scriptConditions.Length > 1)
        {
            if (scriptConditions[1] == -1) //max==-1代表不限制最大
            {
                return scriptConditions[0] <= curData;
            }
            else
            {
                return scriptConditions[0] <= curData && scriptConditions[1] > curData;
            }
        }

        return true;
    }
    
    //当前配置的剧本数值为-1时表示条件不限制， 此方式剧本条件要求数据设计时第二位写 -1;这时不参与剧本匹配
    public static bool isMatchScriptCondition(int scriptConditions, bool isMatch)
    {
        // The caller has already worked out the comparison; this only decides whether the row's
        // value switches the condition off.
        if (scriptConditions == -1)
        {
            return true;
        }else
        {
            return isMatch;
        }
    }
    
    public static bool IsMatchUpperLimit(DIntData[] upperLimit,int triggerTimes )
    {
        // Entries are checked in order, and the first whose key is at least triggerTimes supplies
        // the percent chance. With {3, 50}, {10, 20}: 2 gives 50, 5 gives 20, and 11 gives 0,
        // which a random value of 0 or more cannot be below.
        var upperValue = 0;
        for (int i = 0; i < upperLimit.Length; i++)
        {
            if (triggerTimes <= upperLimit[i].key)
            {
                upperValue = upperLimit[i].value;
                break;
            }
        }

        var random = MathUtils.randomInt(100);
        
        Ctrl.localLog(string.Format("每日上限和概率，概率{0}，随机值{1}", upperValue, random));
        return random < upperValue;
    }

    //连胜剧本id
    public int GetDynamicStreakID(int streakFinishCount)
    {
        // Stays 0 when no row matches.
        int id = 0;
        // Uses the part after the first underscore of the max continue road string. Indexing [1]
        // throws if there is no underscore, and int.Parse throws if that part is not a number.
        int lenStart =
            int.Parse(HGameC.card.GetCardSceneBase().getMaxContinueRoad().Split('_')[1]);
        int numBack = HGameC.card.GetCardSceneBase().GetStartGameNumBack();
        float skillOverall = CardConditionUtil.Instance.GetSkillOverall();
        // The enum value of the current fake random type, compared exactly with each row's
        // difficultyReal.
        int difficultyReal = (int) FakeRandomController.Instance.curFakeRandomType;

        SList<GGameLevelStreakConfig> allStreakList =
            GGameLevelStreakConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).getValueList();

        // A streakFinishCount of 0 or less selects only rows flagged firstStreak; higher counts
        // select only the others.
        bool firstStreak = streakFinishCount <= 0;
        float cardRemainRatio = CardConditionUtil.Instance.GetCardRemainRatio();
        int conSucCount = HGameC.player.hrole.getHPartData().nowLastWinTimes;
        int payLevel = HGameC.playerSave.getStringNum("after_pay_level_script");
        var loginDays = HGameC.player.hsystem.getNearestLoginTimes(7);
        int fisrtPass = HGameC.player.hrole.getHPartData().isFirstPass ? 1 : 0;
        for (int i = 0; i < allStreakList.Count; i++)
        {
            GGameLevelStreakConfig cnf = allStreakList.get(i);
            if (cnf.firstStreak == firstStreak)
            {
                // The card remaining ratio check applies only to non-first rows. For first rows
                // the array stays null, which matches anything.
                float[] cardRemain = null;
                if (!cnf.firstStreak)
                {
                    cardRemain = cnf.cardRemainRatio;
                }

                // All conditions must hold, and the first matching row in table order is taken.
                if (isMatchScriptCondition(cnf.lenStart, lenStart)
                    && isMatchScriptCondition(cnf.numBack, numBack)
                    && isMatchScriptCondition(cnf.skillOverall, skillOverall)
                    && isMatchScriptCondition(cnf.difficultyReal, cnf.difficultyReal == difficultyReal)
                    && isMatchScriptCondition(cardRemain, cardRemainRatio)
                    && isMatchScriptCondition(cnf.conSucCount, conSucCount)
                    && isMatchScriptCondition(cnf.payLevel, cnf.payLevel == 1 ? payLevel > 0 : payLevel == 0)
                    && isMatchScriptCondition(cnf.loginDays, loginDays)
                    && isMatchScriptCondition(cnf.fisrtPass,cnf.fisrtPass == fisrtPass)
                    )
                {
                    id = cnf.id;
                    // Sends the id and the inputs through LogEvent, then sends a second event with
                    // the same event name through LogEventThinkData. The difficulty key differs
                    // between the two: difficulty_5type in the first and difficultyreal in the
                    // second.
                    var ec = EventTracker.Instance();
                    string eventName;
                    if (firstStreak)
                    {
                        eventName = "fisrt_streak_task";
                        ec.Add("first_streak_id", id);
                    }
                    else
                    {
                        eventName = "more_streak_task";
                        ec.Add("more_streak_id", id);
                    }


                    ec.Add("lenStart", lenStart);
                    ec.Add("numBack", numBack);
                    ec.Add("skillOverall", skillOverall);
                    ec.Add("cardRemainRatio", cardRemainRatio);
                    ec.Add("difficulty_5type", difficultyReal);
                    ec.Add("conSucCount", conSucCount);
                    ec.Add("payLevel", payLevel > 0 ? 1 : 0);
                    ec.Add("loginDays", loginDays);
                    ec.Add("fisrtPass",fisrtPass);
                    ec.LogEvent(eventName);
                    
                    EventTracker.Instance().Add(firstStreak ? "first_streak_id" : "more_streak_id", id).Add("lenStart",lenStart)
                        .Add("numBack",numBack).Add("skillOverall",skillOverall).Add("cardRemainRatio",cardRemainRatio).Add("difficultyreal",difficultyReal)
                        .Add("conSucCount",conSucCount).Add("payLevel",payLevel > 0 ? 1 : 0).Add("loginDays",loginDays).Add("fisrtPass",fisrtPass)
                        .LogEventThinkData(firstStreak ?  "fisrt_streak_task":"more_streak_task");
                    // Stops at the first match, so rows later in the table are not considered.
                    break;
                }
            }
        }

        return id;
    }
    
    private void GameBeginLog()
    {
        // Collects the player's state on entering the level and sends it as a single game_begin
        // event through LogEventThinkData.
        var player = HGameC.player;
        var remainGoldNumAfter = player.role.getCurrency(1);

        var is_spot = player.hrole.GetLevelPreItemUseType(ConstData.item_slot);//速抽使用方式
        var is_blackhole = player.hrole.GetLevelPreItemUseType(ConstData.item_hole);//黑洞使用方式
        var is_red_black_wild = player.hrole.GetLevelPreItemUseType(ConstData.item_wildColor);//红黑猫使用方式
        // 3 for entry through an ad, otherwise the ticket entry value. This is sent as enter_type,
        // while the is_ticket key carries is_wanted.
        var is_ticket = PlayerUtil.isAdEnterLv ? 3 : PlayerUtil.ticketEnterLv;//门票使用方式
        var is_wanted = player.hrole.GetTicketUseType();
        var streak_card = player.phasedAward.getLastWinAddHandWinTimes();
        // How many cards the portal adds beyond 5, or 0 without the portal. For example, 8 cards
        // gives 3.
        var add_five_up_buff = player.hrole.HasAddCardNumPortal ? player.hrole.AddCardNumPortalCardNum - 5 : 0;

        var isCreditBuff = player.treasureHunt2.CheckHasEnterLevelBeforeDoubleBuff() ? 1 : 0;


        var id = HGameC.player.hsystem.getKeepString("dynamic_current_id_log");
        var index = HGameC.player.hsystem.getKeepString("dynamic_id_index_log");

        var isPayLevel = HGameC.playerSave.getStringNum("after_pay_level_script");

        int levelGoldNum;
        // When the cached value does not parse, TryParse sets levelGoldNum to 0, which is then
        // logged and converted to a gold value as 0.
        int.TryParse(player.hrole.GetCacheLogData("level_gold_num").ToString(), out levelGoldNum);
        
        EventTracker
                    .Instance().Add("remain_gold_num_after", remainGoldNumAfter)//关卡增钞前剩余钞票数量
                .Add("remain_gold_value_after", HGameC.playerUtil.GetGoldValue(remainGoldNumAfter))//关卡增钞前剩余钞票美元数量
                .Add("level_multiple", player.hrole.getHPartData().enterRate)//关卡倍数

                .Add("remain_item_num_after", HGameC.playerUtil.GetRemainItemTotalNum())//关卡增钞前剩余道具数
                .Add("remain_limit_item_num_after", HGameC.playerUtil.GetRemainLimitItemTotalNum())//关卡增钞前剩余限时道具数
                .Add("is_slot", is_spot)
                .Add("is_blackhole", is_blackhole)
                .Add("is_red_black_wild", is_red_black_wild)
                .Add("is_ticket", is_wanted)

                .Add("gold_slot", player.hrole.GetCacheLogData("gold_slot"))//进入关卡（之前）进入速抽消耗钞票数
                .Add("gold_blackhole",player.hrole.GetCacheLogData("gold_blackhole"))//进入关卡（之前）进入黑洞消耗钞票数
                .Add("gold_red_black_wild",player.hrole.GetCacheLogData("gold_red_black_wild"))//进入关卡（之前）进入红黑猫消耗钞票数

                .Add("level_ticket_num", player.hrole.EnterLevelUseTicker)//进入关卡时门票使用数量
                .Add("level_gold_num", levelGoldNum)//门票可兑换钞票数量
                .Add("level_gold_value_num", HGameC.playerUtil.GetGoldValue(levelGoldNum))//门票可兑换钞票美元数量

                .Add("remain_red_black_wild_num_before",player.hrole.GetCacheLogData("remain_red_black_wild_num_before"))//进入关卡（之前）剩余红黑猫道具数
                .Add("remain_blackhole_num_before",player.hrole.GetCacheLogData("remain_blackhole_num_before"))//进入关卡（之前）剩余黑洞道具数
                .Add("remain_slot_num_before",player.hrole.GetCacheLogData("remain_slot_num_before"))//进入关卡（之前）剩余速抽道具数
                .Add("remain_ticket_num_before",player.hrole.GetCacheLogData("remain_ticket_num_before"))//进入关卡（之前）剩余门票道具数

                .Add("remain_limit_red_black_wild_num_before",player.hrole.GetCacheLogData("remain_limit_red_black_wild_num_before"))//进入关卡（之前）剩余限时道具数
                .Add("remain_limit_blackhole_num_before",player.hrole.GetCacheLogData("remain_limit_blackhole_num_before"))
                .Add("remain_limit_slot_num_before",player.hrole.GetCacheLogData("remain_limit_slot_num_before"))
                .Add("remain_limit_ticket_num_before",player.hrole.GetCacheLogData("remain_limit_ticket_num_before"))

                .Add("scene", player.hrole.GetCacheLogData("scene"))//进入关卡来源
                .Add("is_first",player.hrole.getHPartData().isFirstPass)//否首次关
                .Add("level_enter_num",player.hrole.getHPartData().nowLastLoseTimes+1)//此次关卡进入次数
                .Add("level_fail_num",player.hrole.getHPartData().nowLastLoseTimes)//此次关卡失败次数
                .Add("is_clover_buff",player.hrole.haveDoubleClover(_config))//进入关卡是否开启四叶草buff
                .Add("is_gold_buff",player.hrole.haveDoubleGold(_config))//进入关卡是否开启幸运币buff
                .Add("enter_from",player.hrole.GetCacheLogData("enter_from"))//触发进入关卡界面来源
                .Add("enter_type",is_ticket)
                .Add("streak_card",streak_card)
                .Add("kite_card",player.hactivity.checkCanJoinActivityForG(10, false) ? KiteFlyActivityManager.Instance.m_currentStep : -1)

                .Add("dynamic3_id", id)//因子三多级追踪剧本类型id
                .Add("dynamic3_order", index)
                .Add("difficulty_real", _config.difficultyReal)//实际难度类型
                .Add("is_pay_level", isPayLevel)
                .Add("gold_add5_bet", CardConditionUtil.Instance.GoldAdd5Bet)
                .Add("difficulty_type", (int)FakeRandomController.Instance.curFakeRandomType)//动态难度5大类
                .Add("game_level_drop", PeltaLor.utils.PeltaLorLog.Instance.GetGameLevelDropLog())
                .Add("game_big_ticket_script", Singleton<GameBigTicketControl>.Instance.getBigTicketLog())//当前关卡大票剧本类型
                .Add("add_five_up_buff", add_five_up_buff)
                .Add("math_type", _config.difficultyType)//类型ID
            .Add("is_double_credit", isCreditBuff)  //是否开启双倍信用度
            .Add("difficulty_change", Singleton<DifficultyDynamic>.Instance.GetDifficultyChangeNum())//钢铁能力开启后的动态变化数
            .Add("streak_slot_buff", player.hrole.GetCacheLogData("streak_slot_buff"))//流失召回的速抽buff使用次数
            .LogEventThinkData("game_begin");
    }
    
    public static void print(params object[] args)
    {
        // Output is gated by needPrintCard, but callers still build their argument strings before
        // this check.
        if (!BaseSetting.needPrintCard)
            return;
        Ctrl.print(args);
    }
}
