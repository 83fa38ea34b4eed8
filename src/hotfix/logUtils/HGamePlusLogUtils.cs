/*
 * Collects per-level play statistics and turns them into analytics events. During a level, the
 * prop-use, gold-spend, card-buy, streak, clover and pre-prop calls update in-memory dictionaries
 * and mirror them into playerSave string caches, so the values still exist when no card scene is
 * left. GpLogGameOver reads either the live card scene or the saved APP_PAUSE_* values, sends a
 * game_level_finish_suc or _fail event and a game_level_finish think-data event, and then calls
 * initInLevel to clear the per-level state. Other methods log add-five dialog shows and actions,
 * login steps, tutorial steps, dynamic-level starts, activity clicks and nightmare results. init
 * runs once, initInLevel runs at each level start, and GpLogGameOver closes the level.
 */
using Ad;
using Facebook.MiniJSON;
using Firebase.Analytics;
using Game.src.game.logUtils;
using GamePlus.Analysis;
using GamePlus.Redbox;
using GamePlus.Redbox.Execute;
using GamePlus.utils;
using Ota.Common;
using ShineEngine;
using src.hotfix.component.interactive.InteractiveUtils;
using src.hotfix.component.outcomeGenes;
using src.hotfix.component.Tripeaks.Utils.events;
using src.hotfix.data.b2c.hall;
using src.hotfix.data.logInfo;
using src.hotfix.firebase;
using src.hotfix.manager.logManager;
using src.hotfix.tree.config.utils;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.GDataModel;
using TriPeaks.Global;
using TriPeaks.UI;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.Purchasing;

namespace src.hotfix.logUtils
{
    /// <summary>
    /// Overrides the GGamePlusLogUtils hooks. It also reads and writes isShowAddCards,
    /// total_cost_coin, order_mount, total_ads_num and game_level_start_time, which are not
    /// declared in this class and so come from the base class.
    /// </summary>
    public class HGamePlusLogUtils : GGamePlusLogUtils
    {
        public int LogCacheTime = 1;
        private long DaySeconds = 24 * 60 * 60;
        /// <summary>
        /// Start time of the current tutorial interval. init sets it, and every LogTutorialStart
        /// call that finds its step resets it, so each interval is measured from the previous
        /// start.
        /// </summary>
        long tutorialTime;
        /// <summary>
        /// Starts at 1 and goes up by one the first time each tutorial step name is ended, guarded
        /// by PlayerPrefs.
        /// </summary>
        int tutorial_step = 1;
        /// <summary>
        /// Maps tutorial step names to step ids, filled from the "tutorial" JSON resource in init.
        /// If the resource is missing it stays an empty dictionary, and both tutorial loggers then
        /// return at once.
        /// </summary>
        Dictionary<string, object> steps = new Dictionary<string, object>();
        /// <summary>
        /// Serialized to tutorial.txt by SaveLog.
        /// </summary>
        Dictionary<string, object> stepsRunning = new Dictionary<string, object>();
        static int _indexError;
        /// <summary>
        /// Timestamp of the previous login-process step. Each LogLoginProcessStep measures its cost
        /// from this value and then moves it forward, so the costs are per step and not cumulative.
        /// </summary>
        long loginProcessTime;
        /// <summary>
        /// Sticky pause flag. OnApplicationPause only ORs into it, so after one pause it stays true
        /// for this object's lifetime and is reported as is_return = 1.
        /// </summary>
        bool _isPaused = false;
        /// <summary>
        /// Millisecond timestamp taken at init. It is joined to the device uuid to form the
        /// seddion_id field of every login-step event.
        /// </summary>
        long session_id;
        /// <summary>
        /// Last logged login step, -1 before any. After step 7 is logged, later LogLoginProcessStep
        /// calls return without logging.
        /// </summary>
        private int _loginProcessCurStep = -1;
        /// <summary>
        /// Action type that the add-five "before" snapshot belongs to. GpLogAddFiveAction sets it
        /// back to 0 once it has logged.
        /// </summary>
        private int _actType;

        /// <summary>
        /// playerSave keys for the per-level caches. The use, gold and card caches hold
        /// "key,value|" lists, and the streak and clover caches hold one numeric string.
        /// </summary>
        public static readonly string CACHE_USE_PROP = "cache_use_prop";
        public static readonly string CACHE_USE_GOLD = "cache_use_gold";
        public static readonly string CACHE_BUY_CARD = "cache_buy_card";
        public static readonly string CACHE_STREAK_TIMES = "cache_streak_times";
        public static readonly string CACHE_CLOVER_COUNT = "cache_clover_count";

        /// <summary>
        /// Success category reported as suc_type. initInLevel resets it to "other", and GetSucType
        /// may replace it just before the game-over event.
        /// </summary>
        public string suc_type = "other";

        /// <summary>
        /// Per-level prop usage keyed by prop id. UsePropInfo is a struct, so an update must write
        /// the modified copy back into the dictionary.
        /// </summary>
        private Dictionary<int, UsePropInfo> _usePropDic = new Dictionary<int, UsePropInfo>();
        /// <summary>
        /// Counts how many gold-spend calls each item id had, not how much gold was spent. The gold
        /// amount goes into total_cost_coin.
        /// </summary>
        private Dictionary<string, int> _totalGoldDic = new Dictionary<string, int>();
        /// <summary>
        /// Per-level card purchases, summing the num argument for each item id.
        /// </summary>
        private Dictionary<string, int> _buyCardDic = new Dictionary<string, int>();

        /// <summary>
        /// Set by any GpLogPropUse call in the level and cleared by initInLevel. GetSucType reads
        /// it.
        /// </summary>
        public bool isUseProp = false;
        /// <summary>
        /// Set when a prop is used while the add-five offer has been shown in this level.
        /// GetSucType reads it to tell "show_five_no_prop" apart.
        /// </summary>
        public bool isUsePropAfterShowAddCard = false;

        //预道具
        private Dictionary<int, int> _usePrePropDic = new Dictionary<int, int>();
        /// <summary>
        /// Maps the three pre-prop item ids to the playerSave keys their per-level use is stored
        /// under. init fills it with Dictionary.Add, so a second init call would throw on the
        /// duplicate keys.
        /// </summary>
        private Dictionary<int, string> _usePrePropNameDic = new Dictionary<int, string>();

        /// <summary>
        /// Snapshot of item counts taken before an add-five action, read back by
        /// GetCacheAddFiveItemNum under the "..._before" keys.
        /// </summary>
        private Dictionary<string, int> _addFiveShowItemNumCache = new Dictionary<string, int>();

        /// <summary>
        /// One-time setup. Both login and tutorial timing start from the same local timestamp, and
        /// that timestamp also becomes the session id.
        /// </summary>
        public override void init()
        {
            base.init();
            // Chained assignment, so loginProcessTime and tutorialTime hold the same value at the
            // start.
            loginProcessTime = tutorialTime = TimeUtil.GetLocalTms();
            session_id = loginProcessTime;
            // Resources.Load returns null when no "tutorial" asset exists. The step map is then
            // left empty instead of being replaced.
            var data = Resources.Load("tutorial") as TextAsset;
            if (data != null)
            {
                steps = Json.Deserialize(data.text) as Dictionary<string, object>;
            }
            // These three entries decide which ids GpPrePropItemUse accepts and which keys
            // initInLevel sets to "0".
            _usePrePropNameDic.Add(ConstData.item_wildColor, ConstData.PreProp_WildColor);
            _usePrePropNameDic.Add(ConstData.item_hole, ConstData.PreProp_Hole);
            _usePrePropNameDic.Add(ConstData.item_slot, ConstData.PreProp_Slot);
        }

        /// <summary>
        /// Clears every per-level cache and flag. It runs at level start and again at the end of
        /// GpLogGameOver, so a level never sees counts from the previous one.
        /// </summary>
        public override void initInLevel()
        {
            // The list caches become empty strings, so readSaveCache adds no fields for them.
            // Streak and clover become "0", so numeric reads return zero until new values arrive.
            GameC.playerSave.setString(CACHE_USE_PROP, "");
            GameC.playerSave.setString(CACHE_USE_GOLD, "");
            GameC.playerSave.setString(CACHE_BUY_CARD, "");
            GameC.playerSave.setString(CACHE_STREAK_TIMES, "0");
            GameC.playerSave.setString(CACHE_CLOVER_COUNT, "0");

            suc_type = "other";
            isUseProp = false;
            isShowAddCards = false;
            isUsePropAfterShowAddCard = false;
            _usePropDic.Clear();
            _totalGoldDic.Clear();
            _buyCardDic.Clear();

            _usePrePropDic.Clear();
            // Each pre-prop key is set to "0". A level with no pre-prop use therefore reports "0"
            // and not a value left over from the previous level.
            foreach (var item in _usePrePropNameDic)
            {
                GameC.playerSave.setString(item.Value, "0");
            }
        }

        /**
         * 记录购买的卡片
         */
        public override void GpLogBuyPropCard(string itemId, int num = 1)
        {
            // Adds num to any existing count. For example, buying item X twice with num 1 leaves X
            // → 2.
            if (_buyCardDic.ContainsKey(itemId))
            {
                _buyCardDic[itemId] += num;
            }
            else
            {
                _buyCardDic.Add(itemId, num);
            }
            // The whole dictionary is re-serialized on every purchase, so the saved cache always
            // matches the in-memory counts.
            saveLocalCache(_buyCardDic, CACHE_BUY_CARD);
        }

        /// <summary>
        /// Serializes each pair as "key,value|", keeping the trailing separator. For example {A:2,
        /// B:1} becomes "A,2|B,1|". readSaveCache splits on '|' and drops the empty last segment,
        /// and an empty dictionary writes "".
        /// </summary>
        void saveLocalCache(Dictionary<string, int> InDic, string cacheName)
        {
            string temp = "";
            foreach (KeyValuePair<string, int> kv in InDic)
            {
                temp += kv.Key + "," + kv.Value.ToString() + "|";
            }
            GameC.playerSave.setString(cacheName, temp);
        }

        /**
         * 记录连击
         */
        public override void LogStreak()
        {
            // Bumps the saved streak count by 1 per call. initInLevel resets it to "0", and the
            // game-over and add-five events read it back.
            HGameC.playerSave.addStringValue(CACHE_STREAK_TIMES, 1);
        }

        public override void LogClover(int cloverCount)
        {
            // Overwrites rather than adds, so the clover count reported is the last one passed in
            // this level.
            GameC.playerSave.setString(CACHE_CLOVER_COUNT, cloverCount.ToString());
        }

        /**
         * 记录货币消费
         */
        public override void GpLogGoldSpend(string eventName, int gold, string itemId, string type)
        {
            // Counts calls per item while gold is summed separately. For example, two spends of 50
            // on item X save "X,2|" and raise total_cost_coin by 100.
            if (_totalGoldDic.ContainsKey(itemId))
            {
                _totalGoldDic[itemId] += 1;
            }
            else
            {
                _totalGoldDic.Add(itemId, 1);
            }
            total_cost_coin += gold;
            saveLocalCache(_totalGoldDic, CACHE_USE_GOLD);
        }

        /// <summary>
        /// Builds a string snapshot of the current board and wallet. It calls GetCardSceneBase
        /// without a null fallback, so it expects a live card scene.
        /// </summary>
        public override Dictionary<string, string> GetInGameStatus(bool isInnerProp = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            HPlayer player = HGameC.player;
            var wildCount = player.hbag.getAllToolPropNum(100);
            dic.Add("Wild_total_num", "" + wildCount);
            dic.Add("gold_total_num", "" + player.role.getCurrency(TriPeaks.currencyType.GOLD));
            var f = HGameC.card.GetCardSceneBase().getDeskCardCount(true).ToString();
            dic.Add("deskFrontCard", f);
            var b = HGameC.card.GetCardSceneBase().getDeskCardCount(false).ToString();
            dic.Add("deskBackCard", b);
            var sc = HGameC.card.GetCardSceneBase().getSpareCardCount().ToString();
            dic.Add("spare_count", sc);
            var almostWorkState = HGameC.card.GetCardSceneBase().getAlmostWorkState();
            dic.Add("almostWorkState", "" + almostWorkState);
            var fakeRandomType = (int)FakeRandomController.Instance.curFakeRandomType;
            dic.Add("fakeRandomType", "" + fakeRandomType);
            if (isInnerProp)
            {
                // getMaxContinueRoad returns "roads_cards". The two halves are reported as
                // separate fields, for example "3_7" gives continueRoadsCount 3 and
                // continueCardsMax 7.
                string[] cr = HGameC.card.GetCardSceneBase().getMaxContinueRoad().Split('_');
                dic.Add("continueRoadsCount", cr[0]);
                dic.Add("continueCardsMax", cr[1]);
            }
            else
            {
                // With isInnerProp false the scene's road data is not read, and both road fields
                // are reported as "0".
                dic.Add("continueRoadsCount", "0");
                dic.Add("continueCardsMax", "0");
            }
            var totalCharge = player.store.getHPartData().accCharge;
            dic.Add("totalCharge", "" + totalCharge);
            return dic;
        }

        /// <summary>
        /// Sums use counts for three groups of prop ids from this level's _usePropDic, so the
        /// values cover only props recorded through GpLogPropUse since the last initInLevel.
        /// </summary>
        public override Dictionary<string, string> GetInGamePropStatus()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int revertUseNum = RealTimePropUseNum(new int[] { 110024, 140002 });
            dic.Add("revertUseNum", "" + revertUseNum);
            int addCardUseNum = RealTimePropUseNum(new int[] { 110023, 140001 });
            dic.Add("addCardUseNum", "" + addCardUseNum);
            int wildCardUseNum = RealTimePropUseNum(new int[] { 110017 });
            dic.Add("wildCardUseNum", "" + wildCardUseNum);
            return dic;
        }

        /// <summary>
        /// Adds useTimes for each id in the group, and ids never used add nothing. For example, if
        /// only the first id of a group was used twice, the result is 2.
        /// </summary>
        int RealTimePropUseNum(int[] ids)
        {
            int temp = 0;
            foreach (var id in ids)
            {
                if (_usePropDic.ContainsKey(id))
                {
                    temp += _usePropDic[id].useTimes;
                }
            }
            return temp;
        }

        /// <summary>
        /// Accumulates purchase amounts into order_mount, which GpLogGameOver reports as
        /// order_amount.
        /// </summary>
        public override void LogEventPurchase(float money)
        {
            order_mount += money;
        }

        public override void InnerPropUse(int propId, int actionType, int num = 1)
        {

            // Only revert and the two add-card action types send a Facebook event, each with the
            // prop id as its parameter. Every other action type logs nothing here.
            switch (actionType)
            {
                case ConstData.ACT_REVERT:
                    FbEventLog.Instance.Log_fb_event(17, "", propId.ToString());
                    break;
                case ConstData.ACT_ADDCARD:
                case ConstData.ACT_ADDCARD_3:
                    FbEventLog.Instance.Log_fb_event(18, "", propId.ToString());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Records a prop use for this level. It also flags whether the use came after the add-five
        /// offer, which GetSucType reads at game over.
        /// </summary>
        public override void GpLogPropUse(int propId, bool isForceUse, int num = 1)
        {
            isUseProp = true;
            // isShowAddCards must already be set when the prop is used. A prop used before the
            // offer appeared does not set this flag.
            if (isShowAddCards)
            {
                isUsePropAfterShowAddCard = true;
            }
            //记录使用道具时刻
            if (propId == ConstData.item_wild)
            {
                // For the wild prop, sends a separate event with the desk and spare counts at the
                // moment of use. This reads the card scene directly.
                EventTracker.Instance().Add("desk_count", HGameC.card.GetCardSceneBase().getDeskCardCount().ToString()).Add("spare_count", HGameC.card.GetCardSceneBase().getSpareCardCount().ToString()).LogEvent("level_rest_card_use_wild");
            }
            // Because UsePropInfo is a value type, the copy is incremented and then stored back.
            // Without the write-back the extra uses would be lost.
            if (_usePropDic.ContainsKey(propId))
            {
                UsePropInfo info = _usePropDic[propId];
                info.useTimes += num;
                _usePropDic[propId] = info;
            }
            else
            {
                // isForceUse is taken from the first use only; later uses change the count but
                // keep the original flag.
                UsePropInfo info = new UsePropInfo(num, isForceUse);
                _usePropDic.Add(propId, info);
            }
            // The saved prop cache is rebuilt in full as "id,times,force|" entries, for example
            // "7,2,False|".
            string temp = "";
            foreach (var item in _usePropDic)
            {
                temp += item.Key.ToString() + "," + item.Value.useTimes + "," + item.Value.isForceUse.ToString() + "|";
            }
            HGameC.playerSave.setString(CACHE_USE_PROP, temp);
        }

        /// <summary>
        /// Records a pre-prop only if it is one of the three mapped ids and has not been recorded
        /// in this level yet. Its saved value becomes "1", and repeat calls change nothing until
        /// initInLevel clears the map.
        /// </summary>
        public override void GpPrePropItemUse(int preItemID)
        {
            if (_usePrePropNameDic.ContainsKey(preItemID) && !_usePrePropDic.ContainsKey(preItemID))
            {
                _usePrePropDic.Add(preItemID, 1);
                HGameC.playerSave.setString(_usePrePropNameDic[preItemID], _usePrePropDic[preItemID].ToString());
            }
        }

        /**
         * 游戏结束调用
         * finish - 是否成功
         * siyecaoCount - 四叶草变化
         * haveGoldBuff - 是否有金币BUFF
         * getCoin       总获得的金币
         */
        public override void GpLogGameOver(bool finish, int curLevel, int siyecaoCount, bool haveGoldBuff, long getCoin,
            bool triggerFlyPig, bool buyPigSuccess)
        {
            // The card scene can be null at game over. In that case every board and prop value
            // below comes from the APP_PAUSE_* and related playerSave keys instead of the live
            // scene.
            var _card = HGameC.card.GetCardSceneBase();
            int deskCount, spareCount, almostWorkState, fakeRandomType, deskBackCard, deskFrontCard;
            string continueRoads;
            int undoCount, wildCardCount, addFiveCardCount, addThreeCardCount;
            int backStepsTipped;
            int mistake_num;
            string records;
            if (_card == null)
            {
                // TryParse sets the out value to 0 when the saved string is missing or not a
                // number, so the fallback counts read as 0 and do not throw.
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_DESK_COUNT), out deskCount);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_SPARE_COUNT), out spareCount);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_ALMOSTWORK_STATE), out almostWorkState);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_FAKERANDOM_TYPE), out fakeRandomType);
                continueRoads = HGameC.playerSave.getString(ConstData.APP_PAUSE_CONTINUE_ROADS);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_DESK_FRONT), out deskFrontCard);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_DESK_BACK), out deskBackCard);

                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_UNDO_TIMES), out undoCount);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_WILD_TIMES), out wildCardCount);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_ADD_5_TIMES), out addFiveCardCount);
                int.TryParse(HGameC.playerSave.getString(ConstData.APP_PAUSE_AD_ADD_3_TIMES), out addThreeCardCount);
                int.TryParse(HGameC.playerSave.getString(ConstData.BACK_STEPS_TIPPED), out backStepsTipped);
                records = HGameC.playerSave.getString(ConstData.STREAK_RECORDS);
                int.TryParse(HGameC.playerSave.getString(ConstData.MISTAKE_NUM), out mistake_num);
            }
            else
            {
                // Live path: reads the same values straight from the scene and its prop part, so
                // both paths fill the same locals.
                deskCount = _card.getDeskCardCount();
                spareCount = _card.getSpareCardCount();
                almostWorkState = _card.getAlmostWorkState();
                fakeRandomType = (int)FakeRandomController.Instance.curFakeRandomType;
                continueRoads = _card.getMaxContinueRoad();
                deskFrontCard = _card.getDeskCardCount(true);
                deskBackCard = _card.getDeskCardCount(false);
                undoCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_REVERT);
                wildCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_WILD);
                addFiveCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD);
                addThreeCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD_3);
                backStepsTipped = _card.GetBackStepsTippedNum();
                records = _card.GetStreakRecords();
                mistake_num = _card.GetMistakeNum();
            }
            // Normalizes the road string so the split always gives at least two parts. An empty
            // string or a value without '_' becomes "0_0", so cr[0] and cr[1] are both "0".
            if (string.Empty.Equals(continueRoads) || !continueRoads.Contains("_"))
            {
                continueRoads = "0_0";
            }
            string[] cr = continueRoads.Split('_');
            // Ticket count from the bag, reported as ticket_num.
            int ticket = HGameC.player.hbag.getItemNum(GGlobal.gaminer_Ticket);
            int multiNum = HGameC.player.hrole.mainEnterRate;
            string inGame = PlayerPrefs.GetString("in_game_time", "0");
            long gameTime = 0;
            // Elapsed seconds since game_level_start_time. The value stays 0 when no start time
            // was recorded, and the start time is reset to 0 at the end of this method.
            if (this.game_level_start_time > 0)
            {
                gameTime = DateControl.getTimeSeconds() - this.game_level_start_time;
            }

            // An ad entry is reported as enter type 3; any other entry uses
            // PlayerUtil.ticketEnterLv.
            int enterType = PlayerUtil.isAdEnterLv ? 3 : PlayerUtil.ticketEnterLv;
            // Must run before suc_type is added to the event below, because it may overwrite the
            // field.
            GetSucType();
            // Stays -1 unless activity 10 can be joined. When it can, a win reports the kite
            // activity's current step and a loss its last step.
            int kiteCard = -1;
            if (HGameC.player.hactivity.checkCanJoinActivityForG(10, false))
            {
                kiteCard = finish ? KiteFlyActivityManager.Instance.m_currentStep : KiteFlyActivityManager.Instance.m_lastStep;
            }
            string bagItems=HGameC.playerUtil.GetBagData();
            // First event, sent as game_level_finish_suc or _fail. clover_num uses siyecaoCount
            // when it is positive, and otherwise the cached clover count. For example, 0 passed
            // with cache "4" reports 4.
            EventLog log = EventTracker.Instance()
                .Add("FailReason", PlayerUtil.GameFailReason)
                .Add("Status", finish.ToString())
                .Add("desk_count", deskCount)
                .Add("spare_count", spareCount)
                .Add("Streak", HGameC.playerSave.getString(CACHE_STREAK_TIMES))
                .Add("almostWorkState", almostWorkState)
                .Add("fakeRandomType", fakeRandomType)
                .Add("first_finish",HGameC.player.hrole.IsFirstPass(curLevel).ToString())
                .Add("clover_num", siyecaoCount > 0 ? siyecaoCount : HGameC.playerSave.getStringNum(CACHE_CLOVER_COUNT))
                .Add("continueRoadsCount", cr[0])
                .Add("continueCardsMax", cr[1])
                .Add("deskFrontCard", deskFrontCard)
                .Add("deskBackCard", deskBackCard)
                .Add("if_coin_buff", haveGoldBuff)
                .Add("get_coins_num", getCoin)
                .Add("LevelId", curLevel)
                .Add("ticket_num",ticket)
                .Add("add_three_ads", addThreeCardCount)
                .Add("add_five_num", addFiveCardCount)
                .Add("use_wild_card_num", wildCardCount)
                .Add("back_steps", undoCount)
                .Add("order_amount", order_mount)
                .Add("total_ads_num", total_ads_num)
                .Add("total_cost_coin", total_cost_coin)
                .Add("suc_type", suc_type)
                .Add("cost_time", gameTime)
                .Add("multiNum", multiNum)
                .Add("enter_type ",enterType)
                .Add("piggy_record",HGameC.player.subsectionRank.getSubsectionRichScore())
                .Add("coin_wild_method_isopen",FakeRandomController.Instance.isCoinWildFixed())
                .Add("kite_card", kiteCard)
                .Add("use_ticket_num", HGameC.player.hrole.EnterLevelUseTicker)
                .Add("bagItems", bagItems);
            // The phase snapshot fields go into this event only when their flag is set. The
            // think-data event later adds the same keys without checking the flags.
            if (HGameC.playerSave.getBool(ConstData.FAKE3_STEPVALUE2))
            {
                log.Add("desk_count_phasevalue2", HGameC.playerSave.getString(ConstData.STEPVALUE2_DESK_COUNT));
                log.Add("spare_count_phasevalue2", HGameC.playerSave.getString(ConstData.STEPVALUE2_SPARE_COUNT));
            }
            if (HGameC.playerSave.getBool(ConstData.FAKE3_STEPVALUE3))
            {
                log.Add("desk_count_phasevalue3", HGameC.playerSave.getString(ConstData.STEPVALUE3_DESK_COUNT));
                log.Add("spare_count_phasevalue3", HGameC.playerSave.getString(ConstData.STEPVALUE3_SPARE_COUNT));
            }
            if (HGameC.playerSave.getBool(ConstData.FAKE3_STEP2))
            {
                log.Add("desk_count_phase2", HGameC.playerSave.getString(ConstData.STEP2_DESK_COUNT));
                log.Add("spare_count_phase2", HGameC.playerSave.getString(ConstData.STEP2_SPARE_COUNT));
            }
            if (HGameC.playerSave.getBool(ConstData.FAKE3_STEP3))
            {
                log.Add("desk_count_phase3", HGameC.playerSave.getString(ConstData.STEP3_DESK_COUNT));
                log.Add("spare_count_phase3", HGameC.playerSave.getString(ConstData.STEP3_SPARE_COUNT));
            }
            //四叶草
            int floorClover = 0;
            // floor_clover goes into this event only with a live scene. It is 1 only on a win
            // where the target part reports the star guarantee. The local stays 0 for the later
            // event when there is no scene.
            if (_card != null)
            {
                floorClover = (finish && _card.GetGameTargetPart().CheckIsStarGuarantee()) ? 1 : 0;
                log.Add("floor_clover", floorClover);
            }
            // 各种玩法兑换券获取
            bool firstWins = finish && HGameC.player.hrole.IsFirstPass(curLevel);
            // Each token field is the collectExchange count for the given function id, read
            // through GetCollectExchangeNum.
            log.Add("slot_token", GetCollectExchangeNum(firstWins, 258));
            log.Add("monopoly_token", GetCollectExchangeNum(firstWins, 256));
            log.Add("adventure_token", GetCollectExchangeNum(firstWins, 426));
            log.Add("pveProp_token", GetCollectExchangeNum(firstWins, 229));
            log.Add("puzzlegame_token", GetCollectExchangeNum(firstWins, 540));
            log.Add("newpve_token", GetCollectExchangeNum(firstWins, 666));
            log.Add("dinnerParty_token", GetCollectExchangeNum(firstWins, 677));
            log.Add("teamtreasure_point", GetCollectExchangeNum(firstWins, 704));
            log.Add("gems_token", GetCollectExchangeNum(firstWins, 726));
            log.Add("flowerbp_token", HGameC.player.dreamFlorist.GetCollectExchangeNum(firstWins));
            log.Add("excavate_token", GetCollectExchangeNum(firstWins, 863));
            log.Add("treasure_key_token", GetCollectExchangeNum(firstWins, 921));
            log.Add("dig_treasure_token", GetCollectExchangeNum(firstWins, 920));
            log.Add("main_level_token", GetCollectExchangeNum(firstWins, 941));

            // The treasure-hunt token is added only on a first-time win while activity 302 is
            // joined and its rewards are not all claimed. It is looked up by mainEnterRate - 1, so
            // rate 1 reads index 0.
            if (finish && HGameC.player.hactivity.checkCanJoinActivityForHasJoin(302, false, true, false) && !HGameC.player.treasureHunt2.finishAllReward(302))
            {
                if (firstWins)
                {
                    log.Add("treasurehunt_token", GGlobal.treasureHuntItemLimit[HGameC.player.hrole.mainEnterRate - 1]);
                }
            }

            //连胜活动积分
            if (finish && HGameC.player.hactivity.checkCanJoinActivityForHasJoin(445, false, true, false))
            {
                // The winning-streak score is computed from winningStreakNum - 1. For example, a
                // stored streak of 3 passes 2 to GetSuccessScore.
                WinningStreakRankData event445 = HGameC.player.winningStreakRank.getHPartData().funcDataMap[541];
                if (event445 != null)
                {
                    int token = HGameC.player.winningStreakRank.GetSuccessScore(541, HGameC.player.hrole.mainEnterRate, event445.winningStreakNum - 1);
                    log.Add("winningstreak_token", token);
                }
            }
            //失败
            if (!finish)
            {
                // levelFailNum counts consecutive failures: each failure adds one and any win
                // resets it to 0.
                PlayerUtil.levelFailNum++;
            }
            else
            {
                PlayerUtil.levelFailNum = 0;
                log.Add("clover_pig", triggerFlyPig);
                log.Add("clover_pigbuy", buyPigSuccess);
                log.Add("turnable_star_num", HGameC.player.luckSpin.getHPartData().starAccNum);
            }
            //最后一张获得信标
            log.Add("if_last_card_winner", HGameC.playerSave.getString(ConstData.IF_LAST_CARD_WINNER));
            // Last-card-winner values are read from playerSave as stored, with no parsing.
            log.Add("last_card_winner_reward", HGameC.playerSave.getString(ConstData.LAST_CARD_WINNER_REWARD));
            //游戏过程中使用道具统计(游戏成功或者失败，都算)
            readSaveCache(ref log, "buy_prop_", CACHE_USE_GOLD);
            // Expands the gold and card caches into one field per item. For example, a gold cache
            // of "X,2|" adds "buy_prop_X" = "2".
            readSaveCache(ref log, "buy_card_", CACHE_BUY_CARD);

            log.Add("play_number", HGameC.playerSave.getString(ConstData.MainLinePlayNumber));
            // 预道具
            log.Add("red_black_card_count", HGameC.playerSave.getString(ConstData.PreProp_WildColor));
            // Each pre-prop gets two fields: its per-level use value saved by GpPrePropItemUse
            // ("0" or "1") and the count still in the bag.
            log.Add("unused_red_black_card_count", HGameC.player.hbag.getBagNumByItemId(ConstData.item_wildColor));

            log.Add("black_hole_count", HGameC.playerSave.getString(ConstData.PreProp_Hole));
            log.Add("unused_black_hole_count", HGameC.player.hbag.getBagNumByItemId(ConstData.item_hole));

            log.Add("cat_count", HGameC.playerSave.getString(ConstData.PreProp_Slot));
            log.Add("unused_cat_count", HGameC.player.hbag.getBagNumByItemId(ConstData.item_slot));

            //pv id
            log.Add("community_id", HGameC.player.community.getHPartData().communityID);
            //失败时记录
            if (!finish)
            {
                // The desktop-left type is logged only on failure, and it is -1 when there is no
                // card scene.
                int desktopCardsLeft = -1;
                if (_card != null)
                {
                    desktopCardsLeft = _card.getDesktopLeftType();
                }
                log.Add("desktop_cards_left", desktopCardsLeft);
            }

            // 难度类型 示牌——等级
            int getLvChangeLevel = HGameC.player.hrole.getRealMapLevelLevel(curLevel);
            // Level config looked up by the player's test type and the mapped level. It feeds the
            // dynamic fields, the streak total below and the useType checks.
            GMapLevelConfig gMapCfg = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), getLvChangeLevel);

            // Adds the shared dynamic-level fields that are also sent at level begin by
            // GpLogDynamicInit.
            GpLogDynamicCommon(log, gMapCfg);

            // Adds the active level-drop list under the camel-case key. The think-data event adds
            // it again under "game_level_drop".
            GpGameLevelDrop(log, "gameLevelDrop");

            log.Add("gameBigTicketScript", Singleton<GameBigTicketControl>.Instance.getBigTicketLog());

            log.Add("back_steps_tipped", backStepsTipped);
            log.Add("delete_records", records);
            log.Add("mistake_num", mistake_num);
            // Extra add-card count above 5 from the portal buff. For example, a portal card count
            // of 7 reports 2, and no portal reports 0.
            int addCardBalloonNum = HGameC.player.hrole.HasAddCardNumPortal ? (HGameC.player.hrole.AddCardNumPortalCardNum - 5) : 0;
            log.Add("add_five_up_buff", addCardBalloonNum.ToString());

            // Win-only fields: tickets returned at the end of the game, the card-pack item and the
            // fishing-hook flag.
            if (finish)
            {
                //开局返还
                int getTickerNum = HGameC.player.hrole.IsEndGameReturnTicket() ? HGameC.player.hrole.EnterLevelUseTicker : 0;
                // Tickets returned equal the tickets used to enter when IsEndGameReturnTicket
                // holds, and 0 otherwise.
                log.Add("get_tickets_num", getTickerNum);

                //卡包道具
                DIntData cardpackItem = null;
                if (_card != null)
                {
                    cardpackItem = _card.GetCardPackItemIdNum();
                }
                string cardpackItemStr = "0,0";
                // The card-pack item is reported as "id,num" only when both are positive, and
                // "0,0" otherwise, including when there is no scene.
                if (null != cardpackItem && cardpackItem.key > 0 && cardpackItem.value > 0)
                {
                    cardpackItemStr = cardpackItem.key + "," + cardpackItem.value;
                }
                log.Add("cardpack_item", cardpackItemStr);

                //钥匙数量
                int keyNum = 0;
                if (_card != null)
                {
                    keyNum = _card.GetKeyNum();
                }
                if (keyNum > 0)
                {
                    string.Format("{0}", keyNum);
                }

                //完成每局游戏是否得到渔竿
                if (HGameC.player.hactivity.checkCanJoinActivityForG(561))
                {
                    // receive_fishhook is added only when activity 561 can be joined; when it
                    // cannot, the field is omitted.
                    log.Add("receive_fishhook", 1);
                }
            }

            // Builds game_level_finish_suc or game_level_finish_fail. The same name is passed to
            // LogGoldReward as the reward source.
            string suc = finish ? "suc" : "fail";
            string logEventName = "game_level_finish_" + suc;
            log.LogEventWithoutLevelId(logEventName);
            // 记录的金币数量改为传入
            LogGoldReward(getCoin, logEventName);
            // Reports the result to NextDayRetention, which receives only the win or loss flag.
            NextDayRetention.Instance.FailTimes(finish);

            // Only wins on useType-1 levels add this level's streak count to the cumulative
            // SKILLOVERALL value.
            if (finish && gMapCfg.useType == 1)
            {
                int streakTimes = HGameC.playerSave.getStringNum(CACHE_STREAK_TIMES);
                HGameC.playerSave.addStringValue(ConstData.SKILLOVERALL, streakTimes);
            }

            if (gMapCfg.useType == 17)
            {
                if (_card == null)
                {
                    HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_SPARE_COUNT);
                }
                else
                {
                    _card.getUseSpareCardCount().ToString();
                }
            }
            // A numeric flag read from playerSave and reported as is_pay_level.
            int isPay = HGameC.playerSave.getStringNum("after_pay_level_script");

            //关卡中消道具的数量
            int useItemCards = _card != null ? _card.GetHandCardMatchDeskCardCount() : 0;

            //关卡中消耗的金币数量
            int usedGold;
            // The cached gold value is converted to text and parsed, so a missing or non-numeric
            // value becomes 0.
            int.TryParse(HGameC.player.hrole.GetCacheLogData("level_gold_num").ToString(), out usedGold);

            int enterNum;
            // Play number parsed from MainLinePlayNumber, with 0 when it is not numeric.
            int.TryParse(HGameC.playerSave.getString(ConstData.MainLinePlayNumber), out enterNum);

            // Second event, built in stages from the same locals. GpLevelUsedItemNum and GpToken
            // add their fields between the chained Add blocks, and LogEventThinkData sends it as
            // game_level_finish.
            EventLog levelLog = EventTracker.Instance();
            // Unlike the first event, these fields use snake_case names with "level_" and
            // "remain_" prefixes, and several values come from player data instead of the local
            // caches.
            levelLog
                .Add("level_result", PlayerUtil.GameFailReason)
                .Add("level_reconnect", HGameC.player.hrole.levelReconnect)
                .Add("enter_type", enterType)
                .Add("level_multiple", HGameC.player.hrole.getHPartData().enterRate)
                .Add("level_enter_num", enterNum)
                .Add("is_first", HGameC.player.hrole.IsFirstPass(curLevel))
                .Add("level_fake_type", fakeRandomType)
                .Add("difficulty_real", gMapCfg.difficultyReal)
                .Add("difficulty_type", (int)FakeRandomController.Instance.curFakeRandomType)
                .Add("is_pay_level", isPay)
                .Add("continue_win_num_after", HGameC.player.hrole.getHPartData().nowLastWinTimes)
                .Add("desk_card_num", deskCount)
                .Add("spare_num", spareCount)
                .Add("desk_front_card_num", deskFrontCard)
                .Add("desk_back_card_num", deskBackCard)
                .Add("continue_roads_num", cr[0])
                .Add("continue_cards_max", cr[1])
                .Add("clover_change", HGameC.playerSave.getStringNum(CACHE_CLOVER_COUNT))
                .Add("gold_change", getCoin)
                .Add("gold_value_change", HGameC.playerUtil.GetGoldValue(getCoin))
                .Add("ticket_change", GetTicketNum(finish, false))
                .Add("limit_ticket_change", GetTicketNum(finish, true))
                .Add("level_streak", HGameC.playerSave.getString(CACHE_STREAK_TIMES))
                .Add("is_coin_buff", haveGoldBuff)
                .Add("level_time", gameTime)
                .Add("clover_pig", triggerFlyPig)
                .Add("is_clover_pig_buy", buyPigSuccess)
                .Add("remain_turnable_clover_num_after", HGameC.player.luckSpin.getHPartData().starAccNum)
                .Add("is_ticket", HGameC.player.hrole.GetTicketUseType())
                .Add("level_ticket_num", HGameC.player.hrole.EnterLevelUseTicker)
                .Add("level_gold_num", usedGold)
                .Add("level_gold_value_num", HGameC.playerUtil.GetGoldValue(usedGold))
                .Add("level_wild_use", wildCardCount)
                .Add("level_add_three_ads_use", addThreeCardCount)
                .Add("level_add_five_use", addFiveCardCount)
                .Add("level_red_black_wild_use", HGameC.playerSave.getString(ConstData.PreProp_WildColor))
                .Add("level_red_black_wild_unuse", HGameC.player.hbag.getBagNumByItemId(ConstData.item_wildColor))
                .Add("level_blackhole_use", HGameC.playerSave.getString(ConstData.PreProp_Hole))
                .Add("level_blackhole_unuse", HGameC.player.hbag.getBagNumByItemId(ConstData.item_hole))
                .Add("level_slot_use", HGameC.playerSave.getString(ConstData.PreProp_Slot))
                .Add("level_slot_unuse", HGameC.player.hbag.getBagNumByItemId(ConstData.item_slot))
                .Add("level_undo_num", undoCount)
                .Add("level_red_black_wild_type", HGameC.player.hrole.GetLevelPreItemUseType(ConstData.item_wildColor))
                .Add("level_blackhole_type", HGameC.player.hrole.GetLevelPreItemUseType(ConstData.item_hole))
                .Add("level_slot_type", HGameC.player.hrole.GetLevelPreItemUseType(ConstData.item_slot))
                .Add("level_undo_tipped", backStepsTipped);
            //对局内各种道具使用次数
            GpLevelUsedItemNum(levelLog);

            // The remaining bag counts are taken after the level, split into all items and
            // time-limited items.
            levelLog
                .Add("level_mistake_num", mistake_num)
                .Add("level_match_num", useItemCards)
                .Add("remain_red_black_wild_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Wild_Color))
                .Add("remain_blackhole_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Black_Hole))
                .Add("remain_slot_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Cat))
                .Add("remain_wild_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Wild))
                .Add("remain_add_five_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Add_Five))
                .Add("remain_undo_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Undo))
                .Add("remain_ticket_num_after", HGameC.playerUtil.GetRemainItemNum(ItemType.Ticket))
                .Add("remain_item_num_after", HGameC.playerUtil.GetRemainItemTotalNum())

                .Add("remain_limit_red_black_wild_num_after", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Wild_Color))
                .Add("remain_limit_blackhole_num_after", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Black_Hole))
                .Add("remain_limit_slot_num_after", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Cat))
                .Add("remain_limit_wild_num_after", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Wild))
                .Add("remain_limit_add_five_num_after", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Add_Five))
                .Add("remain_limit_undo_num_affter", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Undo))
                .Add("remain_limit_ticket_num_after", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Ticket))
                .Add("remain_limit_item_num_after", HGameC.playerUtil.GetRemainLimitItemTotalNum())

                .Add("piggy_record", HGameC.player.subsectionRank.getSubsectionRichScore())
                .Add("coin_wild_method_isopen", FakeRandomController.Instance.isCoinWildFixed())

                .Add("desk_count_phase2", HGameC.playerSave.getString(ConstData.STEP2_DESK_COUNT))
                .Add("spare_count_phase2", HGameC.playerSave.getString(ConstData.STEP2_SPARE_COUNT))
                .Add("desk_count_phase3", HGameC.playerSave.getString(ConstData.STEP3_DESK_COUNT))
                .Add("spare_count_phase3", HGameC.playerSave.getString(ConstData.STEP3_SPARE_COUNT))
                .Add("desk_count_phasevalue2", HGameC.playerSave.getString(ConstData.STEPVALUE2_DESK_COUNT))
                .Add("spare_count_phasevalue2", HGameC.playerSave.getString(ConstData.STEPVALUE2_SPARE_COUNT))
                .Add("desk_count_phasevalue3", HGameC.playerSave.getString(ConstData.STEPVALUE3_DESK_COUNT))
                .Add("spare_count_phasevalue3", HGameC.playerSave.getString(ConstData.STEPVALUE3_SPARE_COUNT));

            // 各种玩法兑换券获取
            GpToken(levelLog);

            // Repeats the floor-clover, kite and last-card values already computed for the first
            // event.
            levelLog
                .Add("floor_clover", floorClover)
                .Add("kite_card", kiteCard)
                .Add("is_last_card_winner", HGameC.playerSave.getString(ConstData.IF_LAST_CARD_WINNER))
                .Add("last_card_winner_reward", HGameC.playerSave.getString(ConstData.LAST_CARD_WINNER_REWARD));

            //新加组通用字段统计
            string current_id = HGameC.player.hsystem.getKeepString("dynamic_current_id_log");
            // Dynamic-level ids come from the player's kept strings, the same source
            // GpLogDynamicCommon uses.
            string order = HGameC.player.hsystem.getKeepString("dynamic_id_index_log");
            string useConditionId = HGameC.player.hsystem.getKeepString("dynamic_condition_id");
            float gold_add5_bet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
            levelLog.Add("dynamic3_id", current_id).Add("dynamic3_order", order)
                .Add("gold_add5_bet", gold_add5_bet);

            // The same level-drop string, stored under the snake_case key for this event.
            GpGameLevelDrop(levelLog, "game_level_drop");

            // Ends the chain and sends the think-data event. Every field must be added before this
            // call.
            levelLog.Add("game_big_ticket_script", Singleton<GameBigTicketControl>.Instance.getBigTicketLog())
                .Add("game_level_dynamic3_condition_id", useConditionId);
            // 各种玩法兑换券获取
            levelLog.Add("teamtreasure_point", GetCollectExchangeNum(firstWins, 704))
                .Add("community_id", HGameC.player.community.getHPartData().communityID.ToString())
                .Add("cardpack_item", GetCardPackItem())
                .Add("add_five_up_buff", addCardBalloonNum)
                .Add("delete_records",records)
                .Add("streak_slot_buff" ,HGameC.playerSave.getBool("streak_slot_buff"))
                .LogEventThinkData("game_level_finish");
            // Clears the per-level caches only after both events are sent, because the events read
            // those caches. Moving this call earlier would log empty values.
            initInLevel();
            // 游戏内经过时间清0
            PlayerPrefs.SetString("in_game_time", "0");
            // Resets the saved in-game and pause timers in PlayerPrefs so the next level starts
            // timing from zero.
            PlayerPrefs.SetString("game_level_start_pause_time", "0");
            // Clears the start time so a later game over without a new start reports cost_time 0.
            game_level_start_time = 0;

            //打点每日随机关卡通关埋点
            bool finAble = GGameUtils.ArrValExist(GGlobal.diFinishLevelEvent, curLevel);
            // A win on a level listed in GGlobal.diFinishLevelEvent sends
            // "di_finish_level_<level>", for example di_finish_level_12.
            if (finish && finAble)
            {
                EventTracker.Instance().LogEvent($"di_finish_level_{curLevel}");
            }
            //30关过关埋点
            if (finish && curLevel == 30)
            {
                // A win on level 30 also sends a one-word completion event. Nothing here stops it
                // from repeating on later wins of level 30.
                EventTracker.Instance().LogEvent("fb_complete_level_30");
            }
        }

        /// <summary>
        /// Adds numbered token pairs, one per collect-exchange entry, in the map's iteration order.
        /// For example, two entries add token_id1, token_num1, token_id2 and token_num2.
        /// </summary>
        private void GpToken(EventLog log)
        {
            int index = 1;
            HGameC.player.collectExchange.curCollectNumMap.forEach((functionId, value) =>
            {
                int itemId = HGameC.player.collectExchange.getItemID(functionId);
                log.Add("token_id" + index, itemId);
                log.Add("token_num" + index, value.curItemNum);
                index++;
            });
        }

        /// <summary>
        /// Splits this level's prop uses into a total, a time-limited part and an unlimited part,
        /// using each item's enableTimeT config.
        /// </summary>
        private void GpLevelUsedItemNum(EventLog log)
        {
            int levelItemNum = 0;
            int limitItemNum = 0;
            int limitlessItemNum = 0;
            foreach (KeyValuePair<int, UsePropInfo> kv in _usePropDic)
            {
                int usedNum = kv.Value.useTimes;
                if (kv.Key == ConstData.item_wildColor || kv.Key == ConstData.item_hole || kv.Key == ConstData.item_slot)
                {
                    // For the three pre-prop ids, one use is subtracted when
                    // GetLevelPreItemUseType is positive. For example, a wild-color count of 2
                    // with a positive type counts as 1.
                    if (HGameC.player.hrole.GetLevelPreItemUseType(kv.Key) > 0)
                    {
                        usedNum--;
                    }
                }
                
                // Entries at zero after the subtraction are skipped entirely.
                if (usedNum > 0)
                {
                    levelItemNum += usedNum;
                    GItemConfig itemConfig = GItemConfig.getG(kv.Key);
                    // Items with no config still count toward level_item_num but toward neither
                    // split, so the total can be larger than the sum of the two parts.
                    if (itemConfig != null)
                    {
                        // An empty enableTimeT counts as unlimited, and a non-empty one as
                        // time-limited.
                        if (itemConfig.enableTimeT.isEmpty())
                        {
                            limitlessItemNum += usedNum;
                        }
                        else
                        {
                            limitItemNum += usedNum;
                        }
                    }
                }
            }
            log.Add("level_item_num", levelItemNum);
            log.Add("level_limit_item_num", limitItemNum);
            log.Add("level_limitless_item_num", limitlessItemNum);
        }

        /// <summary>
        /// Same "id,num" or "0,0" formatting as in GpLogGameOver, but here it works with or without
        /// a win.
        /// </summary>
        private string GetCardPackItem()
        {
            CardSceneBase _card = HGameC.card.GetCardSceneBase();
            DIntData cardpackItem = null;
            if (_card != null)
            {
                cardpackItem = _card.GetCardPackItemIdNum();
            }
            string cardpackItemStr = "0,0";
            if (null != cardpackItem && cardpackItem.key > 0 && cardpackItem.value > 0)
            {
                cardpackItemStr = cardpackItem.key + "," + cardpackItem.value;
            }
            return cardpackItemStr;
        }

        /// <summary>
        /// Counts tickets of one kind: time-limited when limit is true, permanent when it is false.
        /// An item counts when whether its config has a non-empty enableTimeT matches limit. For
        /// example, a reward of 2 time-limited tickets gives 2 for limit=true and 0 for
        /// limit=false.
        /// </summary>
        private int GetTicketNum(bool finish, bool limit)
        {
            int ticket = 0;
            if (Singleton<GameBigTicketControl>.Instance.isRewardTicket())
            {
                GItemConfig itemConfig = GItemConfig.getG(Singleton<GameBigTicketControl>.Instance.GameTicket.id);
                if (itemConfig != null)
                {
                    if (limit == !itemConfig.enableTimeT.isEmpty())
                    {
                        ticket += Singleton<GameBigTicketControl>.Instance.GameTicket.num;
                    }
                    else if (!limit == itemConfig.enableTimeT.isEmpty())
                    {
                        ticket += Singleton<GameBigTicketControl>.Instance.GameTicket.num;
                    }
                }
            }
            //开局返还
            if (finish)
            {
                // Tickets returned at the end of the game count only on a win, use the item config
                // of GGlobal.endGameReturnTicketItemId, and follow the same limit matching.
                int getTickerNum = HGameC.player.hrole.IsEndGameReturnTicket() ? HGameC.player.hrole.EnterLevelUseTicker : 0;
                if (getTickerNum > 0)
                {
                    GItemConfig itemConfig = GItemConfig.getG(GGlobal.endGameReturnTicketItemId);
                    if (itemConfig != null)
                    {
                        if (limit == !itemConfig.enableTimeT.isEmpty())
                        {
                            ticket += getTickerNum;
                        }
                        else if (!limit == itemConfig.enableTimeT.isEmpty())
                        {
                            ticket += getTickerNum;
                        }
                    }
                }
            }
            return ticket;
        }

        /// <summary>
        /// 活动表里兑换的道具数量
        /// </summary>
        private int GetCollectExchangeNum(bool firstWins, int functionID)
        {
            // The result is the collectExchange count for the function id alone.
            return HGameC.player.collectExchange.getFunctionNum(functionID);
        }


        /**
         * 获取通关类型
         */
        void GetSucType()
        {
            // The second check runs after the first and wins when both match. If neither matches,
            // suc_type keeps its earlier value, which is "other" after initInLevel. For example,
            // offer shown and no prop used afterwards gives show_five_no_prop.
            if (!isShowAddCards && !isUseProp)
            {
                suc_type = "no_use_prop";
            }
            if (isShowAddCards && !isUsePropAfterShowAddCard)
            {
                suc_type = "show_five_no_prop";
            }
        }

        /// <summary>
        /// Adds the level-drop string under the key the caller passes, so both game-over events can
        /// use their own naming.
        /// </summary>
        private void GpGameLevelDrop(EventLog log, string eventName)
        {
            string gameLevelDrop = GetGameLevelDropLog();
            log.Add(eventName, gameLevelDrop);
        }

        /// <summary>
        /// Lists the level-drop functions that are open now as comma-separated
        /// "functionId-phase-openDay-dropId" entries. For example, one open function 12 at phase 1,
        /// day 3, drop 4 gives "12-1-3-4".
        /// </summary>
        public override string GetGameLevelDropLog()
        {
            IntObjectMap<GLevelDropItemConfig> gmap = GLevelDropItemConfig.getGDic();

            List<int> functionIds = new List<int>();
            gmap.forEachValue(config =>
            {
                int activityId = GActivityConfig.getIDByFunctionID(config.id);
                bool isOpen = false;
                // Openness is checked three ways: function 526 by its first adventure room, a
                // function mapped to an activity by joinability, and any other function through
                // funEventGroup.
                if (config.id == 526)
                {
                    isOpen = HGameC.player.personalAdventure.CheckFirstRoomOpen(526);
                }
                else if (activityId != 0)
                {
                    isOpen = HGameC.player.hactivity.checkCanJoinActivityForHasJoin(activityId, false, true, false);
                }
                else
                {
                    isOpen = HGameC.player.funEventGroup.isEventOpen(config.id, -1, true);
                }

                if (isOpen)
                {
                    functionIds.Add(config.id);
                }
            });

            // A comma is added only between entries, so there is no trailing comma, and the result
            // is "" when no function is open.
            string str = "";
            for (int i = 0; i < functionIds.Count; i++)
            {
                int functionId = functionIds[i];
                int dropId = LevelDropItemUtil.GetGameLevelDropId(functionId);
                int activityPhase = LevelDropItemUtil.GetActivityPhase(functionId);
                int openDay = LevelDropItemUtil.GetActivityOpenDay(functionId);
                str = str + functionId + "-" + activityPhase + "-" + openDay + "-" + dropId;

                if (i < functionIds.Count - 1)
                {
                    str += ",";
                }
            }
            return str;
        }

        /// <summary>
        /// Turns a "key,value|" cache into fields named logName plus key. Empty segments and
        /// segments without a comma are skipped, and only the first two comma parts are used.
        /// </summary>
        private void readSaveCache(ref EventLog log, string logName, string cacheName)
        {
            string str = HGameC.playerSave.getString(cacheName);
            if (!string.Empty.Equals(str))
            {
                string[] vs = str.Split('|');
                for (int i = 0; i < vs.Length; i++)
                {
                    if (vs[i].Length > 0)
                    {
                        string[] sArr = vs[i].Split(',');
                        if (sArr.Length > 1)
                        {
                            log.Add(logName + sArr[0], sArr[1]);
                        }
                    }
                }
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // OR-assignment, so a later unpause never clears the flag.
            _isPaused |= pauseStatus;
        }

        /// <summary>
        /// Logs one login-progress step with its cost since the previous step. The check runs
        /// before _loginProcessCurStep is updated, so the step-7 call itself is logged and later
        /// calls are dropped.
        /// </summary>
        public override void LogLoginProcessStep(int step, params string[] args)
        {
            if (_loginProcessCurStep == 7)
            {
                return;
            }
            var curTime = TimeUtil.GetLocalTms2();
            // Cost in whole seconds by integer division. For example, a 2500 ms gap reports 2.
            var costTime = (curTime - loginProcessTime) / 1000;
            loginProcessTime = curTime;
            _loginProcessCurStep = step;

            var log = EventTracker.Instance();
            // The device uuid is sent as uid and as the prefix of the session id,
            // "uuid_sessionms".
            var bagID = DeviceUtils.GetUuid();
            // network is 1 when the net is open and 2 otherwise. is_return is 1 once any pause has
            // been seen, and 2 otherwise.
            log
                .Add("stepID", _loginProcessCurStep)
                .Add("seddion_id", bagID + "_" + session_id.ToString())
                .Add("network", SystemControl.isNetOpen() ? 1 : 2)
                .Add("time", TimeUtil.GetUtcTss())
                .Add("update_time", costTime)
                .Add("is_return", _isPaused ? 1 : 2)
                .Add("uid",bagID);
            // Extra args are read as key/value pairs, so callers must pass an even count; an odd
            // count indexes past the end of the array.
            for (int i = 0; i < args.Length; i += 2)
            {
                log.Add(args[i], args[i + 1]);
            }
            log.LogEvent("LoginProcess");
        }


        /// <summary>
        /// Sends one reconnect event with the reconnect cost and the device uuid. No state in this
        /// class changes.
        /// </summary>
        public override void LogNetwork_reconnect(int reconnectCost)
        {
            var tracker = EventTracker.Instance();
            var bagID = DeviceUtils.GetUuid();
            tracker
             .Add("time", TimeUtil.GetUtcTss())
             .Add("reconnect_time", reconnectCost)
             .Add("uid", bagID)
             .Add("game_showid", HGameC.playerUtil.GetGameShowId())
             .LogEvent("LogNetworkReconnect");
        }

        public override void LogTutorialStart(string stepName)
        {
            // Unknown step names return before the timer reset, so their time counts toward the
            // next known step.
            if (!steps.ContainsKey(stepName)) return;
            long interval = TimeUtil.GetLocalTms2() - tutorialTime;
            // MiniJSON parses integer values as long, which is why the id is unboxed as long. A
            // non-integer value in the JSON would fail this cast.
            long stepID = (long)steps[stepName];
            string eventName = string.Format("{0}_{1}_{2}", "tutorial", stepName, stepID);
            string nameKey = "tutorial_" + stepName + "_start";
            // The PlayerPrefs key defaults to 1 and is set to 2 once sent, so each step's start
            // events go out once per stored preferences, even across sessions.
            if (PlayerPrefs.GetInt(nameKey, 1) == 1)
            {
                PlayerPrefs.SetInt(nameKey, 2);
                EventTracker.Instance()
                    .Add("Time", interval.ToString())
                    .LogEvent(eventName + "_time_cost");
                EventTracker.Instance()
                    .LogEvent(eventName);
                Debug.LogWarning($"===================={eventName}===========");
            }

            // The timer resets on every known step, even when the events were already sent
            // earlier.
            tutorialTime = TimeUtil.GetLocalTms2();
        }

        public void LogTutorialEnd(string stepName)
        {
            Debug.Log($"===================={stepName}===========================");
            // The end of a step sends no event. It only advances tutorial_step, once per step
            // name, using its own PlayerPrefs key.
            if (!steps.ContainsKey(stepName)) return;
            long stepID = (long)steps[stepName];
            string eventName = string.Format("{0}_{1}_{2}", "tutorial", stepName, stepID);
            string nameKey = "tutorial_" + stepName + "_end";
            if (PlayerPrefs.GetInt(nameKey, 1) == 1)
            {
                PlayerPrefs.SetInt(nameKey, 2);
                tutorial_step += 1;
            }
        }

        public void SaveLog()
        {
            // StreamWriter(path) overwrites any existing file, so each call replaces the previous
            // dump.
            var write = new StreamWriter(Application.persistentDataPath + "\\tutorial.txt");
            var str = Json.Serialize(stepsRunning);
            write.WriteLine(str);
            write.Close();
            Debug.Log("SaveLog");
        }

        public void PrintJson()
        {
            // Writes the loaded step-name map as JSON to the Unity console.
            Debug.Log($"PrintJson {Json.Serialize(steps)}");
        }

        public override void LogGoldReward(long num, string from)
        {
            // Gold rewards go through the generic currency path with the fixed item id 100001.
            LogCurrencyReward(100001, num, from);
        }

        public void LogCurrencyReward(int id, long num, string from)
        {
            SList<ItemData> rewardList = new SList<ItemData>(1);
            ItemData reward = new ItemData();
            reward.id = id;
            // The long amount is cast to int unchecked, so amounts above int.MaxValue wrap around.
            reward.num = (int)num;
            rewardList.add(reward);
            // Sends a one-item reward list with the given source through the base LogReward.
            LogReward(rewardList, from, 0);
        }

        public override void LogOnece(string evenName)
        {
            // Same once-only PlayerPrefs gate as the tutorial events, keyed by the event name
            // itself.
            if (PlayerPrefs.GetInt(evenName, 1) == 1)
            {
                EventTracker.Instance().LogEvent(evenName);
                PlayerPrefs.SetInt(evenName, 2);
            }
        }

        /// <summary>
        /// Logs that the add-five offer was shown. wild_in_add_five is 0 with no wild, 1 on a
        /// useType-2 level and 2 otherwise; it reads the live card scene.
        /// </summary>
        public override void GpLogAddFiveShow(bool hasWild, int addFiveShowTimes, int addCardCost, int addCardAllCost, int curLevel, bool hasBalloon)
        {
            int isUseWildInAddFive = 0;
            if (hasWild)
            {
                if (HGameC.card.GetCardSceneBase().getGMapLevelConfig().useType == 2)
                {
                    isUseWildInAddFive = 1;
                }
                else
                {
                    isUseWildInAddFive = 2;
                }
            }
            EventLog log = EventTracker.Instance()
                .Add("LevelId", curLevel)
                .Add("wild_in_add_five", isUseWildInAddFive)
                .Add("show_add_five_num", addFiveShowTimes)
                .Add("clover_in_store", HGameC.player.hrole.rewardStreakClover)
                .Add("has_ballooncard", hasBalloon)
                .Add("coin_wild_method_isopen", FakeRandomController.Instance.isCoinWildFixed());
            // Adds the shared board and wallet fields before the first event is sent.
            GpLogAddFiveCommon(log, addCardCost, addCardAllCost);
            log.LogEventWithoutLevelId("add_five_card_show");
            // A second, smaller think-data event with the same name carries the show count and the
            // streak-slot buff.
            EventTracker.Instance()
                .Add("show_add_five_num", addFiveShowTimes)
                .Add("streak_slot_buff", HGameC.player.winningCard.HasStreakSlotBuff())
                .LogEventThinkData("add_five_card_show");
        }

        public override void GpCacheAddFiveShowItemNum(int actType)
        {
            // Records the action type, clears the cache and then adds every key, so calling it
            // again never hits a duplicate key.
            _actType = actType;
            _addFiveShowItemNumCache.Clear();
            _addFiveShowItemNumCache.Add("remain_red_black_wild_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Wild_Color));
            _addFiveShowItemNumCache.Add("remain_blackhole_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Black_Hole));
            _addFiveShowItemNumCache.Add("remain_slot_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Cat));
            _addFiveShowItemNumCache.Add("remain_wild_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Wild));
            _addFiveShowItemNumCache.Add("remain_add_five_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Add_Five));
            _addFiveShowItemNumCache.Add("remain_undo_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Undo));
            _addFiveShowItemNumCache.Add("remain_ticket_num_before", HGameC.playerUtil.GetRemainItemNum(ItemType.Ticket));
            _addFiveShowItemNumCache.Add("remain_item_num_before", HGameC.playerUtil.GetRemainItemTotalNum());

            _addFiveShowItemNumCache.Add("remain_limit_red_black_wild_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Wild_Color));
            _addFiveShowItemNumCache.Add("remain_limit_blackhole_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Black_Hole));
            _addFiveShowItemNumCache.Add("remain_limit_slot_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Cat));
            _addFiveShowItemNumCache.Add("remain_limit_wild_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Wild));
            _addFiveShowItemNumCache.Add("remain_limit_add_five_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Add_Five));
            _addFiveShowItemNumCache.Add("remain_limit_undo_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Undo));
            _addFiveShowItemNumCache.Add("remain_limit_ticket_num_before", HGameC.playerUtil.GetRemainLimitItemNum(ItemType.Ticket));
            _addFiveShowItemNumCache.Add("remain_limit_item_num_before", HGameC.playerUtil.GetRemainLimitItemTotalNum());
        }

        int GetCacheAddFiveItemNum(string key)
        {
            int count;
            // Keys not in the snapshot report 0, for example after the cache was cleared.
            if (_addFiveShowItemNumCache.TryGetValue(key, out count))
            {
                return count;
            }
            return 0;
        }

        /// <summary>
        /// Logs an add-five action as a plain event, then a think-data event with board, item and
        /// ticket details. It reads the card scene directly, so it expects a live scene.
        /// </summary>
        public override void GpLogAddFiveAction(int addFiveShowTimes, int addCardCost, int addCardAllCost, int actType, float recharge, int curLevel)
        {
            EventLog log = EventTracker.Instance()
                .Add("LevelId", curLevel)
                .Add("act_type", actType)
                .Add("rechage_for_add_five", recharge)
                .Add("show_add_five_num", addFiveShowTimes);
            GpLogAddFiveCommon(log, addCardCost, addCardAllCost);
            log.LogEventWithoutLevelId("add_five_card_action");

            CardSceneBase _card = HGameC.card.GetCardSceneBase();
            int deskCount = _card.getDeskCardCount();
            int spareCount = _card.getSpareCardCount();
            int useItemCards = _card.GetHandCardMatchDeskCardCount();
            int fakeRandomType = (int)FakeRandomController.Instance.curFakeRandomType;
            string continueRoads = _card.getMaxContinueRoad();
            if (string.Empty.Equals(continueRoads) || !continueRoads.Contains("_"))
            {
                continueRoads = "0_0";
            }
            string[] cr = continueRoads.Split('_');
            int deskFrontCard = _card.getDeskCardCount(true);
            int deskBackCard = _card.getDeskCardCount(false);
            int undoCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_REVERT);
            int wildCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_WILD);
            int addFiveCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD);
            int addThreeCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD_3);
            // Same call as addFiveCardCount, reported under a second field name.
            int act_add_five_num = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD);
            float goldBet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
            int isPay = HGameC.playerSave.getStringNum("after_pay_level_script");
            // Coins and gold-buff state come from the role's game-over values, not from
            // parameters.
            long ownCoins = HGameC.player.hrole.GetGameOverGetCoin();
            int desktopLeftType = -1;
            if (_card != null)
            {
                desktopLeftType = _card.getDesktopLeftType();
            }
            int gcbLevel;
            int.TryParse(HGameC.player.hrole.GetCacheLogData("level_gold_num").ToString(), out gcbLevel);
            int gpLevel;
            int.TryParse(HGameC.playerSave.getString(ConstData.MainLinePlayNumber), out gpLevel);

            EventLog actionLog = EventTracker.Instance();
            actionLog
                .Add("show_add_five_num", addFiveShowTimes)
                .Add("act_add_five_num", act_add_five_num)
                .Add("act_type", actType)
                .Add("add_five_price", addCardCost)
                .Add("gold_use_add_five", addCardAllCost)
                .Add("gold_value_use_add_five", HGameC.playerUtil.GetGoldValue(addCardAllCost))
                .Add("level_multiple", HGameC.player.hrole.getHPartData().enterRate)
                .Add("level_enter_num", gpLevel)
                .Add("level_fake_type", fakeRandomType)
                .Add("difficulty_real", _card.getGMapLevelConfig().difficultyReal)
                .Add("difficulty_type", (int)FakeRandomController.Instance.curFakeRandomType)
                .Add("desk_card_num", deskCount)
                .Add("spare_num", spareCount)
                .Add("desk_front_card_num", deskFrontCard)
                .Add("desk_back_card_num", deskBackCard)
                .Add("continue_roads_num", cr[0])
                .Add("continue_cards_max", cr[1])
                .Add("desktop_cards_left", desktopLeftType)
                .Add("level_match_num", useItemCards)
                .Add("clover_change", HGameC.playerSave.getStringNum(CACHE_CLOVER_COUNT))
                .Add("gold_change", ownCoins)
                .Add("gold_value_change", HGameC.playerUtil.GetGoldValue(ownCoins))
                .Add("level_streak", HGameC.playerSave.getString(CACHE_STREAK_TIMES))
                .Add("is_coin_buff", HGameC.player.hrole.GetGameOverHaveGoldBuff())
                .Add("is_pay_level", isPay)
                .Add("gold_ticket_ratio", goldBet)
                .Add("rechage_for_add_five", recharge)
                .Add("ticket_change", GetTicketNum(false, false))
                .Add("limit_ticket_change", GetTicketNum(false, true))
                .Add("is_ticket", HGameC.player.hrole.GetTicketUseType())
                .Add("level_ticket_num", HGameC.player.hrole.EnterLevelUseTicker)
                .Add("level_gold_num", gcbLevel)
                .Add("level_gold_value_num", HGameC.playerUtil.GetGoldValue(gcbLevel))
                .Add("level_wild_use", wildCardCount)
                .Add("level_add_three_ads_use", addThreeCardCount)
                .Add("level_add_five_use", addFiveCardCount)
                .Add("level_undo_num", undoCount)
                .Add("level_red_black_wild_type", HGameC.player.hrole.GetLevelPreItemUseType(ConstData.item_wildColor))
                .Add("level_blackhole_type", HGameC.player.hrole.GetLevelPreItemUseType(ConstData.item_hole))
                .Add("level_slot_type", HGameC.player.hrole.GetLevelPreItemUseType(ConstData.item_slot))
                .Add("level_undo_tipped", _card.GetBackStepsTippedNum());
            // The used-item split is computed the same way as at game over.
            GpLevelUsedItemNum(actionLog);

            //打点前只进行一次埋点道具记录缓存
            if (actType != _actType || _addFiveShowItemNumCache.Count <= 0)
            {
                // A new "before" snapshot is taken only when none exists for this action type.
                // Otherwise the values cached earlier are kept. For example, cache for type 2 then
                // action 2 reuses it, while action 3 takes a fresh snapshot.
                GpCacheAddFiveShowItemNum(actType);
            }

            actionLog
                .Add("level_mistake_num", _card.GetMistakeNum())

                .Add("remain_red_black_wild_num_before", GetCacheAddFiveItemNum("remain_red_black_wild_num_before"))
                .Add("remain_blackhole_num_before", GetCacheAddFiveItemNum("remain_blackhole_num_before"))
                .Add("remain_slot_num_before", GetCacheAddFiveItemNum("remain_slot_num_before"))
                .Add("remain_wild_num_before", GetCacheAddFiveItemNum("remain_wild_num_before"))
                .Add("remain_add_five_num_before", GetCacheAddFiveItemNum("remain_add_five_num_before"))
                .Add("remain_undo_num_before", GetCacheAddFiveItemNum("remain_undo_num_before"))
                .Add("remain_ticket_num_before", GetCacheAddFiveItemNum("remain_ticket_num_before"))
                .Add("remain_item_num_before", GetCacheAddFiveItemNum("remain_item_num_before"))

                .Add("remain_limit_red_black_wild_num_before", GetCacheAddFiveItemNum("remain_limit_red_black_wild_num_before"))
                .Add("remain_limit_blackhole_num_before", GetCacheAddFiveItemNum("remain_limit_blackhole_num_before"))
                .Add("remain_limit_slot_num_before", GetCacheAddFiveItemNum("remain_limit_slot_num_before"))
                .Add("remain_limit_wild_num_before", GetCacheAddFiveItemNum("remain_limit_wild_num_before"))
                .Add("remain_limit_add_five_num_before", GetCacheAddFiveItemNum("remain_limit_add_five_num_before"))
                .Add("remain_limit_undo_num_before", GetCacheAddFiveItemNum("remain_limit_undo_num_before"))
                .Add("remain_limit_ticket_num_before", GetCacheAddFiveItemNum("remain_limit_ticket_num_before"))
                .Add("remain_limit_item_num_before", GetCacheAddFiveItemNum("remain_limit_item_num_before"))
                .Add("streak_slot_buff",HGameC.player.winningCard.HasStreakSlotBuff())
                .LogEventThinkData("add_five_card_action");
            // Clears the action type and snapshot so the next action starts fresh.
            _actType = 0;
            _addFiveShowItemNumCache.Clear();
        }

        public override void GpLogAddFiveShowTime(int showNum, int addCardCost, int addCardAllCost, int curLevel)
        {
            // Logs how often the offer was shown, plus the shared add-five fields, as
            // add_five_show_time.
            EventLog log = EventTracker.Instance()
                .Add("LevelId", curLevel)
                .Add("show_num", showNum);
            GpLogAddFiveCommon(log, addCardCost, addCardAllCost);
            log.LogEventWithoutLevelId("add_five_show_time");
        }

        void GpLogAddFiveCommon(EventLog log, int addCardCost, int addCardAllCost)
        {
            // Like GpLogGameOver, falls back to the saved APP_PAUSE_* strings when there is no
            // card scene. Here the values stay strings and are not parsed.
            CardSceneBase _card = HGameC.card.GetCardSceneBase();
            string deskCount, continueRoads;
            string deskFrontCard, deskBackCard;
            string addFiveCardCount;
            if (_card == null)
            {
                deskCount = HGameC.playerSave.getString(ConstData.APP_PAUSE_DESK_COUNT);
                continueRoads = HGameC.playerSave.getString(ConstData.APP_PAUSE_CONTINUE_ROADS);
                deskFrontCard = HGameC.playerSave.getString(ConstData.APP_PAUSE_DESK_FRONT);
                deskBackCard = HGameC.playerSave.getString(ConstData.APP_PAUSE_DESK_BACK);
                addFiveCardCount = HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_ADD_5_TIMES);
            }
            else
            {
                deskCount = _card.getDeskCardCount().ToString();
                continueRoads = _card.getMaxContinueRoad();
                deskFrontCard = _card.getDeskCardCount(true).ToString();
                deskBackCard = _card.getDeskCardCount(false).ToString();
                addFiveCardCount = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD).ToString();
            }
            // Same "0_0" normalization as at game over, so the cr[0] and cr[1] reads are safe.
            if (string.Empty.Equals(continueRoads) || !continueRoads.Contains("_"))
            {
                continueRoads = "0_0";
            }
            string[] cr = continueRoads.Split('_');
            // Bag totals from getAllToolPropNum, reported as wild_card_count and back_card_count.
            int wildCardCount = HGameC.player.hbag.getAllToolPropNum(100);
            int revertCardCount = HGameC.player.hbag.getAllToolPropNum(120, 1);
            // play_number is the saved fail count plus one. For example, 2 saved failures report
            // 3.
            int levelFailTimes = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES) + 1;
            int recently_7days = HGameC.player.hsystem.getNearestLoginTimes(7);
            int pass_num = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
            int continueWin = HGameC.player.hrole.getHPartData().nowLastWinTimes;
            int isPay = HGameC.playerSave.getStringNum("after_pay_level_script");
            float ticketBet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
            // -1 when there is no scene, matching the other desktop-left fields.
            int desktopLeftType = _card != null ? _card.getDesktopLeftType() : -1;
            int cloverNum = HGameC.playerSave.getStringNum(CACHE_CLOVER_COUNT);
            int streak = HGameC.playerSave.getStringNum(CACHE_STREAK_TIMES);
            log
            .Add("add_five_price", addCardCost)
            .Add("use_add_five_num", addFiveCardCount)
            .Add("cost_gold_addfive", addCardAllCost)
            .Add("gold_total_num", HGameC.player.role.getCurrency(TriPeaks.currencyType.GOLD))
            .Add("wild_card_count", wildCardCount)
            .Add("back_card_count", revertCardCount)
            .Add("desk_count", deskCount)
            .Add("deskFrontCard", deskFrontCard)
            .Add("deskBackCard", deskBackCard)
            .Add("continueRoadsCount", cr[0])
            .Add("continueCardsMax", cr[1])
            .Add("multiNum", HGameC.player.hrole.getHPartData().enterRate)
            .Add("play_number", levelFailTimes)
            .Add("ts", DateControl.getTimeMillis())
            .Add("recently_7days", recently_7days)
            .Add("pass_num", pass_num)
            .Add("winning_streak", continueWin)
            .Add("if_paid_level", isPay > 0 ? 1 : 0)
            .Add("gold_ticket_ratio", ticketBet)
            .Add("desktop_cards_left", desktopLeftType)
            .Add("clover_num", cloverNum)
            .Add("streak", streak);
        }

        public override void GpLogDynamicInit(GMapLevelConfig levelConfig)
        {
            // Sends dynamic_game_begin twice: a plain event with the big-ticket script and a
            // think-data event with only the shared dynamic fields.
            EventLog log = EventTracker.Instance();
            GpLogDynamicCommon(log, levelConfig);
            log.Add("gameBigTicketScript", Singleton<GameBigTicketControl>.Instance.getBigTicketLog());
            log.LogEvent("dynamic_game_begin");

            //动态组关卡游戏中通用新加的埋点
            var logEvent = EventTracker.Instance();
            GpLogDynamicCommon(logEvent, levelConfig);
            logEvent.LogEventThinkData("dynamic_game_begin");
        }

        /// <summary>
        /// Shared dynamic-level fields. payLevel collapses any positive saved flag to 1, and
        /// isLevelBet1 is 1 only when the enter rate is exactly 1.
        /// </summary>
        void GpLogDynamicCommon(EventLog log, GMapLevelConfig levelConfig)
        {
            string current_id = HGameC.player.hsystem.getKeepString("dynamic_current_id_log");
            string order = HGameC.player.hsystem.getKeepString("dynamic_id_index_log");
            // Pre-prop selections are read from "dynamic_pre_prop_" plus each item id, with 0 when
            // not set.
            int select_red_black_wild_num = HGameC.playerSave.getStringNum("dynamic_pre_prop_" + ConstData.item_wildColor);
            int select_blackhole_num = HGameC.playerSave.getStringNum("dynamic_pre_prop_" + ConstData.item_hole);
            int select_slot_num = HGameC.playerSave.getStringNum("dynamic_pre_prop_" + ConstData.item_slot);
            string useConditionId = HGameC.player.hsystem.getKeepString("dynamic_condition_id");
            int playTimes = HGameC.playerSave.getStringNum("level_challenge_times_log");
            int isPay = HGameC.playerSave.getStringNum("after_pay_level_script");
            int dailyPassCount = HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES);
            float gold_add5_bet = Singleton<CardConditionUtil>.Instance.GoldAdd5Bet;
            log.Add("dynamic3Id", current_id)
                .Add("dynamic3Order", order)
                .Add("playTimes", playTimes)
                .Add("difficultyReal", levelConfig.difficultyReal)
                .Add("payLevel", isPay > 0 ? 1 : 0)
                .Add("dailyPassCount", dailyPassCount)
                .Add("goldAdd5Bet", gold_add5_bet)
                .Add("conSucCount", HGameC.player.hrole.getHPartData().nowLastWinTimes)
                .Add("isLevelBet1", HGameC.player.hrole.getHPartData().enterRate == 1 ? 1 : 0)
                .Add("difficultyType", (int)FakeRandomController.Instance.curFakeRandomType)
                .Add("color_wild_use", select_red_black_wild_num)
                .Add("black_hole_use", select_blackhole_num)
                .Add("cat_use", select_slot_num)
                .Add("gameLevelDynamic3Condition_id", useConditionId);
        }

        public override void GpLogActivityReward(int functionId, int rewardId)
        {
            // Logs the reward event with a millisecond timestamp, then forwards it to playerUtil.
            EventTracker.Instance().Add("functionid", functionId).Add("rewardID", rewardId).Add("ts", DateControl.getTimeMillis()).LogEvent("activity_reward");
            HGameC.playerUtil.ActivityReward(functionId, rewardId);
        }

        public override void GpLogActivityScorePhaseFinish(int functionId, int score)
        {
            // Same pattern: event first, then playerUtil.
            EventTracker.Instance().Add("functionid", functionId).Add("score", score).Add("ts", DateControl.getTimeMillis()).LogEvent("activity_score_phase_finish");
            HGameC.playerUtil.ActivityScorePhaseFinish(functionId, score);
        }

        public override void GpLogActivityJoinClick(int functionId)
        {
            // Logs the join click, then forwards it to playerUtil.
            EventTracker.Instance().Add("functionid", functionId).Add("ts", DateControl.getTimeMillis()).LogEvent("activity_join_click");
            HGameC.playerUtil.ActivityJoinClick(functionId);
        }

        /// <summary>
        /// 拒绝首次打开活动
        /// </summary>
        public override void GpLogActivityRejectClick(int activityId, int functionId)
        {
            // A rejection is ignored once the player has joined a function for this activity, so
            // only rejections before any join are logged.
            if (HGameC.player.hfunc.hasJoinFuncByAcId(activityId))
            {
                return;
            }
            EventTracker.Instance().Add("functionid", functionId).Add("ts", DateControl.getTimeMillis()).LogEvent("activity_reject_click");
            HGameC.playerUtil.ActivityRejectClick(functionId);
        }

        /// <summary>
        /// 梦魇关卡完成——失败的时候会进行（关外）
        /// </summary>
        public override void logNightmareFinishFail(int levelId)
        {
            // Failure is reported with a fixed result 0, reward -1 and pair reward 0. Prop counts
            // come from the scene or from the APP_PAUSE_* saves.
            CardSceneBase _card = HGameC.card.GetCardSceneBase();
            string propWild, propAddFive;
            if (_card == null)
            {
                propWild = HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_WILD_TIMES);
                propAddFive = HGameC.playerSave.getString(ConstData.APP_PAUSE_USE_ADD_5_TIMES);
            }
            else
            {
                propWild = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_WILD).ToString();
                propAddFive = _card.GetGamePropPart().getUsePropTimes(ConstData.ACT_ADDCARD).ToString();
            }
            // GAME_PAID is collapsed to 1 or 0 for is_paid.
            int is_pay = HGameC.playerSave.getBool(ConstData.GAME_PAID) ? 1 : 0;//是否付费
            EventTracker.Instance().Add("nightmare_level_id", levelId) //关卡
            .Add("result", 0) //结果
            .Add("is_paid", is_pay) //是否付费
            .Add("nightmare_reward_num", -1) //梦魇关卡奖励
            .Add("nightmare_pair_reward_num", 0) //梦魇关卡成对奖励
            .Add("use_wild_card_num", propWild) //使用wild卡牌
            .Add("use_addfive_num", propAddFive) //+5次数
            .Add("gold_after_finish", HGameC.player.hrole.getCurrency(TriPeaks.currencyType.GOLD)) //通关后获得的金币数
            .Add("nightmare_level_type", (int)NightmareLevelType.Normal) //梦魇玩法类型
            .Add("nightmare_level_time", HGameC.player.hrole.GetNightmarePlayTime().ToString()) //梦魇玩法时长
            .Add("reward_content", "")//奖励内容
            .LogEvent("nightmare_finish");
        }

        /// <summary>
        /// 梦魇关卡完成——羊玩法的记录
        /// </summary>
        /// <param name="result">是否成功 0：失败    1：成功</param>
        public override void logNightmareSheepEnd(int result)
        {
            // Fetches every nightmare reward item and turns it into reward content for the
            // sheep-mode event.
            SList<ItemData> allRewardItems = HGameC.player.hrole.getNightmareAllRewardItems(-1);
            EventTracker.Instance().Add("result", result.ToString()) //结果
            .Add("nightmare_level_type", (int)NightmareLevelType.PetSheep) //梦魇玩法类型
            .Add("nightmare_level_time", HGameC.player.hrole.GetNightmarePlayTime().ToString())
            .Add("reward_content", HGameC.player.hrole.GetNightmareRewardContent(allRewardItems))//奖励
            .LogEvent("nightmare_sheep_end");
        }

        /// <summary>
        /// 梦魇关卡完成——选长羊驼的记录
        /// </summary>
        /// <param name="result">是否成功 0：失败    1：成功</param>
        public override void logNightmareChooseEnd(int result)
        {
            // Joins the reward items as "id:num" separated by "、". For example, items (5,2) and
            // (7,1) give "5:2、7:1".
            SList<ItemData> allRewardItems = HGameC.player.hrole.getNightmareAllRewardItems(-1);
            StringBuilder sb = new StringBuilder("");
            for (int i = 0; i < allRewardItems.Count; i++)
            {
                sb.Append(string.Format("{0}:{1}", allRewardItems.get(i).id, allRewardItems.get(i).num));
                if (i < allRewardItems.Count - 1)
                {
                    sb.Append("、");
                }
            }
        }

        /// <summary>
        /// 梦魇关卡完成——经典模式的记录
        /// </summary>
        /// <param name="result">是否成功 0：失败    1：成功</param>
        public override void logNightmareNormalVideoEnd(int result)
        {
            // Same "id:num" joining as in logNightmareChooseEnd.
            SList<ItemData> allRewardItems = HGameC.player.hrole.getNightmareAllRewardItems(-1);
            StringBuilder sb = new StringBuilder("");
            for (int i = 0; i < allRewardItems.Count; i++)
            {
                sb.Append(string.Format("{0}:{1}", allRewardItems.get(i).id, allRewardItems.get(i).num));
                if (i < allRewardItems.Count - 1)
                {
                    sb.Append("、");
                }
            }
        }

        /// <summary>
        /// Value type: reading it from _usePropDic returns a copy, which is why GpLogPropUse writes
        /// it back after changing useTimes.
        /// </summary>
        private struct UsePropInfo
        {
            public int useTimes;
            public bool isForceUse;

            public UsePropInfo(int InUseTimes, bool InIsForceUse)
            {
                this.useTimes = InUseTimes;
                this.isForceUse = InIsForceUse;
            }
        }
    }
}
