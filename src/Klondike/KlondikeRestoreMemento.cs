/*
 * A serializable snapshot of a Klondike game: when it was saved, the score, and the card ids held
 * in each pile.
 */
using System;
using System.Collections.Generic;

namespace Klondike;

[Serializable]
public class KlondikeRestoreMemento
{
    //时间戳
    public long TimeStamp;
    //积分
    public int Score;
    //桌面牌
    public List<List<int>> Tableau;
    //面朝下的牌
    public List<int> Stock;
    //送回牌堆区的牌
    public List<int> Waste;
    //成功放到盒子里的牌
    public List<List<int>> Foundation;
}
