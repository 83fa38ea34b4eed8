/// <summary>
/// Picks a random matchList entry, uses it as a visibleCards index, and returns that node.
/// </summary>
public class NormalEliminate : BaseEliminate
{
    //可消除，随机选一张牌
    public override CardBaseNode FindMatchCard()
    {
        UnityEngine.Random.InitState(UnityEngine.Random.Range(1, 1000));
        var rand = UnityEngine.Random.Range(0, matchList.Count);
        var index = matchList[rand];
        var insID = visibleCards[index];
        return _nodeMap[insID];
    }
}
