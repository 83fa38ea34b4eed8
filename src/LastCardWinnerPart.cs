/*
 * Decides whether every remaining desk card can be cleared in one chain that starts from the top
 * hand card. Init must run first to set the scene. CheckLastCardWinner first checks the desk
 * cards. It then takes a match value, either from the one-shot override set by SetGMMatchValue or
 * from the top hand card. Next it collects the desk card values and finally runs a backtracking
 * search over them.
 */
using System.Collections.Generic;

public class LastCardWinnerPart
{
    private CardSceneBase _scene;
    /// <summary>
    /// One-shot override for the starting value; zero means use the top hand card.
    /// </summary>
    private int _GMMatchValue = 0;

    public void Init()
    {
        _scene = HGameC.card.GetCardSceneBase();
    }

    public void SetGMMatchValue(int gmMatchValue)
    {
        _GMMatchValue = gmMatchValue;
    }

    public bool CheckLastCardWinner()
    {
        bool allDeskCardCondition = CheckAllDeskCardCondition();
        if (!allDeskCardCondition)
        {
            return false;
        }
        int matchValue = GetMatchTopHandValue();//顶部手牌数值
        if (_GMMatchValue != 0)
        {
            matchValue = _GMMatchValue;
        }
        else
        {
            matchValue = GetMatchTopHandValue();//顶部手牌数值
        }
        // Clears the override so it applies to one check only. An early return at the desk check
        // leaves it set.
        _GMMatchValue = 0;
        if (matchValue <= 0)
        {
            return false;
        }
        List<int> matchList = GetMatchBastList();//牌面数值
        if (matchList.Count <= 0)
        {
            return false;
        }
        bool isMatch = MatchLastCardWinner(matchValue, matchList);
        if (!isMatch)
        {
            return false;
        }
        return true;
    }

    //检测桌面牌翻开状态和牌面状态
    private bool CheckAllDeskCardCondition()
    {
        // Balloon cards are skipped. Every other card must be a face-up numbered card with no
        // activation buff.
        var allCardInDesks = _scene.DesktopSets.toArray();
        foreach (var instanceId in allCardInDesks)
        {
            CardBaseNode deskNode = _scene.getCardNode(instanceId);
            if (deskNode.nodeData.IsActivityBalloon)
            {
                continue;
            }
            if (!deskNode.isFront())
            {
                return false;
            }
            if (deskNode is CardNumNode cardNumNode)
            {
                if (cardNumNode.getActivationBuff() > 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    private int GetMatchTopHandValue()
    {
        int matchValue = 0;
        // Gives 0 when there is no top card or it is not numbered, so the caller returns false.
        CardBaseNode topHandCardNode = _scene.getTopHandNode();
        if (topHandCardNode != null)
        {
            if (topHandCardNode is CardNumNode cardNumNode)
            {
                matchValue = cardNumNode.showNum;
            }
        }
        return matchValue;
    }

    private List<int> GetMatchBastList()
    {
        List<int> matchList = new List<int>();
        int notBalloonCardCount = 0;
        _scene.DesktopSets.forEach((int instanceID) =>
        {
            CardBaseNode deskNode = _scene.getCardNode(instanceID);
            if (!deskNode.nodeData.IsActivityBalloon)
            {
                notBalloonCardCount++;
                if (CheckCardMatchCondition(deskNode))
                {
                    if (deskNode is CardNumNode cardNumNode)
                    {
                        matchList.Add(cardNumNode.showNum);
                    }
                }
            }
        });
        // If any non-balloon card fails CheckCardMatchCondition, the list is emptied. The caller
        // then returns false rather than chaining over only part of the desk.
        if (notBalloonCardCount != matchList.Count)
        {
            matchList.Clear();
        }
        return matchList;
    }

    private bool CheckCardMatchCondition(CardBaseNode deskNode)
    {
        if (deskNode.nodeData.type != TriPeaks.EnumDeclare.NodeType.Card)
        {
            return false;
        }
        if (deskNode.nodeData.underCardType != TriPeaks.EnumDeclare.NodeUnderCardType.None)
        {
            return false;
        }
        if (deskNode.getBuffCount() > 0)
        {
            return false;
        }
        return true;
    }

    private bool MatchLastCardWinner(int matchValue, List<int> matchList)
    {
        // Sorting makes each step try the lowest adjacent value first. The chain backtracks
        // when a step dead-ends, and it succeeds only when every value is used.
        matchList.Sort();
        // Base case: every value has been placed in the chain.
        if (matchList.Count <= 0)
        {
            return true;
        }
        for (int i = 0; i < matchList.Count; i++)
        {
            int value = matchList[i];
            // Equal values lead to the same search, so only the first of each run is tried.
            if (i > 0 && matchList[i - 1] == value)
            {
                continue;
            }
            // Values wrap around: from 1 the neighbours are 13 and 2, and from 13 they are 12 and
            // 1.
            int minValue = matchValue > 1 ? matchValue - 1 : 13;
            int maxValue = matchValue >= 13 ? 1 : matchValue + 1;
            if (value == minValue || value == maxValue)
            {
                matchList.RemoveAt(i);
                bool isFound = MatchLastCardWinner(value, matchList);
                // Putting the value back at the same index restores the list for the caller's
                // loop.
                matchList.Insert(i, value);
                if (isFound)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void Dispose()
    {
        _scene = null;
    }
}
