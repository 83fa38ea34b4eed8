/*
 * Builds the activity info items listed for a level: which activities and function events to show,
 * the data each one needs, and which view and UI element draw it. GetDataList sorts the activity
 * list configs by priority and keeps an entry only if CheckOpen and then OtherOpenCondition both
 * pass. For each kept entry, GetActivityInfoItemData builds a typed argument object, using the
 * Build* helpers for the richer cases. Callers then pass that argument to GetActivityInfoItemView
 * and GetUIElement, whose switches match on the same IDs. A string-to-int map caches counts and
 * rates under keys formatted with a function id, so values written during an entering call can be
 * read back on a later non-entering call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ShineEngine;
using hotfix;

namespace hotfix
{
    /// <summary>
    /// Singleton that holds the string-to-int cache and the player reference for as long as its one
    /// instance lives, so cached values carry over from one list build to the next.
    /// </summary>
    public class ActivityInfoItemManager : Singleton<ActivityInfoItemManager> {
        /// <summary>
        /// Format strings for cache keys, with {0} filled by a function id; for example
        /// String.Format(EscapeAfterPlayer, 5) gives "escape_5", so each function gets its own
        /// entry under each key.
        /// </summary>
        public const string EscapeAfterPlayer = "escape_{0}"; //逃离:后退人数
        public const string StarAddAfterCount = "starAdd_{0}"; //增星固定:储存不走接口数据，，直接刷新
        public const string StarAddAfterRank = "starAddRank_{0}"; //增星奖杯排名
        public const string EmigratedRank = "emigratedRank_{0}"; //大逃亡
        public const string TreasureScore = "treasureScore_{0}"; //保底兑换数量
        public const string KiteAfterCount = "kite_{0}"; //断线
        public const string AddCardPortalCount = "addCardPortal_{0}";//额外卡牌数量
        public const string BigActvityFirstDouble = "bigActivityDouble_{0}";//大活动是否双倍缓存数据
        public const string WinstDataEnterRate = "WinstDataEnterRate_{0}";//七连胜连胜概率
        public const string WinstDataStreakNum = "WinstDataStreakNum_{0}";//七连胜连胜数
        public const string WinningCardAfterCount = "winningCard_{0}";//单卡总览:储存不走接口数据，，直接刷新

        /// <summary>
        /// Shared cache read and written through SetStringIntMapData and GetStringIntMapData; every
        /// key in the shown code comes from one of the format constants above.
        /// </summary>
        private StringIntMap _stringIntMap = new StringIntMap();
        
        /// <summary>
        /// Holds the player object that HGameC.player referred to when the singleton was
        /// constructed; this field is not reassigned afterwards, while some methods still read
        /// HGameC.player directly.
        /// </summary>
        public HPlayer hme=HGameC.player;



        /// <summary>
        /// 刷新列表数据（menuData接口应该没有活动数据，需要从config中读取，然后进行排序，把无用的活动选出来）
        /// </summary>
        public SList<ActivityInfoItemInfoArg> GetDataList(bool isEnter, bool pass,Transform flyStart, Func<bool, int, object> getComponent = null)
        {
            // Starts empty and receives one argument per config that passes both filters, so it
            // can come back empty.
            SList<ActivityInfoItemInfoArg> result = new SList<ActivityInfoItemInfoArg>();
            // The config dictionary's values are turned into a List so they can be sorted by
            // priority.
            List<GActivityInfoListConfig> sortList = GActivityInfoListConfig.getGDic().getValueList().toNatureList();
            // Sorts by ascending priority, so priorities 3, 1, 2 become 1, 2, 3 in the shown list;
            // List.Sort is not stable, so the order of entries with equal priority is not
            // guaranteed.
            sortList.Sort((a,b)=> {
                if (a.priority > b.priority) {
                    return 1;
                }
                else if (a.priority < b.priority)
                {
                    return -1;    
                }
                return 0;
            });
            for (int i = 0; i < sortList.Count; i++)
            {
                GActivityInfoListConfig item = sortList[i];
                // The open-state check runs first; OtherOpenCondition is only reached for entries
                // that are open and flagged isShow.
                if (CheckOpen(item))
                { //活动状态检测
                    if (OtherOpenCondition(item,isEnter,pass))
                    {
                        // The list config's isActivity flag decides whether item.id is read as an
                        // activity id or as a function event id in the builder.
                        ActivityInfoItemInfoArg data = GetActivityInfoItemData(item.id, item.isActivity,isEnter,pass, flyStart, getComponent);
                        result.add(data);
                    }
                }
            }
            
            // The order of the result follows the priority order set by the sort above.
            return result;
        }

        /// <summary>
        /// 获取
        /// </summary>
        public ActivityInfoItemInfoArg GetActivityInfoItemData(int afId, bool isActivity, bool isEnter, bool pass, Transform flyStart, Func<bool,int,object> getComponent=null)
        {
            // Placeholder object; every branch below replaces it with an instance of the subtype
            // that its view expects.
            ActivityInfoItemInfoArg result=new ActivityInfoItemInfoArg();

            // Looked up once here for both branches and attached to the result at the end, after
            // the common fields are set.
            GActivityInfoListConfig afInfoConfig = GActivityInfoListConfig.getG(afId);
            // Activity ids are resolved through GActivityConfig to get a function id; non-activity
            // ids are used directly as the function id.
            if (isActivity)
            {
                //活动配置
                GActivityConfig config = GActivityConfig.getG(afId);
                // Each case must produce the argument subtype that GetActivityInfoItemView pairs
                // with the same id; a mismatch would hand a view data of the wrong type.
                switch (afId)
                {
                    case ActivityInfoItemID.ESCAPE: //逃生
                    {
                        // Escape data reads and may update the cached player count for this
                        // function id.
                        result = BuildEscapeData(config, isEnter, pass);
                        break;
                    }
                    case ActivityInfoItemID.MALLPROGRESS:
                    {
                        // The red flag comes from the global red point state for the matching
                        // type, read at build time and not updated afterwards.
                        result = new ActivityInfoItemBigArg {isRed =HGameC.redPoint.has(RedPointType.MALLPROGRESS)};
                        break;
                    }
                    case ActivityInfoItemID.MonsterHunt:
                    case ActivityInfoItemID.MonsterHunt2:
                    case ActivityInfoItemID.MonsterHunt3:
                    case ActivityInfoItemID.MonsterHunt4:
                    case ActivityInfoItemID.MALLPROGRESS2:
                    {
                        // These ids use the big layout with no red point, so isRed keeps its
                        // default value.
                        result = new ActivityInfoItemBigArg();
                        break;
                    }
                    case ActivityInfoItemID.MONSTERDROP:
                    {
                        result = new ActivityInfoItemBigArg {isRed = HGameC.redPoint.has(RedPointType.MONSTERDROP)};
                        break;
                    }
                    case ActivityInfoItemID.MONSTERDROPCOLLECT:
                    {
                        result = new ActivityInfoItemBigArg {isRed = HGameC.redPoint.has(RedPointType.MONSTERDROPCOLLECT)};
                        break;
                    }
                    case ActivityInfoItemID.MONSTERROLL:
                    {
                        result = new ActivityInfoItemBigArg {isRed = HGameC.redPoint.has(RedPointType.MONSTERROLL)};
                        break;
                    }
                    case ActivityInfoItemID.CardPeriodTransformActivity:
                    {
                        result = new ActivityInfoItemBigArg { isRed = HGameC.redPoint.has(RedPointType.CardPeriodTransformActivity) };
                        break;
                    }
                    //双龙出海 活动气泡表
                    case ActivityInfoItemID.CatchFish:
                    {
                        result = new ActivityInfoItemBigArg { isRed=false};
                        break;
                    }
                    case ActivityInfoItemID.NewCheckIn:
                    {
                        result = new ActivityInfoItemBigArg { isRed = false };
                        break;
                    }
                    //原始新手礼包 new
                    case ActivityInfoItemID.CASH_PROMOTION:
                    {
                        result = new ActivityInfoItemBigArg { isRed = false };
                        break;
                    }
                    case ActivityInfoItemID.EMIGRATED1:
                    case ActivityInfoItemID.EMIGRATED2:
                    case ActivityInfoItemID.EMIGRATED3:
                    {
                        // All three emigrated ids share one builder; which competition it reads is
                        // chosen by config.functionID.
                        result = BuildEmigrateData(config, isEnter, pass);
                        break;
                    }
                    case ActivityInfoItemID.TREASURE:
                        case ActivityInfoItemID.TREASURE_JUNIOR:
                        case ActivityInfoItemID.TREASURE_ADVANCED:
                        case ActivityInfoItemID.TREASURE_DIVINE:
                        case ActivityInfoItemID.TREASURE_LEGENDARY:
                    {
                        // Red point comes from the treasure hunt part for this function id, with
                        // the second argument fixed at true.
                        result =new ActivityInfoItemTreasureArg { isRed = HGameC.player.treasureHunt2.CheckRedPointByFunctionId(config.functionID,true)};
                        break;
                    }
                    case ActivityInfoItemID.STARADD:
                    {
                        result = BuildStarAddData(config, isEnter, pass);
                        break;
                    }
                    case ActivityInfoItemID.WinningStreakRankActivity:
                    {
                        // Builds the same argument type as the star-add case, so both share one
                        // view and one UI element.
                        result = BuildWinningStreakRankData(config, isEnter, pass);
                        break;
                    }
                    case ActivityInfoItemID.CARDCOLLECT:
                    {
                        result = new ActivityInfoItemCardCollectArg();
                        break;
                    }
                    case ActivityInfoItemID.MONOPOLY:
                    {
                        // Rank is -1 when GetRank finds no role show data for this function.
                        result = new ActivityInfoItemMonopolyArg {rank = GetRank(config.functionID), isRed = HGameC.redPoint.has(RedPointType.MONOPOLY)};
                        break;
                    }
                    case ActivityInfoItemID.KITEFLY:
                    {
                        // Takes the current step from the kite fly manager at build time; later
                        // step changes are not reflected in this argument.
                        result = new ActivityInfoItemKiteArg {currentStep = KiteFlyActivityManager.Instance.m_currentStep};
                        break;
                    }
                    case ActivityInfoItemID.ADDCARDPORTAL:
                    {
                        result = BuildAddCardNumData(config, isEnter, pass);
                        break;
                    }
                    case ActivityInfoItemID.BIGACTVITYBOX:
                    {
                        result = new ActivityInfoItemActivityBoxArg();
                        break;
                    }
                    case ActivityInfoItemID.GHOSTBOX:
                    {
                        result = new ActivityInfoItemBoxCollectArg();
                        break;
                    }
                    case ActivityInfoItemID.PK1:
                    {
                        result = new ActivityInfoItemPKArg();
                        break;
                    }
                    default:
                    {
                        // Any other activity whose function id has a winning card main config gets
                        // the winning card argument; GetActivityInfoItemView and GetUIElement run
                        // the same test so the three stay matched.
                        if(GWinningCardMainConfig.getG(config.functionID) != null) {
                            //单卡总览
                            result = new ActivityInfoItemWinningCardArg {
                                preItems = (Dictionary<int,Transform>)getComponent?.Invoke(false, config.functionID)
                            };
                        }
                        //未定义的活动
                        else {
                            result = new ActivityInfoItemCommonArg();
                        }
                        break;
                    }
                }
                // Set after the switch so every activity argument has these fields whatever
                // subtype was built; the views and timers switch on activityId and functionId.
                result.isActivity = true;
                result.activityId = afId;
                result.functionId = config.functionID;
                
            }
            //非活动ID
            else
            {
                // For non-activity entries afId is itself the function id, which is why the red
                // point and view lookups use it directly.
                switch (afId)
                {
                    case ActivityInfoItemID.MONSTERDROPMAX:case ActivityInfoItemID.MONSTERDROP_SHOP:
                    case ActivityInfoItemID.CHRISDMAS_PACK:
                    {
                        // All three ids share the MONSTERDROP_SHOP red point.
                        result = new ActivityInfoItemBigArg {isRed = HGameC.redPoint.has(RedPointType.MONSTERDROP_SHOP)};
                        break;
                    }
                    default:
                    {
                        result = new ActivityInfoItemCommonArg();
                        break;
                    }
                }
                result.isActivity = false;
                // activityId is left unset here; the view and UI lookups for non-activity entries
                // switch on functionId instead.
                result.functionId = afId;
            }

            // These are filled last and for both branches alike; GetWinstData must follow the
            // switch because it reads the functionId set in it.
            result.config = afInfoConfig;
            result.isEnter = isEnter;
            result.isWin = pass;
            result.flyStart = flyStart;
            // Uses the function id chosen above: config.functionID for activities, afId otherwise.
            result.winstData = GetWinstData(result.functionId, afInfoConfig, isEnter);
            return result;
        }

        /// <summary>
        /// 获取item视图
        /// </summary>
        public ActivityInfoItemBase GetActivityInfoItemView(ActivityInfoItemInfoArg arg)
        {
            // Chooses a new view object for the argument by mirroring the id grouping in
            // GetActivityInfoItemData, so the view and the argument subtype it reads stay paired.
            ActivityInfoItemBase view=null;
            if (arg.isActivity)
            {
                // Activity entries switch on activityId; non-activity entries switch on functionId
                // below.
                switch (arg.activityId)
                {
                    case ActivityInfoItemID.ESCAPE: //逃生
                        {
                            view = new ActivityInfoItemEscapeCommon();
                            break;
                        }
                    case ActivityInfoItemID.MALLPROGRESS:
                    case ActivityInfoItemID.MonsterHunt:
                    case ActivityInfoItemID.MonsterHunt2:
                    case ActivityInfoItemID.MonsterHunt3:
                    case ActivityInfoItemID.MonsterHunt4:
                    case ActivityInfoItemID.MALLPROGRESS2:
                    case ActivityInfoItemID.MONSTERDROP:
                    case ActivityInfoItemID.MONSTERDROPCOLLECT:
                    case ActivityInfoItemID.MONSTERROLL:
                    case ActivityInfoItemID.CatchFish:
                    case ActivityInfoItemID.NewCheckIn:
                    case ActivityInfoItemID.CASH_PROMOTION:
                    case ActivityInfoItemID.CardPeriodTransformActivity:
                    {
                        view = new ActivityInfoItemBigCommon();
                        break;
                    }
                    case ActivityInfoItemID.EMIGRATED1:
                    case ActivityInfoItemID.EMIGRATED2:
                    case ActivityInfoItemID.EMIGRATED3:
                    {
                        view = new ActivityInfoItemEmigratedCommon();
                        break;
                    }
                    case ActivityInfoItemID.TREASURE:
                        case ActivityInfoItemID.TREASURE_JUNIOR:
                        case ActivityInfoItemID.TREASURE_ADVANCED:
                        case ActivityInfoItemID.TREASURE_DIVINE:
                        case ActivityInfoItemID.TREASURE_LEGENDARY:
                    {
                        view = new ActivityInfoItemTreasureCommon();
                        break;
                    }
                    case ActivityInfoItemID.STARADD:
                    // Star-add and winning-streak rank both produce ActivityInfoItemStarAddArg, so
                    // they share this view.
                    case ActivityInfoItemID.WinningStreakRankActivity:
                    {
                        view = new ActivityInfoItemStarAddCommon();
                        break;
                    }
                    case ActivityInfoItemID.CARDCOLLECT:
                    {
                        view = new ActivityInfoCardCollectCommon();
                        break;
                    }
                    case ActivityInfoItemID.MONOPOLY:
                    {
                        view = new ActivityInfoItemMonopolyCommon();
                        break;
                    }
                    case ActivityInfoItemID.KITEFLY:
                    {
                        view = new ActivityInfoItemKiteCommon();
                        break;
                    }
                    case ActivityInfoItemID.ADDCARDPORTAL:
                    {
                        view = new ActivityInfoAddCardPortalCommon();
                        break;
                    }
                    case ActivityInfoItemID.BIGACTVITYBOX:
                    {
                        view = new ActivityInfoActivityBoxCommon();
                        break;
                    }
                    case ActivityInfoItemID.GHOSTBOX:
                    {
                        // Ghost box has its own view class here but shares the card-collect UI
                        // element in GetUIElement.
                        view = new ActivityInfoBoxCollectCommon();
                        break;
                    }
                    case ActivityInfoItemID.PK1:
                    {
                        view = new ActivityInfoItemPKCommon();
                        break;
                    }
                    default:
                    {
                        // Same winning card config test as in GetActivityInfoItemData, so a
                        // winning card argument always gets the winning card view.
                        if (GWinningCardMainConfig.getG(arg.functionId) != null) {
                            view = new ActivityInfoItemWinningCardCommon();
                        }
                        //未定义的活动
                        else {
                            view = new ActivityInfoItemCommon();
                        }

                        break;
                    }
                }
            }
            else
            {
                switch (arg.functionId)
                {
                    case ActivityInfoItemID.MONSTERDROPMAX:
                        case ActivityInfoItemID.MONSTERDROP_SHOP:
                        case ActivityInfoItemID.CHRISDMAS_PACK:
                        {
                            view = new ActivityInfoItemBigCommon();
                            break;
                        }
                    default:
                    {
                        view = new ActivityInfoItemCommon();
                        break;
                    }
                }
            }
            return view;
        }


        /// <summary>
        /// 获取ui
        /// </summary>
        public UIElement GetUIElement(ActivityInfoItemInfoArg arg,UIElement_activityInfoItem parent)
        {
            // Unlike GetActivityInfoItemView this creates nothing; it returns one of the child
            // elements already held by parent, so all arguments in a group get the same element
            // instance.
            UIElement view = null;
            if (arg.isActivity)
            {
                switch (arg.activityId)
                {
                    case ActivityInfoItemID.ESCAPE: //逃生
                        {
                            view = parent.activityInfoItemEscapeCommon;
                            break;
                        }
                    case ActivityInfoItemID.MALLPROGRESS:
                    case ActivityInfoItemID.MonsterHunt:
                    case ActivityInfoItemID.MonsterHunt2:
                    case ActivityInfoItemID.MonsterHunt3:
                    case ActivityInfoItemID.MonsterHunt4:
                    case ActivityInfoItemID.MALLPROGRESS2:
                    case ActivityInfoItemID.MONSTERDROP:
                    case ActivityInfoItemID.MONSTERDROPCOLLECT:
                    case ActivityInfoItemID.MONSTERROLL:
                    case ActivityInfoItemID.CatchFish:
                    case ActivityInfoItemID.NewCheckIn:
                    case ActivityInfoItemID.CASH_PROMOTION:
                    case ActivityInfoItemID.CardPeriodTransformActivity:
                    {
                        view = parent.activityInfoItemBigCommon;
                        break;
                    }
                    case ActivityInfoItemID.EMIGRATED1:
                    case ActivityInfoItemID.EMIGRATED2:
                    case ActivityInfoItemID.EMIGRATED3:
                    {
                        view = parent.activityInfoItemEmigratedCommon;
                        break;
                    }
                    case ActivityInfoItemID.TREASURE:
                        case ActivityInfoItemID.TREASURE_JUNIOR:
                        case ActivityInfoItemID.TREASURE_ADVANCED:
                        case ActivityInfoItemID.TREASURE_DIVINE:
                        case ActivityInfoItemID.TREASURE_LEGENDARY:
                    {
                        view = parent.activityInfoItemTreasureHuntCommon;
                        break;
                    }
                    case ActivityInfoItemID.STARADD:
                    case ActivityInfoItemID.WinningStreakRankActivity:
                    {
                        view = parent.activityInfoItemStarAddCommon;
                        break;
                    }
                    case ActivityInfoItemID.CARDCOLLECT:
                        // Ghost box is grouped with card collect here and uses the card-collect
                        // element, even though its view class and argument type differ.
                        case ActivityInfoItemID.GHOSTBOX:
                    {
                        view = parent.activityInfoCardCollect;
                        break;
                    }
                    case ActivityInfoItemID.MONOPOLY:
                    {
                        view = parent.activityInfoItemMonopolyCommon;
                        break;
                    }
                    case ActivityInfoItemID.KITEFLY:
                    {
                        view = parent.activityInfoItemKiteCommon;
                        break;
                    }
                        case ActivityInfoItemID.ADDCARDPORTAL:
                    {
                        view = parent.activityInfoAddCardPortalCommon;
                        break;
                    }
                    case ActivityInfoItemID.BIGACTVITYBOX:
                    {
                        view = parent.activityInfoItemActivityBoxCommon;
                        break;
                    }
                    case ActivityInfoItemID.PK1:
                    {
                        view = parent.activityInfoItemPKCommon;
                        break;
                    }
                    default:
                    {
                        // Matches the winning card test in the other two switches so the element
                        // lines up with the argument and view.
                        if (GWinningCardMainConfig.getG(arg.functionId) != null) {
                            view = parent.activityInfoItemWinningCardCommon;
                        }
                        //未定义的活动
                        else {
                            view = parent.activityInfoItemCommon;
                        }

                        break;
                    }
                }
            }
            else
            {
                // Non-activity ids are matched on functionId, the same value
                // GetActivityInfoItemData set from afId.
                switch (arg.functionId)
                {
                    case ActivityInfoItemID.MONSTERDROPMAX:
                        case ActivityInfoItemID.MONSTERDROP_SHOP:
                        case ActivityInfoItemID.CHRISDMAS_PACK:
                        {
                            view = parent.activityInfoItemBigCommon;
                            break;
                        }
                    default:
                    {
                        view = parent.activityInfoItemCommon;
                        break;
                    }
                }
            }
            return view;
        }

        /// <summary>
        /// First filter: activities must pass the activity join check (with the three flags fixed
        /// as false, true, false), function events must be open in the event group, and both must
        /// have isShow set in the list config.
        /// </summary>
        private bool CheckOpen(GActivityInfoListConfig config)
        {
            bool flag = false;
            if (config.isActivity)
            {
                flag = HGameC.player.hactivity.checkCanJoinActivityForHasJoin(config.id, false, true, false);
            }
            else
            {
                flag = HGameC.player.funEventGroup.isEventOpen(config.id);
            }
            // An open entry whose list config has isShow false is dropped here, as is a shown
            // entry that is not open.
            return flag && config.isShow;
        }

        /// <summary>
        /// Second filter: hard exclusions return false at once, while per-activity checks below
        /// only change flag, which starts as true and is returned at the end.
        /// </summary>
        private bool OtherOpenCondition(GActivityInfoListConfig config, bool isEnter, bool pass)
        {
            bool flag=true;
            // When not entering, only configs marked isEndShow are kept; entering skips this
            // check.
            if (!isEnter)
            {
                if (!config.isEndShow)
                {
                    return false;
                }
            }

            //多核心跑关 当前不是存在多核心的排行榜 移除所有
            if (hme.multiCore.GetCurrFuncId()>0)
            {
                if (!config.isMultiCore)
                {
                    return false;
                }
            }
            
            if (config.isActivity)
            {
                // aConfig supplies the function id for the per-activity checks; ids not named
                // below reach default and keep flag true.
                GActivityConfig aConfig = GActivityConfig.getG(config.id);
                switch (config.id)
                {
                    case ActivityInfoItemID.ESCAPE: //逃生
                    {
                        // Escape is hidden once the time GetOpenTime returns is not later than the
                        // current time.
                        if (hme.escape.GetOpenTime(aConfig.functionID) <= DateControl.getTimeMillis())
                        {
                            flag = false;
                        }
                        break;
                    }
                    // These ids are shown only if a level drop item config exists for their
                    // function id; MonsterHunt4 and MALLPROGRESS2 are not listed, so they reach
                    // default and pass.
                    case ActivityInfoItemID.MONOPOLY:
                    case ActivityInfoItemID.MALLPROGRESS:
                    case ActivityInfoItemID.MonsterHunt:
                    case ActivityInfoItemID.MonsterHunt2:
                    case ActivityInfoItemID.MonsterHunt3:
                    case ActivityInfoItemID.MONSTERDROP:
                    {
                        if (GLevelDropItemConfig.getG(aConfig.functionID) == null)
                        {
                            flag = false;
                        }
                        break;
                    }
                    case ActivityInfoItemID.MONSTERDROPCOLLECT:
                    {
                        if (GLevelDropItemConfig.getG(aConfig.functionID) == null)
                        {
                            flag = false;
                        }
                        break;
                    }
                    case ActivityInfoItemID.MONSTERROLL:
                    {
                        if (GLevelDropItemConfig.getG(aConfig.functionID) == null)
                        {
                            flag = false;
                        }
                        break;
                    }
                    case ActivityInfoItemID.CardPeriodTransformActivity:
                    {
                        if (GLevelDropItemConfig.getG(aConfig.functionID) == null)
                        {
                            flag = false;
                        }
                        break;
                    }case ActivityInfoItemID.CatchFish:
                    {
                        if (GLevelDropItemConfig.getG(aConfig.functionID) == null)
                        {
                            flag = false;
                        }
                        break;
                    }
                    case ActivityInfoItemID.EMIGRATED1:
                    case ActivityInfoItemID.EMIGRATED2:
                    case ActivityInfoItemID.EMIGRATED3:
                    {
                        // With no competition data the entry is dropped at once; this also keeps
                        // BuildEmigrateData from being reached with no data, since it reads
                        // data.memberList.
                        if (hme.emigratedCompetition.GetEmigratedCompetitionData(aConfig.functionID) == null)
                        {
                            return false;
                        }
                        //没有参加过大逃亡不提示
                        if (!hme.emigratedCompetition.CheckIsJoinActivity(aConfig.functionID))
                        {
                            flag = false;
                        }
                        bool isReceive= hme.emigratedCompetition.CheckIsReceiveReward(aConfig.functionID);
                        bool isCanReceive=hme.emigratedCompetition.CheckIsCanReceiveReward(aConfig.functionID);
                        //可领取且已领取了奖励 不计算
                        if (isReceive && isCanReceive)
                        {
                            flag = false;
                            break;
                        }
                        break;
                    }
                    case ActivityInfoItemID.TREASURE:
                    case ActivityInfoItemID.TREASURE_JUNIOR:
                    case ActivityInfoItemID.TREASURE_ADVANCED:
                    case ActivityInfoItemID.TREASURE_DIVINE:
                    case ActivityInfoItemID.TREASURE_LEGENDARY:
                    {
                        // Treasure entries are hidden once the normal reward for their function id
                        // is finished.
                        if (HGameC.player.treasureHunt2.CheckFinishNormalReward(aConfig.functionID))
                        {
                            flag = false;
                        }
                        break;
                    }
                    case ActivityInfoItemID.WinningStreakRankActivity:
                    {
                        // Hidden when the winning streak part has no data for this function id;
                        // BuildWinningStreakRankData reads that data without a null check, so this
                        // check must stay ahead of it.
                        if (hme.winningStreakRank.getHPartData().funcDataMap.get(aConfig.functionID)==null)
                        {
                            flag = false;
                        }
                        break;
                    }
                    case ActivityInfoItemID.ADDCARDPORTAL:
                    {
                        // The card portal entry needs both checks: the function must be a card
                        // portal and the manager must report an added-count portal; failing either
                        // one clears flag.
                        if (!LevelWinningActivityTipsUtil.CheckIsCardPortal(aConfig.functionID))
                        {
                            flag = false;
                            break;
                        }

                        if (Singleton<AddCardNumPortalActivityManager>.Instance.CheckHasAddNumPortal())
                        {
                            break;
                        }

                        flag = false;
                        break;
                    }
                    case ActivityInfoItemID.BIGACTVITYBOX:
                    {
                        // Kept only while CanDropKey is true for the fixed id 921; otherwise flag
                        // is cleared.
                        if (hme.activityBox.CanDropKey(921))
                        {
                            break;
                        }

                        flag = false;
                        break;
                    }
                    case ActivityInfoItemID.CATCHFISH:
                    {
                        // Unlike the other cases this assigns flag straight from the open state of
                        // entry 973 in the excavate map, so it can set flag to true as well as to
                        // false.
                        flag = hme.excavateMap.getHPartData().funcMap[973].isOpen;
                        break;
                    }
                    //原始新手礼包
                    case ActivityInfoItemID.CASH_PROMOTION:
                    {
                        if (GLevelDropItemConfig.getG(aConfig.functionID) == null)
                        {
                            flag = false;
                        }
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }

            // Reaches here true only if no case above cleared flag.
            return flag;
        }

        /// <summary>
        /// 获取7连胜获胜概率
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="infoListConfig"></param>
        /// <param name="isEnter"></param>
        /// <returns></returns>
        private LevelWinningActivityItem GetWinstData(int funId, GActivityInfoListConfig infoListConfig, bool isEnter)
        {
            // Every early return below hands back this empty item: the list config does not show
            // win-streak data, no tips config exists, or the function id is 727 or 896.
            LevelWinningActivityItem winningActivityItem = new LevelWinningActivityItem();
            if (!infoListConfig.isShowWinst)
            {
                return winningActivityItem;
            }

            GLevelWinningActivityTipsConfig newConfig = GLevelWinningActivityTipsConfig.getG(funId);
            if (newConfig==null)
            {
                return winningActivityItem;
            }
            //7连胜关卡胜利概率
            if (funId == 727)
            {
                return winningActivityItem;
            }
            //未开放关卡不展示
            if (funId == 896)
            {
                return winningActivityItem;
            }
            
            // When entering, the item is computed with -1 for both the rate and the streak, and
            // the player's enter rate and the computed streak are cached under this function id.
            if (isEnter)
            {
                winningActivityItem= LevelWinningActivityTipsUtil.GetWinningActivityItemByFunction(newConfig.id, -1,-1);
                //存储
                SetStringIntMapData(String.Format(WinstDataEnterRate,funId),(int)hme.hrole.mainEnterRate);
                SetStringIntMapData(String.Format(WinstDataStreakNum,funId),winningActivityItem.winningStreakNum);
            }
            else
            {
                //获取
                int enterRate = GetStringIntMapData(String.Format(WinstDataEnterRate,funId));
                int winstNum = GetStringIntMapData(String.Format(WinstDataStreakNum,funId));
                winningActivityItem=LevelWinningActivityTipsUtil.GetWinningActivityItemByFunction(newConfig.id, enterRate,winstNum);
            }

            return winningActivityItem;
        }

        /// <summary>
        /// 刷新七连胜概率
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public LevelWinningActivityItem RefreshWinstData(LevelWinningActivityItem item)
        {
            // Recomputes the same way as the entering branch of GetWinstData and overwrites both
            // cached values; it needs a tips config for item.functionId, since .id is read from
            // the lookup without a null check.
            LevelWinningActivityItem winningActivityItem = LevelWinningActivityTipsUtil.GetWinningActivityItemByFunction(GLevelWinningActivityTipsConfig.getG(item.functionId).id, -1, -1);
            SetStringIntMapData(String.Format(WinstDataEnterRate,item.functionId),(int)hme.hrole.mainEnterRate);
            SetStringIntMapData(String.Format(WinstDataStreakNum,item.functionId),winningActivityItem.winningStreakNum);
            return winningActivityItem;
        }


        /// <summary>
        /// 获取活动倒计时
        /// </summary>
        public long GetActivityLastTime(ActivityInfoItemInfoArg arg)
        {
            // Returns the remaining time in milliseconds; the subtractions below are not clamped,
            // so the result goes negative once the end time has passed, and it stays 0 where no
            // time is found.
            long time = 0L;
            if (arg.isActivity)
            {
                switch (arg.activityId)
                {
                    case ActivityInfoItemID.ESCAPE: //逃生
                    {
                        // Time left until the escape open time for this function id.
                        time = hme.escape.GetOpenTime(arg.functionId) - DateControl.getTimeMillis();
                        break;
                    }
                    case ActivityInfoItemID.ADDCARDPORTAL:
                    {
                        // If the argument is not the card portal subtype, time stays 0.
                        if (!(arg is ActivityInfoAddCardPortalArg))
                        {
                            break;
                        }
                        time = (arg as ActivityInfoAddCardPortalArg).itemData.endTime - DateControl.getTimeMillis();
                        break;
                    }
                    case ActivityInfoItemID.BIGACTVITYBOX:
                    {
                        //优先展示缓存钥匙
                        int cachedKeyId=hme.activityBox.CachedMinBoxId;
                        // With no cached key id (zero or less), the smallest box for 921 is used;
                        // otherwise the cached id is looked up in this function's box map.
                        ActivityBoxItemData item =cachedKeyId<=0?hme.activityBox.GetMinBox(921):hme.activityBox.getHPartData().funcMap[arg.functionId].boxItemMap[cachedKeyId];
                        if (item == null)
                        {
                            time = 0;
                            break;
                        }
                        // This case measures from the player's time source, while the other cases
                        // use DateControl.
                        time=item.entTime-hme.getTimeMillis();
                        break;
                    }
                    default:
                    {
                        // Any other activity counts down to the next end time from its activity
                        // config.
                        time = GActivityConfig.getG(arg.activityId).endTimeT.getNextTime() -
                               DateControl.getTimeMillis();
                        break;
                    }
                }
            }else
            {
                // Function events take their remaining time straight from the event group.
                time= hme.funEventGroup.getEventLastTime(arg.functionId);
            }
            
            return time;
        }
        

        /// <summary>
        /// 获取排名
        /// </summary>
        public int GetRank(int functionId)
        {
            // Reads the rank data from the subsection rank tool for this function.
            PlayerRankData rankData= hme.func.getSubsectionRankTool(functionId).getRankData();
            // The rank counts only when the show data is HRoleShowData; any other type, or null,
            // makes the result -1.
            if (rankData.showData is HRoleShowData)
            {
                return rankData.rank;
            }
            return -1;
        }
        
        

        /// <summary>
        /// 逃生活动数据
        /// </summary>
        /// <param name="config"></param>
        /// <param name="enter"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        private ActivityInfoItemEscapeArg BuildEscapeData(GActivityConfig config, bool isEnter, bool pass)
        {
            // Builds the escape argument; afterPlayerCount is read from the cache before the
            // finished branch writes the new value, so it holds the count stored by an earlier
            // call.
            ActivityInfoItemEscapeArg arg = new ActivityInfoItemEscapeArg();
            arg.afterPlayerCount = GetStringIntMapData(String.Format(EscapeAfterPlayer, config.functionID));
            // One is added to the count GetPlayerCount returns, and the maximum below likewise
            // adds one to robotNum; for example robotNum 9 gives maxPlayer 10.
            arg.playerCount = hme.escape.GetPlayerCount(config.functionID) + 1;
            GEscapeMainConfig gConfig= GEscapeMainConfig.getG(config.functionID);
            int maxPlayer = gConfig.robotNum + 1;
            arg.maxPlayer = maxPlayer;
            arg.isFinish = hme.escape.isAllSuccess(config.functionID);
            // When finished, the current count is cached for the next call; if nothing positive
            // was cached yet, afterPlayerCount falls back to the current count, e.g.
            // GetPlayerCount 4 gives 5 for both fields on the first finish.
            if (arg.isFinish)
            {
                SetStringIntMapData(String.Format(EscapeAfterPlayer, config.functionID), arg.playerCount);
                if (arg.afterPlayerCount <= 0)
                {
                    arg.afterPlayerCount = arg.playerCount;
                }
            }

            // The red point is raised only when the level was passed and the escape is finished.
            if (pass)
            {
                arg.isRed = arg.isFinish;
            }

            return arg;
        }


        /// <summary>
        /// 固定增星活动数据
        /// </summary>
        private ActivityInfoItemStarAddArg BuildStarAddData(GActivityConfig config, bool isEnter, bool pass)
        {
            // Builds the fixed star-add argument: total score, the list of reward thresholds, the
            // rank, and the icon of currency 10.
            ActivityInfoItemStarAddArg arg= new ActivityInfoItemStarAddArg();
            int functionId = config.functionID;
            arg.rank = GetRank(config.functionID);
            IntSet rewards = hme.subsectionRank.getHPartData().gainScoreRewardIndexSetMap.get(functionId);
            SList<int> needList = GSubsectionRankConfig.scoreSectionTool.needScoreDic.get(functionId);
            int subSectionLevel = hme.subsectionRank.GetSubsectionProgressTotalScore(functionId);
            // Red when any reward index not yet claimed has its threshold reached; e.g. thresholds
            // [10, 20, 30], claimed {0} and score 25 makes index 1 claimable, so isRed is set and
            // the loop stops.
            for (int i = 0; i < needList.Count; i++)
            {
                if (!rewards.contains(i))
                {
                    if (subSectionLevel >= needList[i])
                    {
                        arg.isRed = true;
                        break;
                    }
                }
            }

            arg.totalScore = subSectionLevel;
            arg.rewards = needList;
            GCurrencyConfig gConfig = GCurrencyConfig.getG(10);
            arg.icon = gConfig.icon;

            return arg;
        }


        /// <summary>
        /// 7连胜活动数据
        /// </summary>
        private ActivityInfoItemStarAddArg BuildWinningStreakRankData(GActivityConfig config, bool isEnter, bool pass)
        {
            // Same scheme as BuildStarAddData but with the score, claimed indexes and thresholds
            // taken from the winning streak data and config for this function.
            ActivityInfoItemStarAddArg arg= new ActivityInfoItemStarAddArg();
            int functionId = config.functionID;
            arg.rank = GetRank(config.functionID);
            // rankData is used without a null check; OtherOpenCondition drops this activity when
            // no data exists for the function id.
            WinningStreakRankData rankData = hme.winningStreakRank.getHPartData().funcDataMap.get(functionId);
            IntSet rewards = rankData.gainScoreRewardIndexSet;
            int subSectionLevel = rankData.totalScore;
            SList<int> needList = GWinningStreakMainConfig.scoreSectionTool.needScoreDic.get(functionId);
            // Sets red at the first unclaimed index whose threshold the total score has reached,
            // as in the star-add case.
            for (int i = 0; i < needList.Count; i++)
            {
                if (!rewards.contains(i))
                {
                    if (subSectionLevel >= needList[i])
                    {
                        arg.isRed = true;
                        break;
                    }
                }
            }

            arg.totalScore = subSectionLevel;
            arg.rewards = needList;
            // The icon comes from the winning streak part rather than a fixed currency config.
            arg.icon = hme.winningStreakRank.GetScoreIcon(functionId);
            return arg;
        }
    
        /// <summary>
        /// 大逃亡数据
        /// </summary>
        private ActivityInfoItemEmigratedArg BuildEmigrateData(GActivityConfig config, bool isEnter, bool pass)
        {
            // Builds the emigrated argument from the competition data, which OtherOpenCondition
            // requires to exist before this entry is listed.
            ActivityInfoItemEmigratedArg arg = new ActivityInfoItemEmigratedArg();
            int functionId = config.functionID;
            EmigratedCompetitionData data = hme.emigratedCompetition.GetEmigratedCompetitionData(functionId);
            // Rank is the 1-based position of the first member who is not a robot; e.g. [ROBOT,
            // ROBOT, player] gives 3, and a list of only robots leaves it at 1.
            int rank = 1;
            //大逃亡玩家对应的活动玩家排行
            for (int i = 0; i < data.memberList.Count; i++)
            {
                if (data.memberList.get(i).type != EmigratedCompetitionPlayerType.ROBOT)
                {
                    rank = i + 1;
                    break;
                }
            }
            // maxRank is the total member count, robots included.
            arg.maxRank = data.memberList.Count;
            arg.rank = rank;
            // Red only on a non-entering call after a passed level.
            if (!isEnter)
            {
                if (pass)
                {
                    arg.isRed = true;
                }
            }
            return arg;
        }


        /// <summary>
        /// 增加次数包数据
        /// </summary>
        private ActivityInfoAddCardPortalArg BuildAddCardNumData(GActivityConfig config, bool isEnter, bool pass)
        {
            // The argument only wraps the card portal item for this function;
            // GetActivityInfoItemTime reads its endTime for the countdown.
            ActivityInfoAddCardPortalArg arg = new ActivityInfoAddCardPortalArg
            {
                itemData = LevelWinningActivityTipsUtil.GetAddCardPortalItem(config.functionID)
            };
            
            return arg;
        }
        
        
        /// <summary>
        /// 设置字符串整数map数据
        /// </summary>
        public void SetStringIntMapData(string str, int data)
        {
           // Writes or overwrites the value under the given key; callers build keys with the
           // format constants.
           _stringIntMap.put(str,data);
        }

        /// <summary>
        /// 获取字符串整数map数据
        /// </summary>
        public int GetStringIntMapData(string str)
        {
            // Returns whatever the map holds for the key; callers such as BuildEscapeData treat a
            // value of zero or less as nothing cached yet.
            return _stringIntMap.get(str);
        }
    }
}
