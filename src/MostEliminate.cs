/*
 * Chooses which open card to eliminate when several plays exist. FindMatchCard narrows the visible
 * cards to open numbered nodes and groups them into continue roads. When there are several roads,
 * it gathers the first card of every longest road list. FindLeftNode then prefers a matching left
 * card, and FindMostBottomCardInRoad settles the rest using covered cards, special cards beneath
 * and how easily covered cards open.
 */
using ShineEngine;
using TriPeaks.EnumDeclare;
using UnityEngine;

public class MostEliminate : BaseEliminate
{
    // 有多个结果的话，比较压着的牌，哪个利于
    public override CardBaseNode FindMatchCard()
    {
        CardBaseNode ret = null;
        var openNodes = GetOpenNodes(); // 缩小范围
        var roads = TriPeaks.Card.FakeRandomUtil.getContinueRoads(openNodes);
        int length = roads.Length;
        // No continuous road among the open cards means there is nothing to choose, so null is
        // returned.
        if(length == 0)
            return null;
        if (length > 1)
        {
            // Example with lists of sizes 2, 3 and 3: the 2 sets the max, the first 3 clears and
            // records its head, and the second 3 appends. That leaves two candidates.
            int maxCount = 0;
            SList<CardNumNode> multiMatches = new SList<CardNumNode>();
            for ( int i=0;i<length;i++)
            {
                var innerLists = TriPeaks.Card.FakeRandomUtil.GetRoadList2(roads[i],this.handNode);
                //这个横向的牌生成列表 （可会有多个解)
                for ( int j=0;j<innerLists.Count;j++)
                {
                    // Because maxCount starts at 0, empty lists never become candidates, even on a
                    // tie.
                    var singleMatchCount = innerLists[j].Count;//这个横向的牌生成的多个列表的个数，横向解的个数
                    if (maxCount < singleMatchCount)
                    {
                        multiMatches.clear();
                        maxCount = singleMatchCount;
                        multiMatches.add(innerLists[j][0]);
                    }
                    else if ( maxCount > 0 && maxCount == singleMatchCount ) 
                    {
                        multiMatches.add(innerLists[j][0]);
                    }
                }
            }

            //这里有一个横向解的列表
            if (maxCount > 0)
            {
                // If every list was empty, ret stays null.
                ret = FindLeftNode(multiMatches);
            }
        }
        else
        {
            // A single road skips the length comparison and picks from that road directly.
            ret = FindLeftNode(roads[0]);
        }

        return ret; 
    }

    CardNumNode FindLeftNode(SList<CardNumNode> road)
    {
        // Stays -1 unless some card both matches the hand card and is a left card per the test
        // case.
        int leftIndex = -1;
        for (int i = 0; i < road.Count; i++)
        {
            if (road[i].matchClear(handNode) && _cardTestCase.IsLeftCard(road[i]))
            {
                leftIndex = i;
                _cardTestCase.print("消除优先级-------横向牌局找到最左边的牌"); 
                break;
            }
        }

        if (leftIndex == -1)
        {
            return FindMostBottomCardInRoad(road);
        }

        return road[leftIndex];
    }

    CardNumNode FindMostBottomCardInRoad(SList<CardNumNode> road)
    {
        //找出最下层的牌
        _cardTestCase.print("消除优先级-------比较被压牌:" + road.Count); 
        // Very long roads are not compared: an error is logged with the visible count and level,
        // and the first card is returned.
        if (road.Count > 1000)
        {
            var visibleNodes = GetOpenNodes(); 
            Debug.LogError(road.Count + ", visible数量:" + visibleNodes.Count + ", from:" + _cardTestCase.Config.level);
            return road[0];
        }

        // Starting at -1 lets the first matching card take the lead even when it covers no cards.
        var curmax = -1;

        var upCount = 0;//能翻出的牌最少

        var bestIndex = 0;
        for (int i = 0; i < road.Count; i++)
        {
            if (road[i].matchClear(handNode))
            {
                // The primary key is the number of covered (bottom) nodes, and more wins.
                var cur = road[i].nodeData.bottomNodes.Count;
                if (cur > curmax)
                {
                    bestIndex = i;
                    curmax = cur;

                    upCount = getBottomUpCount(road[i]);
                }
                else if(cur == curmax)
                {
                    _cardTestCase.print("消除优先级-------底层牌数相同:" + curmax); 
                    // On a tie, a card covering a SkipDeath, SkipTime or random card takes over,
                    // and a later such tie also replaces it.
                    bool flag = false;
                    //找出最下层有逃课牌的牌
                    foreach (int k in road[i].nodeData.bottomNodes) 
                    {
                        var tp = _nodeMap.get(k).nodeType;
                        var isR = _nodeMap.get(k).nodeData.isRandomCard;
                        if ((tp == NodeType.SkipDeath || tp == NodeType.SkipTime || isR))
                        {
                            _cardTestCase.print("消除优先级-------底层有:" + tp + "," + isR); 
                            flag = true;
                            break;
                        }
                    }

                    if (flag)
                    {
                        bestIndex = i;
                        upCount = -1;//有逃课牌的牌不再被翻牌数替换
                    }
                    else
                    {
                        // Otherwise fewer openable cards above the covered ones wins. For example,
                        // with a leader at upCount 5 and this card at 3, this card becomes best.
                        int temp = getBottomUpCount(road[i]);
                        if (temp < upCount)
                        {
                            _cardTestCase.print("消除优先级-------压着的牌能翻出来更多"); 
                            bestIndex = i;
                            upCount = temp;
                        }
                    }
                }
            }
        }

        // If no card matches the hand, bestIndex stays 0 and road[0] is returned.
        return road[bestIndex];
    }

    int getBottomUpCount(CardNumNode cardNumNode)
    {
        // Adds the upNodes count of every covered node; covered nodes with 2 and 1 upper cards
        // give 3.
        int cur = 0;
        //压着的牌，比较之后能翻出的牌的个数哪个多
        foreach (int k in cardNumNode.nodeData.bottomNodes) 
        {
            cur += _nodeMap.get(k).nodeData.upNodes.Count;
        }

        return cur;
    }

    SList<CardNumNode> GetOpenNodes()
    {
        //需要排除幸运牌，防止幸运牌从可收集位置变为不可收集，影响幸运牌寻路--排序到野策划
        //需要排除0点牌，防止手牌从其他位置选择0点，导致幸运牌和0点特效产生错位
        var multiNodes = new SList<CardNumNode>();
        for (int i = 0; i < visibleCards.Count; i++)
        {
            // The as cast turns non-numbered nodes into null, which are then skipped.
            var node = _nodeMap[visibleCards[i]] as CardNumNode;
            if (node != null && node.canBeDeepEliminate() && node.showNum > 0)
                multiNodes.add(node);
        }

        return multiNodes;
    }
}
