/*
 * Rebuilds a card level from a saved record after the game restarts, instead of dealing it fresh
 * from the level config. The coroutine initAllCard reads the record through HGameC.cardRestore and
 * builds the spare cards, then the hand cards, then the desktop cards. A desktop card is any
 * recorded node that is neither placed in nor listed for the spare or hand. It then sets up traps
 * and the instance-id maker. The coroutine cardStartAnim runs afterwards and works on the scene's
 * desktop set, spare list and hand list: it puts desktop and spare cards in place, waits, flips
 * the cards that should face up, and moves the hand cards home. If the record cannot be rebuilt,
 * the error is logged and BackToHall is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.EnumDeclare;
using hotfix;

/// <summary>
/// 断网恢复启动 卡牌场景 
/// 从存档中获取数据 
/// </summary>
public class CardRestoreScene : NormalCardScene
{
    /// <summary>
    /// Desktop card data kept by initAllCard after filtering, already marked Destop and carrying
    /// the recorded type and params.
    /// </summary>
    private SList<CardNodeData> _desktopNodeList;
    
    
    /// <summary>
    /// Adds no setup of its own; all the work starts in initAllCard.
    /// </summary>
    public CardRestoreScene(GMapLevelConfig config, UnityEngine.Transform parenTransform) : base(config, parenTransform)
    {
    }

    // 初始化场景
    protected override IEnumerator initAllCard()
    {
        // Yields once before any card is built, so the rebuild begins on the next coroutine step.
        yield return null;
        
        //如果有重折机会 则自动折叠一定数量的手牌
        if (IsHandCardFold)
        {
            // 获取副牌数据
            var cardAllDatas = new SList<CardNodeData>();
            var spareDatas = _cardSceneData.getSpareNodeList();
            // Example with HandCardMaxFoldNum 3: 10 spares give 3, so indexes 0..3 are taken and
            // HandCardFoldIndex becomes 4. With 3 spares the result is 2 (Count - 1), so indexes
            // 0..2 are taken and the index becomes 3. With no spares the result is -1, nothing is
            // taken and the index is 0.
            var spareFoldNum = spareDatas.Count > HandCardMaxFoldNum
                ? HandCardMaxFoldNum
                : spareDatas.Count - 1;
            
            for (var i = 0; i <= spareFoldNum; i++)
            {
                var spareData = spareDatas.get(i);
                cardAllDatas.add(spareData);
            }
            
            // Points one past the last spare index the loop took.
            HandCardFoldIndex = spareFoldNum + 1;
        }
        
        // Any exception while building spare, hand or desktop cards, traps or the index maker
        // lands in the catch below. Cards created before the failure are not removed there.
        try
        {
            // 获取记录中牌的数量
            var cardNodeMap = HGameC.cardRestore.GetCardNodeMap();
            var spareNodeDataList = HGameC.cardRestore.GetSpareList();
            // Uses GetHandList instead of the raw record list, so the card above a chain card and
            // the slot card also count as hand cards in the desktop filter below.
            var handNodeDataList = GetHandList();
            // 获取恢复牌堆数据
            var desktopNodeList = new SList<CardNodeData>();
            // 初始化副牌
            InitRestoreSpareCard(spareNodeDataList);
            // 初始化手牌
            initRestoreHandCard(handNodeDataList);
            //初始化桌面牌
            foreach (var item in cardNodeMap)
            {
                var nodeData = item.Value;
                // Excludes a node both by its recorded position and by membership in the spare and
                // hand id lists. An upper card that GetHandList added for a chain card therefore
                // never becomes a desktop card, even if its recorded position is desktop.
                if (nodeData.cardPosition != (int)CardNodePosition.Spare
                    && nodeData.cardPosition != (int)CardNodePosition.Hand
                    && !spareNodeDataList.Contains(nodeData.instanceId)
                    && !handNodeDataList.Contains(nodeData.instanceId))
                {
                    // 整理桌面牌数据
                    // 从存档和本关配置的数据列表中 获得牌堆中的牌数据
                    var data = (CardNodeData) _cardSceneData.getNodeDataMap().@get(nodeData.instanceId) ??
                               new CardNodeData {instanceID = nodeData.instanceId};
                    // Config data is preferred; an id unknown to the config gets a bare
                    // CardNodeData with only its instance id. Either way, position and type come
                    // from the record.
                    data.position = CardNodePosition.Destop;
                    data.type = (NodeType) (short)nodeData.nodeType;
                    // Recorded params replace the config params only when the record has them.
                    if (nodeData.nodeParams !=null)
                    {
                        data.nodeParams =nodeData.nodeParams;
                    }
                    desktopNodeList.add(data);
                }
            }
            // Kept before initRestoreDesktopCard runs.
            _desktopNodeList = desktopNodeList;
            // 初始化桌面牌
            initRestoreDesktopCard(desktopNodeList,handNodeDataList,spareNodeDataList);
            // 初始化陷阱
            
            initSceneTrap();
            // The new IndexMaker is seeded with the instance-id index stored in the record, so id
            // generation continues from the saved state.
            var index = HGameC.cardRestore.GetInstanceIdIndex();
            _indexMaker = new IndexMaker(index);
        }
        catch (Exception e)
        {
            // Logs the level number with the exception, then hands control back through
            // BackToHall.
            Ctrl.errorLog($"关卡{_config.level}关，卡牌恢复出现错误："+e);
            // 记录解析出问题 则清除错误数据
            HGameC.cardRestore.BackToHall();
            
        }

        // A final yield so the coroutine ends one step after the scene is built.
        yield return null;
    }
    
    //获取手牌 锁链 特殊处理
    private List<int> GetHandList()
    {
        // Keeps record order without duplicates. For each chain card, the card above it is
        // inserted just before the chain card.
        var nodeDataList = new List<int>();
        var handDataList = HGameC.cardRestore.GetHandList();
        for (var i = 0; i < handDataList.Count; i++)
        {
            var instanceId = handDataList[i];
            // The recorded node must be a CardRestoreNodeData. The config node is read by the same
            // id.
            var data = HGameC.cardRestore.GetRecordNodeData(instanceId) as CardRestoreNodeData;
            var nodeData = (CardNodeData) _cardSceneData.getNodeDataMap().get(instanceId);
            // 如果是锁链卡牌 需要将上面的牌加入
            if (data.nodeType == (int) NodeType.ChainNodeType)
            {
                // The upper card's id is the first config param plus one. For example,
                // nodeParams[0] = 5 puts id 6 in the list ahead of the chain card.
                var upCardInstanceId = nodeData.nodeParams[0] + 1;
                if (!nodeDataList.Contains(upCardInstanceId))
                {
                    nodeDataList.Add(upCardInstanceId);
                }
            }

            // Skips an id that is already present, for example one added earlier as the upper card
            // of another chain card.
            if (!nodeDataList.Contains(instanceId))
            {
                nodeDataList.Add(instanceId);
            }
        }
        
        // 插槽instanceId
        if (HGameC.cardRestore.GetMemento.SlotInstanceId > 0)
        {
            // The slot card is appended last and only for a positive id. Unlike the entries above,
            // it is not checked for duplicates.
            nodeDataList.Add(HGameC.cardRestore.GetMemento.SlotInstanceId);
        }
        
        return nodeDataList;
    }


    //初始化恢复副牌
    private void InitRestoreSpareCard(List<int> spareList)
    {
        // Builds each recorded spare id in record order and places it in the spare position.
        for (var i = 0; i < spareList.Count; i++)
        {
            var instanceId = spareList[i];
            // 取得节点数据
            var data = (CardNodeData) _cardSceneData.getNodeDataMap().@get(instanceId);
            var nodeData = HGameC.cardRestore.GetRecordNodeData(instanceId);
            // An id missing from the config is built from a clone of the config's first spare
            // card. A recorded type of 0 becomes a number card; any other value is used as the
            // type.
            if (data == null)
            {
                data = _cardSceneData.getSpareNodeList().get(0).clone();
                data.instanceID = instanceId;
                if ((short) nodeData.nodeType == 0)
                {
                    data.type = NodeType.NumberNodeType;
                }
                else
                {
                    data.type = (NodeType) (short) nodeData.nodeType;
                }
            }
            
            data.position = CardNodePosition.Spare;
            CardBaseNode node;
            // The switch uses the recorded type, not data.type, so a config type never picks the
            // branch.
            var type = (NodeType) (short) nodeData.nodeType;
            
            switch (type)
            {
                case NodeType.JokerPlusNodeType:
                case NodeType.JokerMinusNodeType:
                case NodeType.JokerNodeType:
                    // All three joker kinds become one JokerNodeType node that is face-down and
                    // clickable. The colour argument tells them apart: a plain joker uses its
                    // recorded originalNum, the plus joker uses 1 and the minus joker uses 2.
                    data.initNum = -1;
                    data.initNumBig = -1;
                    data.type = NodeType.JokerNodeType;
                    node = createNode(data);
                    node.showCardBack(HGameC.card.CardBackPath);
                    node.CanClick = true;

                    var jokerSpareNode = (CardJokerNode) node;
                    if (type == NodeType.JokerNodeType)
                    {
                        jokerSpareNode.changeColor(nodeData.originalNum);
                    }
                    else
                    {
                        jokerSpareNode.changeColor(type == NodeType.JokerPlusNodeType ? 1 : 2);
                    }

                    break;
                // An unknown card drops its number the same way as a joker and is shown face-down
                // and clickable, but keeps its type.
                case NodeType.UnknownNodeType:
                   data.initNum = -1;
                   data.initNumBig = -1;
                   node = createNode(data);
                   node.showCardBack(HGameC.card.CardBackPath);
                   node.CanClick = true;
                   break;
                default:
                   node = createNode(data);
                   break;
            }

            // Registers the node as a spare card; -1 is passed as the last argument for every
            // restored card in this class.
            initCard(node, CardNodePosition.Spare, -1);
            // Each spare is moved to the front of its parent's children, so the last spare built
            // ends up first in the hierarchy.
            node.transform.SetAsFirstSibling();
        }
    }

    //初始化恢复手牌
    private void initRestoreHandCard(List<int> handList)
    {
        // Same steps as the spare loop, for hand ids from GetHandList. Here a missing config entry
        // takes its type straight from the record, with no 0-to-number mapping, and unknown cards
        // are not handled separately.
        for (var i = 0; i < handList.Count; i++)
        {
            var instanceId = handList[i];
            var nodeData = (CardNodeData)_cardSceneData.getNodeDataMap().get(instanceId);
            var data = HGameC.cardRestore.GetRecordNodeData(instanceId);
            if (nodeData == null)
            {
                // Fallback template, again a clone of the first config spare card.
                nodeData = _cardSceneData.getSpareNodeList().get(0).clone();
                nodeData.instanceID = instanceId;
                nodeData.type = (NodeType) (short) data.nodeType;
            }
            nodeData.position = CardNodePosition.Hand;
            var type = (NodeType) (short) data.nodeType;
            CardBaseNode node;
            switch (type)
            {
                case NodeType.JokerPlusNodeType:
                case NodeType.JokerMinusNodeType:
                case NodeType.JokerNodeType:
                    nodeData.initNum = -1;
                    nodeData.initNumBig = -1;
                    nodeData.type = NodeType.JokerNodeType;
                    node = createNode(nodeData);
                    node.showCardBack(HGameC.card.CardBackPath);
                    node.CanClick = true;
                    
                    var jokerNode = (CardJokerNode) node;
                    if (type == NodeType.JokerNodeType)
                    {
                        jokerNode.changeColor(data.originalNum);
                    }
                    else
                    {
                        jokerNode.changeColor(type == NodeType.JokerPlusNodeType ? 1 : 2);
                    }

                    break;
                // Other types use config data. A config ChainLockNodeType is first replaced by the
                // recorded type, so a card that was mid-removal when the app closed is rebuilt as
                // what the record says it is.
                default:
                    // 兼容未知牌，增加移除牌时 手机退出程序了 下次进来手牌数据错误问题
                    if (nodeData.type == NodeType.ChainLockNodeType)
                    {
                        // 如果是锁链牌 用下层的数据覆盖
                        nodeData.type = (NodeType) (short) data.nodeType;
                    }
                    node = createNode(nodeData);
                    break;
            }
            // Registers the node as a hand card.
            initCard(node, CardNodePosition.Hand, -1);
        }
    }

    /// <summary>
    /// Builds the desktop cards that are still in play and rebuilds which cards cover them, using
    /// the hand and spare id lists to leave those cards out.
    /// </summary>
    private void initRestoreDesktopCard(SList<CardNodeData> nodeDataList, List<int> handList, List<int> spareList)
    {
        for (var i = 0; i < nodeDataList.length(); i++)
        {
            var nodeData = nodeDataList.get(i);
            var recordData = HGameC.cardRestore.GetRecordNodeData(nodeData.instanceID);
            CardBaseNode node= null;
            // A desktop id with no record stops the loop and calls BackToHall. Desktop cards built
            // so far stay in place.
            if (recordData == null)
            {
                HGameC.cardRestore.BackToHall();
                return;
            }
            // Cards recorded as disposed or eliminated are not built at all.
            if (!recordData.IsDisposed && !recordData.IsEliminate)
            {
                var type = (NodeType) (short)recordData.nodeType;

                switch (type)
                {
                    case NodeType.JokerNodeType:
                    case NodeType.JokerMinusNodeType:
                    case NodeType.JokerPlusNodeType:
                        // Desktop jokers use createNode with config numbers and no card back,
                        // unlike spare and hand jokers. Colours follow the same 1 (plus) and 2
                        // (minus) rule.
                        nodeData.type = NodeType.JokerNodeType;
                        nodeData.position = CardNodePosition.Destop;
                        node = createNode(nodeData);
                        var numNodeJoker = (CardJokerNode) node;
                        
                        if (type == NodeType.JokerNodeType)
                        {
                            numNodeJoker.changeColor(recordData.originalNum);
                        }
                        else
                        {
                            numNodeJoker.changeColor(type == NodeType.JokerPlusNodeType ? 1 : 2);
                        }

                        break;
                    case NodeType.LockerNodeType:
                        // A locker whose recorded state is complete is skipped; continue moves to
                        // the next card in the for loop.
                        if (recordData.LockerNode != null && recordData.LockerNode.CheckIsComplete())
                        {
                            continue;
                        }
                        node = createRestoreNode(nodeData);
                        break;
                    default:
                        node = createRestoreNode(nodeData);
                        break;
                }

                if (node != null)
                {
                    // Recorded number and suit override config values only when they are above -1.
                    if(node is CardNumNode numNode)
                    {
                        if (recordData.initNum > -1)
                        {
                            nodeData.initNum = recordData.initNum;
                        }

                        if (recordData.initSuit > -1)
                        {
                            numNode.InitSuit = recordData.initSuit;
                        }
                    }
                    // 重置上层节点列表
                    node.nodeData.upNodes.clear();
                    // Keeps only covering ids that are not in the spare or hand lists and pass
                    // CheckUpNodes.
                    foreach (var id in recordData.UpNodes)
                    {
                        if (!spareList.Contains(id) && !handList.Contains(id) && CheckUpNodes(id))
                        {
                            node.nodeData.upNodes.add(id);
                        }
                    }

                    // A card with nothing left above it that would not show its face by itself is
                    // marked face-up in the record, so desktopRestore flips it later.
                    if (node.nodeData.upNodes.Count == 0 && !node.nodeData.initNeedShow && !recordData.IsFront)
                    {
                        recordData.IsFront = true;
                    }

                    initCard(node, CardNodePosition.Destop, -1);
                }
            }
        }
    }

    // 检查上层节点是否合法
    private bool CheckUpNodes(int instanceId)
    {
        // Accepts an upper card only if it has a record, is not a completed locker, and is neither
        // disposed nor eliminated.
        var upData = HGameC.cardRestore.GetRecordNodeData(instanceId);
        if (upData == null )
        {
            return false;
        }
        if (upData.nodeType == (int)NodeType.LockerNodeType && upData.LockerNode != null &&upData.LockerNode.CheckIsComplete())
        {
            return false;
        }

        if (upData.IsDisposed || upData.IsEliminate)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// 恢复动画 布局动画效果
    /// </summary>
    protected override IEnumerator cardStartAnim() //恢复动画 布局动画效果
    {
        // Desktop and spare cards are placed first. Flips start after the wait, and hand cards
        // move last, just before the hand-restore event.
        DesktopRestorePosition();
        spareOriginalPosReset();
        //0.5秒是卡牌恢复到原始位置的时间
        yield return wait05;
        desktopRestore(_desktopSets);
        handOriginalPosReset();
    }

    //桌面牌位置恢复
    private void DesktopRestorePosition()
    {
        try
        {
            // Two passes over the set: every card's position and rotation is set before any card
            // gets RestoreBeforeMoveIn. Exceptions here are logged and handled the same way as in
            // initAllCard.
            _desktopSets.forEach(
                instanceID =>
                {
                    var node = _nodeMap.@get(instanceID);
                    node.RestoreSetPosition();
                    node.resetRotateRotation();
                }
            );

            _desktopSets.forEach(
                instanceID => { _nodeMap.@get(instanceID).RestoreBeforeMoveIn(); }
            );
        }
        catch (Exception e)
        {
            Ctrl.errorLog($"关卡{_config.level}关，卡牌恢复出现错误："+e);
            // 记录解析出问题 则清除错误数据
            HGameC.cardRestore.BackToHall();
            
        }
        
    }
    /// <summary>
    /// 翻牌恢复
    /// </summary>
    /// <param name="cardSet">需要恢复翻牌的牌集合</param>
    /// <param name="muteSound">是否静音</param>
    private void desktopRestore(IntSet cardSet, bool muteSound = false)
    {
        // The muteSound argument defaults to false and is applied to each flipped card.
        foreach (var instanceId in cardSet)
        {
            var node = _nodeMap.@get(instanceId);
            var data = HGameC.cardRestore.GetRecordNodeData(node.instanceID);
            if (node != null)
            {
                // A card flips to its face if the record marks it face-up or its data asks to be
                // shown at start.
                if (data.IsFront || node.nodeData.initNeedShow)
                {
                    //如果是正面，调用翻牌正面的函数
                    if (node is CardNumNode numNode)
                    {
                        // 翻牌效果中不会计算卡面 所以这里是数据是对的 表现是错的
                        // 翻牌前人为手动去出buff图标后 恢复会出现问题 这里需要特殊处理下
                        if (data.HasBuff ==null ||!data.HasBuff.ContainsKey((int)BuffType.HighLight))
                        {
                            // The number value is restored before the flip, because the flip does
                            // not recompute the face, unless the record holds a HighLight buff.
                            numNode.restoreNumValue();
                        }
                    }
                    
                    node.MuteSound = muteSound;
                    node.restoreTurnBackToFront(
                        () =>
                        {
                            // After the flip, every card that is not a plain number card plays its
                            // shake animation.
                            if (node.nodeType!=NodeType.NumberNodeType)
                            {
                                node.playShakeBFAnim();
                            }
                        }
                        );
                }
            }
        }
    }

    /// <summary>
    /// 副牌位置还原
    /// </summary>
    protected void spareOriginalPosReset() //副牌位置恢复
    {
        // Spares are spaced leftward from the centre: x = centre.x - SUB_CARD_SPACE_F * i. For
        // example, with i = 2 the card sits two spacings left of the centre. The target is saved
        // in spareEndPos and applied at once.
        for (var i = 0; i < _spareList.Count; i++)
        {
            var node = _nodeMap.@get(_spareList.get(i));
            var x = CardResource.SPARE_NODE_CENTER_VECTOR3.x - CardResource.SUB_CARD_SPACE_F * i;
            node.spareEndPos = new UnityEngine.Vector3(x, CardResource.SPARE_NODE_CENTER_VECTOR3.y);
            node.transform.localPosition = node.spareEndPos;
        }
    }
    
    /// <summary>
    /// 手牌位置还原
    /// </summary>
    private void handOriginalPosReset() //手牌位置恢复
    {
        // For each hand card, the number is restored only when the record's isInitNum is set, and
        // then the card is moved to the hand.
        for(var i = 0; i < _handList.Count; i++)
        {
            var node = _nodeMap.@get(_handList.get(i));
            var data = HGameC.cardRestore.GetRecordNodeData(_handList.get(i));
            var numNode = node as CardNumNode;
            if(numNode != null)
            {
                if(data.isInitNum)
                {
                    numNode.restoreNumValue();
                }
            }
            node.restoreToHand();
        }
        // Sent once, after every hand card has been restored.
        _hme.dispatch(CardSceneEvent.RestoreHandCard);
    }
}
