/*
 * Handles locker cards on the desktop. It tests whether a played card can unlock them, applies
 * unlocks and undo, and randomly assigns suits or numbers to number cards that sit under lockers.
 * Lockers with cloud type 3 are handled apart from the rest throughout. All type-3 lockers that
 * match take part in an unlock or undo, while among the others only one locker is chosen. init
 * must run first to cache the scene.
 */
using ShineEngine;
using TriPeaks.EnumDeclare;

public class CardLockerPart
{

    private CardSceneBase _scene;


    public void init()
    {
        _scene = HGameC.card.GetCardSceneBase();
    }

    /// <summary>
    /// Looks only at locked lockers whose cloud type is not 3. canLock is overwritten on each one,
    /// so the result comes from the last such locker visited, and is false when there are none.
    /// </summary>
    public bool checkMatchLockerCloud(CardBaseNode node)
    {
        bool canLock = false;
        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardLockerNode lockerNode = _scene.getCardNode(instanceId) as CardLockerNode;

            if (lockerNode != null && lockerNode.getCloudType() != 3)
            {
                if (lockerNode.isLocked())
                {
                    canLock = lockerNode.canUnlock(node);
                }
            }
        });

        return canLock;
    }

    /// <summary>
    /// Every locked type-3 locker gets unlockOnce, but of the other locked lockers only the first
    /// one visited does; the flag passed is false only for a BRICKCARD source.
    /// </summary>
    public void checkMatchLocker(NodeType sourceType, CardBaseNode node)
    {
        CardLockerNode lockerNode = null;
        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardLockerNode node1 = _scene.getCardNode(instanceId) as CardLockerNode;
            if (node1 != null && node1.isLocked())
            {
                if (node1.getCloudType() == 3)
                {
                    node1.unlockOnce(node, sourceType != NodeType.BRICKCARD);
                }
                else
                {
                    if (lockerNode == null)
                    {
                        lockerNode = node1;
                    }
                }
            }
        });
        if (lockerNode != null)
        {
            lockerNode.unlockOnce(node, sourceType != NodeType.BRICKCARD);
        }
    }

    public void backOperateLocker(CardBaseNode node)
    {
        // Undo reaches only locked lockers of cloud type 3.
        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardLockerNode lockerNode = _scene.getCardNode(instanceId) as CardLockerNode;
            if (lockerNode != null && lockerNode.isLocked() && lockerNode.getCloudType() == 3)
            {
                lockerNode.undo(node);
            }
        });
    }

    /// <summary>
    /// Considers unlocked type-3 lockers; once one returns true, the !result test stops further
    /// queries, so a later locker cannot reset the answer to false.
    /// </summary>
    public bool isLastCardUnlock(int instanceID)
    {
        bool result = false;

        _scene.DesktopSets.forEach((int instanceId) =>
        {
            CardLockerNode lockerNode = _scene.getCardNode(instanceId) as CardLockerNode;
            if (lockerNode != null)
            {
                if (!lockerNode.isLocked() && !result && lockerNode.getCloudType() == 3)
                {
                    result = lockerNode.isLastCardUnlock(instanceID);
                }
            }
        });

        return result;
    }

    public void removeLocker(CardBaseNode lockerNode)
    {
        // Removes the locker through the scene's normal desktop elimination path, tagged as
        // NodeType.LOCKER.
        _scene.eliminateDesktopSuccess(NodeType.LOCKER, lockerNode, false, true, true);
    }

    public void randomLockerSuit(int cardInstanceId, SList<int> suitSet)
    {
        // Skipped when the card is not on the desktop, during playback, or after a restore.
        if (!_scene.DesktopSets.contains(cardInstanceId))
        {
            return;
        }
        if (HGameC.cardRecord.IsPlayBack)
        {
            return;
        }
        if (HGameC.cardRestore.IsRestored)
        {
            return;
        }
        // Candidates are number nodes that are not mystery cards, are not shown at start, and
        // report isUpLocker.
        SList<CardNumNode> suitLockerNode = new SList<CardNumNode>();

        _scene.DesktopSets.forEach((instanceID) =>
        {
            CardBaseNode node = _scene.getCardNode(instanceID);
            if (node != null && node.nodeData.type != NodeType.MYSTERY)
            {
                CardNumNode n = node as CardNumNode;
                if (n != null && !node.nodeData.initNeedShow && node.isUpLocker())
                {
                    suitLockerNode.add(n);
                }
            }
        });

        // Either all suits are handed out or none: with fewer candidates than suits nothing
        // changes. Each pick is removed, so 5 candidates and 2 suits draw from 5 and then 4 nodes,
        // and no card gets two suits.
        if (suitLockerNode.Count >= suitSet.Count)
        {
            for (int i = 0; i < suitSet.Count; i++)
            {
                int idx = MathUtils.randomInt(suitLockerNode.Count);//随机有初始值nightCard
                CardNumNode nightCard = suitLockerNode[idx];
                nightCard.InitSuit = suitSet[i];
                Ctrl.print("随机赋值花色:" + nightCard.instanceID + "," + nightCard.InitSuit);
                suitLockerNode.remove(idx);
                // Each assignment is also recorded with cardRestore.
                HGameC.cardRestore.RefreshCardNodeInitSuit(nightCard.instanceID, nightCard.InitSuit);
            }
        }
    }

    public void randomLockerBookSuit(int cardInstanceId, SList<int> numSet)
    {
        if (!_scene.DesktopSets.contains(cardInstanceId))
        {
            return;
        }
        if (HGameC.cardRecord.IsPlayBack)
        {
            return;
        }
        if (HGameC.cardRestore.IsRestored)
        {
            return;
        }
        SList<CardNumNode> suitLockerNode = new SList<CardNumNode>();

        _scene.DesktopSets.forEach((instanceID) =>
        {
            CardBaseNode node = _scene.getCardNode(instanceID);
            if (node != null && node.nodeData.type != NodeType.MYSTERY)
            {
                CardNumNode n = node as CardNumNode;
                // Unlike the suit pass, only nodes with no preset number (initNum of -1) qualify,
                // so a preset number is never overwritten.
                if (n != null && node.nodeData.initNum == -1 && !node.nodeData.initNeedShow && node.isUpLocker())
                {
                    suitLockerNode.add(n);
                }
            }
        });

        if (suitLockerNode.Count >= numSet.Count)
        {
            for (int i = 0; i < numSet.Count; i++)
            {
                int idx = MathUtils.randomInt(suitLockerNode.Count);//随机有初始值nightCard
                CardNumNode nightCard = suitLockerNode[idx];
                nightCard.nodeData.initNum = numSet[i];
                Ctrl.print("随机赋值book:" + nightCard.instanceID + "," + numSet[i]);
                suitLockerNode.remove(idx);
                HGameC.cardRestore.RefreshCardNodeInitNum(nightCard.instanceID, nightCard.nodeData.initNum);
            }
        }
    }

    public void randomLockerSuit()
    {
        // Overload without arguments lets each locker node on the desktop pick its own suit.
        _scene.DesktopSets.forEach((instanceID) =>
        {
            CardLockerNode node = _scene.getCardNode(instanceID) as CardLockerNode;
            if (node != null)
            {
                node.randomLockerSuit();
            }
        });
    }
}
