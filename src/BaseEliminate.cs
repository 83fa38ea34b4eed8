/*
 * Base for strategies that pick the card a tester eliminates. ChangeData must run before
 * FindMatchCard because it stores the match indices, visible card IDs, node map, hand card and
 * test case that subclasses read. The info array is not stored, and the base FindMatchCard returns
 * null.
 */
using System.Collections.Generic;
using ShineEngine;

public class BaseEliminate
{
    protected List<int> matchList;
    protected List<int> visibleCards;
    protected CardBaseNode handNode;
    protected IntObjectMap<CardBaseNode> _nodeMap;
    protected TriPeaks.Card.CardTestCase _cardTestCase;

    public void ChangeData(
        TriPeaks.Card.CardTestCase testCase, List<int> InMatchList,
        List<int> InVisibleCards, IntObjectMap<CardBaseNode> nodeMap,
        CardBaseNode InHandNode, TriPeaks.Card.Node.NodeInfo[] InInfoArray)
    {
        matchList = InMatchList;
        visibleCards = InVisibleCards;
        _nodeMap = nodeMap;
        handNode = InHandNode;
        _cardTestCase = testCase;
    }

    public virtual CardBaseNode FindMatchCard(){return null;}
}
