/*
 * Handles the special-card mechanics of the card scene. It covers the last-card-winner check and
 * its reward, the operation log, trap nodes that catch desktop cards, mirror cards rebuilt from
 * another card, plus/minus arrow cards that fly onto a hand card, the three-step bow-and-arrow
 * elimination, and several activity parts that are created only for certain level types. Every
 * method works on the scene's shared collections: _nodeMap maps instance IDs to nodes, and
 * _desktopSets, _handList and _spareList hold IDs, with the top hand card at the end of _handList.
 * Each Init method must run before its matching Check or Get call, and each Dispose method clears
 * its part back to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using DG.Tweening;
using Spine.Unity;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;
using TriPeaks.Main.Data;
using TriPeaks.Data.Main.Activity;
using TriPeaks.EnumDeclare.Activity;
using TriPeaks.Data.Card;
using TriPeaks.Main.UIExtern;
using TriPeaks.Main.Card;
using hotfix;

public partial class CardSceneBase
{
    /// <summary>
    /// Read-only timing value of 0.8 shared across the partial class.
    /// </summary>
    private static readonly float TICKET_MOVE_TIME_F = 0.8f;

    //消除记录
    private class StreakLogRecord
    {
        public int stage;
        public int num;
        public int streakCount;
        public int passCardNum;
        /// <summary>
        /// Formats the four fields as a comma-separated record ending in a semicolon, so records
        /// can be appended back to back; for example stage 2, num 5, streakCount 3, passCardNum 10
        /// gives "2,5,3,10;".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3};", stage, num, streakCount, passCardNum);
        }
    }

    /// <summary>
    /// 手牌节点层
    /// </summary>
    private Transform _handTrans;

    /// <summary>
    /// 绝杀初始化
    /// </summary>
    private void InitLastCardWinner()
    {
        // Both save keys are reset to "0" at level start, so a flag or reward written by
        // CheckLastCardWinner in an earlier level is not read again.
        HGameC.playerSave.setString(ConstData.IF_LAST_CARD_WINNER, "0");
        HGameC.playerSave.setString(ConstData.LAST_CARD_WINNER_REWARD, "0");
        // The feature opens only when the player's level has reached GGlobal.lastCardWinnerLevel
        // and the level type is not ChestWatch.
        _lastCardWinnerOpen = _hme.hrole.getHPartData().levelLevel >= GGlobal.lastCardWinnerLevel && _config.useType != (int)EnumLevelType.ChestWatch;
        if (_lastCardWinnerOpen)
        {
            // The part exists only while the feature is open; CheckLastCardWinner returns on
            // !_lastCardWinnerOpen before it touches the part.
            _lastCardWinnerPart = new LastCardWinnerPart();
            _lastCardWinnerPart.Init();
        }
        //星座挑战最后阶段开启绝杀功能
        if (_config.useType == (int)EnumLevelType.StarLevekDevil)
        {
            // In this level type the trigger is armed only at the last stage. For example, with a
            // levelArray of length 3 the stage must be at least 2.
            int stage = _hme.constellChallenge.getLevelStage(_config.level);
            _triggerLastCardWinner = stage >= _config.levelArray.Length - 1;
        }
        else
        {
            // Every other level type is armed from the start.
            _triggerLastCardWinner = true;
        }
    }

    /// <summary>
    /// 绝杀结束
    /// </summary>
    private void DisposeLastCardWinner()
    {
        // Disarms the trigger before the part is released, so a later CheckLastCardWinner cannot
        // fire.
        _triggerLastCardWinner = false;
        if (_lastCardWinnerPart != null)
        {
            _lastCardWinnerPart.Dispose();
        }
        _lastCardWinnerPart = null;
    }

    /// <summary>
    /// 绝杀GM
    /// </summary>
    public void LastCardWinnerGM(int number)
    {
        // This debug path skips the open and armed flags and never disarms or writes the save
        // keys, so it can fire again on each call.
        if (_lastCardWinnerPart != null)
        {
            _lastCardWinnerPart.SetGMMatchValue(number);
            if (_lastCardWinnerPart.CheckLastCardWinner())
            {
                Ctrl.errorLog("绝杀GM");
                int enterRate = (int)_hme.hrole.mainEnterRate;
                // enterRate is used as a 1-based index into lastCardWinner. For example, enterRate
                // 2 with [100, 200, 300] gives 200, while 0, a negative value or anything past the
                // array length gives 0.
                int coinAdd = (enterRate > 0 && enterRate <= _config.lastCardWinner.Length) ? _config.lastCardWinner[enterRate - 1] : 0;
                Ctrl.errorLog("获得金币：" + coinAdd.ToString());
                _hme.dispatch(633, coinAdd);
            }
        }
    }

    /// <summary>
    /// 检查绝杀
    /// </summary>
    private void CheckLastCardWinner()
    {
        // Both gates must pass. The first is set once in InitLastCardWinner; the second is cleared
        // after the first win or on dispose.
        if (!_lastCardWinnerOpen)
        {
            return;
        }
        if (!_triggerLastCardWinner)
        {
            return;
        }
        if (_lastCardWinnerPart.CheckLastCardWinner())
        {
            // Disarms at once so the reward is granted at most once per level, until
            // InitLastCardWinner arms it again.
            _triggerLastCardWinner = false;
            clearOperate();
            int enterRate = (int)_hme.hrole.mainEnterRate;
            // Uses the same 1-based lookup as the debug path, so an out-of-range enterRate saves
            // and dispatches a reward of 0.
            int coinAdd = (enterRate > 0 && enterRate <= _config.lastCardWinner.Length) ? _config.lastCardWinner[enterRate - 1] : 0;
            // Saves the win flag and the coin amount as strings; InitLastCardWinner resets these
            // two keys.
            HGameC.playerSave.setString(ConstData.IF_LAST_CARD_WINNER, "1");
            HGameC.playerSave.setString(ConstData.LAST_CARD_WINNER_REWARD, coinAdd.ToString());
            _hme.dispatch(633, coinAdd);
        }
    }

    #region 操作数据

    /// <summary>
    /// 获取操作数据集
    /// </summary>
    public SList<GameLevelOperationData> getGameOperateDatas(CardBaseNode InNode, bool initiative)
    {
        // Works on a clone, so the list held by _cardRandom is not changed by adding or removing
        // entries here.
        SList<GameLevelOperationData> _datas = _cardRandom.gameOpretaDatas.clone();
        GameLevelOperationData _data = new GameLevelOperationData();
        // A player click appends a new ClickCard entry built from the clicked node's own operation
        // arguments.
        if (initiative)
        {
            _data.type = (int)EnumOperate.ClickCard;
            _data.args = InNode.getOperationArgs();
            _datas.add(_data);
        }
        else
        {
            // A non-player action rewrites the most recent entry instead: it keeps that entry's
            // type and gets new args from changeNotActiveOperateData. It therefore expects at
            // least one earlier entry.
            GameLevelOperationData _lastData = _datas.getLast();
            _data.type = _lastData.type;
            _data.args = _lastData.args;
            _data.args = _cardRandom.changeNotActiveOperateData(_data, InNode);
            // Removing the old entry and adding the rebuilt one keeps the count the same, with the
            // rewritten entry last.
            _datas.removeObj(_lastData);
            _datas.add(_data);
        }
        return _datas;
    }

    #endregion
    #region 模式内部方法
    /// <summary>
    /// 显示或隐藏起始位置
    /// </summary>
    public void showLeft(bool available = true)
    {
        start_left.gameObject.SetActive(available);
    }
    /// <summary>
    /// 显示或隐藏起始位置左侧阻挡墙
    /// </summary>
    public void showLeftWall(bool available)
    {
        (start_left.Find("wall") as Transform).gameObject.SetActive(available);
    }
    /// <summary>
    /// 如果备牌区长度大于1，为下张备牌添加查看效果
    /// </summary>
    public void openSeeUnder()
    {
        // Index 0 of the spare list is the card that gets the see-under effect. The next card, if
        // there is one, has its effect closed. get(0) runs whatever the count, so the list is
        // expected to be non-empty.
        if (_spareList.Count > 1)
        {
            _nodeMap.get(_spareList.get(1)).closeSeeUnder();
        }
        _nodeMap.get(_spareList.get(0)).openSeeUnder();
    }
    #endregion

    #region 机关节点
    /// <summary>
    /// 初始化场景机关
    /// </summary>
    protected void initSceneTrap()
    {
        // Each trap from the scene data becomes a node, is placed at its stored position, is
        // registered in _trapMap under its instance ID and is parented under trapTrans.
        var _trapDataList = _cardSceneData.getTrapNodeList();
        for (int i = 0; i < _trapDataList.length(); i++)
        {
            var _trapNodeData = _trapDataList.get(i);
            var _trapNode = createNode(_trapNodeData);
            _trapNode.initPosition(_trapNodeData.position);
            _trapMap.put(_trapNode.instanceID, _trapNode);
            _trapNode.setParent(trapTrans, true);
        }
    }
    /// <summary>
    /// 开始移动捕获陷阱
    /// </summary>
    public void startCatchTrap(int trapId)
    {
        // Scans the whole trap map for the matching ID. Only a TrapCatchNode reacts, and it is
        // offered every desktop card so that CatchCard can decide which ones to take.
        _trapMap.forEach((instanceId, trapNode) =>
        {
            if (instanceId == trapId)
            {
                TrapCatchNode trapCatchNode = trapNode as TrapCatchNode;
                if (trapCatchNode != null)
                {
                    foreach (var desktopId in _desktopSets)
                    {
                        var desktopNode = _nodeMap.get(desktopId);
                        trapCatchNode.CatchCard(desktopNode);
                    }
                }
            }
        });
    }

    /// <summary>
    /// 是否存在捕获牌
    /// </summary>
    protected bool hasTrapCard()
    {
        var inTrap = false;
        // forEach has no early exit, so the result is collected through the captured flag. It is
        // true if any catch trap reports a caught card.
        _trapMap.forEach((instanceId, trapNode) =>
        {
            TrapCatchNode trapCatchNode = trapNode as TrapCatchNode;
            if (trapCatchNode != null)
            {
                if (trapCatchNode.hasCatch())
                {
                    inTrap = true;
                }
            }
        });
        return inTrap;
    }

    /// <summary>
    /// 重置陷阱节点
    /// </summary>
    protected void resetTrapNode()
    {
        // Only catch traps have their catch buff data reset; other trap kinds in the map are left
        // alone.
        _trapMap.forEach((instanceId, trapNode) =>
        {
            TrapCatchNode trapCatchNode = trapNode as TrapCatchNode;
            if (trapCatchNode != null)
            {
                trapCatchNode.resetCatchBuffData();
            }
        });
    }

    /// <summary>
    /// 吸附牌飞行后的效果
    /// </summary>
    public virtual void afterCatchMoveOut()
    {
        // The base version only calls clearOperate; it is virtual so scene subclasses can add
        // their own follow-up.
        clearOperate();
    }
    #endregion

    /// <summary>
    /// 获取台面初始卡数量
    /// </summary>
    public int GetStartDesktopCount()
    {
        return _startDesktopCount;
    }

    public int GetGenActivityBalloonCount()
    {
        // Returns 0 when there is no chest TV part or it has no activity balloon.
        if (_levelChestTvPart != null && _levelChestTvPart.HasActivityBalloon)
        {
            return _levelChestTvPart.GetGenActivityBalloonCount();
        }
        return 0;
    }

    /// <summary>
    /// 获取本关初始前排牌(可直接操作消除的)
    /// </summary>
    public int GetStartGameNumBack()
    {
        // First pass: collects the desktop cards that are top-only or of type UpChain. These are
        // treated as not playable themselves.
        var removeIDs = new List<int>(); // 本身不可消除的节点(桌面)
        _desktopSets.forEach((instanceID =>
        {
            var tempNode = _nodeMap.get(instanceID);
            if (tempNode.isTopOnly() || tempNode.nodeType == NodeType.UpChain)
            {
                removeIDs.Add(tempNode.instanceID);
            }
        }));

        // Second pass counts cards that are outside the first set, are not ReverseKing, and whose
        // upper nodes are all in that set. For example, a card covered by B and C counts only if
        // both B and C were collected in the first pass.
        var frontIDs = new List<int>(); // 可消除节点(桌面)
        _desktopSets.forEach((instanceID =>
        {
            var tempNode = _nodeMap.get(instanceID);
            if (!removeIDs.Contains(tempNode.instanceID) 
                && tempNode.nodeType != NodeType.ReverseKing
                && CheckUpNodesRemove(tempNode.nodeData.upNodes, removeIDs) 
                && !frontIDs.Contains(tempNode.instanceID))
            {
                frontIDs.Add(tempNode.instanceID);
            }
        }));
        return frontIDs.Count;
    }

    /// <summary>
    /// Returns false on the first upper node that is not in removeIDs. An empty set leaves the loop
    /// unrun and returns true, so an uncovered card passes.
    /// </summary>
    private bool CheckUpNodesRemove(IntSet upNodes, List<int> removeIDs)
    {
        foreach (var upNodeID in upNodes.toArray())
        {
            if (!removeIDs.Contains(upNodeID))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 点击神秘卡，替换为指定牌
    /// </summary>
    public void MirrorCardCopyTopHandCard(int instance)
    {
        // Nothing happens when there is no top hand card.
        var handNode = getTopHandNode();
        if (handNode != null)
        {
            MirrorCardCopyCard(instance, handNode.instanceID);
        }
    }

    /// <summary>
    /// 神秘卡替换为指定牌
    /// </summary>
    /// <param name="instanceID"></param>
    /// <param name="targetInstanceID"></param>
    private void MirrorCardCopyCard(int instanceID, int targetInstanceID)
    {
        GMainC.audio.playSoundByID(303, true);

        // The mirror card (instanceID) is rebuilt to look like the target card, keeping the
        // mirror's instance ID and slot.
        var targetNode = _nodeMap.get(targetInstanceID);
        var lastCardNode = _nodeMap.get(instanceID);
        var _nodeType = targetNode.nodeType;
        var _initNum = -1;
        var _initBigNum = -1;
        // CardNumBigNode is checked first and supplies both numbers while keeping the target's
        // type. A plain CardNumNode supplies only originalNum, and its type becomes Normal unless
        // it is BowAndArrow or Bomb. Any other node keeps both numbers at -1.
        var targetNodeNormal = targetNode as CardNumBigNode;
        if (targetNodeNormal != null)
        {
            _initNum = targetNodeNormal.originalNum;
            _initBigNum = targetNodeNormal.OriginalBigNum;
        }
        else
        {
            var targetNodeNumNode = targetNode as CardNumNode;
            if (targetNodeNumNode != null)
            {
                _initNum = targetNodeNumNode.originalNum;
                if (targetNode.nodeType != NodeType.BowAndArrow && targetNode.nodeType != NodeType.Bomb)
                {
                    _nodeType = NodeType.Normal;
                }
            }
        }
        // Clones the mirror card's data, so position, sibling index and links stay the same, then
        // swaps in the new type and numbers and clears nodeParams.
        var _data = lastCardNode.nodeData.clone();
        _data.instanceID = instanceID;
        _data.type = _nodeType;
        _data.initNum = _initNum;
        _data.initNumBig = _initBigNum;
        _data.nodeParams = new List<int>();
        // Each card beneath the mirror card gets the mirror's ID through backCoveredCard before
        // the replacement node is created.
        _data.bottomNodes.forEach((insID) =>
        {
            _nodeMap.get(insID).backCoveredCard(lastCardNode.instanceID);
        });
        var _node = createNode(_data);
        _node.IsMirror = true;
        _node.showCardBack(HGameC.card.CardBackPath);
        // put overwrites the old node under the same ID. The old node is disposed only after
        // setFinalPos has read its placement from it.
        _nodeMap.put(_node.instanceID, _node);
        addCard(_node, CardNodePosition.Destop, -1);
        _node.refreshCardFront(HGameC.card.RoleSkinFront);
        _node.refreshSiblingIndex(_node.nodeData.siblingIndex);
        _node.setFinalPos(lastCardNode);
        _node.resetRotateRotation();
        _node.turnBackToFront(null, null);
        _node.changeDeskToHandAim();
        lastCardNode.dispose();

        //Joker覆盖王牌刷新
        var jokerNode = targetNode as CardJokerNode;
        // Only when the copied card is a joker: the new node takes the joker's colour if it is
        // also a joker node, and checkWildShake runs.
        if (jokerNode != null)
        {
            var jokerCardNode = _node as CardJokerNode;
            if (jokerCardNode != null)
            {
                jokerCardNode.changeColor(jokerNode.ColorType);
            }
            checkWildShake();
        }

        // Restore information is recorded before operateOnce, so the replacement can be undone as
        // one operation.
        _node.recordRestoreInfo(true, false);
        operateOnce(false, new CardBaseNode[] { _node });

        //镜子牌替换光效
        var mirrorHandEffect = LoadControl.getAsset(CardResource.MIRROR_FANGKUANG_PATH);
        GGameUtils.setCusParent(mirrorHandEffect.transform, _node.GetAnimTransform());
        float mirrorScale = _node.GetMirrorScale();
        var handScale = 2f - mirrorScale;
        mirrorHandEffect.transform.localScale = Vector3.one * handScale;
        mirrorHandEffect.transform.SetSiblingIndex(0);

        // A second effect at the hand centre is loaded once and kept in _mirrorHandEffect. Later
        // uses switch it off and on again instead of loading another copy.
        if (_mirrorHandEffect == null)
        {
            _mirrorHandEffect = LoadControl.getAsset(CardResource.MIRROR_FANGKUANG_PATH);
            GGameUtils.setCusParent(_mirrorHandEffect.transform, _handTrans);
            _mirrorHandEffect.transform.localPosition = CardResource.HAND_CARD_CENTER_VECTOR3;
            _mirrorHandEffect.transform.SetSiblingIndex(0);
        }
        else
        {
            _mirrorHandEffect.SetActive(false);
            _mirrorHandEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Reverses a mirror copy: the card is rebuilt under the same ID as a MirrorCard with both
    /// numbers at -1 and IsMirrorBack set, its rotation is set to zero, and event 667 is dispatched
    /// once the flip to front completes.
    /// </summary>
    private void MirrorCardToBack(int instanceID)
    {
        var lastCardNode = _nodeMap.get(instanceID);
        var _data = lastCardNode.nodeData.clone();
        _data.instanceID = instanceID;
        _data.type = NodeType.MirrorCard;
        _data.initNum = -1;
        _data.initNumBig = -1;
        _data.nodeParams = new List<int>();
        _data.bottomNodes.forEach((insID) =>
        {
            _nodeMap.get(insID).backCoveredCard(lastCardNode.instanceID);
        });
        var _node = createNode(_data);
        _node.IsMirror = true;
        _node.showCardBack(HGameC.card.CardBackPath);
        var mirrorNode = _node as CardMirrorNode;
        if (mirrorNode != null)
        {
            mirrorNode.IsMirrorBack = true;
        }
        _nodeMap.put(_node.instanceID, _node);
        addCard(_node, CardNodePosition.Destop, -1);
        _node.refreshCardFront(HGameC.card.RoleSkinFront);
        _node.refreshSiblingIndex(_node.nodeData.siblingIndex);
        _node.setFinalPos(lastCardNode);
        _node.resetRotateToZero();
        _node.turnBackToFront(() =>
        {
            _hme.dispatch(667, null);
        }, null);
        _node.changeDeskToHandAim();
        lastCardNode.dispose();
    }

    /// <summary>
    /// 获取备牌数量
    /// </summary>
    public int GetSpareCardNum(bool allType = true)
    {
        // With allType false, only spare cards whose type is Normal are counted.
        var spareCardNum = 0;
        if (allType)
        {
            spareCardNum = _spareList.Count;
        }
        else
        {
            _spareList.forEach((instanceId =>
            {
                if (_nodeMap.get(instanceId).nodeType == NodeType.Normal)
                {
                    spareCardNum++;
                }
            }));
        }
        // While the hand is folded, the folded cards past HandCardFoldIndex are added. For
        // example, 30 spare nodes in the scene data with a fold index of 20 adds 10.
        if (IsHandCardFold)
        {
            spareCardNum += _cardSceneData.getSpareNodeList().Count - HandCardFoldIndex;
        }
        return spareCardNum;
    }
    /// <summary>
    /// 获取手牌数量
    /// </summary>
    public int GetHandListCount()
    {
        return _handList.Count;
    }
    /// <summary>
    /// 备牌区数量发生变化
    /// </summary>
    public void SpareListCountChange()
    {
        // The change event is held back while the delay timer is still running. With no timer it
        // dispatches at once.
        if (_handCardFoldDelayRefresh != null && !_handCardFoldDelayRefresh.isOver())
        {
            return;
        }
        _hme.dispatch(666, null);
    }

    /// <summary>
    /// 延迟刷新备牌(堆牌数量)
    /// </summary>
    public void DelayRefreshSpareListCount()
    {
        // Restarting the timer postpones the event that SpareListCountChange would otherwise send.
        // It does nothing when no timer exists.
        if (_handCardFoldDelayRefresh != null)
        {
            _handCardFoldDelayRefresh.reStart();
        }
    }

    /// <summary>
    /// ±特效牌 对应手牌执行吸顶动画
    /// </summary>
    private void ArrowPlusMinusExecuteAction(CardBaseNode source, CardBaseNode targetBaseNode, bool isAdd)
    {
        // The map is created on first use. It records source to target so that
        // ArrowPlusMinusToBack can find the target again.
        if (_arrowPlusMinusMap == null)
        {
            _arrowPlusMinusMap = new IntIntMap();
        }
        _arrowPlusMinusMap.put(source.instanceID, targetBaseNode.instanceID);
        operateOnce(false, new CardBaseNode[] { source });
        // Clicks stay disabled during the flight and are enabled again at the end of onComplete.
        allclickEnable(false, false);
        var pathArray = targetBaseNode.GetHandToDeskArray();
        int num = pathArray.Length;
        var path = new Vector3[num];
        // 反转方向
        for (var index = 0; index < num; ++index)
        {
            path[index] = pathArray[num - 1 - index];
        }

        var rotateTransform = source.GetRotateTransform();
        var normalScale = source.transform.localScale;
        var normalPosition = source.transform.localPosition;
        var normalRotation = rotateTransform.localRotation;
        var tweener = DOTween.Sequence();
        // Shrinking to 0.2 and following the path both start at time 0 with the same duration, so
        // they play together.
        tweener.Append(source.transform.DOScale(0.2f, CardResource.ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F));
        tweener.Insert(0, source.transform.DOLocalPath(path, CardResource.ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F, PathType.Linear, PathMode.Full3D, 10));
        var targetRotation = targetBaseNode.GetLocalRotation();
        // The spin direction depends on which side of the hand centre the path's first point lies:
        // that side gets a negative angle and the other side a positive one. Each of the four
        // angles equals targetRotation.z modulo 360; for example, z = 30 on the right gives -330.
        if (pathArray[0].x > CardResource.HAND_CARD_CENTER_VECTOR3.x)
        {
            if (targetRotation.z < 180)
            {
                tweener.Insert(0, rotateTransform.DOLocalRotate(Vector3.forward * (targetRotation.z - 360), CardResource.ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F, RotateMode.FastBeyond360));
            }
            else
            {
                tweener.Insert(0, rotateTransform.DOLocalRotate(Vector3.forward * (targetRotation.z - 720), CardResource.ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F, RotateMode.FastBeyond360));
            }
        }
        else
        {
            if (targetRotation.z < 180)
            {
                tweener.Insert(0, rotateTransform.DOLocalRotate(Vector3.forward * (360 + targetRotation.z), CardResource.ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F, RotateMode.FastBeyond360));
            }
            else
            {
                tweener.Insert(0, rotateTransform.DOLocalRotate(Vector3.forward * targetRotation.z, CardResource.ARROW_PLUS_OR_MINUS_EFFECT_FLY_TIME_F, RotateMode.FastBeyond360));
            }
        }
        // A tooltip effect is placed as the last child of the source's animation root and
        // destroyed when the flight ends.
        var effectGameObject = LoadControl.getAsset(CardResource.CARD_TOOLTIPS_PREFABS3_PATH_S);
        var effectTrans = effectGameObject.transform;
        GGameUtils.setCusParent(effectTrans, source.GetAnimRootTransform());
        effectTrans.SetAsLastSibling();
        // On arrival the target's number is stepped and the source leaves the hand list. Then the
        // first spare is drawn if the hand is now empty, or moveDeskTableEliminateSpareCard is set
        // instead.
        tweener.onComplete += () =>
        {
            targetBaseNode.arrowStep(isAdd, false);
            removeOneHandCard(source.instanceID);
            checkHandStatus(true);
            GameObject.Destroy(effectGameObject);
            // Restores the scale, position and rotation saved before the tween, so the node is not
            // left shrunk and rotated.
            source.transform.localScale = normalScale;
            source.transform.localPosition = normalPosition;
            rotateTransform.localRotation = normalRotation;
            source.cardPosition = CardNodePosition.Hand;
            if (_handList.length() == 0 && _spareList.length() > 0)
            {
                var temp = _spareList.get(0);
                eliminateSpareCard(temp, false, false, true, null);
            }
            else
            {
                moveDeskTableEliminateSpareCard = true;
            }
            allclickEnable(true, true);
        };
    }

    private void ArrowPlusMinusToBack(CardArrowPlusMinusNode arrowPlusMinusNode)
    {
        // Expects the entry written by ArrowPlusMinusExecuteAction. The entry is removed here and
        // the source is put back at the hand centre.
        var targetInsId = _arrowPlusMinusMap.get(arrowPlusMinusNode.instanceID);
        _arrowPlusMinusMap.remove(arrowPlusMinusNode.instanceID);
        addCard(arrowPlusMinusNode, CardNodePosition.Hand, -1);
        arrowPlusMinusNode.transform.localPosition = CardResource.HAND_CARD_CENTER_VECTOR3;
        arrowPlusMinusNode.resetRotateToZero();
        arrowPlusMinusNode.transform.gameObject.SetActive(true);
        var targetBaseNode = _nodeMap.get(targetInsId);
        // The second argument true makes arrowStep run in its reverse mode, undoing the change
        // made on arrival.
        targetBaseNode.arrowStep(arrowPlusMinusNode.IsAdd, true);
    }

    /// <summary>
    /// 展示±特效牌可被消除的桌面牌
    /// </summary>
    public void ShowArrowEliminateCard()
    {
        // The set is created on first use and cleared on each call, so it holds only the cards
        // that are currently on top and can be changed.
        if (_arrowEliminateCardId == null)
        {
            _arrowEliminateCardId = new IntSet();
        }
        _arrowEliminateCardId.clear();
        _desktopSets.forEach((instanceID =>
        {
            var node = _nodeMap.get(instanceID);
            if (node.isTop() && node.canBeArrowPlusMinusChange())
            {
                _arrowEliminateCardId.add(instanceID);
                node.showTooltip();
            }
        }));
    }
    /// <summary>
    /// 隐藏±特效牌可被消除的桌面牌
    /// </summary>
    public void HideArrowEliminateCard()
    {
        // Expects ShowArrowEliminateCard to have run first, since that is where the set is
        // created.
        _arrowEliminateCardId.forEach((instanceID => { _nodeMap.get(instanceID).hideTooltip(); }));
        _arrowEliminateCardId.clear();
    }

    /// <summary>
    /// 弓箭为手详细处理
    /// </summary>
    /// <param name="target"></param>
    /// <param name="source"></param>
    private void EliminateBowAndArrowBuff(CardBaseNode target, CardBaseNode source)
    {
        // The buff is taken from the hand card, and the target is eliminated and recorded at once.
        // The animations that follow are only presentation.
        source.removeBuff((int)BuffType.BowAndArrow);
        target.onBowAndArrowEliminate();
        target.eliminateOnce();
        target.recordRestoreInfo(false, true);
        _cardRandom.clearOperateData(new GameLevelOperationData
        {
            type = (int)EnumOperate.ClickCard,
            args = new int[] { (int)FunctionType.Type_97, 0 }
        }, true);
        // Card clicks stay disabled until BowAndArrowCombustionDone enables them again.
        setEnableCardClick(false);
        // Archery, Combustion and Done are registered in order. Each handler ends by calling
        // completeStep with its own step ID.
        _bowAndArrow = new StepTool();
        _bowAndArrow.addStep((int)EnumBowAndArrow.Archery, () => { BowAndArrowArchery(target, source); });
        _bowAndArrow.addNext((int)EnumBowAndArrow.Combustion, () => { BowAndArrowCombustionCard(target, source); });
        _bowAndArrow.addNext((int)EnumBowAndArrow.Done, () => { BowAndArrowCombustionDone(target, source); });
        _bowAndArrow.checkStep();

    }
    /// <summary>
    /// 弓箭为手(射箭)
    /// </summary>
    private void BowAndArrowArchery(CardBaseNode target, CardBaseNode source)
    {
        // atan2 measures from the x axis, while the arrow travels along its own up axis, hence the
        // 90 degree offset. A target straight above gives 90 - 90 = 0, and one straight to the
        // right gives -90.
        float XVAL = target.transform.position.x - source.transform.position.x;
        float YVAL = target.transform.position.y - source.transform.position.y;
        var rotationZ = Mathf.Atan2(YVAL, XVAL) * 180 / Mathf.PI;
        rotationZ -= 90;
        SkeletonGraphic skeleton = null;
        var node = source as CardNumNode;
        if (node != null)
        {
            skeleton = node.GetBowAndArrowSkeleton();
            if (skeleton != null)
            {
                skeleton.transform.rotation = Quaternion.Euler(0, 0, rotationZ);
            }
        }
        GameObject bowAndArrowObj;
        // Once the asset loads, the arrow is placed above the source by BOWANDARROWOFFSETY,
        // rotated toward the target and pushed 50 units along its up axis, keeping the source's z.
        LoadControl.loadOne(CardResource.PATH_BOWANDARROW, () =>
        {
            bowAndArrowObj = LoadControl.getAsset(CardResource.PATH_BOWANDARROW);
            bowAndArrowObj.transform.SetParent(source.transform.parent);
            bowAndArrowObj.transform.localPosition = source.transform.localPosition + new Vector3(0f, ConstData.BOWANDARROWOFFSETY, 0f);
            bowAndArrowObj.transform.localScale = Vector3.one;
            bowAndArrowObj.transform.rotation = Quaternion.Euler(0, 0, rotationZ);
            var temp1 = bowAndArrowObj.transform.localPosition + bowAndArrowObj.transform.up * 50f;
            bowAndArrowObj.transform.localPosition = new Vector3(temp1.x, temp1.y, source.transform.localPosition.z);
            if (skeleton != null)
            {
                skeleton.AnimationState.SetAnimation(0, "shejian", false);
            }
            TimeDriver.instance.setTimeOut(() =>
            {
                // The target's world position is converted into the source parent's space because
                // the arrow is parented there.
                Vector3 localPosition = source.transform.parent.InverseTransformPoint(target.transform.position);
                bowAndArrowObj.transform.DOLocalMove(localPosition, 0.5f).OnComplete(() =>
               {
                   GameObject.Destroy(bowAndArrowObj);
                   _bowAndArrow.completeStep((int)EnumBowAndArrow.Archery);
               });

            }, 100);

        });
    }
    /// <summary>
    /// 弓箭为手(卡牌烧焦)
    /// </summary>
    private void BowAndArrowCombustionCard(CardBaseNode target, CardBaseNode source)
    {
        // The skeleton object is named BOWANDARROWROOTNAME so that the loop below can hide every
        // other child of the target's animation root while keeping it.
        GameObject _bowAndArrowObj = null;
        SkeletonGraphic _bowAndArrowSkeleton = null;
        LoadControl.loadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S, () =>
        {
            _bowAndArrowObj = LoadControl.getAsset(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
            _bowAndArrowSkeleton = _bowAndArrowObj.GetComponent<SkeletonGraphic>();
            _bowAndArrowObj.transform.SetParent(target.GetAnimRootTransform());
            _bowAndArrowObj.transform.localScale = Vector3.one;
            _bowAndArrowObj.transform.localRotation = Quaternion.identity;
            _bowAndArrowObj.name = ConstData.BOWANDARROWROOTNAME;
            LoadControl.loadOne(ConstData.lazhupaitexiaoSpinePath, () =>
            {
                var animRootTransform = target.GetAnimRootTransform();
                for (int i = 0; i < animRootTransform.childCount; i++)
                {
                    var childTransform = animRootTransform.GetChild(i);
                    if (!childTransform.name.Equals(ConstData.BOWANDARROWROOTNAME))
                    {
                        childTransform.gameObject.SetActive(false);
                    }
                }
                target.setShadowEnable(false);
                target.GetBuffTransform().gameObject.SetActive(false);

                _bowAndArrowSkeleton.skeletonDataAsset = LoadControl.getResource(ConstData.lazhupaitexiaoSpinePath) as Spine.Unity.SkeletonDataAsset;
                _bowAndArrowSkeleton.Initialize(false);
                _bowAndArrowSkeleton.transform.localPosition = new Vector3(0, 0, 0);

                // The extra effect is loaded after LAZHUPAI_EFFECT_START_TIME, underneath the
                // skeleton's parent.
                TimeDriver.instance.setTimeOut(() =>
                {
                    LoadControl.loadOne(CardResource.lazhupaitexiaoPath, () =>
                    {
                        var effectObject = LoadControl.getAsset(CardResource.lazhupaitexiaoPath);
                        GGameUtils.setCusParent(effectObject.transform, _bowAndArrowObj.transform.parent);
                        effectObject.transform.localPosition = new Vector3(0, -80f, 0);
                    });
                }, ConstData.LAZHUPAI_EFFECT_START_TIME);
                GMainC.audio.playSoundByID(332, true);
                // The step completes when this skeleton animation ends, not when the delayed
                // effect finishes; both resources are unloaded at that point.
                _bowAndArrowSkeleton.AnimationState.SetAnimation(0, "xiaoshi", false).Complete += (idx) =>
                {
                    LoadControl.unloadOne(ConstData.lazhupaitexiaoSpinePath);
                    LoadControl.unloadOne(CardResource.lazhupaitexiaoPath);
                    _bowAndArrow.completeStep((int)EnumBowAndArrow.Combustion);
                };
            });
        });
    }
    /// <summary>
    /// 弓箭为手(完成)
    /// </summary>
    private void BowAndArrowCombustionDone(CardBaseNode target, CardBaseNode source)
    {
        var node = source as CardNumNode;
        if (node != null)
        {
            node.SetBowAndArrowActive(false);
        }
        // The target is hidden before eliminateDesktopSuccess runs the regular desktop elimination
        // with the source's type.
        target.transform.gameObject.SetActive(false);
        setEnableCardClick(true);
        eliminateDesktopSuccess(source.nodeType, target, false, true, true);
        if (target.nodeType == NodeType.Spider)
        {
            removeAllSpider();
        }
        if (target.nodeType == NodeType.Connect)
        {
            // A Connect card is cast directly and marked as in the hand before its connection is
            // eliminated.
            CardNumConnectNode curNode = (CardNumConnectNode)target;
            curNode.cardPosition = CardNodePosition.Hand;
            curNode.EliminateConnect();
        }
        if (target.nodeData.IsActivityBalloon)
        {
            _levelChestTvPart.checkActivityBalloonAllClear(target, null);
        }
        _bowAndArrow.completeStep((int)EnumBowAndArrow.Done);
        // Cleared after the final step, so the next bow elimination builds a new StepTool.
        _bowAndArrow = null;

        // Target progress and the end button are updated only after the whole sequence has
        // finished.
        _gameTargetPart.deskCardCheckFinishTarget();
        checkEndBtnState(true);
    }
    /// <summary>
    /// 手牌判断藏匿
    /// </summary>
    private void HandBowAndArrowHide()
    {
        // Looks at the card just below the top of the hand, so it needs at least two hand cards.
        if (_handList.Count > 1)
        {
            var id = _handList.get(_handList.Count - 2);
            var node = _nodeMap.get(id);
            if (node.hasBuff((int)BuffType.BowAndArrow))
            {
                var node2 = node as CardNumNode;
                if (node2 != null)
                {
                    node2.SetBowAndArrowActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 手牌原位
    /// </summary>
    private void HandBowAndArrowRevert()
    {
        if (_handList.Count > 0)
        {
            // Looks at the top hand card, which is the last element of _handList.
            var id = _handList.get(_handList.Count - 1);
            var node = _nodeMap.get(id);
            if (node.hasBuff((int)BuffType.BowAndArrow))
            {
                var node2 = node as CardNumNode;
                if (node2 != null)
                {
                    node2.PlayBowAndArrowRevert();
                }
            }
        }
    }
    private bool CheckNeedIgnoreCardBowAndArrowStep(CardBaseNode node)
    {
        // getTopHandNode is dereferenced directly, so there must be a hand card. The card is
        // skipped only while the top hand card has the bow buff and the card has one of the listed
        // buffs or types.
        if (getTopHandNode().hasBuff((int)BuffType.BowAndArrow))
        {
            if (node.hasBuff((int)BuffType.SevenMap) || node.hasBuff((int)BuffType.Jewel) || node.hasBuff((int)BuffType.SevenMapPlayed) || node.hasBuff((int)BuffType.CornerJewel))
            {
                return true;
            }
            if (node.nodeData.type == NodeType.Cross || node.nodeData.type == NodeType.CornerCross || node.nodeData.type == NodeType.ColorJewel)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 初始化消除指定数量的卡牌获得道具
    /// </summary>
    private void InitGameCardCollectPart()
    {
        // The part is created only when the player can join the activity and the level is a
        // DailyChallenge.
        if (!_hme.hactivity.checkCanJoinActivityForG(ActivityType.CardPackCollect))
        {
            return;
        }
        if (_config.useType != (int)EnumLevelType.DailyChallenge)
        {
            return;
        }
        _gameCardCollectPart = new GameCardCollectPart();
        _gameCardCollectPart.Init();
    }

    /// <summary>
    /// 释放销毁消除指定数量的卡牌获得道具
    /// </summary>
    private void DisposeGameCardCollectPart()
    {
        // Safe to call when the part was never created; the field is cleared either way.
        _gameCardCollectPart?.Dispose();
        _gameCardCollectPart = null;
    }

    /// <summary>
    /// 获取卡牌收集活动道具id和数量
    /// </summary>
    public DIntData GetCardPackItemIdNum()
    {
        if (_gameCardCollectPart == null)
        {
            // Returns an ID and count of 0 when the part is absent.
            return DIntData.create(0, 0);
        }
        return _gameCardCollectPart.GetCardPackItemIdNum();
    }

    private void ExecuteAddConnectBuff(int instanceId)
    {
        // The part is created on the first buff. The two frame and hand-end handlers below do
        // nothing until then.
        if (_addConnectRopePart == null)
        {
            _addConnectRopePart = new AddConnectRopePart();
            _addConnectRopePart.Init();
        }
        _addConnectRopePart.ExecuteAddConnectBuff(instanceId);
    }

    private void onAddConnectFrame(int delay)
    {
        if (_addConnectRopePart == null)
        {
            return;
        }
        _addConnectRopePart.onAddConnectFrame(delay);
    }

    private void OnAddConnectDesktopToHandEnd(int instanceId)
    {
        if (_addConnectRopePart == null)
        {
            return;
        }
        _addConnectRopePart.OnAddConnectDesktopToHandEnd(instanceId);
    }

    /// <summary>
    /// 初始化钥匙宝箱活动道具
    /// </summary>
    private void InitGameActivityBoxPart()
    {
        // Only DailyChallenge levels take part. ActivityBox key drops take precedence, and the
        // collect part is used only when no key can drop, so the field holds one of two part
        // types.
        if (_config.useType != (int)EnumLevelType.DailyChallenge)
        {
            return;
        }
        if (_hme.activityBox.CanDropKey(ActivityType.ActivityBox))
        {
            _gameActivityBoxKeyPart = new GameActivityBoxKeyPart();
            _gameActivityBoxKeyPart.Init();
            return;
        }
        if (_hme.hactivity.checkCanJoinActivityForG(ActivityType.ActivityBoxCollect))
        {
            _gameActivityBoxKeyPart = new GameBoxCollectPart();
            _gameActivityBoxKeyPart.Init();
        }
    }

    /// <summary>
    /// 释放销毁钥匙宝箱活动道具
    /// </summary>
    private void DisposeGameActivityBoxPart()
    {
        _gameActivityBoxKeyPart?.Dispose();
        _gameActivityBoxKeyPart = null;
    }

    /// <summary>
    /// 获取钥匙数量
    /// </summary>
    public int GetKeyNum()
    {
        if (_gameActivityBoxKeyPart == null)
        {
            // Returns 0 when neither part was created.
            return 0;
        }
        return _gameActivityBoxKeyPart.GetKeyNum();
    }

    /// <summary>
    /// 刷新桌面层级
    /// </summary>
    public void RefreshDesktopLevel()
    {
        // Moves each top-only desktop card to the end of its parent's children, drawing it above
        // the others; among themselves they follow the set's iteration order.
        _desktopSets.forEach(((int instanceId) =>
        {
            var node = getCardNode(instanceId);
            if (node.isTopOnly())
            {
                node.transform.SetAsLastSibling();
            }
        }));
    }
    /// <summary>
    /// 获取桌面最小层级
    /// </summary>
    public int GetMinTopDesktopLevel()
    {
        // Starts at childCount, which is above any valid index. With no top-only card it returns
        // childCount; with 40 children and top-only cards at 35 and 38 it returns 35.
        int level = _desktopTrans.childCount;
        _desktopSets.forEach(((int instanceId) =>
        {
            var node = getCardNode(instanceId);
            if (node.isTopOnly())
            {
                var siblingIndex = node.transform.GetSiblingIndex();
                if (siblingIndex < level)
                {
                    level = siblingIndex;
                }
            }
        }));
        return level;
    }
}
