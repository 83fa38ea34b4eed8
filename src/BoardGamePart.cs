/*
 * Client-side progress for board-game functions, stored in _d.funOneDataMap by function id: the
 * current level index, the entries into that level, the hand cards, the cooldown end for the next
 * free hand card, the claimed level rewards and the lucky-spin flag. Level results are matched to
 * a function through getBoardGameFunctionIDIn, which checks the new activity before the older
 * event-group functions. Player actions come in pairs. The request method checks the online state,
 * the entry and the currency, then sends a request, and the matching do* method applies the server
 * values, logs tracking and dispatches events. _receiveTime mirrors the latest cooldown end, so
 * onSecond refreshes the red point once when that time passes.
 */
using Config.Shine;
using GamePlus.Analysis;
using GamePlus.UI;
using ShineEngine;
using TriPeaks.Global;

/// <summary>游戏玩家逻辑部分</summary>
public class BoardGamePart : PlayerBasePart
{
        public HPlayer hme;
        private BoardGamePartData _d;
        public int CurFunctionId = 0;
        /// <summary>
        /// A value of 0 means no pending refresh. It is set by openEventFunction, doReceiveHandCard
        /// and doReduceHandCardCD, and cleared by onSecond.
        /// </summary>
        private long _receiveTime;

        public override void setMe(Player player)
        {
            base.setMe(player);
            hme = (HPlayer)player;
        }
        
        public override void setData(BaseData data)
        {
            base.setData(data);
            _d = (BoardGamePartData)data;
        }

        ///<summary>获取本部分数据</summary>
        public BoardGamePartData getHPartData()
        {
            return _d;
        }

        ///<summary>创建数据组</summary>
        protected override BaseData createPartData()
        {
            return new BoardGamePartData();
        }

        /// <summary>初始化</summary>
        public override void init()
        {

        }

        ///<summary>析构</summary>
        public override void dispose()
        {
            
        }

        /// <summary>读取二进制后</summary>
        public override void afterReadData()
        {

        }

        /// <summary>构造</summary>
        public override void construct()
        {

        }

        ///<summary>创建数据前(测试代码用)</summary>
        protected override void beforeMakeData()
        {

        }
        
        //channel--活动--功能--角色

        public override void  onFunctionOpen(int id)
        {
        }

        public override void onFunctionClose(int id)
        {
        }
        
        public override void onActivityOpen(int id, bool atTime) 
        {
            // The base handler runs first, and only the new board-game activity id triggers the
            // reset of its function data.
            base.onActivityOpen(id, atTime);
            if (id == ActivityConfig.BOARD_GAME_NEW)
            {
                openEventFunction(FunctionConfig.FUNCTION_ID_BOARDGAME_NEW);
            }
        }
        
        public override void onActivityClose(int id, bool atTime) 
        {
            base.onActivityClose(id, atTime);
            if (id == ActivityConfig.BOARD_GAME_NEW)
            {
                closeEventFunction(FunctionConfig.FUNCTION_ID_BOARDGAME_NEW);
            }
        }
        
        public void openEventFunction(int id) 
        {
            // Clears the sale-visible flag so that RefreshSaleVisible can raise it again for this
            // run.
            HGameC.playerSave.setBool(ConstData.BOARDGAMESALEVISIBLE+id, false);
            GBoardGameConfig config = GBoardGameConfig.getG(id);
            // Without a config, no entry is created and the stored data is left untouched.
            if(config == null)
                return;
            // An existing entry is reused but its progress is reset below, so each opening starts
            // from level index 0 with the initial hand cards.
            BoardGameFunOneData data = _d.funOneDataMap.get(id);
            if (data == null)
            {
                data = new BoardGameFunOneData();
                data.initDefault();
                _d.funOneDataMap.put( id,  data);
            }
            data.curIndex = 0;
            data.curLevelEnterTimes = 0;
            data.receiveHandCardEndTime = 0;
            data.handCardNum = config.initHandCardNum;
            data.receiveLevelRewardSet.clear();
            // The end time has just been zeroed, so this leaves no pending red-point refresh.
            _receiveTime = data.receiveHandCardEndTime;
        }

        public void closeEventFunction(int id)
        {
        }
        
        public override void  onSecond(int delay)
        {
            // Fires once per armed cooldown because _receiveTime is zeroed after the refresh.
            if (_receiveTime != 0 && me.getTimeMillis() >= _receiveTime)
            {
                GameC.redPoint.refreshOne(RedPointConfig.TRI_PEAKS_BOARD_GAME);
                _receiveTime = 0; 
            }
        }
        
        /// <summary>是否可进桌游关卡</summary>
        public bool enterLevel(int levelLevel)
        {
            // True only when the level is the one currently required by some open function.
            return getBoardGameFunctionIDIn(levelLevel)!=-1;
        }
        
        /// <summary>是否第一次进入桌游关卡</summary>
        public bool isFirst(int levelLevel)
        {
            int functionID = getBoardGameFunctionIDIn(levelLevel);
            // Relies on the level resolving to a function with stored data, which enterLevel
            // checks.
            return _d.funOneDataMap.get(functionID).curLevelEnterTimes==0;
        }
        
        /// <summary>是否第一次进入免费桌游关卡</summary>
        public bool isFirstFree(int levelLevel)
        {
            int functionID = getBoardGameFunctionIDIn(levelLevel);
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            GBoardGameConfig config = GBoardGameConfig.getG(functionID);
            // firstFree is indexed by the current level index, and a value of 1 marks that level
            // as free on the first entry.
            return data.curLevelEnterTimes==0 && config.firstFree[data.curIndex]==1;
        }
        
        /// <summary>桌游关卡结算</summary>
        public void levelResult(int levelLevel, bool pass)
        {
            //要结算的桌游在此
            int functionID = getBoardGameFunctionIDIn(levelLevel);
            if (functionID == -1)
            {
                //没进桌游
                return;
            }
            
            // If hand cards were tracked during play for this function, that count is written
            // back, and the key is reset to "0" so it is applied only once.
            if (HGameC.playerSave.getStringNum(ConstData.BOARDGAMEFUNCTIONID) == functionID)
            {
                int handCardNum = HGameC.playerSave.getStringNum(ConstData.BOARDGAMEHANDCARDNUM);
                hme.boardGame.saveBoardGameHandCardNum(functionID,handCardNum);
                HGameC.playerSave.setString(ConstData.BOARDGAMEFUNCTIONID, "0");
            }
                    
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            //增加进入关卡次数
            data.curLevelEnterTimes++;
            if (pass)
            {
                GBoardGameConfig config = GBoardGameConfig.getG(functionID);
                // The old index is captured before the increment because successHandCardNum is
                // indexed by the level just cleared, for example passing at curIndex 2 adds
                // successHandCardNum[2] and moves curIndex to 3.
                int curLeveIndex = data.curIndex;
                data.curIndex++;
                data.curLevelEnterTimes = 0;
                data.handCardNum += config.successHandCardNum[curLeveIndex];
                // A new cleared level allows a new lucky spin.
                data.alreadyLuckSpin = false;
                // The gained hand cards are also reported to the debris exchange shop as tokens.
                hme.debrisExchangeShop.onAddToken(-1, config.successHandCardNum[curLeveIndex],ContConfig.GetCommonContId10002281);
            }
            else
            {
                LastLevelIndex = -1;
            }

            // Runs after both a pass and a fail, so a low hand-card count can reveal the sale
            // either way.
            RefreshSaleVisible(functionID);
        }
        
        /// <summary>取活动数据</summary>
        private BoardGameFunOneData getBoardGameFunOneDataIn(int functionID,int levelLevel)
        {
            // Returns the entry only when the config and the entry exist, levels remain and
            // levelLevel equals the level required now, for example levels {5,9,14} with curIndex
            // 1 matches only level 9.
            GBoardGameConfig config = GBoardGameConfig.getG(functionID);
            if(config==null)
                return null;
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
                return null;
            if (data.curIndex>=config.levels.Length)
                return null;
            int curLeveIndex = data.curIndex;
            int needLevelLevel = config.levels[curLeveIndex];
            if (levelLevel!=needLevelLevel)
            {
                return null;
            }
            return data;
        }
        
        private int getBoardGameFunctionIDIn(int levelLevel)
        {
            // The event-group key set of this function config lists the older function ids that
            // are scanned below.
            GFunctionConfig functionConfig = GFunctionConfig.getG(FunctionConfig.FUNCTION_ID_EVENT_CARDRIVING_NEW);
            //查找新版本的
            if (hme.hactivity.checkCanJoinActivity(ActivityConfig.BOARD_GAME_NEW) && getBoardGameFunOneDataIn(FunctionConfig.FUNCTION_ID_BOARDGAME_NEW,levelLevel) != null)
            {
                return FunctionConfig.FUNCTION_ID_BOARDGAME_NEW;
            }
            //查找旧版本的
            foreach (int functionID in functionConfig.funEventGroupIDSet.getKeys())
            {
                if (getBoardGameFunOneDataIn(functionID,levelLevel) == null)
                {
                    continue;
                }
                //判断活动是否开启
                if (!hme.funEventGroup.isEventOpen(functionID,-1, true))
                {
                    continue;
                }
                //取活动数据
                if (hme.funEventGroup.getFunData(functionID,-1,true) == null)
                {
                    continue;
                }
                return functionID;
            }
            return -1;
        }

        /// <summary>存储玩家桌游手牌数量</summary>
        public void saveBoardGameHandCardNum(int functionID,int handCardNum)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data != null)
            {
                // On a change, the count is updated locally and queued as offline work so it
                // reaches the server later.
                if (data.handCardNum != handCardNum)
                {
                    data.handCardNum = handCardNum;
                    SaveBoardGameHandCardNumCWData saveData = new SaveBoardGameHandCardNumCWData();
                    saveData.functionID = functionID;
                    saveData.handCardNum = handCardNum;
                    GameC.offline.addOfflineWork(saveData);
                }
            }
        }

        public int GetCurIndex(int functionId)
        {
            // The getters below return 0 or false when the function has no entry.
            int curIndex = 0;
            if (_d.funOneDataMap.contains(functionId))
            {
                BoardGameFunOneData data = _d.funOneDataMap.get(functionId);
                curIndex = data.curIndex;
            }

            return curIndex;
        }
        
        /// <summary>幸运转盘是否已经使用</summary>
        public bool GetCurAlreadyLuckSpin(int functionId)
        {
            bool alreadyLuckSpin = false;
            if (_d.funOneDataMap.contains(functionId))
            {
                BoardGameFunOneData data = _d.funOneDataMap.get(functionId);
                alreadyLuckSpin = data.alreadyLuckSpin;
            }
            return alreadyLuckSpin;
        }

        /// <summary>是否领取获得关卡奖励</summary>
        public bool GetRewardCanReceive(int functionId, int index)
        {
            bool canReceive = false;
            if (_d.funOneDataMap.contains(functionId))
            {
                BoardGameFunOneData data = _d.funOneDataMap.get(functionId);
                // Only levels already cleared, meaning index < curIndex, that are not yet in the
                // claimed set can be received.
                if (index < data.curIndex)
                {
                    canReceive = !data.receiveLevelRewardSet.contains(index);
                }
            }

            return canReceive;
        }
        
        /// <summary>获取玩家桌游手牌数量</summary>
        public int GetHandCardNum(int functionId)
        {
            int num = 0;
            if (_d.funOneDataMap.contains(functionId))
            {
                BoardGameFunOneData data = _d.funOneDataMap.get(functionId);
                num = data.handCardNum;
            }

            return num;
        }
        
        /// <summary>可否领取手牌</summary>
        public bool canReceiveHandCard(int functionID)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return false;
            }
            // Claimable once the current time reaches the cooldown end; an end time of 0 is
            // claimable at once.
            if (DateControl.getTimeMillis() < data.receiveHandCardEndTime)
            {
                return false;
            }
            return true;
        }


        /// <summary>获得领取手牌cd</summary>
        public long getReceiveHandCardEndTime(int functionID)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return 0;
            }
            return data.receiveHandCardEndTime;
        }
        
        /// <summary>请求领取手牌</summary>
        public void receiveHandCard(int functionID)
        {
            if (!hme.hsystem.checkOnline())
                return;
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            //到时间了
            if (DateControl.getTimeMillis() < data.receiveHandCardEndTime)
            {
                me.warnLog("领取桌游倒计时手牌异常,未到时间",functionID,data.receiveHandCardEndTime);
                HGameUI.getTips().showText(GTextEnum.BoardGameReceiveHandCardEndTimePrompt, default, 1200);
                return;
            }
            
            BoardGameReceiveHandCardRequest.create(functionID).send();
        }
        
        /// <summary>请求领取手牌成功</summary>
        public void doReceiveHandCard(int handCardNum,long receiveHandCardEndTime,int functionID)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }

            // The server sends the new total, so the gain is derived from it, for example local 3
            // and server 8 give addNum 5, logged with the previous count 3.
            int addNum = handCardNum - data.handCardNum;
                
            data.handCardNum = handCardNum;
            data.receiveHandCardEndTime = receiveHandCardEndTime;
            // Arms onSecond for the new cooldown and refreshes the red point immediately, since a
            // card was just taken.
            _receiveTime = data.receiveHandCardEndTime;
            GameC.redPoint.refreshOne(RedPointConfig.TRI_PEAKS_BOARD_GAME);
            LogBoardGameAddCard(1, addNum, handCardNum - addNum);
            
            hme.debrisExchangeShop.onAddToken(-1, addNum,ContConfig.GetCommonContId10002281);
            me.dispatch(GameEventType.BoardGameCardChange);
            me.dispatch(GameEventType.BoardGameCardGet,addNum);
            // The win pop-up flag is reset after a successful receive.
            HGameC.playerSave.setBool(ConstData.BOARDGAME_WIN_POP, false);
        }

        /// <summary>请求缩短领取手牌cd--钻石</summary>
        public void reduceHandCardCD(int functionID)
        {
            if (!hme.hsystem.checkOnline())
                return;
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            GBoardGameConfig config = GBoardGameConfig.getG(functionID);
            // Checks the ticket balance against the configured cost before sending; when it is
            // short, a tip is shown and no request is sent.
            if (!hme.hrole.hasCurrency(CurrencyType.TriTicket,config.reduceHandCardCDCost))
            {
                HGameUI.getTips().showText(GTextEnum.CoinNotEnought, default, 1200);
                return;
            }

            BoardGameReduceHandCardCDRequest.create(functionID).send();
        }
        
        /// <summary>请求缩短领取手牌cd</summary>
        public void doReduceHandCardCD(int functionID,long receiveHandCardEndTime)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            
            // The server supplies the shortened end time, which also re-arms onSecond.
            data.receiveHandCardEndTime = receiveHandCardEndTime;
            _receiveTime = data.receiveHandCardEndTime;
            LogBoardGameCDBuy(data.handCardNum);
            me.dispatch(GameEventType.BoardGameBuyCD);
        }
        
        /// <summary>请求购买手牌数量</summary>
        public void buyHandCard(int functionID)
        {
            if (!hme.hsystem.checkOnline())
                return;
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            GBoardGameConfig config = GBoardGameConfig.getG(functionID);
            if (!hme.hrole.hasCurrency(CurrencyType.TriTicket,config.buyHandCardCost))
            {
                HGameUI.getTips().showText(GTextEnum.CoinNotEnought, default, 1200);
                return;
            }

            me.send(BoardGameBuyHandCardRequest.create(functionID));
        }
        
        /// <summary>请求购买手牌数量成功</summary>
        public void doBuyHandCard(int functionID,int handCardNum)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            // Same derivation as in doReceiveHandCard, but tracked with source 2.
            int addNum = handCardNum - data.handCardNum;
            data.handCardNum = handCardNum;

            LogBoardGameAddCard(2, addNum, handCardNum - addNum);
            
            hme.debrisExchangeShop.onAddToken(-1, addNum,ContConfig.GetCommonContId10002281);
            me.dispatch(GameEventType.BoardGameCardChange);
            me.dispatch(GameEventType.BoardGameBuyCard,addNum);
            
        }
        
        /// <summary>请求幸运转盘</summary>
        public void luckSpin(int functionID)
        {
            if (!hme.hsystem.checkOnline())
                return;
            
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            // The spin belongs to the level just cleared, for example curIndex 3 reads
            // luckSpinIDs[2].
            int spinIndex = data.curIndex - 1;
            int levelLevel = hme.hrole.getHPartData().levelLevel;
            int type = hme.hrole.getAbnTestType();
            // The reward config is chosen by function, player level and test type, the same lookup
            // used for level rewards.
            GBoardGameRewardConfig rewardConfig = GBoardGameRewardConfig.getG(functionID, levelLevel, type);
            // A value of -1 means no spin is configured for that level.
            if (rewardConfig == null || rewardConfig.luckSpinIDs[spinIndex] == -1)
            {
                return;
            }
            if (data.alreadyLuckSpin)
            {
                return;
            }

            // Restarts the delayed coin refresh before sending the spin request.
            hme.hrole.delayRefreshCoin.reStart();
            me.send(BoardGameLuckSpinRequest.create(functionID));
        }
        
        /// <summary>请求幸运转盘成功</summary>
        public void doLuckSpin(int functionID)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }

            // Set only on the server reply; levelResult clears it on the next pass.
            data.alreadyLuckSpin = true;
            me.dispatch(GameEventType.BoardGameLuckSpin);
        }
        
        /// <summary>请求领取桌游关卡奖励</summary>
        public void receiveLevelReward(int functionID,int index)
        {
            if (!hme.hsystem.checkOnline())
                return;
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            // Indices above curIndex are rejected here, and indices already in the claimed set are
            // rejected next.
            if (data.curIndex<index)
            {
                me.warnLog("领取关卡奖励,index超过当前levelIndex",functionID,index);
                return;
            }

            if (data.receiveLevelRewardSet.contains(index))
            {
                me.warnLog("领取关卡奖励,index已领取",functionID,index);
                return;
            }
            int levelLevel = hme.hrole.getHPartData().levelLevel;
            int type = hme.hrole.getAbnTestType();
            GBoardGameRewardConfig config = GBoardGameRewardConfig.getG(functionID, levelLevel, type);
            if (config == null || config.rewardIDs[index] == -1)
            {
                me.warnLog("领取关卡奖励,该index没有配置奖励",functionID,index);
                return;
            }
            me.send(BoardGameReceiveLevelRewardRequest.create(functionID,index));
        }
        
        /// <summary>请求领取桌游关卡奖励成功</summary>
        public void doReceiveLevelReward(int functionID,int index)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }
            //添加index到已领取索引表
            data.receiveLevelRewardSet.add(index);

            int levelLevel = hme.hrole.getHPartData().levelLevel;
            int type = hme.hrole.getAbnTestType();
            GBoardGameRewardConfig config = GBoardGameRewardConfig.getG(functionID, levelLevel, type);
            LogBoardGameReward(config.rewardIDs[index]);
            
            me.dispatch(GameEventType.BoardGameLevelReward,index);
        }
        
        /// <summary>增加手牌(非cd获得和购买的)</summary>
        public void addHandCard(int functionID,int handCardNum)
        {
            BoardGameFunOneData data = _d.funOneDataMap.get(functionID);
            if (data == null)
            {
                return;
            }

            // Adds a delta rather than taking a server total, and tracks it as source 4 with the
            // prior count.
            data.handCardNum = data.handCardNum + handCardNum;
            
            LogBoardGameAddCard(4, handCardNum, data.handCardNum - handCardNum);
            
            hme.debrisExchangeShop.onAddToken(-1, handCardNum,ContConfig.GetCommonContId10002281);
            me.dispatch(GameEventType.BoardGameCardChange);
        }

        /// <summary>刷新红点</summary>
        public bool HasRedPoint(int functionId)
        {
            //判断是否有免费骰子
            
            bool hasFreeDice = false;

            // Only the new function id can have a free dice through the activity's need-join
            // check.
            if (functionId == FunctionConfig.FUNCTION_ID_BOARDGAME_NEW)
            {
                hasFreeDice = hme.hactivity.checkCanJoinActivityForNeedJoin(ActivityConfig.BOARD_GAME_NEW);
            }
            
            if (hasFreeDice)
            {
                return true;
            }
            else
            {
                //桌游骰子到时
                BoardGameFunOneData data = _d.funOneDataMap.get(functionId);
                // Otherwise the red point shows once the cooldown has passed, which holds at once
                // when the end time is 0.
                if (data!=null && me.getTimeMillis() >= data.receiveHandCardEndTime)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sources used here are 1 for the timed receive, 2 for the purchase and 4 for other
        /// additions.
        /// </summary>
        public void LogBoardGameAddCard(int add_from,int card_add_num,int card_num)
        {
            EventTracker.Instance().Add("add_from", add_from).Add("card_add_num", card_add_num).Add("card_num", card_num).LogEvent("boardGame_add_card");
        }

        private void LogBoardGameCDBuy(int card_num)
        {
            EventTracker.Instance().Add("card_num", card_num).LogEvent("boardGame_cd_buy");
        }

        private void LogBoardGameReward(int reward_id)
        {
            EventTracker.Instance().Add("reward_id", reward_id).LogEvent("boardGame_reward");
        }

        public void RefreshSaleVisible(int functionID)
        {
            if (_d.funOneDataMap.get(functionID) == null)
            {
                return;
            }
            // Once set, the flag stays true until openEventFunction clears it; it is set when the
            // hand cards fall to or below the configured threshold.
            if (!HGameC.playerSave.getBool(ConstData.BOARDGAMESALEVISIBLE + functionID))
            {
                GBoardGameConfig config = GBoardGameConfig.getG(functionID);
                if (hme.boardGame.GetHandCardNum(functionID) <= config.handCardCriticalShowBuy)
                {
                    HGameC.playerSave.setBool(ConstData.BOARDGAMESALEVISIBLE + functionID, true);
                }
            }
        }

        /// <summary>判断是否通关</summary>
        public bool allComplete(int functionId)
        {
            BoardGameFunOneData funOneData = _d.funOneDataMap.get(functionId);
            if (funOneData == null)
            {
                return false;
            }
            int index = funOneData.curIndex;
            GBoardGameConfig config = GBoardGameConfig.getG(functionId);
            int[] levels = config.levels;
            // Complete when the index has passed the last level, for example 3 levels and curIndex
            // 3 gives true.
            if (index >= levels.Length)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 幸运转盘刚关闭的关卡
        /// </summary>
        public int LastLevelIndex = -1;
        
        #region 碎片兑换

        /// <summary>
        /// 获取当前代币数量
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public long getCurrentDebris(int funcId)
        {
            BoardGameFunOneData funOneData = _d.funOneDataMap.get(funcId);
            if (funOneData == null)
            {
                me.warnLog("碎片兑换消耗活动对应代币，活动数据为空，funcId：", funcId);
                // -1 means no data, which is distinct from an empty count of 0.
                return -1;
            }
            else
            {
                return funOneData.handCardNum;
            }
        }

        /// <summary>
        /// 活动对应代币，发送消耗
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public bool debrisExchangeCost(int funcId, int num)
        {
            BoardGameFunOneData funOneData = _d.funOneDataMap.get(funcId);
            if (funOneData == null)
            {
                me.warnLog("碎片兑换消耗活动对应代币，活动数据为空，funcId：", funcId);
                return false;
            }
            else
            {
                // A shortfall returns false with nothing changed; otherwise the count is deducted
                // locally and true is returned.
                if (funOneData.handCardNum < num)
                {
                    me.debugLog("碎片兑换消耗活动对应代币，代币不足，funcId：", funcId, ";需要：", num, ";拥有", funOneData.handCardNum);
                    return false;
                }
                funOneData.handCardNum = funOneData.handCardNum - num;
                return true;
            }
        }

        #endregion
    
}
