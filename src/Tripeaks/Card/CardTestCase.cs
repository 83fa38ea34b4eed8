/*
 * Simulates one play-through of a card level for a CardTester, with no player input, and reports a
 * ResultInfo through a callback. StartGame builds every card node from the level's scene data,
 * makes the uncovered desk cards visible and takes the first stock card as the hand card. It then
 * enters ChangeHandAndRemoveDesk, which turns the hand card, resolves special cards in a fixed
 * order, pairs cheese cards, sorts visible cards by AI priority, and either clears one matching
 * desk card or draws from the spare pile. It then calls itself again. Removing a desk card exposes
 * the cards beneath it and updates lockers, foot-print buffs and level targets, and that removal
 * can end the game. All piles hold instance IDs that key into _nodeMap, and isFinished halts play
 * once GameResult has fired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ShineEngine;
using TriPeaks.Card.SpareAlgrithm;
using UI;
using TriPeaks.Card.Node;
using TriPeaks.Card.Observer;
using static CardGameConfig;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using hotfix;

namespace TriPeaks.Card
{
    /// <summary>
    /// Holds the state of one simulated run. StartGame replaces the visible, cheese, step-bomb and
    /// hand lists. _nodeMap, _desktopSets, _spareList, _trapMap and _tempRocketSet are created with
    /// the instance and are not cleared by StartGame.
    /// </summary>
    public class CardTestCase
    {
        /// <summary>
        /// 桌面牌布局
        /// </summary>
        private NodeInfoCollection infoCollection;
        /// <summary>
        /// 可见的桌面牌
        /// </summary>
        private List<int> visibleCards;
        /// <summary>
        /// 全部牌数组容量
        /// </summary>
        private int allCardNodeArrayCapacity;
        /// <summary>
        /// 全部牌数组长度
        /// </summary>
        private int allCardNodeArrayLen;

        /// <summary>
        /// 备用牌
        /// </summary>
        protected IntList _spareList = new IntList();

        /// <summary>
        /// 索引生成器
        /// </summary>
        private IndexMaker _indexMaker = new IndexMaker();

        // 当前锁牌
        private int lockerInstanceID = -1;
        // 最后备用牌数据
        private int spareLastIndex;

        // 手牌
        private List<int> handList;

        // 当前手牌
        private CardBaseNode handNode;

        // 结果
        private Action<ResultInfo> gameoverallback;

        // 桌面牌数量
        private int lastDeskCount = 0;
        // 四叶草的数量
        private int cloverCount = 0;

        /// <summary>
        /// 关卡盒子
        /// </summary>
        private LevelChestTvPart _levelChestTvPart = new LevelChestTvPart();
        /// <summary>
        /// 活动任务
        /// </summary>
        private GameActivityTaskPart _gameActivityTask = new GameActivityTaskPart();

        /// <summary>
        /// 检查男性乳酪牌
        /// </summary>
        private List<int> maleCheese;
        /// <summary>
        /// 检查女性乳酪牌
        /// </summary>
        private List<int> feMaleCheese;
        // 步数炸弹牌
        private List<int> stepBombCards;

        /// <summary>
        /// Supplies the desktop, trap, hand and spare node data lists and the chest info. StartGame
        /// initializes it before initAllCard reads any of its lists.
        /// </summary>
        protected CardSceneData _cardSceneData = new CardSceneData();

        /// <summary>
        /// buff
        /// </summary>
        private int[] buffIDs = { 1, 9, 11, 10 };
        
        /// <summary>
        /// 陷阱集
        /// </summary>
        protected IntObjectMap<TrapNode> _trapMap = new IntObjectMap<TrapNode>();
        /// <summary>
        /// 关卡配置
        /// </summary>
        public GMapLevelConfig Config;
        /// <summary>
        /// 检查
        /// </summary>
        public bool[] targetState;

        /// <summary>
        /// 是否结束
        /// </summary>
        private bool isFinished = false;



        /// <summary>
        /// 所有牌数据
        /// </summary>
        protected IntObjectMap<CardBaseNode> _nodeMap=new IntObjectMap<CardBaseNode>();
        /// <summary>
        /// 桌面牌
        /// </summary>
        protected IntSet _desktopSets = new IntSet();

        /// <summary>
        /// 火箭可以炸到的牌
        /// </summary>
        private IntSet _tempRocketSet = new IntSet();

        /// <summary>
        /// Supplies the user type, the random modes for desk and hand values, and the eliminate
        /// type that shape this run.
        /// </summary>
        private CardTester cardTester;
        /// <summary>
        /// Picks one card when several visible cards of the same top priority match the hand card.
        /// It is chosen from the factory by the tester's EType1.
        /// </summary>
        private BaseEliminate eliminateCreator;
        /// <summary>
        /// Evaluates level target tasks against the operation data that _cardRandom records. It is
        /// also handed to the chest part when a tennis refresh is checked.
        /// </summary>
        private HQuestPart hQuestPart;

        /// <summary>
        /// Streak tracker. Each cleared number card feeds it a suit and an ID, and each spare draw
        /// breaks it. Its continueStreakTimes feeds the desktop fake-random draw.
        /// </summary>
        private TesterStreakNormal _streakController;
        /// <summary>
        /// Node factory for cards and traps by NodeType. It also records the operation data that
        /// target tasks are checked against.
        /// </summary>
        private CardCardDataUtil _cardRandom;

        public CardCardDataUtil getCardCardDataUtil()
        {
            return _cardRandom;
        }


        /// <summary>
        /// Sets up every pile and helper from the level config and layout, then plays the level to
        /// its end. The order matters: _cardRandom must exist before any node is created, and every
        /// node must exist before the chest part and the locker hooks run.
        /// </summary>
        public void StartGame(CardTester InCardTester, GMapLevelConfig mapLevelConfig, NodeInfoCollection InInfoCollection, Action<ResultInfo> InCallback)
        {
            HGameC.card.SwitchFogInstance = -1;
            cardTester = InCardTester;
            Config = mapLevelConfig;
            this.infoCollection = InInfoCollection;
            gameoverallback = InCallback;
            allCardNodeArrayCapacity = infoCollection.InfoArray.Length;
            allCardNodeArrayLen = allCardNodeArrayCapacity;
            // Counts desk cards still on the table. Only the default branch of RemoveVisibleCard
            // decrements it. GameResult reports it, and a target whose first arg is 137 checks it
            // for zero.
            lastDeskCount = infoCollection.DesktopNodeCount;
            visibleCards = new List<int>(lastDeskCount);
            maleCheese = new List<int>(lastDeskCount);
            feMaleCheese = new List<int>(lastDeskCount);
            stepBombCards = new List<int>(lastDeskCount);

            // The current hand card is always at index 0. A cleared desk card is inserted in front
            // of it, so the previous hand card can remain behind it.
            handList = new List<int>(1);
            cloverCount = 0;
            // Holds one completion flag per entry in Config.targetTask, at the same index.
            targetState = new bool[Config.targetTask.Length];

            // Creates the node factory that createNode uses. It must run before initAllCard.
            initCardDataUtil();
            _cardSceneData.init(infoCollection, this.Config, _indexMaker);
           
            hQuestPart = new HQuestPart();
            isFinished = false;
            
            // Both helpers come from the tester factory. The streak controller receives this
            // instance so it can report back, for example through AddStreakClover.
            eliminateCreator = TesterFactory.GetFactory().GetEliminateCreator(cardTester.EType1);
            _streakController = TesterFactory.GetFactory().GetStreak(this);

            // Fills _nodeMap, _desktopSets, the trap map and the spare pile.
            initAllCard();

            
            // Only desk cards with no covering cards pass the checks in AddVisibleCard and become
            // visible here.
            turnDeskNode();

            // Moves the first spare card into the hand and gives it a value.
            turnHandNode();
            _levelChestTvPart.initTester(this, _cardSceneData.getChestInfo());
            _gameActivityTask.Init(this);
            // Runs after all nodes exist, so each locker can inspect the full table.
            afterMatchAll();
            // Starts the play loop. It keeps recursing until GameResult sets isFinished, so the
            // result callback is invoked from within this call.
            ChangeHandAndRemoveDesk();
        }

        /// <summary>
        /// Calls afterMatchTester on each CardLockerNode in _nodeMap. Null entries and other node
        /// types are skipped.
        /// </summary>
        void afterMatchAll()
        {
            _nodeMap.forEach((k, v) => {

                if (v != null)
                {
                    CardLockerNode  node= v as CardLockerNode;
                    if (node != null)
                        node.afterMatchTester();
                }

            });
        }

        /// <summary>
        /// Builds nodes in this order: desktop cards, traps, hand cards, spare cards. initCard
        /// registers each card node and places it in the pile named by its data's position.
        /// </summary>
        protected virtual void initAllCard()
        {
            // Adjusts the scene data's desk cards for the tester before the desktop list is read.
            _cardSceneData.changeDeskCardTester();
            //桌面牌
            initSceneCard(_cardSceneData.getDesktopNodeList());
            initSceneTrap();
            //手牌
            initSceneCard(_cardSceneData.getHandNodeList());
            //备用牌
            initSceneCard(_cardSceneData.getSpareNodeList());
            // Keeps the first spare card's ID. makeStreakSpareNode clones that card's data for
            // reward types 2 and 3. Reading index 0 requires the spare pile to hold at least one
            // card.
            spareLastIndex = _spareList[0];
        }

     

        /// <summary>
        /// Offers every desktop card to AddVisibleCard as an opening card. Cards that still have
        /// upNodes are rejected there.
        /// </summary>
        private  void turnDeskNode()
        {
            foreach (var nodeTuple in _desktopSets)
            {
                CardBaseNode node = _nodeMap.get(nodeTuple);
                AddVisibleCard(node, true);
            }
        }

        private void turnHandNode()
        {
            // CardSceneData deals no hand card: the opening hand card is the first stock card, as in
            // the scene's handStartFlipAnim.
            if (handList.Count == 0)
            {
                handList.Add(_spareList[0]);
                _spareList.remove(0);
            }
            // handNode is the card that desk cards are matched against in MatchNumCards and
            // CheckSpecialCard.
            handNode = _nodeMap.get(handList[0]);
            // A number card gets its value immediately. Any other type is logged as an error but
            // still stays as handNode.
            if (handNode is CardNumNode node)
            {
                print("开局需要显示的牌，走纯随机");
                node.initNumValueTester();
            }
            else
                Debug.LogError("手牌第一张类型错");
        }

        /// <summary>
        /// Maps the tester's user type to the game type passed to CardCardDataUtil: RL gives 1, RM
        /// gives 2, and any other type gives 3.
        /// </summary>
        private void initCardDataUtil()
        {
            int game_type;
            switch (cardTester.UserType1)
            {
                case CardTester.userType.RL:
                    game_type = 1;
                    break;
                case CardTester.userType.RM:
                    game_type = 2;
                    break;
                default:
                    game_type = 3;
                    break;
            }

            // The factory also receives the tester's fake-random type, the layout and the level
            // config.
            _cardRandom = new CardCardDataUtil(cardTester.FakeRandomType1, infoCollection, Config, game_type);
            
        }
        

        /// <summary>
        /// Appends addNum new number cards to the end of the spare pile. Each one clones the first
        /// spare entry of the scene data, clears initNum and initNumBig to -1, and receives a fresh
        /// instance ID. The scene's spare list must be non-empty for sp.get(0).
        /// </summary>
        private void genMoreCardFromDeskToSpare(int addNum, ConstData.SpareGenFunc randomFunc)
        {
            print("增加" + addNum + "张手牌");
            SList<CardNodeData> sp=_cardSceneData.getSpareNodeList();
            for (int ii = 0; ii < addNum; ii++)
            {
                CardNodeData cardNodeData = null;
                
                cardNodeData = sp.get(0).clone();
                cardNodeData.initNum = -1;
                cardNodeData.initNumBig = -1;
                cardNodeData.type = NodeType.Num;
                cardNodeData.instanceID = createInstanceID();
                cardNodeData.position = CardNodePosition.Spare;
                CardBaseNode node2 = createNode(cardNodeData);

                // Index -1 makes addCard append the card at the end of the pile.
                initCard(node2, CardNodePosition.Spare, -1);
                // The given SpareGenFunc is stored on the new number node. Non-number nodes never
                // get one.
                if (node2 is CardNumNode numNode)
                    numNode.spareGenFunc = randomFunc;
            }
        }

        /// <summary>
        /// Creates and places one card node for each entry, using the position stored in that
        /// entry's data.
        /// </summary>
        private void initSceneCard(SList<CardNodeData> nodeDataList)
        {
            for (int i = 0; i < nodeDataList.length(); i++)
            {
                CardNodeData nodeData = nodeDataList.get(i);
                CardBaseNode node = createNode(nodeData);
                initCard(node, nodeData.position, -1);
            }
        }

        /// <summary>
        /// Trap nodes are kept only in _trapMap. They never enter _nodeMap, visibleCards or any
        /// pile.
        /// </summary>
        private void initSceneTrap()
        {
            SList<TrapNodeData> nodeDataList = _cardSceneData.getTrapNodeList();
            for (int i = 0; i < nodeDataList.length(); i++)
            {
                TrapNodeData nodeData = nodeDataList.get(i);
                TrapNode node = createNode(nodeData);
                node.initPosition(nodeData.position);
                _trapMap.put(node.instanceID,node);
            }
        }
        /// <summary>
        /// Sets the node's position, registers it under its instance ID, then adds the ID to the
        /// matching pile.
        /// </summary>
        private void initCard(CardBaseNode node, CardNodePosition position, int index)
        {
            node.initPosition(position);
            _nodeMap.put(node.instanceID,node);
            addCard(node, position, index);
        }

        /// <summary>
        /// Adds an ID to the pile for toPosition. For Spare, an index inside the current length
        /// inserts at that index, while -1 or an index at or past the end appends. For example,
        /// with 5 spare cards, index 2 inserts at slot 2 and index 5 appends. Other positions are
        /// not added to any pile.
        /// </summary>
        private void addCard(CardBaseNode node, CardNodePosition toPosition, int index)
        {
            node.hideTooltip();
            switch (toPosition)
            {
                case CardNodePosition.Hand:
                    handList.Add(node.instanceID);
                    break;
                case CardNodePosition.Destop:
                    _desktopSets.add(node.instanceID);
                    break;
                case CardNodePosition.Spare:
                    if (index != -1 && index < _spareList.length())
                    {
                        _spareList.insert(index, node.instanceID);
                    }
                    else
                    {
                        _spareList.add(node.instanceID);
                    }

                    break;
            }
        }
        /// <summary>
        /// Obtains a node of the data's type from _cardRandom, links it to this test case through
        /// setTest, and then initializes it from the data.
        /// </summary>
        private CardBaseNode createNode(CardNodeData nodeData)
        {
            CardBaseNode node = (CardBaseNode)_cardRandom.createNode(nodeData.type);
            node.setTest(this);
            node.initTester(nodeData);
            return node;
        }

        /// <summary>
        /// Trap nodes take their data through setNodeData and are not linked to this test case.
        /// </summary>
        private TrapNode createNode(TrapNodeData nodeData)
        {
            TrapNode node = (TrapNode)_cardRandom.createNode(nodeData.type);
            node.setNodeData(nodeData);
            return node;
        }

        /// <summary>
        /// 生成实例ID
        /// </summary>
        /// <returns></returns>
        protected int createInstanceID()
        {
            // IDs come from the same _indexMaker that was passed to the scene data in StartGame.
            return _indexMaker.get();
        }


       
       
        /// <summary>
        /// Makes an uncovered desk card visible, applies the buff it carries, and logs it. For
        /// non-opening number cards in FakeRandom desk mode, it first seeds the fake-random
        /// controller and then assigns the card's value.
        /// </summary>
        protected  void AddVisibleCard(CardBaseNode baseNode,bool isFirst)
        {
            // Stops a card that is already visible from being processed twice.
            if (visibleCards.Contains(baseNode.instanceID))
            {
                return;
            }

            // A card with cards still lying on it stays hidden. RemoveVisibleCard removes entries
            // from upNodes before calling this method again.
            if (baseNode.nodeData.upNodes.Count > 0)
                return;
            //添加buff
            if (baseNode.nodeData.buffID == 1 || baseNode.nodeData.buffID == 4 || baseNode.nodeData.buffID == 5
                || baseNode.nodeData.buffID == 8 || baseNode.nodeData.buffID == 11 || baseNode.nodeData.buffID == 9 || baseNode.nodeData.buffID == 10)
            {
                // Buff IDs 1, 4, 5, 8, 9, 10 and 11 from the node data become live buffs, each
                // with a new instance ID.
                baseNode.addBuff(baseNode.nodeData.buffID, createInstanceID());
                print("翻到一个buff:" + baseNode.nodeData.buffID);
            }
            
            // A card carrying buff 3 is not added to visibleCards and is not logged.
            if (!baseNode.hasBuff(3))
            {
                visibleCards.Add(baseNode.instanceID);
                // The values -1 and "null" remain in the log line for cards that are not number
                // cards.
                int num = -1;
                string suit = "null";
                string str=isFirst ? "起始可见桌面牌:" : "新增可见桌面牌:";

                string content = str + baseNode.instanceID + ", " + baseNode.nodeType + ", buff:" + baseNode.nodeData.buffID + ", 数值:" + num + ", " + suit;
                switch (baseNode.nodeType)
                {
                    // Only one locker ID is tracked, so a locker turned later replaces the earlier
                    // one.
                    case NodeType.Locker:
                        lockerInstanceID = baseNode.instanceID;
                        break;
                    // CHeese cards go to maleCheese and CheeseM cards to feMaleCheese, where
                    // CheckMatchCard pairs them.
                    case NodeType.CHeese:
                        maleCheese.Add(baseNode.instanceID);
                        break;
                    case NodeType.CheeseM:
                        feMaleCheese.Add(baseNode.instanceID);
                        break;
                    default:
                        if(baseNode is CardNumNode numNode)
                        {
                            // Opening cards get their value directly, with no fake-random seeding.
                            if (isFirst)
                                numNode.initNumValueTester();
                            else
                            {
                                // The seeding runs only for cards not preset to show, and only in
                                // FakeRandom desk mode.
                                if(!numNode.nodeData.initNeedShow && cardTester.DeskRandomType1 == CardTester.CalcType.FakeRandom)
                                {
                                    // Gives the share of desk cards left, minus one. For example,
                                    // 21 desk cards left out of 28 gives 20/28, about 0.714.
                                    float deskFactor2 = (_desktopSets.length() - 1) * 1.0f / _cardSceneData.getAllDesktopNodeCount();
                                    SList<CardNumNode> list2= getAllPreOpenDesktopNodes();
                                    int needRandomDeskNum = hasBackDesktopCard();
                                    // The last argument is true once the current streak has
                                    // reached the configured noMatchAtAllStreakNum for the
                                    // player's test type.
                                    Singleton<FakeRandomController>.Instance.initNumValueFakeRandomForDesktop(list2, (needRandomDeskNum > 0), deskFactor2, (_streakController.continueStreakTimes >= GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(), 1).noMatchAtAllStreakNum));
                                }
                                numNode.initNumValueTester();

                            }
                            // Reads the value and suit after they are assigned, for the log line.
                            num = numNode.showNum;
                            CardSuit suit1 = numNode.suit();
                            suit = suit1.ToString();
                            content = str + baseNode.instanceID + ", " + baseNode.nodeType + ", buff:" + baseNode.nodeData.buffID + ",数值:" + num + ", " + suit;
                            switch (numNode.nodeType)
                            {
                                // Step bombs are tracked so that CheckSpecialCard can test each of
                                // them against the hand card, and their step count is set from
                                // Config.
                                case NodeType.CardStepBomb:
                                    //初始步数
                                    stepBombCards.Add(baseNode.instanceID);
                                    ((CardStepBombNode)baseNode).InitStepValueTester(Config);
                                    break;
                                // Connect cards also log their second value and suit. ConnectSmall
                                // cards log a second suit.
                                case NodeType.Connect:
                                    CardNumBigNode cardNumBigNode = (CardNumBigNode)baseNode;
                                    content = str + baseNode.instanceID + ", " + baseNode.nodeType + ", buff:" + baseNode.nodeData.buffID + ", 数值1:" + num + ", "
                                        + suit + ", 数值2:" + cardNumBigNode.showBigNum + ", " + cardNumBigNode.suitBig();
                                    break;
                                case NodeType.ConnectSmall:
                                    CardNumSmallNode cardNumSmallNode = (CardNumSmallNode)baseNode;
                                    content = str + baseNode.instanceID + ", " + baseNode.nodeType + ", buff:" + baseNode.nodeData.buffID + ",数值:" + num + ", 花色1: "
                                        + suit + ",花色2:" + cardNumSmallNode.otherSuit();
                                    break;
                            }

                        }
                        
                        break;
                }
                print(content);
            }
        }

        /// <summary>
        /// Returns visible number cards, leaving out CardNumSmallNode. IDs missing from _nodeMap
        /// are skipped.
        /// </summary>
        SList<CardNumNode> getAllOpenDesktopNodes()
        {
            SList<CardNumNode> resultList = new SList<CardNumNode>();
            for (int i = 0; i < visibleCards.Count; i++)
            {
                CardBaseNode testNode = _nodeMap.get(visibleCards[i]);
                if (testNode != null)
                {
                    CardNumNode numNode = testNode as CardNumNode;
                    if (numNode != null && !(numNode is CardNumSmallNode))
                    {
                        resultList.add(numNode);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Returns top desk number cards that allow deep elimination. turnSpareToHand passes this
        /// list to the fake-random hand draw.
        /// </summary>
        SList<CardNumNode> getAllAvailableNumNodes()
        {
            SList<CardNumNode> resultList = new SList<CardNumNode>();
            _desktopSets.forEach(instanceID => {
                CardNumNode _node = _nodeMap.get(instanceID) as CardNumNode;
                if (_node!=null && _node.isTop() && _node.canBeDeepEliminate())
                {
                    resultList.add(_node);
                }
            });
            return resultList;
        }

        /// <summary>
        /// Returns visible top number cards, leaving out cards flagged IsJustBeEliminate.
        /// RemoveVisibleCard sets that flag on cards it is uncovering, so cards being revealed in
        /// the same removal are not in the list.
        /// </summary>
        SList<CardNumNode> getAllPreOpenDesktopNodes()
        {
            SList<CardNumNode> resultList = new SList<CardNumNode>();
            for (int i = 0; i < visibleCards.Count; i++)
            {
                CardBaseNode testNode = _nodeMap.get(visibleCards[i]);
                if (testNode != null)
                {
                    CardNumNode numNode = testNode as CardNumNode;
                    if (numNode != null&&testNode.isTop()&&!testNode.IsJustBeEliminate)
                    {
                        resultList.add(numNode);
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// 所有顶层的 有背层的桌面牌
        /// </summary>
        /// <returns></returns>
        int hasBackDesktopCard()
        {
            int resNum = 0;
            foreach(int g in _desktopSets)
            {
                CardBaseNode testNode = _nodeMap.get(g);
                if(testNode!=null && testNode is CardNumNode && !testNode.isTopOnly())
                {
                    resNum++;
                }
            }


            return resNum;
        }

        /// <summary>
        /// Discards the current hand card. If the hand is then empty, a spare card is drawn, and an
        /// empty spare pile ends the game as a loss.
        /// </summary>
        private void useOneHand()
        {
            handList.RemoveAt(0);
            if (handList.Count == 0)
            {
                OnSpareClick();
            }
        }

        /// <summary>
        /// Applies a tap to one desk card. needChangeLoop is false only for rocket targets, so a
        /// blast advances a single step.
        /// </summary>
        private void clickDeskCard(int cardIndex,bool needChangeLoop=true)
        {
            print("点击匹配的桌面牌," + needChangeLoop);
            CardBaseNode node = _nodeMap.get(cardIndex);
            switch (node.nodeType)
            {
                // A rocket leaves the desk and a step passes, but the hand card is kept.
                case NodeType.Rocket:
                    RemoveVisibleCard(cardIndex);
                    ChangeLoopCard();
                    return;
                // RemoveVisibleCard turns a time bomb into a number card, or strips one layer from
                // a jelly. The card stays on the desk and the hand card is spent.
                case NodeType.Jelly:
                case NodeType.TimeBomb:
                    RemoveVisibleCard(cardIndex);
                    ChangeLoopCard();
                    useOneHand();
                    return;
            }

            // Only the first of buffs 1, 9, 11 and 10, checked in that order, is handled. While a
            // card has one of them, it is not cleared normally.
            bool isBuff = false;
            //移除黑雾玲铛
            for(int i=0;i<buffIDs.Length;i++)
            {
                if(node.hasBuff(buffIDs[i]))
                {
                    removeBuff(cardIndex, needChangeLoop, buffIDs[i]);
                    isBuff = true;
                    break;
                }
            }
            if(!isBuff)
            {
                // The streak is updated before the card leaves the desk.
                ContinueClick(node);
                RemoveVisibleCard(cardIndex);
                if (needChangeLoop)
                {
                    ChangeLoopCard();
                }

                // The cleared card becomes the new hand card, in front of the previous one.
                handList.Insert(0, cardIndex);
            }
        }

        /// <summary>
        /// 移除buff
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <param name="needChangeLoop"></param>
        /// <param name="buffID"></param>
        private void removeBuff(int cardIndex, bool needChangeLoop, int buffID)
        {
            print("移除buff:" + buffID);
            CardBaseNode node = _nodeMap.get(cardIndex);
            switch (buffID)
            {
                // For buffs 1, 10 and 9, a step passes while the buff is still on the card. The
                // buff is then removed and the hand card is spent, and the card itself stays on
                // the desk.
                case 1:
                case 10:
                case 9:
                    ChangeLoopCard();
                    node.removeBuff(buffID);

                    useOneHand();
                    break;
                // Buff 11 clears the card and the whole hand. A fresh spare card becomes the hand
                // card, instead of the cleared one.
                case 11:
                    ContinueClick(node);
                    if (needChangeLoop)
                    {
                        ChangeLoopCard();
                    }

                    handList.Clear();
                    RemoveVisibleCard(cardIndex);
                    OnSpareClick();
                    break;
            }
        }

        

        /// <summary>
        /// 处理Combo
        /// </summary>
        /// <param name="baseNode"></param>
        private void ContinueClick(CardBaseNode baseNode)
        {
            if (baseNode is CardNumNode numNode)
            {
                _streakController.ContinueClick(numNode.suit(), numNode.instanceID);
            }
                

            footContinueClick();
            clearCatFootPrints();
        }

        public CardBaseNode getCardNode(int instanceID)
        {
            return _nodeMap.get(instanceID);
        }

        /// <summary>
        /// Appends Config.mouseRewardNum new randomly generated cards to the spare pile.
        /// </summary>
        public void mouseAddSpare()
        {
            print("老鼠,获得手牌");
            int mouseAddCount = Config.mouseRewardNum;
            genMoreCardFromDeskToSpare(mouseAddCount, ConstData.SpareGenFunc.RANDOM);
        }

        /// <summary>
        /// Removes up to Config.mouseStealNum cards from the end of the spare pile. For example,
        /// with spare [a,b,c,d] and a steal of 2, d and c are collected and removed, leaving [a,b].
        /// A steal of 6 with 4 cards skips the negative indices and empties the pile.
        /// </summary>
        public void mouseRemoveSpare()
        {
            int mouseRemove = Config.mouseStealNum;
            print("老鼠,移除手牌:" + mouseRemove);
            IntList forRemove = new IntList();
            for (int i = 0; i < mouseRemove; i++)
            {
                int willIndex = _spareList.length() - 1 - i;
                if (willIndex >= 0&& willIndex<_spareList.length())
                {
                    forRemove.add(_spareList.get(willIndex));
                }
            }

            if (forRemove.length() > 0)
            {
                for (int i = 0; i < forRemove.length(); i++)
                {
                    // Removal goes by ID rather than by position, so earlier removals do not shift
                    // the later targets.
                    int index = _spareList.indexOf(forRemove.get(i));
                    if (index != -1)
                    {
                        _spareList.remove(index);
                    }
                }
            }
        }

        //步数炸弹备用牌消除数量
        int stepRemoveCount = 0;
        /// <summary>
        /// Adds GGlobal.spareBombCount to the pending spare removal and removes the bomb from the
        /// desk. visibleIndex is a position in visibleCards, not an instance ID.
        /// </summary>
        public void addStepRemoveCount(int visibleIndex)
        {
            stepRemoveCount +=GGlobal.spareBombCount;
            //步数炸弹牌移除桌面
            RemoveVisibleCard(visibleCards[visibleIndex]);
        }

        /// <summary>
        /// Removes the pending count from the front of the spare pile, capped at its size, and then
        /// resets it. For example, 6 pending with 4 spare cards removes all 4.
        /// </summary>
        private void stepBombRemoveSpare()
        {
            stepRemoveCount = stepRemoveCount > _spareList.Count ? _spareList.Count : stepRemoveCount;
            for (int i = 0; i < stepRemoveCount; i++)
            {
                _spareList.remove(0);
                print("步数炸弹爆炸，手牌移除");
            }
            stepRemoveCount = 0;
        }

        /// <summary>
        /// Advances the table one step. Each desk card runs preStep. Each visible card then runs
        /// its step hook with its index, bomb removals are applied to the spare pile, and each desk
        /// card runs its buff step. isSpare is true only when the step comes from a spare draw in
        /// MatchNumCards.
        /// </summary>
        private void ChangeLoopCard(bool isSpare=false)
        {
            _desktopSets.forEach(instanceID => {
                _nodeMap.get(instanceID).preStep();
            });
            // Resets the count first, so only bombs set off during this step remove spare cards.
            stepRemoveCount = 0;
            for (int i = 0; i < visibleCards.Count; i++)
            {
                _nodeMap.get(visibleCards[i]).doOnStepTester(i);
            }
            stepBombRemoveSpare();
            _desktopSets.forEach(instanceID => {
                _nodeMap.get(instanceID).onBuffStep(isSpare);
            });
            if (BaseSetting.needPrintCard)
            {
                _desktopSets.forEach(instanceID => {
                    CardBaseNode a= _nodeMap.get(instanceID);
                    if (a!=null&&a.hasBuff(1))
                    {
                        print("黑雾移动到:" + a.instanceID);
                    }
                });
            }
        }

        /// <summary>
        /// Makes handList[0] the current hand card and logs it. A number card whose initNum is
        /// false gets its value here. In FakeRandom hand mode, the controller is seeded first.
        /// </summary>
        void turnSpareToHand()
        {
            handNode = _nodeMap.get(handList[0]);
            int num = -1;
            CardSuit suit = CardSuit.SuitNormal;
            if (handNode is CardNumNode numNode)
            {
                if (!numNode.initNum)
                {
                    print("翻手牌");
                    if (cardTester.HandRandomType1 == CardTester.CalcType.FakeRandom)
                    {
                        // Unlike the desktop draw, no card is subtracted: for example, 14 desk
                        // cards left out of 28 gives 0.5.
                        float deskFactor2 = _desktopSets.length()*1.0f / _cardSceneData.getAllDesktopNodeCount();
                        SList<CardNumNode> list2 = getAllAvailableNumNodes();
                        int needRandomDeskNum = hasBackDesktopCard();
                        
                        Singleton<FakeRandomController>.Instance.initNumValueFakeRandomForHand(list2, (needRandomDeskNum > 0), deskFactor2);
                    }
                    numNode.initNumValueTester();


                }
                num = numNode.showNum;
                suit = numNode.suit();
            }

            print("当前手牌:" + handNode.instanceID + ", 类型:" + handNode.nodeType + ",数值:" + num + ",花色:" + suit);
        }

        /// <summary>
        /// One round of automatic play. It ends by calling itself again, either directly or through
        /// a helper, until GameResult has set isFinished.
        /// </summary>
        private void ChangeHandAndRemoveDesk()
        {
            if (isFinished)
            {
                return;
            }
            turnSpareToHand();

            // 先处理连锁牌
            if (CheckSpecialCard(NodeType.Chain)) return;
            // A CheckSpecialCard call that acts has already started the next round, so a true
            // result only unwinds this one. The order Chain, ExtraCard, Locker, Rocket,
            // CardStepBomb decides which special card acts first.
            if (CheckSpecialCard(NodeType.ExtraCard)) return;
            //判断锁牌的打开
            if (CheckSpecialCard(NodeType.Locker)) return;
            //判断火箭
            if (CheckSpecialCard(NodeType.Rocket)) return;
            if (CheckSpecialCard(NodeType.CardStepBomb)) return;

            // A cheese pair is cleared without using the hand card, so the round restarts at once.
            if (CheckMatchCard())
            {
                ChangeHandAndRemoveDesk();
                return;
            }

            // Sorts highest priority first, so MatchNumCards scans the preferred cards first. For
            // example, a card scoring 305 comes before one scoring 120.
            visibleCards.Sort((A,B)=> {
                CardBaseNode aNode = _nodeMap.get(A);
                CardBaseNode bNode = _nodeMap.get(B);
                return getPriorityAI(bNode) - getPriorityAI(aNode);
            });

            // Either clears one matching desk card or draws a spare card and advances a step.
            MatchNumCards();

            ChangeHandAndRemoveDesk();
        }


        /// <summary>
        /// 检查特殊牌
        /// </summary>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        private  bool CheckSpecialCard(NodeType nodeType)
        {
            for (int i = 0; i < visibleCards.Count; i++)
            {
                CardBaseNode node = _nodeMap[visibleCards[i]];


                if (node.nodeType == nodeType)
                {
                    switch (nodeType)
                    {
                        // A chain card is taken when the game instance linked through its first
                        // node param is the current hand card. It joins the hand before it leaves
                        // the desk.
                        case NodeType.Chain:
                            CardNumConnectNode numNode = node as CardNumConnectNode;
                            //通过判断关联节点
                            if (numNode != null && numNode.getGameInstance(numNode.nodeData.nodeParams[0]) == handNode.instanceID)
                            {
                                ContinueClick(node);
                                handList.Insert(0, visibleCards[i]);
                                RemoveVisibleCard(visibleCards[i]);
                                ChangeHandAndRemoveDesk();
                                return true;
                            }

                            break;
                       // An extra card is cleared without any match. Its removal adds cards to the
                       // spare pile.
                       case NodeType.ExtraCard:
                            RemoveVisibleCard(visibleCards[i]);
                            ChangeHandAndRemoveDesk();
                            return true; 
                        // A locker is cleared only after it has been unlocked.
                        case NodeType.Locker:
                            CardLockerNode lockerNode = node as CardLockerNode;
                            if (lockerNode != null && !lockerNode.isLocked())
                            {
                                RemoveVisibleCard(visibleCards[i]);
                                ChangeHandAndRemoveDesk();
                                return true;
                            }
                            break;
                        // Every tracked step bomb is tested against the hand card, not only this
                        // one. On any match, MatchNumCards picks the card to clear. The result is
                        // returned at the first visible bomb, whether it is true or false.
                        case NodeType.CardStepBomb:
                            bool isStepBombMatch = false;
                            for (int j = 0; j < stepBombCards.Count; j++)
                            {
                                if (_nodeMap.get(stepBombCards[j]).matchClear(handNode))
                                {
                                    MatchNumCards();
                                    ChangeHandAndRemoveDesk();
                                    isStepBombMatch = true;
                                    break;
                                }
                            }

                            return isStepBombMatch;
                        // A visible rocket fires with no match needed. Its targets are collected
                        // first, then the rocket is cleared with one step, and then each target is
                        // cleared without further steps.
                        case NodeType.Rocket:
                            eliminateRectKill(node);
                            clickDeskCard(node.instanceID);
                            clearRocketSet();
                            print("爆炸结束");
                            ChangeHandAndRemoveDesk();
                            return true;
                        default:
                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Collects rocket targets into _tempRocketSet. These are the top desk cards inside the
        /// rocket's rectangle, plus cards directly beneath it that are covered by exactly one card.
        /// The rocket itself is excluded, and only nodes that allow a rocket kill are kept.
        /// </summary>
        private void eliminateRectKill(CardBaseNode node)
        {
            SList<CardBaseNode> rangeNodes = getAllRectRangeNode(node);

            node.nodeData.bottomNodes.forEach(insID =>
            {
                CardBaseNode boT = _nodeMap.get(insID);
                if (boT.nodeData.upNodes.length() == 1)
                {
                    rangeNodes.add(boT);
                }
            });
            rangeNodes.removeObj(node);
            for (int i = 0; i < rangeNodes.length(); i++)
            {
                CardBaseNode cardNodePrity = rangeNodes.get(i);
                if (cardNodePrity.canBeRocketKill())
                {
                    _tempRocketSet.add(cardNodePrity.instanceID);
                    print("爆炸牌可以炸到:" + cardNodePrity.instanceID);
                }
            }
        }

        /// <summary>
        /// Clears every collected target through clickDeskCard without a step. Each normally
        /// cleared target is pushed to the front of handList. A connect card is cleared only when
        /// eliminateByRectKill returns true.
        /// </summary>
        private void clearRocketSet()
        {
            foreach (int instanceID in _tempRocketSet)
            {
                CardBaseNode node = _nodeMap.get(instanceID);
                if(node is CardNumConnectNode numConnectNode)
                {
                    if(numConnectNode.eliminateByRectKill())
                    {
                        clickDeskCard(node.instanceID,false);
                    }
                }
                else
                {
                    clickDeskCard(node.instanceID,false);
                }
            }
            _tempRocketSet.clear();
        }

        /// <summary>
        /// The node must be a CardRectKillNode. Only desk cards that are top and inside its
        /// rectangle are returned.
        /// </summary>
        private SList<CardBaseNode> getAllRectRangeNode(CardBaseNode node)
        {
            CardRectKillNode rectNode = (CardRectKillNode)node;
            SList<CardBaseNode> resultList = new SList<CardBaseNode>();
            _desktopSets.forEach(instanceID => {
                CardBaseNode otherNode = _nodeMap.get(instanceID);
                
                if (otherNode.isTop())
                {
                    if (rectNode.isInRectRange(otherNode))
                    {
                        resultList.add(otherNode);
                    }
                }
            });

            return resultList;
        }

        /// <summary>
        /// 随机给锁下面的桌面牌赋值花色
        /// </summary>
        /// <param name="suitSet"></param>
        public void randomLockerSuit(SList<int> suitSet)
        {
            SList<CardNumNode> resultList = new SList<CardNumNode>();
            _desktopSets.forEach(instanceID => {
                CardBaseNode testNode = _nodeMap.get(instanceID);
                if (testNode != null)
                {
                    CardNumNode testNumNode = testNode as CardNumNode;
                    if (testNumNode != null && !testNode.nodeData.initNeedShow && testNode.isUpLockerTester())
                    {
                        resultList.add(testNumNode);
                    }
                }
            });

            if (resultList.Count >= suitSet.Count)
            {
                for (int i = 0; i < suitSet.Count; i++)
                {
                    int randomIndex = MathUtils.randomInt(resultList.Count);
                    CardNumNode numNode = resultList.get(randomIndex);
                    numNode.InitSuit = suitSet[i];
                    print("随机赋值花色:" + numNode.instanceID + "," + numNode.InitSuit);
                    // Removing the chosen candidate prevents a card from receiving two suits.
                    resultList.remove(randomIndex);
                }
            }
        }

        /// <summary>
        /// Offers the removed card only to the tracked locker, and only while that locker is
        /// visible and still locked.
        /// </summary>
        private void checkMatchLocker(CardBaseNode node)
        {
            if (visibleCards.Contains(lockerInstanceID))
            {
                CardLockerNode lockerNode = (CardLockerNode)_nodeMap.get(lockerInstanceID);
                if (lockerNode.isLocked() && lockerNode.unlockOnceTester(node))
                {
                    print("解锁元素");
                }
            }
        }

        /// <summary>
        /// Scores a card for AI ordering from two config priorities: one by node type (category 2)
        /// and one by active buff (category 3), with no buff adding 0. For example, type 3 with
        /// buff priority 5 scores 305. A card that can unlock the visible locked locker scores type
        /// times 100000 instead, so it ranks first.
        /// </summary>
        private int getPriorityAI(CardBaseNode node)
        {
            int typePriority = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(2, (int)node.nodeType)).priorityAI;
            int buffID = node.getActivationBuff();
            int buffPriority = buffID == -1 ? 0 : GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(3, buffID)).priorityAI;
            if (visibleCards.Contains(lockerInstanceID))
            {
                CardLockerNode lockerNode = (CardLockerNode)_nodeMap.get(lockerInstanceID);
                if (lockerNode.isLocked() && lockerNode.canUnlock(node))
                {
                    return typePriority * 100000;
                }
            }

            return typePriority * 100 + buffPriority;
        }

        /// <summary>
        /// Clears the best-ranked visible card that matches the hand card. If none matches, it
        /// draws from the spare pile. The first loop only logs buff-locked cards.
        /// </summary>
        private void MatchNumCards()
        {
            int count = visibleCards.Count;
            for (int i = 0; i < count; i++)
            {
                CardBaseNode node = _nodeMap.get(visibleCards[i]);
                if (node.beBuffLocked())
                {
                    print("buff 生效中:" + node.instanceID + " ,buff:" + node.nodeData.buffID);
                }
            }

            List<int> matchIndexes = new List<int>(count);
            int topPriority = 0;
            // visibleCards is already sorted, so matches are collected only while they share the
            // first match's priority. For example, matching cards scoring 305, 305 and 120 yield
            // the first two.
            for (int i = 0; i < count; i++)
            {
                CardBaseNode node = _nodeMap.get(visibleCards[i]);
                if (node.matchClear(handNode) && !node.beBuffLocked())
                {
                    if (matchIndexes.Count == 0)
                    {
                        topPriority = getPriorityAI(node);
                    }
                    else if (topPriority > getPriorityAI(node))
                    {
                        break;
                    }

                    matchIndexes.Add(i);
                    int num = -1;
                    if (node is CardNumNode numNode)
                    {
                        num = numNode.showNum;
                    }

                    print("桌面上第" + matchIndexes.Count + "个能匹配的:" + node.instanceID + "," + node.nodeType + "," + num);
                }
            }

            if (matchIndexes.Count > 0)
            {
                int matchInstanceID = visibleCards[matchIndexes[0]];
                // With several equal matches, eliminateCreator chooses one. If it returns null,
                // the first match is used.
                if (matchIndexes.Count > 1)
                {
                    eliminateCreator.ChangeData(this, matchIndexes, visibleCards, _nodeMap, handNode, infoCollection.InfoArray);
                    CardBaseNode matchNode = eliminateCreator.FindMatchCard();
                    if (matchNode != null)
                    {
                        matchInstanceID = matchNode.instanceID;
                    }
                }

                clickDeskCard(matchInstanceID);
                return;
            }

            // No match: foot-print rewards break, a spare card is drawn and turned as the hand
            // card, and a step passes with isSpare true.
            footBreakReward();
            OnSpareClick();
            turnSpareToHand();
            ChangeLoopCard(true);
        }

        /// <summary>
        /// Every draw breaks the streak. With an empty spare pile, the game ends as a loss.
        /// </summary>
        private void OnSpareClick()
        {
            print("点击备用牌");
            _streakController.BreakReward();
            if (_spareList.Count > 0)
            {
                // Records the spare click in the operation data used by target tasks.
                _cardRandom.clickSpareOperateDatas(true);
                handList.Insert(0, _spareList[0]);
                _spareList.remove(0);
                return;
            }

            GameResult(false);
        }

        /// <summary>
        /// Appends addNum spare cards of nodeType. Each one clones the scene spare entry at the
        /// current pile size, or the last spare card's data once the scene list is used up. For
        /// example, 4 spare cards and 10 scene entries clone entry 4. When needSpareAlgrithm is
        /// set, number cards get the CONNECT generator.
        /// </summary>
        public void addMoreCardToSpare(NodeType nodeType, int addNum, bool needSpareAlgrithm = false)
        {
            SList<CardNodeData> sp = _cardSceneData.getSpareNodeList();
            CardBaseNode[] newNodes = new CardBaseNode[addNum];
            for (int ii = 0; ii < addNum; ii++)
            {
                CardNodeData cardNodeData = null;
                if (_spareList.Count < sp.length())
                {
                    cardNodeData = sp.get(_spareList.Count).clone();
                }
                else
                {
                    cardNodeData = _nodeMap.get(_spareList.get(_spareList.length() - 1)).nodeData.clone();
                }

                cardNodeData.type = nodeType;
                cardNodeData.instanceID = createInstanceID();
                cardNodeData.position = CardNodePosition.Spare;
                CardBaseNode node = createNode(cardNodeData);
                initCard(node, CardNodePosition.Spare, -1);
                node.addSpareNodeInit();
                newNodes[ii] = node;
                if (needSpareAlgrithm && node is CardNumNode numNode)
                {
                    numNode.spareGenFunc = ConstData.SpareGenFunc.CONNECT;
                }
            }
        }

        /// <summary>
        /// Removes or damages one desk card and updates everything that depends on it. Jelly, time
        /// bomb and step bomb cards stay on the desk as changed cards, and every other type leaves
        /// it. Every path then checks the locker, the targets and the foot-print rule.
        /// </summary>
        private void RemoveVisibleCard(int InCardIndex)
        {
            CardBaseNode node = _nodeMap.get(InCardIndex);
            print("移除桌面牌: " + node.instanceID + "," + node.nodeType);
            switch (node.nodeType)
            {
                case NodeType.Jelly:
                    if (node is CardJellyNode jellyNode)
                    {
                        // A jelly with no cover layer left becomes a plain number card. Otherwise
                        // it only loses a layer.
                        if (!jellyNode.TesterCoverLayer())
                        {
                            node.nodeType = NodeType.Num;
                            print("多次消除牌变成普通牌");
                        }
                        else
                        {
                            print("多次消除牌消除一层");
                        }
                    }
                    break;
                case NodeType.TimeBomb:
                    if (node is CardTimeBombNode)
                    {
                        node.nodeType = NodeType.Num;
                        print("时间炸弹牌变成普通牌");
                    }
                    break;
                case NodeType.CardStepBomb:
                    node.nodeType = NodeType.Num;
                    // List.Remove with an int removes this ID by value, so later checks stop
                    // testing the bomb.
                    stepBombCards.Remove(InCardIndex);
                    print("步数炸弹牌变成普通牌");
                    break;
                default:
                    if (node.nodeType == NodeType.ExtraCard)
                    {
                        if (node is CardExtraCardBuffNode extraNode)
                        {
                            // The number of cards to add comes from the extra card's config
                            // lookup, and they are generated randomly.
                            int addCount = extraNode.getAddCardCountTester(Config);
                            genMoreCardFromDeskToSpare(addCount, ConstData.SpareGenFunc.RANDOM);
                        }
                    }
                    else if (node.nodeType == NodeType.BalloonPin)
                    {
                        // Clearing a balloon pin clears the balloon layer from every balloon card
                        // on the desk.
                        _desktopSets.forEach(instanceID => {
                            CardBaseNode testNode = _nodeMap.get(instanceID);
                            if (testNode is CardNumBalloonNode balloonNode)
                            {
                                balloonNode.clearBalloonTester();
                                print("移除气球层: " + balloonNode.instanceID + "," + balloonNode.nodeType);
                            }
                        });
                    }

                    if (node.nodeType != NodeType.Locker)
                    {
                        // Every removal except a locker's is recorded as operation data for target
                        // tasks.
                        _cardRandom.clearOperateData(node.nodeType, node, true);
                    }

                    visibleCards.Remove(InCardIndex);
                    _desktopSets.remove(InCardIndex);
                    lastDeskCount--;
                    // When the node reports a mouse on elimination, cards are added to the spare
                    // pile.
                    if (node.checkEliminateMouseTester())
                    {
                        mouseAddSpare();
                    }

                    // The cards beneath are read so they can be uncovered below.
                    IntSet bottomNodes = _nodeMap[InCardIndex].nodeData.bottomNodes;

                    _levelChestTvPart.checkRefreshTennisTester(node, hQuestPart);
                    // MoveDeskTable does nothing in this class, but subclasses can override it.
                    MoveDeskTable();
                    // Each card beneath loses this card from its upNodes and is offered as a newly
                    // visible card. Its flag stays set until all of them are processed, so
                    // siblings revealed in the same removal are left out of the fake-random
                    // candidates.
                    bottomNodes.forEach(insID => {
                        CardBaseNode bottomNode = _nodeMap.get(insID);
                        bottomNode.IsJustBeEliminate = true;
                        bottomNode.nodeData.upNodes.remove(InCardIndex);
                        AddVisibleCard(bottomNode, false);
                    });
                    bottomNodes.forEach(insID => {
                        _nodeMap.get(insID).IsJustBeEliminate = false;
                    });
                    break;
            }

            checkMatchLocker(node);
            CheckFinishTarget();
            checkFootRule();
        }

        /// <summary>
        /// Notifies foot-print cards (buff 8) that are isTopOnly that the streak continued.
        /// </summary>
        private void footContinueClick()
        {
            _desktopSets.forEach(instanceID => {
                CardBaseNode node = _nodeMap.get(instanceID);
                if (node != null && node.isTopOnly() && node.hasBuff(8))
                {
                    node.footContinueClick();
                }
            });
        }

        /// <summary>
        /// Notifies the same isTopOnly buff 8 cards that the streak broke.
        /// </summary>
        private void footBreakReward()
        {
            _desktopSets.forEach(instanceID => {
                CardBaseNode node = _nodeMap.get(instanceID);
                if (node != null && node.isTopOnly() && node.hasBuff(8))
                {
                    node.footBreakReward();
                }
            });
        }

        /// <summary>
        /// Unlike the two methods above, this one uses isTop to choose which buff 8 cards update.
        /// </summary>
        private void clearCatFootPrints()
        {
            _desktopSets.forEach(instanceID => {
                CardBaseNode node = _nodeMap.get(instanceID);
                if (node != null && node.isTop() && node.hasBuff(8))
                {
                    node.changeBuffByStreak();
                }
            });
        }

        /// <summary>
        /// When every isTopOnly desk card carries buff 8, the buff is removed from all of them. A
        /// single isTopOnly card without buff 8 cancels this, and an empty desk returns at once.
        /// </summary>
        private void checkFootRule()
        {
            if (_desktopSets.Count == 0)
            {
                return;
            }

            bool onlyFoot = true;
            SList<CardBaseNode> footNodes = new SList<CardBaseNode>();
            _desktopSets.forEach(instanceID => {
                CardBaseNode node = _nodeMap.get(instanceID);
                if (node != null && node.isTopOnly())
                {
                    if (!node.hasBuff(8))
                    {
                        onlyFoot = false;
                        // This return only skips the current node inside the lambda. onlyFoot
                        // stays false.
                        return;
                    }

                    footNodes.add(node);
                }
            });

            if (onlyFoot)
            {
                print("所有猫脚印变成普通牌");
                for (int i = 0; i < footNodes.Count; i++)
                {
                    footNodes[i].removeBuff(8);
                }
            }
        }

        /// <summary>
        /// Called after each card leaves the desk, before the cards beneath are uncovered.
        /// </summary>
        protected virtual void MoveDeskTable()
        {
        }


        /// <summary>
        /// Clears pairs of visible CheeseM and CHeese cards that share a match group, without using
        /// the hand card. Returns true if at least one pair was cleared.
        /// </summary>
        private bool CheckMatchCard()
        {
            if (feMaleCheese.Count > 0 && maleCheese.Count > 0)
            {
                bool isFindMatch = false;
                for (int i = 0; i < feMaleCheese.Count; i++)
                {
                    int matchGroup = ((CardMatchNode)_nodeMap.get(feMaleCheese[i])).getMatchGroup();
                    for (int j = 0; j < maleCheese.Count; j++)
                    {
                        int matchGroup2 = ((CardMatchNode)_nodeMap.get(maleCheese[j])).getMatchGroup();
                        if (matchGroup == matchGroup2)
                        {
                            print("找到匹配牌");
                            isFindMatch = true;
                            RemoveVisibleCard(feMaleCheese[i]);
                            RemoveVisibleCard(maleCheese[j]);
                            feMaleCheese.RemoveAt(i);
                            maleCheese.RemoveAt(j);
                            break;
                        }
                    }
                }

                return isFindMatch;
            }

            return false;
        }

        /// <summary>
        /// Only the first call reports. It passes the win flag, the spare cards left, the desk
        /// cards left and the clovers collected.
        /// </summary>
        private void GameResult(bool InResult)
        {
            if (isFinished)
            {
                return;
            }

            isFinished = true;
            

            gameoverallback.Invoke(new ResultInfo(InResult, _spareList.Count, lastDeskCount, cloverCount));
        }



        /// <summary>
        /// 检查是否有符合的任务
        /// </summary>
        public void CheckFinishTarget(bool isUndo=false)
        {
            bool isFail = false;
            if (targetState.Contains(false))
            {
                for (int i = 0; i < targetState.Length; i++)
                {
                    if (targetState[i] == false || isUndo)
                    {
                        GTaskConfig config = (GTaskConfig)TaskConfig.get(Config.targetTask[i]);
                        // A missing task config stops the check without any result.
                        if (config == null)
                            return;
                        if (config.args[0] == 137)
                        {
                            // A target whose first arg is 137 is met once no desk cards remain,
                            // and that also arms the loss path below.
                            if (lastDeskCount == 0)
                            {
                                isFail = true;
                                targetState[i] = true;
                            }
                        }
                        else
                        {
                            // Other targets are judged by hQuestPart from the recorded operation
                            // data.
                            GTaskData data = hQuestPart.checkGameLevelTask(Config.targetTask[i], _cardRandom.gameOpretaDatas);
                            targetState[i] = data.isComplete();
                            if (targetState[i])
                            {
                                //保证没有固定牌局保护的当前关卡胜利之后，后续就要恢复纯随机了
                                if(config.args[0]==121||config.args[0]==139)
                                    _cardSceneData.DeskPureRandom = false;
                            }
                        }
                    }
                }
            }

            // With no target tasks, this check already passes, so the first removal wins the game.
            if (targetState.Contains(false))
            {
                if (isFail)
                {
                    //所有消除牌消除完了，但是不符合目标条件，测试就当输了
                    GameResult(false);
                    return;
                }

                return;
            }

            GameResult(true);
        }

        /// <summary>
        /// 连击额外奖励
        /// </summary>
        /// <param name="InCount"></param>
        public void AddStreakClover(int InCount)
        {
            cloverCount += InCount;
        }

        
        /// <summary>
        /// 连击额外奖励克隆牌
        /// </summary>
        /// <returns></returns>
       CardBaseNode makeStreakSpareNode(int streakRewardType, int instanceID = -1, int posIndex = -1) 
        {
            // Creates a streak reward card. Type 2 clones the first spare card as a number card
            // and type 3 clones it as a big card, and both go to the spare pile. Types 4 to 6
            // clone the card with instanceID as a rocket placed on the desk.
            CardNodeData data = null;
            // The ID is made before the switch, so the rocket's cover links can use it.
            int insId = createInstanceID();
            switch (streakRewardType){
                case 2:
                    data = _nodeMap[(spareLastIndex)].nodeData.clone();
                    data.type = NodeType.Num;
                    break;
                case 3:
                    data = _nodeMap[(spareLastIndex)].nodeData.clone();
                    data.type = NodeType.Big;
                    break;
                case 4:
                case 5:
                case 6:
                    CardBaseNode node = _nodeMap[(instanceID)];
                    data = node.nodeData.clone();
                    data.type = NodeType.Rocket;
                    
                    // The cards beneath are told the new rocket covers them, and then that the
                    // replaced card no longer does.
                    data.bottomNodes.forEach(insID => 
                    {
                        _nodeMap[insID].backCoveredCard(insId); 
                    });
                    data.bottomNodes.forEach(insID => 
                    {
                        _nodeMap[insID].removeCoveredCard((node.instanceID)); 
                    });
                    break;
            }
            
            data.instanceID = insId;
            CardBaseNode newNode = createNode(data);

            // posIndex follows addCard's spare rule. Rockets always go into _desktopSets.
            initCardByReward(newNode, (data.type==NodeType.Rocket)? CardNodePosition.Destop : CardNodePosition.Spare, posIndex);

            return newNode;

        }

        /// <summary>
        /// Starts the node at the Reward position, then places it in its real pile and sets
        /// cardPosition to that pile.
        /// </summary>
        private void initCardByReward(CardBaseNode node, CardNodePosition position, int index)
        {
            node.initPosition(CardNodePosition.Reward);
            _nodeMap.put(node.instanceID, node);

            addCard(node, position, index);
            node.cardPosition = position;
        }

        /// <summary>
        /// 添加奖励牌到备用牌组
        /// </summary>
        /// <param name="InRewardType">类型</param>
        /// <param name="InCount">数量</param>
        public void AddRewardCard(int InRewardType, int InCount)
        {
            for(int ii = 0; ii < InCount; ii++)
            {
                CardBaseNode newNode = makeStreakSpareNode(InRewardType, -1, -1);
                InsertRandomSpare(newNode);
            }
        }

        /// <summary>
        /// Only when there are more than 3 spare cards, it moves the new card to the slot of a
        /// random card from index 2 onward. The cards from that slot on are shifted away from the
        /// main pile first. For example, if the slot at index 3 is chosen for a new card at index
        /// 5, the card moves to 3 and the old cards at 3 and 4 move one later.
        /// </summary>
        private void InsertRandomSpare(CardBaseNode insertNode)
        {
                if (_spareList.length() >3)
                {
                    IntList intList = new IntList();
                    for (int i = 2; i < _spareList.length(); i++)
                    {
                        if (_spareList[i] != insertNode.instanceID)
                        {
                            intList.add(_spareList[i]);
                        }
                    }
                    int index = MathUtils.randomRange(0, intList.length());
                    CardBaseNode randomNode = _nodeMap[intList.get(index)];
                    if (randomNode.instanceID != insertNode.instanceID)
                    {
                        //移动一下
                        int startPost = _spareList.indexOf(randomNode.instanceID);

                        // The new card takes over the chosen card's end position before the others
                        // shift.
                        insertNode.spareEndPos = randomNode.spareEndPos;

                        for (int i = startPost; i < _spareList.Count; i++)
                        {
                            if (_spareList.get(i) != insertNode.instanceID)
                            {
                                _nodeMap.get(_spareList.get(i)).moveFarAwayFromMain(i);
                            }

                        }

                        int insertNowIndex = _spareList.indexOf(insertNode.instanceID);
                        _spareList.remove(insertNowIndex);
                        _spareList.insert(startPost, insertNode.instanceID);
                    }
                }
        }

        /// <summary>
        /// 网球消除牌
        /// </summary>
        /// <returns></returns>
        public CardBaseNode eliminateByTennis()
        {
            SList<CardBaseNode> resultNodes = new SList<CardBaseNode>();
            _desktopSets.forEach(instanceID => {
                CardBaseNode tryNode = _nodeMap.get(instanceID);
                if (tryNode!=null && tryNode.canBeTennisKill())
                {
                    resultNodes.add(tryNode);
                }
            });

            if (resultNodes.length() > 0)
                return resultNodes[MathUtils.randomInt(resultNodes.length())];

            return null;
        }


        /// <summary>
        /// 网球消除牌
        /// </summary>
        public void eliminateByTennis(CardBaseNode node)
        {
            Debug.LogError("网球砸到:" + node.instanceID);
            RemoveVisibleCard(node.instanceID);
        }

        /// <summary>
        /// 随机找已经开出的不加踩的桌面牌
        /// </summary>
        public CardBaseNode randomOneDesktopCardByBuff(int excludeInstanceID, int excludeBuffID)
        {
            SList<CardBaseNode> cardBaseNodeSList = new SList<CardBaseNode>();
            _desktopSets.forEachS(testInstanceID =>
            {
                CardBaseNode cardBaseNode = _nodeMap.get(testInstanceID);
                
                if (cardBaseNode != null && cardBaseNode.isTop() && cardBaseNode is CardNumNode && cardBaseNode.instanceID != excludeInstanceID && !cardBaseNode.hasBuff(8) && !cardBaseNode.hasBuff(excludeBuffID)&&!cardBaseNode.FirstAddBuff)
                {
                    cardBaseNodeSList.add(cardBaseNode);
                }
            });
            if (cardBaseNodeSList.size() != 0)
                return cardBaseNodeSList.get(MathUtils.randomRange(0, cardBaseNodeSList.size()));

            return null;
        }

        

        
        /// <summary>
        /// 是否可抽中可收集卡片
        /// </summary>
        /// <param name="cardNumNode"></param>
        /// <returns></returns>
        public virtual bool IsLeftCard(CardNumNode cardNumNode)
        {

            return false;
        }

        /// <summary>
        /// Returns 0 only when the spare list is null, and otherwise its size.
        /// </summary>
        public int getSpareCardCount()
        {
            if (this._spareList == null)
            {
                return 0;
            }

            return this._spareList.Count;
        }
 

        /// <summary>
        /// All of this class's logs go through here and appear only when BaseSetting.needPrintCard
        /// is on. The Debug.LogError calls bypass it.
        /// </summary>
        public void print(string str)
        {
            if (BaseSetting.needPrintCard)
                Ctrl.print(str);
        }
    }
}
