/*
 * Holds the card ids of each Klondike pile, with the tableau and foundation split per column using
 * engine list types.
 */
using ShineEngine;

namespace Klondike;

public class KlondikeTableBackup
{
    public SList<IntList> TableauCards; //还在表的卡，按列区分

    public IntList StockCards; //在发牌堆的牌

    public IntList WasteCards; //废牌堆的牌

    public SList<IntList> FoundationCards;
}
